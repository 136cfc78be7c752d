/*
 * A small tool window of check boxes, one per result column of the main form, that shows or hides
 * those columns. Each box's CheckedChanged handler passes the matching column of global.mainForm
 * and the box's new state to Functions.UpdateColumnStatus. Because the handlers read
 * global.mainForm, that field must already hold the main form whenever a box changes, including
 * when code sets Checked.
 */
using System;
using System.Windows.Forms;

namespace Immediate_Pointer_Finder
{
    public partial class ColumnsChooserFrm : Form
    {
        public ColumnsChooserFrm()
        {
            // The designer code hooks up the CheckedChanged handlers here, so setting a box's
            // Checked after construction already shows or hides a column.
            InitializeComponent();
        }

        private void ChkAnsi_CheckedChanged(object sender, EventArgs e)
        {
            Functions.UpdateColumnStatus(global.mainForm.colAnsi, chkAnsi.Checked);
        }

        private void ChkUtf8_CheckedChanged(object sender, EventArgs e)
        {
            Functions.UpdateColumnStatus(global.mainForm.colUtf8, chkUtf8.Checked);
        }

        private void ChkUtf16_CheckedChanged(object sender, EventArgs e)
        {
            Functions.UpdateColumnStatus(global.mainForm.colUtf16, chkUtf16.Checked);
        }

        private void ChkSjis_CheckedChanged(object sender, EventArgs e)
        {
            Functions.UpdateColumnStatus(global.mainForm.colSjis, chkSjis.Checked);
        }

        private void ChkTable_CheckedChanged(object sender, EventArgs e)
        {
            Functions.UpdateColumnStatus(global.mainForm.colTable, chkTable.Checked);
        }
    }
}
