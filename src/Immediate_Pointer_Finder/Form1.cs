/*
 * Scans a binary file for 2- or 4-byte values that point into the file itself. It records each
 * target address with the file offsets that refer to it, reads the bytes at each target up to a
 * terminator sequence, and shows them decoded as ANSI, UTF-8, UTF-16, Shift-JIS and, once a table
 * is loaded, table text. A search click copies the hex boxes into the static scanSettings and
 * starts backgroundWorker1, whose DoWork runs SearchPointers; that method fills pointerList
 * through TryAdd and then reads each target's text. RunWorkerCompleted, back on the UI thread,
 * turns pointerList into listItems and filters them into filteredListItems, which the virtual
 * ListView reads row by row. pointerList, listItems and each row's Tag share one index, which
 * global.selectedIndex also holds, so entries may only be removed from pointerList before
 * listItems is built.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace Immediate_Pointer_Finder
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Replaced by a fresh ScanSettings whenever a new file is opened.
        /// </summary>
        static ScanSettings lastSearch = new ScanSettings();
        /// <summary>
        /// Shared with the nested PointerList, whose filter and pointer text read BaseAddress, the
        /// range and AllowEmpty from here; PointerSize is assigned only by the pointer-size combo
        /// handler.
        /// </summary>
        public static ScanSettings scanSettings = new ScanSettings();
        /// <summary>
        /// Identifies the job backgroundWorker1 runs; DoWork and RunWorkerCompleted both branch on
        /// it.
        /// </summary>
        private enum enWork
        {
            Nothing = 0,
            SearchPointers
        }
        /// <summary>
        /// While this is not Nothing, the copy menu items do nothing, and during a search the
        /// Search button acts as a cancel button.
        /// </summary>
        private enWork currentWorkOrder = enWork.Nothing;
        /// <summary>
        /// 0 means running normally; 1 means the first cancel click sent CancelAsync, which stops
        /// only the scan loop; 2 means a second click, which also stops the text-reading pass. It
        /// is reset to 0 when the worker completes.
        /// </summary>
        private int cancelPhase = 0;
        /// <summary>
        /// Options of the current search; SearchPointers always stores StartAddress and EndAddress
        /// in ascending order.
        /// </summary>
        public class ScanSettings
        {
            public string FileName = "";
            public string TableName = "";
            /// <summary>
            /// Terminator sequence parsed from the separator box; text reading stops where these
            /// bytes appear, and TryAdd uses them to check that a target follows a terminated
            /// string.
            /// </summary>
            public byte[] EndBytes = new byte[0];
            /// <summary>
            /// Added to a file offset to get the value a pointer holds; with base 0x08000000,
            /// offset 0x100 is addressed as 0x08000100.
            /// </summary>
            public long BaseAddress = 0L;
            public long StartAddress = 0L;
            public long EndAddress = 0L;
            /// <summary>
            /// 2 or 4, taken from pointerSizes through the combo box.
            /// </summary>
            public int PointerSize = 0;
            /// <summary>
            /// When set, a direct value that TryAdd rejects is tried again with BaseAddress added.
            /// </summary>
            public bool AllowRelative = false;
            public bool AllowEmpty = false;
        }
        /// <summary>
        /// One target found by the scan. Address is absolute, Pointers holds the file offsets of
        /// the scan windows that produced it, Data holds the bytes read there up to the terminator,
        /// and the string fields hold those bytes decoded for display and filtering.
        /// </summary>
        private class PointerList
        {
            public List<long> Pointers = new List<long>();
            public long Address = 0L;
            public byte[] Data = new byte[0];
            public string Ansi = "";
            public string Utf8 = "";
            public string Utf16 = "";
            public string Sjis = "";
            /// <summary>
            /// True when the entry was accepted only after BaseAddress was added to the raw value.
            /// </summary>
            public bool BaseAdded = false;
            public string Table = "";
            public string PointersStr { get { return GetPointersStr(); } }
            /// <summary>
            /// Must run after Data is set, because the list columns and the filter read these
            /// strings, not Data. Table text stays empty while no table is loaded.
            /// </summary>
            public void UpdateTexts()
            {
                Ansi = global.ansiEncoding.GetString(Data);
                Utf8 = Encoding.UTF8.GetString(Data);
                Utf16 = Encoding.Unicode.GetString(Data);
                Sjis = global.sjisEncoding.GetString(Data);
                if(ThingyTable.tables.Count > 0)
                {
                    UpdateTable();
                }
            }
            /// <summary>
            /// Also called on its own after a table is loaded, so existing entries gain table text
            /// without decoding the other encodings again.
            /// </summary>
            public void UpdateTable()
            {
                Table = ThingyTable.DecodeUsingTable(Data, 0, global.maxLen);
            }
            /// <summary>
            /// Each pointer offset is followed by its base-adjusted address; with base 0x08000000
            /// and offsets 0x10 and 0x2C this gives "0x00000010 (0x08000010), 0x0000002C
            /// (0x0800002C)".
            /// </summary>
            public string GetPointersStr()
            {
                StringBuilder str = new StringBuilder();
                for (int i = 0; i < Pointers.Count; i++)
                {
                    if (i > 0) str.Append(", ");
                    str.Append("0x" + Pointers[i].ToString("X8") + " (0x" + (Pointers[i] + Form1.scanSettings.BaseAddress).ToString("X8") + ")");
                }
                return str.ToString();
            }
            /// <summary>
            /// Rejects empty texts unless AllowEmpty is set, and addresses outside the start/end
            /// range. It then runs a case-insensitive substring test on the address, the pointers
            /// and every decoded text. An empty filter matches every entry that remains, since any
            /// string contains the empty string.
            /// </summary>
            public bool isMatchFilter(string filter)
            {
                if (Data.Length == 0 && !Form1.scanSettings.AllowEmpty) return false;
                if (Address < Form1.scanSettings.StartAddress || Address > Form1.scanSettings.EndAddress) return false;
                filter = filter.ToLower();
                if (!("0x" + Address.ToString("X8")).ToLower().Contains(filter) &&
                    !(PointersStr).ToLower().Contains(filter) &&
                    !Ansi.ToLower().Contains(filter) &&
                    !Utf8.ToLower().Contains(filter) &&
                    !Utf16.ToLower().Contains(filter) &&
                    !Sjis.ToLower().Contains(filter) &&
                    !Table.ToLower().Contains(filter))
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Indexed by the pointer-size combo box: index 0 is 2 bytes, index 1 is 4 bytes.
        /// </summary>
        private int[] pointerSizes = new int[] { 2, 4 };
        /// <summary>
        /// Results of the last search, sorted by Address once the scan loop ends.
        /// </summary>
        private List<PointerList> pointerList = new List<PointerList>();
        /// <summary>
        /// Built from pointerList in CreateListItems with the same indices; sub-items 1 to 6 hold
        /// the pointers, ANSI, UTF-8, UTF-16, SJIS and table text.
        /// </summary>
        private List<ListViewItem> listItems = new List<ListViewItem>();
        /// <summary>
        /// Rows of listItems that pass the filter, in display order; the virtual ListView asks for
        /// rows by their position in this list.
        /// </summary>
        private List<ListViewItem> filteredListItems = new List<ListViewItem>();
        /// <summary>
        /// Child of progressBar whose width grows with scan progress.
        /// </summary>
        public PictureBox progressBarFill = new PictureBox();
        /// <summary>
        /// Delays filtering until typing pauses: each text change restarts the 50 ms interval, and
        /// the tick filters once.
        /// </summary>
        private Timer timerForFilter = new Timer();
        /// <summary>
        /// One PO catalog to export. Name is the output path and stays empty when the column is not
        /// exported; ColumnIndex picks the sub-item whose text becomes the key.
        /// </summary>
        private class csCatalog
        {
            public string Name = "";
            public Encoding Encoding = Encoding.UTF8;
            public POCatalog Entries = new POCatalog();
            public int ColumnIndex = 2;
        }
        /// <summary>
        /// {0} receives the project version and {1} the product name and version.
        /// </summary>
        private string poheader = "Language: en_US\nProject-Id-Version: {0}\nContent-Type: text/plain; charset=UTF-8\nGenerated-By: {1}\n";
        /// <summary>
        /// ListView's DoubleBuffered property is not public, so it is reached through reflection
        /// and set on the list at load.
        /// </summary>
        public static PropertyInfo doubleBufferListView = typeof(ListView).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            global.mainForm = this;
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            global.defaultTitle = Application.ProductName + " " + Functions.GetVersion();
            this.Text = global.defaultTitle;

            btnOpen.Select();
            // Setting the index fires CbPtrSize_SelectedIndexChanged, the only place PointerSize
            // is assigned, so searches use 4 bytes until the user picks another size.
            cbPtrSize.SelectedIndex = 1;

            doubleBufferListView.SetValue(list, true, null);

            // Seeded with "-" so that comparisons with CurrentText do not start out equal for an
            // empty filter.
            txtFilter.PreviousText = "-";
            txtFilter.Hint = "Filter";
            timerForFilter.Enabled = false;
            timerForFilter.Interval = 50;
            timerForFilter.Tick += new EventHandler(TimerForFilter_Tick);

            // The fill starts at zero width inside progressBar, and the bar stays hidden until a
            // search begins.
            progressBarFill.Size = new Size(0, progressBar.Height);
            progressBarFill.BackColor = Color.Orange;
            progressBarFill.Parent = progressBar;
            progressBar.Visible = false;

            // Insertion order matches sub-items 2 to 6 of each row; List_RetrieveVirtualItem walks
            // this dictionary and uses each entry's position as the sub-item offset.
            global.columnState.Add(colAnsi, true);
            global.columnState.Add(colUtf8, true);
            global.columnState.Add(colUtf16, true);
            global.columnState.Add(colSjis, true);
            // The table column starts hidden because no table is loaded; loading one switches it
            // on.
            global.columnState.Add(colTable, false);
            Functions.UpdateColumnStatus(colTable, false);
        }

        /// <summary>
        /// Opening a file clears the filter, the selection and any loaded table, and enables
        /// searching; rows from an earlier search stay until the next search replaces them.
        /// </summary>
        private void BtnOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "All files|*.*";
                dialog.Title = "Open File...";
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                global.fileName = dialog.FileName;
                string fileName = Path.GetFileName(global.fileName);
                this.Text = global.defaultTitle + " - " + fileName;

                txtFilter.Text = "";
                global.selectedIndex = -1;
                lastSearch = new ScanSettings();
                ThingyTable.tables = new List<Dictionary<string, string>>();
                lbTableName.Visible = false;
                lbTableName.Text = "";
                btnLoadTable.Enabled = btnSearch.Enabled = true;

                btnSearch.Select();
            }
        }

        /// <summary>
        /// While a search runs, the same button cancels in two steps (see cancelPhase). Otherwise
        /// it fills blank boxes with defaults, locks every input so the settings cannot change
        /// mid-scan, and starts the worker.
        /// </summary>
        private void BtnSearch_Click(object sender, EventArgs e)
        {
            if (currentWorkOrder == enWork.SearchPointers)
            {
                if (cancelPhase == 0)
                {
                    cancelPhase = 1;
                    btnSearch.Text = "Cancelling...";
                    backgroundWorker1.CancelAsync();
                }
                else if (cancelPhase == 1)
                {
                    cancelPhase = 2;
                }
                return;
            }

            // Blank boxes fall back to the full range, a zero base and a single 00 terminator.
            if (txtStart.Text.Trim() == "") txtStart.Text = "00000000";
            if (txtEnd.Text.Trim() == "") txtEnd.Text = "FFFFFFFF";
            if (txtBaseAddress.Text.Trim() == "") txtBaseAddress.Text = "00000000";
            if (txtEndBytes.Text.Trim() == "") txtEndBytes.Text = "00";

            btnSearch.Text = "Cancel";

            btnExport.Enabled = txtFilter.Enabled = btnOpen.Enabled = btnLoadTable.Enabled = cbPtrSize.Enabled = txtEndBytes.Enabled = txtBaseAddress.Enabled = chkRelative.Enabled = chkEmpty.Enabled = txtEnd.Enabled = txtStart.Enabled = false;

            DoWork(enWork.SearchPointers);
        }

        /// <summary>
        /// Runs on the worker thread. It validates and parses the four hex boxes into scanSettings,
        /// makes one pass over the file range collecting candidates with TryAdd, sorts them by
        /// target, and then reads each target's bytes up to EndBytes. An invalid box shows an error
        /// and returns before pointerList is touched.
        /// </summary>
        private void SearchPointers()
        {
            string startHex = txtStart.CharacterCasing == CharacterCasing.Upper ? txtStart.Text : txtStart.Text.ToUpper();
            if (!ThingyTable.isHexString(startHex, false))
            {
                MessageBox.Show("Invalid start address input!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            long start = 0L;
            // Parsing into a long keeps large inputs positive: "FFFFFFFF" becomes 4294967295.
            long.TryParse(startHex, NumberStyles.HexNumber, null, out start);

            string endHex = txtEnd.CharacterCasing == CharacterCasing.Upper ? txtEnd.Text : txtEnd.Text.ToUpper();
            if (!ThingyTable.isHexString(endHex, false))
            {
                MessageBox.Show("Invalid end address input!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            long end = 0L;
            long.TryParse(endHex, NumberStyles.HexNumber, null, out end);

            string baseHex = txtBaseAddress.CharacterCasing == CharacterCasing.Upper ? txtBaseAddress.Text : txtBaseAddress.Text.ToUpper();
            if (!ThingyTable.isHexString(baseHex, false))
            {
                MessageBox.Show("Invalid base address input!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            long baseAddr = 0L;
            long.TryParse(baseHex, NumberStyles.HexNumber, null, out baseAddr);

            string separatorHex = txtEndBytes.CharacterCasing == CharacterCasing.Upper ? txtEndBytes.Text : txtEndBytes.Text.ToUpper();
            if (!ThingyTable.isHexString(separatorHex, false))
            {
                MessageBox.Show("Invalid end bytes input!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Reversed bounds are swapped, so start 0x1000 and end 0x200 become the range 0x200 to
            // 0x1000.
            if ((start > -1) && (start > end))
            {
                long storage = start;
                start = end;
                end = storage;
            }
            global.selectedIndex = -1;
            scanSettings.AllowRelative = chkRelative.Checked;
            scanSettings.AllowEmpty = chkEmpty.Checked;
            scanSettings.EndBytes = ThingyTable.GetBytesFromString(separatorHex);
            scanSettings.BaseAddress = baseAddr;
            scanSettings.StartAddress = start;
            scanSettings.EndAddress = end;
            pointerList.Clear();

            // Controls are changed through Functions.DoAction, not directly, since this method
            // runs on the worker thread.
            Functions.DoAction(progressBarFill, () => { progressBarFill.Width = 0; });
            Functions.DoAction(progressBar, () => { progressBar.Visible = true; });
            using (BinaryReader reader = new BinaryReader(File.OpenRead(global.fileName)))
            {
                // The scan stops at the end address or at the end of the file, whichever is
                // smaller.
                long len = (scanSettings.EndAddress < reader.BaseStream.Length ? scanSettings.EndAddress : reader.BaseStream.Length);
                // A start beyond that limit leaves pointerList empty.
                if (scanSettings.StartAddress > len)
                    return;
                reader.BaseStream.Seek(scanSettings.StartAddress, SeekOrigin.Begin);
                // Holds PointerSize bytes at first. For 2-byte pointers it is widened to 4
                // zero-topped bytes before each conversion, and after the direct read it is always
                // a 4-byte array.
                byte[] buffer = new byte[scanSettings.PointerSize];
                uint val = 0U;
                // One past the last absolute address in the file (base plus file length); every
                // target must lie below it.
                long endAddress = scanSettings.BaseAddress + reader.BaseStream.Length;
                while (reader.BaseStream.Position < len)
                {
                    // Set by the first cancel click; this stops the scan, but the texts of
                    // pointers found so far are still read below.
                    if (backgroundWorker1.CancellationPending)
                        break;
                    long curPos = (uint)reader.BaseStream.Position;
                    // Fill width is the scanned share of the bar: at offset 250 of 1000, with a
                    // 624-pixel bar, it is 156.
                    Functions.DoAction(progressBarFill, () => { progressBarFill.Width = (int)(curPos * progressBar.Width / len); });
                    // Each step examines a window of up to 14 bytes from curPos, which shrinks by
                    // 2 until it ends before len. With len 100 and curPos 90 it goes 14, 12, 10,
                    // 8, so only 8 bytes are read.
                    int minBytes = 14;
                    // The window start advances by 2 or 4 bytes per step, matching the pointer
                    // size; PointerSize % 2 is 0 for both sizes.
                    int steps = scanSettings.PointerSize + (scanSettings.PointerSize % 2);
                    while ((curPos + minBytes) >= len)
                    {
                        minBytes -= 2;
                    }
                    // Every break in this block leaves the outer loop, so once a window is too
                    // short for one of the checks, the scan ends at that position.
                    if (minBytes <= 0)
                        break;
                    byte[] data = reader.ReadBytes(minBytes);
                    {
                        // Combined values: with 4-byte pointers the upper half comes from window
                        // bytes 0 and 1 and the lower half from a later pair. Window bytes 00 08
                        // at offsets 0-1 and 34 12 at offsets 12-13 give 0x08001234; with 2-byte
                        // pointers the upper half stays zero, giving 0x1234.
                        if (minBytes >= 14)
                        {
                            if(scanSettings.PointerSize > 2) buffer[2] = data[0];
                            if (scanSettings.PointerSize > 3) buffer[3] = data[1];
                            buffer[0] = data[12];
                            buffer[1] = data[13];
                            if(buffer.Length < 4) Array.Resize(ref buffer, 4);
                            val = BitConverter.ToUInt32(buffer, 0);
                            TryAdd(reader, val, curPos, endAddress);
                        }
                        // minBytes is always even, so this branch needs at least 10 bytes; it
                        // pairs bytes 0-1 with bytes 8-9.
                        if (minBytes >= 9)
                        {
                            if (scanSettings.PointerSize > 2) buffer[2] = data[0];
                            if (scanSettings.PointerSize > 3) buffer[3] = data[1];
                            buffer[0] = data[8];
                            buffer[1] = data[9];
                            if (buffer.Length < 4) Array.Resize(ref buffer, 4);
                            val = BitConverter.ToUInt32(buffer, 0);
                            TryAdd(reader, val, curPos, endAddress);
                        }
                        // Here the first PointerSize bytes are read directly as one little-endian
                        // value; for example, 00 01 00 08 gives 0x08000100.
                        if (minBytes < scanSettings.PointerSize)
                            break;
                        buffer = new byte[4];
                        buffer[0] = data[0];
                        buffer[1] = data[1];
                        if (scanSettings.PointerSize > 2) buffer[2] = data[2];
                        if (scanSettings.PointerSize > 3) buffer[3] = data[3];
                        val = BitConverter.ToUInt32(buffer, 0);
                        // Only a direct value that TryAdd returns false for is retried relative to
                        // the base; combined values are never retried.
                        if (!TryAdd(reader, val, curPos, endAddress))
                        {
                            if(scanSettings.AllowRelative) TryAdd(reader, val, curPos, endAddress, true);
                        }
                        if (minBytes < scanSettings.PointerSize + 2)
                            break;
                        if (scanSettings.PointerSize > 2) buffer[2] = data[0];
                        if (scanSettings.PointerSize > 3) buffer[3] = data[1];
                        // Unlike the other pairs, this one is taken high byte first: with 4-byte
                        // pointers, window bytes 4 and 5 holding 12 34 give a low half of 0x1234.
                        buffer[0] = data[scanSettings.PointerSize + 1];
                        buffer[1] = data[scanSettings.PointerSize];
                        if (buffer.Length < 4) Array.Resize(ref buffer, 4);
                        val = BitConverter.ToUInt32(buffer, 0);
                        TryAdd(reader, val, curPos, endAddress);
                        if (minBytes < (scanSettings.PointerSize * 2) + 2)
                            break;
                        if (scanSettings.PointerSize > 2) buffer[2] = data[0];
                        if (scanSettings.PointerSize > 3) buffer[3] = data[1];
                        // Pairs the upper half with bytes 2*PointerSize and the one after, that is
                        // 8-9 for 4-byte pointers or 4-5 for 2-byte pointers.
                        buffer[0] = data[scanSettings.PointerSize * 2];
                        buffer[1] = data[(scanSettings.PointerSize * 2) + 1];
                        if (buffer.Length < 4) Array.Resize(ref buffer, 4);
                        val = BitConverter.ToUInt32(buffer, 0);
                        TryAdd(reader, val, curPos, endAddress);
                        if (minBytes < 6)
                            break;
                        if (scanSettings.PointerSize > 2) buffer[2] = data[0];
                        if (scanSettings.PointerSize > 3) buffer[3] = data[1];
                        // This last pair is always bytes 4-5, whatever the pointer size.
                        buffer[0] = data[4];
                        buffer[1] = data[5];
                        if (buffer.Length < 4) Array.Resize(ref buffer, 4);
                        val = BitConverter.ToUInt32(buffer, 0);
                        TryAdd(reader, val, curPos, endAddress);
                        // Moves back so the net advance is steps: after reading 14 bytes with
                        // 4-byte pointers it seeks back 10. TryAdd undoes its own seeks, so this
                        // relative seek starts from the window end.
                        reader.BaseStream.Seek(steps - minBytes, SeekOrigin.Current);
                    }
                }
                List<PointerList> newOrderList = new List<PointerList>();
                // Sorted by target so the list and the export follow file order; addresses are
                // unique because TryAdd merges duplicates.
                newOrderList.AddRange(pointerList.OrderBy(x => x.Address));
                pointerList.Clear();
                pointerList.AddRange(newOrderList);
                newOrderList.Clear();

                // From here len is the whole file length, since a text may run past the scan
                // range.
                len = reader.BaseStream.Length;
                for (int i = 0; i < pointerList.Count; i++)
                {
                    // Only a second cancel click stops this pass; entries whose text was not read
                    // keep empty Data.
                    if (cancelPhase == 2) return;
                    byte[] curByte = new byte[0];
                    List<byte> bytes = new List<byte>();
                    // The text's file offset is Address minus BaseAddress, as in the first part of
                    // the Address column in CreateListItems.
                    long adj = pointerList[i].Address - scanSettings.BaseAddress;
                    // Targets too close to the file end to hold even one terminator are skipped
                    // and keep empty Data.
                    if ((adj + scanSettings.EndBytes.Length) <= len)
                    {
                        reader.BaseStream.Seek(adj, SeekOrigin.Begin);
                        long distance = adj;
                        // Slides a window of EndBytes.Length bytes forward one byte at a time,
                        // keeping each window's first byte, until the window equals EndBytes, the
                        // file ends or global.maxLen is nearly reached. With terminator 00 00 and
                        // bytes 41 42 00 00 it keeps 41 42.
                        for (int j = 0; (j + scanSettings.EndBytes.Length) < global.maxLen; j++)
                        {
                            if (cancelPhase == 2) return;
                            if (distance++ > len)
                                break;
                            curByte = reader.ReadBytes(scanSettings.EndBytes.Length);
                            if (Functions.CompareByteArrays(curByte, scanSettings.EndBytes))
                                break;
                            if (j != 0 && curByte.Length == 0)
                                break;
                            bytes.Add(curByte[0]);
                            // Seeking back by Length-1 starts each iteration one byte after the
                            // previous one.
                            reader.BaseStream.Seek(1 - curByte.Length, SeekOrigin.Current);
                        }
                        byte[] data = bytes.ToArray();
                        pointerList[i].Data = data;
                        // Decoding happens here on the worker thread, so building the list later
                        // only copies strings.
                        pointerList[i].UpdateTexts();
                    }
                }
            }
        }

        /// <summary>
        /// Checks one candidate value from the scan window at offset pos. It returns false for a
        /// direct zero, for values below the base, and for new targets that fail the checks. It
        /// returns true when it adds a new entry or adds pos to an existing one, and also, without
        /// recording anything, for a value at or above the base that lies outside the file or the
        /// start/end range.
        /// </summary>
        public bool TryAdd(BinaryReader reader, long value, long pos, long endAddress, bool baseAdded = false)
        {
            // A direct zero is not treated as a pointer, but a relative zero points at the base
            // itself.
            if (!baseAdded && value == 0L) return false;
            if (baseAdded) value = value + scanSettings.BaseAddress; 
            long curPos = reader.BaseStream.Position;
            if (value >= scanSettings.BaseAddress)
            {
                if (value < endAddress && value >= scanSettings.StartAddress && value <= scanSettings.EndAddress)
                {
                    // Linear search, so each candidate costs time in proportion to the results
                    // found so far.
                    PointerList existing = null;
                    foreach (PointerList ptr in pointerList)
                    {
                        if (ptr.Address == value)
                        {
                            existing = ptr;
                            break;
                        }
                    }
                    if (existing == null)
                    {
                        // v is the target's file offset and ea is the file length; v of 0 is
                        // accepted at once, since nothing precedes it.
                        long v = value - scanSettings.BaseAddress;
                        long ea = endAddress - scanSettings.BaseAddress;
                        bool accept = (v >= 0) && (v < ea);
                        if (accept && v != 0L)
                        {
                            // A new target is kept only if it directly follows the terminator or a
                            // pointer-like value, which marks a plausible start of text.
                            if ((v - scanSettings.EndBytes.Length) < 0L)
                            {
                                accept = false;
                            }
                            else
                            {
                                reader.BaseStream.Seek(v - scanSettings.EndBytes.Length, SeekOrigin.Begin);
                                if (reader.BaseStream.Position + scanSettings.EndBytes.Length > endAddress)
                                {
                                    accept = false; //too close to end?
                                }
                                else
                                {
                                    byte[] data = reader.ReadBytes(scanSettings.EndBytes.Length);
                                    if (!Functions.CompareByteArrays(data, scanSettings.EndBytes)) //not ending at terminators
                                    {
                                        // The terminator check failed, so the check falls back to
                                        // the PointerSize bytes just before the target.
                                        if (reader.BaseStream.Position < scanSettings.PointerSize) //too close to start!
                                        {
                                            accept = false;
                                        }
                                        else
                                        {
                                            // Reading EndBytes left the stream at v, so this reads
                                            // bytes v-PointerSize to v-1. With base 0x08000000 and
                                            // a 0x2000-byte file, a preceding 0x08000500 keeps the
                                            // target and a preceding 0x00000500 rejects it.
                                            reader.BaseStream.Seek(-scanSettings.PointerSize, SeekOrigin.Current);
                                            data = reader.ReadBytes(scanSettings.PointerSize);
                                            if (data.Length < 4) Array.Resize(ref data, 4);
                                            uint tmpVal = BitConverter.ToUInt32(data, 0);
                                            if (tmpVal < scanSettings.BaseAddress || tmpVal >= (scanSettings.BaseAddress + reader.BaseStream.Length))
                                                accept = false; //not even another pointer
                                        }
                                    }
                                }
                            }
                        }
                        if (accept)
                        {
                            PointerList found = new PointerList();
                            found.Address = value;
                            // pos is the start of the scan window in the file, which is what the
                            // Pointers column and Copy Pointers show.
                            found.Pointers.Add(pos);
                            found.BaseAdded = baseAdded;
                            pointerList.Add(found);
                            // The position is restored before returning, because the scan loop
                            // seeks relative to it.
                            reader.BaseStream.Position = curPos;
                            return true;
                        }
                        reader.BaseStream.Position = curPos;
                        return false;
                    }
                    else
                    {
                        // Several windows may point at the same target; each offset is stored only
                        // once.
                        if (!existing.Pointers.Contains(pos))
                        {
                            existing.Pointers.Add(pos);
                        }
                    }
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs once per pause in typing, then stops until the next text change restarts it.
        /// </summary>
        private void TimerForFilter_Tick(object sender, EventArgs e)
        {
            if (txtFilter.CurrentText != txtFilter.PreviousText)
            {
                Filter(txtFilter.CurrentText);
            }
            timerForFilter.Stop();
        }

        /// <summary>
        /// Runs on the UI thread after a search. When empty values are not allowed, entries with
        /// empty Data are first removed from pointerList, so its indices match listItems one to
        /// one, and each row's Tag stores that index. It ends by applying the current filter.
        /// </summary>
        private void CreateListItems()
        {
            listItems.Clear();

            for (int i = 0; i < (pointerList.Count); i++)
            {
                if ((pointerList[i].Data.Length == 0) && (!scanSettings.AllowEmpty))
                {
                    // i-- makes the loop look again at the entry that moved into this slot.
                    pointerList.RemoveAt(i--);
                    continue;
                }
                ListViewItem item = new ListViewItem();
                // Example with base 0x08000000 and Address 0x08000100: "0x00000100 (0x08000100)".
                item.Text = "0x" + (pointerList[i].Address - scanSettings.BaseAddress).ToString("X8");
                item.Text += " (0x" + pointerList[i].Address.ToString("X8") + ")";
                item.Tag = i;
                // The order of these sub-items fixes the indices used elsewhere: 1 pointers, 2
                // ANSI, 3 UTF-8, 4 UTF-16, 5 SJIS, 6 table.
                item.SubItems.Add(pointerList[i].PointersStr);
                item.SubItems.Add(pointerList[i].Ansi);
                item.SubItems.Add(pointerList[i].Utf8);
                item.SubItems.Add(pointerList[i].Utf16);
                item.SubItems.Add(pointerList[i].Sjis);

                item.SubItems.Add(pointerList[i].Table);

                listItems.Add(item);
            }
            Filter(txtFilter.CurrentText);
        }

        /// <summary>
        /// Walks pointerList and listItems in step, so both must have the same length and order. It
        /// then resets VirtualListSize and, if a row was selected, finds it again by Tag, selects
        /// it and scrolls to it.
        /// </summary>
        private void Filter(string filter = "")
        {
            list.BeginUpdate();
            filteredListItems.Clear();
            for (int i = 0; i < (pointerList.Count); i++)
            {
                if (pointerList[i].isMatchFilter(filter))
                {
                    filteredListItems.Add(listItems[i]);
                }
            }
            // In virtual mode the ListView holds no items itself; this count is what makes it
            // request rows from filteredListItems.
            list.VirtualListSize = filteredListItems.Count;

            if (global.selectedIndex != -1)
            {
                for (int i = 0; i < filteredListItems.Count; i++)
                {
                    if (filteredListItems[i].Tag != null && (int)filteredListItems[i].Tag == global.selectedIndex)
                    {
                        list.FocusedItem = list.Items[i];
                        list.Items[i].Selected = true;
                        list.Items[i].Focused = true;
                        list.TopItem = list.Items[i];
                        // Making the next row visible keeps one row of context below the selection
                        // whenever there is one.
                        list.Items[i + 1 < filteredListItems.Count ? i + 1 : i].EnsureVisible();
                        break;
                    }
                }
            }
            list.EndUpdate();
        }

        /// <summary>
        /// Replaces any loaded table with the chosen file, rebuilds the table text of every result
        /// in pointerList and in its listItems row (sub-item 6), shows the table column and
        /// reapplies the filter.
        /// </summary>
        private void BtnLoadTable_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "All files|*.*|Table files (*.tbl)|*.tbl";
                dialog.Title = "Load Table...";
                dialog.FilterIndex = 1;
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;

                ThingyTable.tables.Clear();
                ThingyTable.tables.Add(ThingyTable.ParseTable(File.ReadAllLines(dialog.FileName)));
                if (ThingyTable.tables.Count > 0)
                {
                    for (int i = 0; i < pointerList.Count; i++)
                    {
                        pointerList[i].UpdateTable();
                        if (listItems.Count > i)
                        {
                            listItems[i].SubItems[6].Text = pointerList[i].Table;
                        }
                    }
                    lbTableName.Text = dialog.SafeFileName;
                    lbTableName.Visible = true;
                    Functions.UpdateColumnStatus(colTable, true);
                    Filter(txtFilter.CurrentText);
                }
            }
        }

        private void CbPtrSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            scanSettings.PointerSize = pointerSizes[cbPtrSize.SelectedIndex];
        }

        /// <summary>
        /// Opens the column chooser at the mouse, with its boxes preset from global.columnState.
        /// </summary>
        private void ChooseColumnsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (ColumnsChooserFrm chooser = new ColumnsChooserFrm())
            {
                chooser.chkAnsi.Checked = global.columnState[global.mainForm.colAnsi];
                chooser.chkUtf8.Checked = global.columnState[global.mainForm.colUtf8];
                chooser.chkUtf16.Checked = global.columnState[global.mainForm.colUtf16];
                chooser.chkSjis.Checked = global.columnState[global.mainForm.colSjis];
                chooser.chkTable.Checked = global.columnState[global.mainForm.colTable];
                chooser.Location = Control.MousePosition;
                chooser.ShowDialog();
            }
        }

        /// <summary>
        /// The job id is stored before the worker starts, so DoWork and RunWorkerCompleted both see
        /// it.
        /// </summary>
        private void DoWork(enWork workId)
        {
            currentWorkOrder = workId;
            this.backgroundWorker1.RunWorkerAsync();
        }

        private void BackgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            if (currentWorkOrder == enWork.SearchPointers)
            {
                SearchPointers();
            }
        }

        /// <summary>
        /// Runs after the worker finishes, cancelled or not, and shows any exception it threw. It
        /// resets the cancel state, builds the rows, hides the progress bar and unlocks the inputs;
        /// clearing currentWorkOrder last re-enables the copy menu items.
        /// </summary>
        private void BackgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (currentWorkOrder == enWork.SearchPointers)
            {
                if (e.Error != null)
                    MessageBox.Show(e.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                global.selectedIndex = -1;
                cancelPhase = 0;
                CreateListItems();
                progressBar.Visible = false;
                btnSearch.Text = "Search";
                btnExport.Enabled = txtFilter.Enabled = btnOpen.Enabled = btnLoadTable.Enabled = cbPtrSize.Enabled = txtEndBytes.Enabled = txtBaseAddress.Enabled = chkRelative.Enabled = chkEmpty.Enabled = txtEnd.Enabled = txtStart.Enabled = true;
            }
            currentWorkOrder = enWork.Nothing;
        }

        private void TxtFilter_TextChanged(object sender, EventArgs e)
        {
            if (txtFilter.CurrentText != txtFilter.PreviousText)
            {
                // Stopping before starting restarts the interval, so the filter runs only 50 ms
                // after the last keystroke.
                timerForFilter.Stop();
                timerForFilter.Start();
            }
        }

        /// <summary>
        /// Builds a fresh row from the stored one with only the visible text columns: address and
        /// pointers always, then each column of global.columnState that is switched on. With UTF-8
        /// and table hidden, the row gets sub-items 1, 2, 4 and 5.
        /// </summary>
        private void List_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            if (e.ItemIndex < filteredListItems.Count)
            {
                ListViewItem item = new ListViewItem();
                item.Text = filteredListItems[e.ItemIndex].Text;
                item.SubItems.Add(filteredListItems[e.ItemIndex].SubItems[1]);
                int count = 0;
                foreach (KeyValuePair<ColumnHeader, bool> kv in global.columnState)
                {
                    if (global.columnState[kv.Key])
                    {
                        item.SubItems.Add(filteredListItems[e.ItemIndex].SubItems[count + 2]);
                    }
                    count++;
                }
                e.Item = item;
            }
        }

        /// <summary>
        /// Copies the absolute target address as eight hex digits without "0x"; nothing happens
        /// while a search runs.
        /// </summary>
        private void CopyAddressToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (list.SelectedIndices.Count == 0 || currentWorkOrder != enWork.Nothing)
                return;
            int idx = list.SelectedIndices[0];
            if (filteredListItems[idx].Tag == null)
                return;
            // Tag turns the row's position in the filtered view into its pointerList index.
            idx = ((int)filteredListItems[idx].Tag);
            Clipboard.SetText(pointerList[idx].Address.ToString("X8"));
        }

        /// <summary>
        /// Copies each pointer's file offset, without the base, on its own line.
        /// </summary>
        private void CopyPointersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (list.SelectedIndices.Count == 0 || currentWorkOrder != enWork.Nothing)
                return;
            int idx = list.SelectedIndices[0];
            if (filteredListItems[idx].Tag == null)
                return;
            idx = ((int)filteredListItems[idx].Tag);
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < pointerList[idx].Pointers.Count; i++)
            {
                builder.AppendLine(pointerList[idx].Pointers[i].ToString("X8"));
            }
            Clipboard.SetText(builder.ToString());
        }

        private void List_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (list.SelectedIndices.Count == 0)
                return;
            // Storing the pointerList index through Tag lets Filter reselect the same entry after
            // the visible rows change.
            global.selectedIndex = (int)filteredListItems[list.SelectedIndices[0]].Tag;
        }

        //global.selectedIndex refers to the index in pointerList

        private void List_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            //Draws header colors.
            Brush backBrush = new SolidBrush(Color.FromArgb(0xE0, 0xE0, 0xE0));
            // Width - 1 leaves a one-pixel gap that keeps neighbouring headers apart.
            Brush foreBrush = new SolidBrush(Color.Black);
            e.Graphics.FillRectangle(backBrush, new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height));
            e.Graphics.DrawString(e.Header.Text, e.Font, foreBrush, e.Bounds, global.StringFormat);
            backBrush.Dispose();
            foreBrush.Dispose();
        }

        #region list-handling
        private void List_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            //Draws the list rows
            e.DrawBackground();
            // Selected or focused rows are filled light blue, all other rows white.
            Color rowcolor = ((e.Item.Selected) || (e.Item.Focused)) ? Color.LightSteelBlue : Color.White;
            Brush br = new SolidBrush(rowcolor);
            Rectangle boundsFix = e.Bounds;
            boundsFix.Height -= 1;
            e.Graphics.FillRectangle(br, boundsFix);
            br.Dispose();

            if (((ListView)sender).Focused)
            {
                if ((e.Item.Selected) || (e.Item.Focused))
                {
                    boundsFix = e.Item.Bounds;
                    boundsFix.Width -= 2;
                    boundsFix.Height -= 1;
                    // Inverting each channel of LightSteelBlue (176, 196, 222) gives (79, 59, 33),
                    // a dark outline on the light row.
                    using (Pen pen = new Pen(Color.FromArgb(rowcolor.R ^ 0xFF, rowcolor.G ^ 0xFF, rowcolor.B ^ 0xFF)))
                        e.Graphics.DrawRectangle(pen, boundsFix);
                }
            }

            if (((ListView)sender).Name == "listEditor" && e.Item.Tag != null)
            {
                if (global.selectedIndex > -1 && e.Item.ListView.Items.Count > 0)
                {
                    e.SubItem.ForeColor = Color.Black;
                }
            }
            e.DrawText(global.TextFormat);
        }
        #endregion

        private void ContextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The copy items are hidden while no row is shown; Choose Columns always stays
            // available.
            copyAddressToolStripMenuItem.Visible = copyPointersToolStripMenuItem.Visible = (filteredListItems.Count > 0);
        }

        /// <summary>
        /// Writes up to five PO files, one per text column that is switched on, and the table
        /// column also needs a loaded table. Each name gets the encoding inserted before the
        /// extension, so out.po becomes out_ANSI.po, out_UTF8.po and so on. Every file starts with
        /// a header entry, then holds every search result, filtered or not, keyed by its text.
        /// </summary>
        private void BtnExport_Click(object sender, EventArgs e)
        {
            string sfn = "";
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "PO File (*.po)|*.po";
                dialog.Title = "Export as PO...";
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                string fnn = Path.GetFileNameWithoutExtension(dialog.FileName);
                string dir = Path.GetDirectoryName(dialog.FileName);
                string ext = Path.GetExtension(dialog.FileName);
                sfn = Path.Combine(dir, fnn + "_{0}" + ext);
            }
            List<csCatalog> cats = new List<csCatalog>();
            // Five slots, one per text column in sub-item order; a skipped column keeps a catalog
            // with an empty Name, which the save loop ignores.
            cats.AddRange(new csCatalog[5]);

            for (int i = 0; i < cats.Count; i++)
            {
                cats[i] = new csCatalog();
                csCatalog cat = cats[i];
                switch (i)
                {
                    case 0:
                        if (!global.columnState[colAnsi]) continue;
                        cat.ColumnIndex = 2;
                        cat.Name = string.Format(sfn, "ANSI");
                        cat.Encoding = global.ansiEncoding;
                        break;
                    case 1:
                        if (!global.columnState[colUtf8]) continue;
                        cat.ColumnIndex = 3;
                        cat.Name = string.Format(sfn, "UTF8");
                        cat.Encoding = Encoding.UTF8;
                        break;
                    case 2:
                        if (!global.columnState[colUtf16]) continue;
                        cat.ColumnIndex = 4;
                        cat.Name = string.Format(sfn, "UTF16");
                        cat.Encoding = Encoding.Unicode;
                        break;
                    case 3:
                        if (!global.columnState[colSjis]) continue;
                        cat.ColumnIndex = 5;
                        cat.Name = string.Format(sfn, "SJIS");
                        cat.Encoding = Encoding.GetEncoding("sjis");
                        break;
                    case 4:
                        if (!global.columnState[colTable] || ThingyTable.tables.Count == 0) continue;
                        cat.ColumnIndex = 6;
                        cat.Name = string.Format(sfn, "TABLE");
                        break;
                    default:
                        continue;
                }
                // Header entry: the source file name as comment, an empty key, and poheader as
                // value.
                cat.Entries.Comments.Add(Path.GetFileName(global.fileName));
                cat.Entries.Keys.Add("");
                cat.Entries.Values.Add(string.Format(poheader, "", (Application.ProductName + " " + Functions.GetVersion())));
            }

            // Repeats the column checks above, so only catalogs that were set up receive entries.
            for (int i = 0; i < cats.Count; i++)
            {
                switch (i)
                {
                    case 0: if (!global.columnState[colAnsi]) continue; break;
                    case 1: if (!global.columnState[colUtf8]) continue; break;
                    case 2: if (!global.columnState[colUtf16]) continue; break;
                    case 3: if (!global.columnState[colSjis]) continue; break;
                    case 4: if (!global.columnState[colTable] || ThingyTable.tables.Count == 0) continue; break;
                    default: continue;
                }
                for (int j = 0; j < listItems.Count; j++)
                {
                    csCatalog cat = cats[i];
                    // Identical texts share one entry; each later occurrence only appends its
                    // address and pointers to that entry's comment, after "; ".
                    int foundIdx = cat.Entries.Keys.IndexOf(listItems[j].SubItems[cat.ColumnIndex].Text);
                    if(foundIdx == -1)
                    {
                        cat.Entries.Comments.Add(listItems[j].Text + " <- " + listItems[j].SubItems[1].Text);
                        cat.Entries.Keys.Add(listItems[j].SubItems[cat.ColumnIndex].Text);
                        cat.Entries.Values.Add("");
                    }
                    else
                    {
                        cat.Entries.Comments[foundIdx] += "; " + listItems[j].Text + " <- " + listItems[j].SubItems[1].Text;
                    }
                }
            }

            for(int i = 0; i < cats.Count; i++)
            {
                csCatalog cat = cats[i];
                if(cat.Name != "")
                {
                    // Only catalogs given a name above are written, each in its own encoding.
                    Functions.SavePO(cat.Name, cat.Entries, cat.Encoding);
                }
            }
        }
    }
}
