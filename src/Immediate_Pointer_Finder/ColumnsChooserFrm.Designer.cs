using System.Windows.Forms;
namespace Immediate_Pointer_Finder
{
    partial class ColumnsChooserFrm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkAnsi = new System.Windows.Forms.CheckBox();
            this.chkUtf8 = new System.Windows.Forms.CheckBox();
            this.chkUtf16 = new System.Windows.Forms.CheckBox();
            this.chkSjis = new System.Windows.Forms.CheckBox();
            this.chkTable = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chkAnsi
            // 
            this.chkAnsi.ForeColor = System.Drawing.Color.Azure;
            this.chkAnsi.Location = new System.Drawing.Point(12, 8);
            this.chkAnsi.Name = "chkAnsi";
            this.chkAnsi.Size = new System.Drawing.Size(100, 17);
            this.chkAnsi.TabIndex = 0;
            this.chkAnsi.Text = "ANSI";
            this.chkAnsi.UseVisualStyleBackColor = true;
            this.chkAnsi.CheckedChanged += new System.EventHandler(this.ChkAnsi_CheckedChanged);
            // 
            // chkUtf8
            // 
            this.chkUtf8.ForeColor = System.Drawing.Color.Azure;
            this.chkUtf8.Location = new System.Drawing.Point(12, 31);
            this.chkUtf8.Name = "chkUtf8";
            this.chkUtf8.Size = new System.Drawing.Size(100, 17);
            this.chkUtf8.TabIndex = 1;
            this.chkUtf8.Text = "UTF-8";
            this.chkUtf8.UseVisualStyleBackColor = true;
            this.chkUtf8.CheckedChanged += new System.EventHandler(this.ChkUtf8_CheckedChanged);
            // 
            // chkUtf16
            // 
            this.chkUtf16.ForeColor = System.Drawing.Color.Azure;
            this.chkUtf16.Location = new System.Drawing.Point(12, 54);
            this.chkUtf16.Name = "chkUtf16";
            this.chkUtf16.Size = new System.Drawing.Size(100, 17);
            this.chkUtf16.TabIndex = 2;
            this.chkUtf16.Text = "UTF-16";
            this.chkUtf16.UseVisualStyleBackColor = true;
            this.chkUtf16.CheckedChanged += new System.EventHandler(this.ChkUtf16_CheckedChanged);
            // 
            // chkSjis
            // 
            this.chkSjis.ForeColor = System.Drawing.Color.Azure;
            this.chkSjis.Location = new System.Drawing.Point(12, 77);
            this.chkSjis.Name = "chkSjis";
            this.chkSjis.Size = new System.Drawing.Size(100, 17);
            this.chkSjis.TabIndex = 3;
            this.chkSjis.Text = "SJIS";
            this.chkSjis.UseVisualStyleBackColor = true;
            this.chkSjis.CheckedChanged += new System.EventHandler(this.ChkSjis_CheckedChanged);
            // 
            // chkTable
            // 
            this.chkTable.ForeColor = System.Drawing.Color.Azure;
            this.chkTable.Location = new System.Drawing.Point(12, 100);
            this.chkTable.Name = "chkTable";
            this.chkTable.Size = new System.Drawing.Size(100, 17);
            this.chkTable.TabIndex = 4;
            this.chkTable.Text = "Table";
            this.chkTable.UseVisualStyleBackColor = true;
            this.chkTable.CheckedChanged += new System.EventHandler(this.ChkTable_CheckedChanged);
            // 
            // ColumnsChooserFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.ClientSize = new System.Drawing.Size(124, 125);
            this.Controls.Add(this.chkAnsi);
            this.Controls.Add(this.chkUtf8);
            this.Controls.Add(this.chkUtf16);
            this.Controls.Add(this.chkSjis);
            this.Controls.Add(this.chkTable);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColumnsChooserFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Choose Columns";
            this.ResumeLayout(false);

        }

        #endregion

        public CheckBox chkAnsi;
        public CheckBox chkUtf8;
        public CheckBox chkUtf16;
        public CheckBox chkSjis;
        public CheckBox chkTable;
    }
}
