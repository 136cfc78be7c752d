using System.Windows.Forms;
using System.ComponentModel;
namespace Immediate_Pointer_Finder
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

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
            this.components = new System.ComponentModel.Container();
            this.btnSearch = new System.Windows.Forms.Button();
            this.txtBaseAddress = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnOpen = new System.Windows.Forms.Button();
            this.lbBaseAddress = new System.Windows.Forms.Label();
            this.lbProgrammer = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkEmpty = new System.Windows.Forms.CheckBox();
            this.btnExport = new System.Windows.Forms.Button();
            this.chkRelative = new System.Windows.Forms.CheckBox();
            this.lbTableName = new System.Windows.Forms.Label();
            this.gpPointerScanOptions = new System.Windows.Forms.GroupBox();
            this.cbPtrSize = new System.Windows.Forms.ComboBox();
            this.lbPointerSize = new System.Windows.Forms.Label();
            this.txtEndBytes = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lbSeparator = new System.Windows.Forms.Label();
            this.gpRegion = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtEnd = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtStart = new System.Windows.Forms.TextBox();
            this.btnLoadTable = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.chooseColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyAddressToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyPointersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.list = new System.Windows.Forms.ListView();
            this.colAddress = new System.Windows.Forms.ColumnHeader();
            this.colPointers = new System.Windows.Forms.ColumnHeader();
            this.colAnsi = new System.Windows.Forms.ColumnHeader();
            this.colUtf8 = new System.Windows.Forms.ColumnHeader();
            this.colUtf16 = new System.Windows.Forms.ColumnHeader();
            this.colSjis = new System.Windows.Forms.ColumnHeader();
            this.colTable = new System.Windows.Forms.ColumnHeader();
            this.progressBar = new System.Windows.Forms.PictureBox();
            this.txtFilter = new CustomTextBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gpPointerScanOptions.SuspendLayout();
            this.gpRegion.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnSearch.Enabled = false;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Location = new System.Drawing.Point(513, 7);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(100, 28);
            this.btnSearch.TabIndex = 10;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.BtnSearch_Click);
            // 
            // txtBaseAddress
            // 
            this.txtBaseAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBaseAddress.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtBaseAddress.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBaseAddress.Location = new System.Drawing.Point(111, 15);
            this.txtBaseAddress.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.txtBaseAddress.MaxLength = 8;
            this.txtBaseAddress.Name = "txtBaseAddress";
            this.txtBaseAddress.Size = new System.Drawing.Size(72, 22);
            this.txtBaseAddress.TabIndex = 2;
            this.txtBaseAddress.Text = "0";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Azure;
            this.label2.Location = new System.Drawing.Point(93, 18);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(18, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "0x";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnOpen
            // 
            this.btnOpen.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpen.Location = new System.Drawing.Point(13, 9);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(100, 24);
            this.btnOpen.TabIndex = 0;
            this.btnOpen.Text = "Open File...";
            this.btnOpen.UseVisualStyleBackColor = false;
            this.btnOpen.Click += new System.EventHandler(this.BtnOpen_Click);
            // 
            // lbBaseAddress
            // 
            this.lbBaseAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbBaseAddress.ForeColor = System.Drawing.Color.Azure;
            this.lbBaseAddress.Location = new System.Drawing.Point(10, 18);
            this.lbBaseAddress.Name = "lbBaseAddress";
            this.lbBaseAddress.Size = new System.Drawing.Size(80, 14);
            this.lbBaseAddress.TabIndex = 7;
            this.lbBaseAddress.Text = "Base Address:";
            this.lbBaseAddress.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbProgrammer
            // 
            this.lbProgrammer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbProgrammer.AutoSize = true;
            this.lbProgrammer.BackColor = System.Drawing.Color.Transparent;
            this.lbProgrammer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbProgrammer.ForeColor = System.Drawing.Color.Azure;
            this.lbProgrammer.Location = new System.Drawing.Point(13, 13);
            this.lbProgrammer.Name = "lbProgrammer";
            this.lbProgrammer.Size = new System.Drawing.Size(164, 15);
            this.lbProgrammer.TabIndex = 12;
            this.lbProgrammer.Text = "Programmed by Fenneria";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.panel2.Controls.Add(this.btnSearch);
            this.panel2.Controls.Add(this.lbProgrammer);
            this.panel2.Location = new System.Drawing.Point(-1, 413);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(626, 48);
            this.panel2.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.panel1.Controls.Add(this.chkEmpty);
            this.panel1.Controls.Add(this.btnExport);
            this.panel1.Controls.Add(this.chkRelative);
            this.panel1.Controls.Add(this.lbTableName);
            this.panel1.Controls.Add(this.gpPointerScanOptions);
            this.panel1.Controls.Add(this.gpRegion);
            this.panel1.Controls.Add(this.btnLoadTable);
            this.panel1.Controls.Add(this.btnOpen);
            this.panel1.Location = new System.Drawing.Point(-1, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(626, 108);
            this.panel1.TabIndex = 9;
            // 
            // chkEmpty
            // 
            this.chkEmpty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkEmpty.AutoEllipsis = true;
            this.chkEmpty.ForeColor = System.Drawing.Color.Azure;
            this.chkEmpty.Location = new System.Drawing.Point(235, 89);
            this.chkEmpty.Name = "chkEmpty";
            this.chkEmpty.Size = new System.Drawing.Size(186, 17);
            this.chkEmpty.TabIndex = 19;
            this.chkEmpty.Text = "Include Empty Values";
            this.chkEmpty.UseVisualStyleBackColor = true;
            // 
            // btnExport
            // 
            this.btnExport.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnExport.Enabled = false;
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExport.Location = new System.Drawing.Point(119, 9);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(100, 52);
            this.btnExport.TabIndex = 18;
            this.btnExport.Text = "Export as PO...";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.BtnExport_Click);
            // 
            // chkRelative
            // 
            this.chkRelative.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkRelative.AutoEllipsis = true;
            this.chkRelative.ForeColor = System.Drawing.Color.Azure;
            this.chkRelative.Location = new System.Drawing.Point(235, 70);
            this.chkRelative.Name = "chkRelative";
            this.chkRelative.Size = new System.Drawing.Size(186, 17);
            this.chkRelative.TabIndex = 7;
            this.chkRelative.Text = "Include Relative Pointers";
            this.chkRelative.UseVisualStyleBackColor = true;
            // 
            // lbTableName
            // 
            this.lbTableName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTableName.AutoEllipsis = true;
            this.lbTableName.ForeColor = System.Drawing.Color.Azure;
            this.lbTableName.Location = new System.Drawing.Point(10, 69);
            this.lbTableName.Name = "lbTableName";
            this.lbTableName.Size = new System.Drawing.Size(222, 16);
            this.lbTableName.TabIndex = 17;
            this.lbTableName.Text = "No table file loaded.";
            this.lbTableName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbTableName.Visible = false;
            // 
            // gpPointerScanOptions
            // 
            this.gpPointerScanOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gpPointerScanOptions.Controls.Add(this.lbBaseAddress);
            this.gpPointerScanOptions.Controls.Add(this.txtBaseAddress);
            this.gpPointerScanOptions.Controls.Add(this.cbPtrSize);
            this.gpPointerScanOptions.Controls.Add(this.label2);
            this.gpPointerScanOptions.Controls.Add(this.lbPointerSize);
            this.gpPointerScanOptions.Controls.Add(this.txtEndBytes);
            this.gpPointerScanOptions.Controls.Add(this.label5);
            this.gpPointerScanOptions.Controls.Add(this.lbSeparator);
            this.gpPointerScanOptions.ForeColor = System.Drawing.Color.Azure;
            this.gpPointerScanOptions.Location = new System.Drawing.Point(427, 4);
            this.gpPointerScanOptions.Name = "gpPointerScanOptions";
            this.gpPointerScanOptions.Size = new System.Drawing.Size(186, 102);
            this.gpPointerScanOptions.TabIndex = 2;
            this.gpPointerScanOptions.TabStop = false;
            this.gpPointerScanOptions.Text = "Pointer Scan Options";
            // 
            // cbPtrSize
            // 
            this.cbPtrSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPtrSize.BackColor = System.Drawing.Color.White;
            this.cbPtrSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPtrSize.FormattingEnabled = true;
            this.cbPtrSize.Items.AddRange(new object[] {
            "2 bytes",
            "4 bytes"});
            this.cbPtrSize.Location = new System.Drawing.Point(111, 62);
            this.cbPtrSize.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.cbPtrSize.Name = "cbPtrSize";
            this.cbPtrSize.Size = new System.Drawing.Size(72, 21);
            this.cbPtrSize.TabIndex = 4;
            this.cbPtrSize.SelectedIndexChanged += new System.EventHandler(this.CbPtrSize_SelectedIndexChanged);
            // 
            // lbPointerSize
            // 
            this.lbPointerSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbPointerSize.ForeColor = System.Drawing.Color.Azure;
            this.lbPointerSize.Location = new System.Drawing.Point(13, 65);
            this.lbPointerSize.Name = "lbPointerSize";
            this.lbPointerSize.Size = new System.Drawing.Size(98, 16);
            this.lbPointerSize.TabIndex = 13;
            this.lbPointerSize.Text = "Pointer Size:";
            this.lbPointerSize.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtEndBytes
            // 
            this.txtEndBytes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEndBytes.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtEndBytes.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEndBytes.Location = new System.Drawing.Point(111, 38);
            this.txtEndBytes.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.txtEndBytes.MaxLength = 0;
            this.txtEndBytes.Name = "txtEndBytes";
            this.txtEndBytes.Size = new System.Drawing.Size(72, 22);
            this.txtEndBytes.TabIndex = 3;
            this.txtEndBytes.Text = "00";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Azure;
            this.label5.Location = new System.Drawing.Point(93, 41);
            this.label5.Margin = new System.Windows.Forms.Padding(0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(18, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "0x";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbSeparator
            // 
            this.lbSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSeparator.ForeColor = System.Drawing.Color.Azure;
            this.lbSeparator.Location = new System.Drawing.Point(10, 40);
            this.lbSeparator.Name = "lbSeparator";
            this.lbSeparator.Size = new System.Drawing.Size(80, 14);
            this.lbSeparator.TabIndex = 12;
            this.lbSeparator.Text = "Separator:";
            this.lbSeparator.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // gpRegion
            // 
            this.gpRegion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gpRegion.Controls.Add(this.label10);
            this.gpRegion.Controls.Add(this.label11);
            this.gpRegion.Controls.Add(this.txtEnd);
            this.gpRegion.Controls.Add(this.label8);
            this.gpRegion.Controls.Add(this.label9);
            this.gpRegion.Controls.Add(this.txtStart);
            this.gpRegion.ForeColor = System.Drawing.Color.Azure;
            this.gpRegion.Location = new System.Drawing.Point(235, 4);
            this.gpRegion.Name = "gpRegion";
            this.gpRegion.Size = new System.Drawing.Size(186, 63);
            this.gpRegion.TabIndex = 5;
            this.gpRegion.TabStop = false;
            this.gpRegion.Text = "Region";
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Azure;
            this.label10.Location = new System.Drawing.Point(93, 38);
            this.label10.Margin = new System.Windows.Forms.Padding(0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(18, 13);
            this.label10.TabIndex = 12;
            this.label10.Text = "0x";
            this.label10.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label11.ForeColor = System.Drawing.Color.Azure;
            this.label11.Location = new System.Drawing.Point(12, 38);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(80, 14);
            this.label11.TabIndex = 13;
            this.label11.Text = "End:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtEnd
            // 
            this.txtEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEnd.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtEnd.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEnd.Location = new System.Drawing.Point(111, 35);
            this.txtEnd.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.txtEnd.MaxLength = 8;
            this.txtEnd.Name = "txtEnd";
            this.txtEnd.Size = new System.Drawing.Size(72, 22);
            this.txtEnd.TabIndex = 6;
            this.txtEnd.Text = "FFFFFFFF";
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Azure;
            this.label8.Location = new System.Drawing.Point(93, 15);
            this.label8.Margin = new System.Windows.Forms.Padding(0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(18, 13);
            this.label8.TabIndex = 9;
            this.label8.Text = "0x";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.ForeColor = System.Drawing.Color.Azure;
            this.label9.Location = new System.Drawing.Point(12, 15);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(80, 14);
            this.label9.TabIndex = 10;
            this.label9.Text = "Start:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtStart
            // 
            this.txtStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStart.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtStart.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStart.Location = new System.Drawing.Point(111, 12);
            this.txtStart.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.txtStart.MaxLength = 8;
            this.txtStart.Name = "txtStart";
            this.txtStart.Size = new System.Drawing.Size(72, 22);
            this.txtStart.TabIndex = 5;
            this.txtStart.Text = "00000000";
            // 
            // btnLoadTable
            // 
            this.btnLoadTable.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnLoadTable.Enabled = false;
            this.btnLoadTable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLoadTable.Location = new System.Drawing.Point(13, 37);
            this.btnLoadTable.Name = "btnLoadTable";
            this.btnLoadTable.Size = new System.Drawing.Size(100, 24);
            this.btnLoadTable.TabIndex = 1;
            this.btnLoadTable.Text = "Load Table...";
            this.btnLoadTable.UseVisualStyleBackColor = false;
            this.btnLoadTable.Click += new System.EventHandler(this.BtnLoadTable_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chooseColumnsToolStripMenuItem,
            this.copyAddressToolStripMenuItem,
            this.copyPointersToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(175, 70);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStrip1_Opening);
            // 
            // chooseColumnsToolStripMenuItem
            // 
            this.chooseColumnsToolStripMenuItem.Name = "chooseColumnsToolStripMenuItem";
            this.chooseColumnsToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.chooseColumnsToolStripMenuItem.Text = "Choose Columns...";
            this.chooseColumnsToolStripMenuItem.Click += new System.EventHandler(this.ChooseColumnsToolStripMenuItem_Click);
            // 
            // copyAddressToolStripMenuItem
            // 
            this.copyAddressToolStripMenuItem.Name = "copyAddressToolStripMenuItem";
            this.copyAddressToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.copyAddressToolStripMenuItem.Text = "Copy Address";
            this.copyAddressToolStripMenuItem.Click += new System.EventHandler(this.CopyAddressToolStripMenuItem_Click);
            // 
            // copyPointersToolStripMenuItem
            // 
            this.copyPointersToolStripMenuItem.Name = "copyPointersToolStripMenuItem";
            this.copyPointersToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.copyPointersToolStripMenuItem.Text = "Copy Pointers";
            this.copyPointersToolStripMenuItem.Click += new System.EventHandler(this.CopyPointersToolStripMenuItem_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker1_RunWorkerCompleted);
            // 
            // list
            // 
            this.list.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colAddress,
            this.colPointers,
            this.colAnsi,
            this.colUtf8,
            this.colUtf16,
            this.colSjis,
            this.colTable});
            this.list.ContextMenuStrip = this.contextMenuStrip1;
            this.list.FullRowSelect = true;
            this.list.HideSelection = false;
            this.list.LabelWrap = false;
            this.list.Location = new System.Drawing.Point(12, 133);
            this.list.MultiSelect = false;
            this.list.Name = "list";
            this.list.OwnerDraw = true;
            this.list.ShowGroups = false;
            this.list.Size = new System.Drawing.Size(600, 274);
            this.list.TabIndex = 9;
            this.list.UseCompatibleStateImageBehavior = false;
            this.list.View = System.Windows.Forms.View.Details;
            this.list.VirtualMode = true;
            this.list.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.List_DrawColumnHeader);
            this.list.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.List_DrawSubItem);
            this.list.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.List_RetrieveVirtualItem);
            this.list.SelectedIndexChanged += new System.EventHandler(this.List_SelectedIndexChanged);
            // 
            // colAddress
            // 
            this.colAddress.Text = "Address";
            this.colAddress.Width = 82;
            // 
            // colPointers
            // 
            this.colPointers.Text = "Pointers";
            this.colPointers.Width = 82;
            // 
            // colAnsi
            // 
            this.colAnsi.Text = "ANSI";
            this.colAnsi.Width = 86;
            // 
            // colUtf8
            // 
            this.colUtf8.Text = "UTF-8";
            this.colUtf8.Width = 86;
            // 
            // colUtf16
            // 
            this.colUtf16.Text = "UTF-16";
            this.colUtf16.Width = 86;
            // 
            // colSjis
            // 
            this.colSjis.Text = "SJIS";
            this.colSjis.Width = 86;
            // 
            // colTable
            // 
            this.colTable.Text = "Table";
            this.colTable.Width = 86;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.BackColor = System.Drawing.Color.FromArgb(24, 24, 24);
            this.progressBar.Location = new System.Drawing.Point(0, 408);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(624, 5);
            this.progressBar.TabIndex = 18;
            this.progressBar.TabStop = false;
            // 
            // txtFilter
            // 
            this.txtFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilter.BackColor = System.Drawing.Color.White;
            this.txtFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFilter.ForeColor = System.Drawing.Color.SlateGray;
            this.txtFilter.Hint = "Filter";
            this.txtFilter.Location = new System.Drawing.Point(11, 110);
            this.txtFilter.Margin = new System.Windows.Forms.Padding(2);
            this.txtFilter.MinimumSize = new System.Drawing.Size(20, 20);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(601, 21);
            this.txtFilter.TabIndex = 8;
            this.txtFilter.Text = "Filter";
            this.txtFilter.TextChanged += new System.EventHandler(this.TxtFilter_TextChanged);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SlateGray;
            this.ClientSize = new System.Drawing.Size(624, 455);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.list);
            this.Controls.Add(this.txtFilter);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(320, 240);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Immediate Pointer Finder";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.gpPointerScanOptions.ResumeLayout(false);
            this.gpPointerScanOptions.PerformLayout();
            this.gpRegion.ResumeLayout(false);
            this.gpRegion.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Button btnSearch;
        private TextBox txtBaseAddress;
        private Label label2;
        private Button btnOpen;
        private Label lbBaseAddress;
        private Label lbProgrammer;
        private Panel panel2;
        private Panel panel1;
        private CustomTextBox txtFilter;
        private Button btnLoadTable;
        private Label label5;
        private Label lbSeparator;
        private TextBox txtEndBytes;
        private ComboBox cbPtrSize;
        private Label lbPointerSize;
        private ContextMenuStrip contextMenuStrip1;
        private BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.ColumnHeader colAddress;
        private System.Windows.Forms.ColumnHeader colPointers;
        public System.Windows.Forms.ColumnHeader colAnsi;
        public System.Windows.Forms.ColumnHeader colUtf8;
        public System.Windows.Forms.ColumnHeader colUtf16;
        public System.Windows.Forms.ColumnHeader colSjis;
        public System.Windows.Forms.ColumnHeader colTable;
        public System.Windows.Forms.ListView list;
        private GroupBox gpPointerScanOptions;
        private GroupBox gpRegion;
        private Label label10;
        private Label label11;
        private TextBox txtEnd;
        private Label label8;
        private Label label9;
        private TextBox txtStart;
        private Label lbTableName;
        private PictureBox progressBar;
        private CheckBox chkRelative;
        public ToolStripMenuItem chooseColumnsToolStripMenuItem;
        public ToolStripMenuItem copyAddressToolStripMenuItem;
        private ToolStripMenuItem copyPointersToolStripMenuItem;
        private Button btnExport;
        private CheckBox chkEmpty;
    }
}
