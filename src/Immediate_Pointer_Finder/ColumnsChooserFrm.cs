using System;
using System.Windows.Forms;

namespace Immediate_Pointer_Finder
{
    public partial class ColumnsChooserFrm : Form
    {
        public ColumnsChooserFrm()
        {
            InitializeComponent();
        }

        private void ChkAnsi_CheckedChanged(object sender, EventArgs e)
        {
            Functions.UpdateColumnStatus(global.mainForm.columnHeader3, chkAnsi.Checked);
        }

        private void ChkUtf8_CheckedChanged(object sender, EventArgs e)
        {
            Functions.UpdateColumnStatus(global.mainForm.columnHeader4, chkUtf8.Checked);
        }

        private void ChkUtf16_CheckedChanged(object sender, EventArgs e)
        {
            Functions.UpdateColumnStatus(global.mainForm.columnHeader5, chkUtf16.Checked);
        }

        private void ChkSjis_CheckedChanged(object sender, EventArgs e)
        {
            Functions.UpdateColumnStatus(global.mainForm.columnHeader6, chkSjis.Checked);
        }

        private void ChkTable_CheckedChanged(object sender, EventArgs e)
        {
            Functions.UpdateColumnStatus(global.mainForm.columnHeader7, chkTable.Checked);
        }
    }
}
