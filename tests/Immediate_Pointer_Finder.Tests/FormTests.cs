/*
 * End-to-end tests that drive Form1 through its own controls. Each test opens a small generated
 * file, clicks Search and pumps messages until the button reads "Search" again. It then checks the
 * virtual list's rows, the clipboard, the column set or the exported catalogs. The column chooser
 * and the Save dialog run their own modal loops, so callbacks queued with BeginInvoke act on them
 * from inside those loops. Each callback reposts itself until its dialog is visible.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Immediate_Pointer_Finder.Tests
{
    public class FormTests : FormFixture
    {
        /// <summary>
        /// Base 08000000: pointers at 0 and 8 to "Hello" at 0x40, at 4 to 82 A0 82 A2 at 0x48.
        /// </summary>
        static readonly byte[] TwoTexts = Bytes(0x50,
            0x00, 0x08000040u, 0x04, 0x08000048u, 0x08, 0x08000040u,
            0x40, Text("Hello"), 0x48, new byte[] { 0x82, 0xA0, 0x82, 0xA2 });

        [Fact]
        public void StartShowsTitlePointerSizeAndHidesTable()
        {
            // A fresh form lists pointers as 4 bytes wide and starts without the Table column.
            Assert.Equal("Immediate Pointer Finder 1.0", form.Text);
            Assert.Equal("4 bytes", Find<ComboBox>("cbPtrSize").Text);
            Assert.DoesNotContain(form.colTable, form.list.Columns.Cast<ColumnHeader>());
        }

        [Fact]
        public void SearchListsEachTextWithAddressPointersAndDecodings()
        {
            // Pointers at 0 and 8 both hold 0x08000040, which is offset 0x40 once the base
            // 0x08000000 is taken off. So they share one row, and column 1 lists both pointer
            // locations. Column 5 reads 82 A0 82 A2 as Shift-JIS.
            OpenFile(TwoTexts);
            Search();
            string[][] rows = Rows();
            Assert.Equal(2, rows.Length);
            Assert.Equal(new[] { "0x00000040 (0x08000040)", "0x00000000 (0x08000000), 0x00000008 (0x08000008)", "Hello", "Hello" }, rows[0].Take(4));
            Assert.Equal("Hello", rows[0][5]);
            Assert.Equal("0x00000048 (0x08000048)", rows[1][0]);
            Assert.Equal("0x00000004 (0x08000004)", rows[1][1]);
            Assert.Equal("あい", rows[1][5]);
        }

        [Fact]
        public void FilterKeepsMatchingRowsAndClearingRestoresThem()
        {
            OpenFile(TwoTexts);
            Search();
            CustomTextBox filter = Find<CustomTextBox>("txtFilter");
            // The filter is lowercase and still keeps "Hello", so matching ignores case. The list
            // changes only as messages are pumped, so the test waits on VirtualListSize.
            filter.Focus();
            filter.Text = "hello";
            Pump(() => form.list.VirtualListSize == 1);
            Assert.Equal("Hello", Rows()[0][2]);
            filter.Text = "";
            Pump(() => form.list.VirtualListSize == 2);
        }

        [Fact]
        public void CopyAddressAndCopyPointersOfSelectedRow()
        {
            OpenFile(TwoTexts);
            Search();
            form.list.Items[0].Selected = true;
            ToolStripItemCollection menu = form.list.ContextMenuStrip.Items;
            menu["copyAddressToolStripMenuItem"].PerformClick();
            // Copy Address gives the target's absolute address, while Copy Pointers gives each
            // pointer's file offset (0 and 8, not 0x08000000 and 0x08000008), one per line.
            Assert.Equal("08000040", Clipboard.GetText());
            menu["copyPointersToolStripMenuItem"].PerformClick();
            Assert.Equal(new[] { "00000000", "00000008" }, Clipboard.GetText().Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries));

            // A new search empties the results behind the rows still shown, so copying waits.
            Clipboard.SetText("none");
            Button search = Find<Button>("btnSearch");
            search.PerformClick();
            menu["copyAddressToolStripMenuItem"].PerformClick();
            menu["copyPointersToolStripMenuItem"].PerformClick();
            Assert.Equal("none", Clipboard.GetText());
            // This waits for the second search to finish before the fixture disposes the form.
            Pump(() => search.Text == "Search");
        }

        [Fact]
        public void CancelEndsTheSearchEarly()
        {
            // 16-byte blocks, each a pointer to the "abc" that follows it.
            byte[] data = new byte[0x10000];
            // The 0x10000 bytes make 4096 blocks. The block at b holds 0x08000000 + b + 8 at b,
            // which points at its own "abc" at b + 8.
            for (int b = 0; b < data.Length; b += 0x10)
                Bytes(0x10, 0x00, 0x08000000u + (uint)b + 8, 0x08, Text("abc")).CopyTo(data, b);
            OpenFile(data);
            Button search = Find<Button>("btnSearch");
            search.PerformClick();
            // The scan waits on the UI thread for each progress step, so it stands about a quarter
            // through when the second click lands.
            Pump(() => form.progressBarFill.Width > form.progressBarFill.Parent.Width / 4);
            // A second click while the search runs cancels it.
            search.PerformClick();
            Pump(() => search.Text == "Search");
            int cancelled = form.list.VirtualListSize;

            Search();
            // A cancelled search keeps the rows it found so far: at least one, and at most half of
            // what a full search lists.
            Assert.InRange(cancelled, 1, form.list.VirtualListSize / 2);
        }

        [Fact]
        public void ChooseColumnsShowsAndHidesColumns()
        {
            OpenFile(TwoTexts);
            Search();
            // Six columns are shown at first, since Table starts hidden.
            Assert.Equal(6, Rows()[0].Length);
            // The callback is queued before the click because PerformClick returns only after the
            // modal chooser closes.
            form.BeginInvoke((MethodInvoker)ChangeColumnsInChooser);
            form.list.ContextMenuStrip.Items["chooseColumnsToolStripMenuItem"].PerformClick();
            // The chooser opened with UTF-16 ticked and Table cleared, matching the columns shown.
            Assert.Equal(new[] { true, false }, chooserStartedWith);
            Assert.Equal(5, rowLengthWithoutUtf16);
            Assert.DoesNotContain(form.colUtf16, form.list.Columns.Cast<ColumnHeader>());
            Assert.Contains(form.colTable, form.list.Columns.Cast<ColumnHeader>());
            Assert.Equal(6, Rows()[0].Length);
        }

        [Fact]
        public void ExportWritesOneCatalogPerColumnInItsEncoding()
        {
            // "Hello" at 0x40 and 0x50, and 9A E8 B9 ("ščą" in the ANSI column) at 0x48.
            OpenFile(Bytes(0x60, 0x00, 0x08000040u, 0x04, 0x08000048u, 0x08, 0x08000050u,
                0x40, Text("Hello"), 0x48, new byte[] { 0x9A, 0xE8, 0xB9, 0x00 }, 0x50, Text("Hello")));
            Search();
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // The name typed into the Save dialog. Export turns it into one file per encoding,
            // out_<encoding>.po, in the same folder.
            exportPath = Path.Combine(dir, "out.po");
            try
            {
                form.BeginInvoke((MethodInvoker)SaveInExportDialog);
                Find<Button>("btnExport").PerformClick();
                Assert.Equal(new[] { "out_ANSI.po", "out_SJIS.po", "out_UTF16.po", "out_UTF8.po" },
                    Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n, System.StringComparer.Ordinal));

                byte[] ansi = File.ReadAllBytes(Path.Combine(dir, "out_ANSI.po"));
                byte[] msgid = Encoding.ASCII.GetBytes("\nmsgid \"").Concat(new byte[] { 0x9A, 0xE8, 0xB9 }).Concat(Encoding.ASCII.GetBytes("\"\n")).ToArray();
                // Both sides are turned to hex text so that the check is a search for the raw ANSI
                // bytes 9A E8 B9 between the msgid quotes.
                Assert.Contains(System.BitConverter.ToString(msgid), System.BitConverter.ToString(ansi));

                string[] utf8 = File.ReadAllLines(Path.Combine(dir, "out_UTF8.po"));
                // "Hello" at 0x40 and 0x50 gives a single msgid. The comment line above it lists
                // each target with its pointer, joined by "; ".
                Assert.Single(utf8, "msgid \"Hello\"");
                Assert.Equal("# 0x00000040 (0x08000040) <- 0x00000000 (0x08000000); 0x00000050 (0x08000050) <- 0x00000008 (0x08000008)",
                    utf8[System.Array.IndexOf(utf8, "msgid \"Hello\"") - 1]);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Set by the test before export and typed into the Save dialog by SaveInExportDialog.
        /// </summary>
        string exportPath;

        /// <summary>
        /// Runs inside the Save dialog's modal loop: types the file name and saves.
        /// </summary>
        void SaveInExportDialog()
        {
            // Any visible open form other than Form1 is taken as the Save dialog. Until one
            // appears, the callback queues itself again.
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible);
            if (dialog == null)
            {
                form.BeginInvoke((MethodInvoker)SaveInExportDialog);
                return;
            }
            // The editable combo box is the file-name field. AcceptButton then saves with that
            // name.
            Descendants(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = exportPath;
            dialog.AcceptButton.PerformClick();
        }

        static System.Collections.Generic.IEnumerable<Control> Descendants(Control parent)
        {
            // Yields each control followed by all of its descendants, depth first.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        /// <summary>
        /// Both are filled inside the chooser's modal loop and checked after it closes.
        /// </summary>
        bool[] chooserStartedWith;
        int rowLengthWithoutUtf16;

        /// <summary>
        /// Runs inside the chooser's modal loop: clears UTF-16, ticks Table and closes it.
        /// </summary>
        void ChangeColumnsInChooser()
        {
            ColumnsChooserFrm chooser = Application.OpenForms.OfType<ColumnsChooserFrm>().FirstOrDefault();
            // The chooser may exist before it is shown, so the callback also waits until it is
            // visible.
            if (chooser == null || !chooser.Visible)
            {
                form.BeginInvoke((MethodInvoker)ChangeColumnsInChooser);
                return;
            }
            chooserStartedWith = new[] { chooser.chkUtf16.Checked, chooser.chkTable.Checked };
            chooser.chkUtf16.Checked = false;
            // Rows are read while the chooser is still open, which records the width with UTF-16
            // hidden but Table not yet shown.
            rowLengthWithoutUtf16 = Rows()[0].Length;
            chooser.chkTable.Checked = true;
            chooser.Close();
        }
    }
}
