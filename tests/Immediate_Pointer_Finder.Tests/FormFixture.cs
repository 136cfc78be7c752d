using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Form1's state is static, and each form must be pumped by the thread that made it.
[assembly: CollectionBehavior(DisableTestParallelization = true, MaxParallelThreads = 1)]

namespace Immediate_Pointer_Finder.Tests
{
    /// <summary>
    /// Opens Form1 as Program does and does what the Open File dialog hands over; resets the
    /// static state that a test leaves behind.
    /// </summary>
    public abstract class FormFixture : IDisposable
    {
        protected Form1 form;

        protected FormFixture()
        {
            global.columnState.Clear();
            ThingyTable.tables.Clear();
            Form1.scanSettings = new Form1.ScanSettings();
            global.selectedIndex = -1;
            form = new Form1();
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            if (global.fileName != "")
                File.Delete(global.fileName);
            global.fileName = "";
        }

        internal static string TempFile(byte[] data)
        {
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, data);
            return path;
        }

        /// <summary>
        /// A zero-filled file of the given length with each part written at its offset.
        /// </summary>
        protected static byte[] Bytes(int length, params object[] offsetsAndData)
        {
            byte[] data = new byte[length];
            for (int i = 0; i < offsetsAndData.Length; i += 2)
            {
                byte[] part = offsetsAndData[i + 1] as byte[] ?? BitConverter.GetBytes((uint)offsetsAndData[i + 1]);
                part.CopyTo(data, (int)offsetsAndData[i]);
            }
            return data;
        }

        protected static byte[] Text(string ascii)
        {
            return System.Text.Encoding.ASCII.GetBytes(ascii + "\0");
        }

        protected void OpenFile(byte[] data)
        {
            // The test thread stands in for Program's UI thread: the search's completion must be
            // posted back to it, not to the context that xunit gives the test.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            global.fileName = TempFile(data);
            Find<Button>("btnLoadTable").Enabled = Find<Button>("btnSearch").Enabled = true;
        }

        protected T Find<T>(string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        protected void Pump(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < 20000, "timed out");
                Application.DoEvents();
            }
        }

        protected void Search(string baseAddress = "08000000")
        {
            Find<TextBox>("txtBaseAddress").Text = baseAddress;
            Button search = Find<Button>("btnSearch");
            search.PerformClick();
            Pump(() => search.Text == "Search");
        }

        protected string[][] Rows()
        {
            return Enumerable.Range(0, form.list.VirtualListSize)
                .Select(i => form.list.Items[i].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray())
                .ToArray();
        }

        protected string[] Addresses()
        {
            return Rows().Select(r => r[0]).ToArray();
        }
    }
}
