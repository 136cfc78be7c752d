/*
 * Unit tests for the helpers that need no form: parsing a table and decoding or encoding text with
 * it in ThingyTable, saving and reading PO catalogs, and scanning a file for a byte pattern with
 * wildcards. ThingyTable.tables is static, so the table test empties it in finally, leaving no
 * table for other tests.
 */
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace Immediate_Pointer_Finder.Tests
{
    public class TableTests
    {
        [Fact]
        public void ParsedTableDecodesTextAsLoadTableDoes()
        {
            // Comment lines, blank lines and lines without "=" are skipped. "A" is padded to "0A",
            // "44=" has no text and is left out, and the second "43" replaces the first.
            string[] lines = { "; comment", "// comment", "", "no equals sign", "41=A", "4142=AB", "A=x", "44=", "43=c", "43=C" };
            System.Collections.Generic.Dictionary<string, string> table = ThingyTable.ParseTable(lines);
            Assert.Equal(new[] { "43", "4142", "41", "0A" }, table.Keys);

            ThingyTable.tables.Clear();
            ThingyTable.tables.Add(table);
            try
            {
                // The longer entry wins over its prefix; 44 has no text, so it is unmapped.
                Assert.Equal("ABACx<0x44>", ThingyTable.DecodeUsingTable(new byte[] { 0x41, 0x42, 0x41, 0x43, 0x0A, 0x44 }, 0, global.maxLen));
                // With a limit of 6, decoding stops after "ABA" and marks the cut with "[...]".
                Assert.Equal("ABA[...]", ThingyTable.DecodeUsingTable(new byte[] { 0x41, 0x42, 0x41, 0x43 }, 0, 6));

                // An escape is read at the start too, with its bracket; one cut short is dropped.
                ThingyTable.tables.Add(ThingyTable.ParseTable(new[] { "3E=>" }));
                // "<0x44>" becomes the byte 0x44, and the ">" after it maps to 0x3E through the
                // second table.
                Assert.Equal(new byte[] { 0x44, 0x3E }, ThingyTable.EncodeUsingTable("<0x44>>", 1));
                // The leading ">" gives 0x3E. The unclosed "<0x44" adds nothing.
                Assert.Equal(new byte[] { 0x3E }, ThingyTable.EncodeUsingTable("><0x44", 1));
            }
            finally
            {
                ThingyTable.tables.Clear();
            }
        }
    }

    public class PoTests
    {
        [Fact]
        public void SavedCatalogReadsBackWithoutHeaderAndWithMultiLineText()
        {
            // The first entry has an empty key, so its value is the catalog header.
            POCatalog catalog = new POCatalog();
            catalog.Comments.AddRange(new[] { "rom.bin", "at 0x40\nat 0x44", "at 0x48" });
            catalog.Keys.AddRange(new[] { "", "Line one\nLine two", "Hello" });
            catalog.Values.AddRange(new[] { "Language: en_US\nContent-Type: text/plain; charset=UTF-8\n", "", "" });
            string path = Path.GetTempFileName();
            try
            {
                Assert.True(Functions.SavePO(path, catalog, Encoding.UTF8));
                // Blank lines at the end add no entry.
                POCatalog read = PO.Parse(File.ReadAllLines(path).Concat(new[] { "", "" }).ToArray());
                // The header entry does not come back, and each comment line returns with its "# "
                // prefix.
                Assert.Equal(new[] { "# at 0x40\n# at 0x44", "# at 0x48" }, read.Comments);
                Assert.Equal(new[] { "Line one\nLine two", "Hello" }, read.Keys);
                Assert.Equal(new[] { "", "" }, read.Values);

                // Saving what was read keeps its comments as they were.
                Assert.True(Functions.SavePO(path, read, Encoding.UTF8));
                // Comments that already carry "# " are written back unchanged, so a second save
                // and parse gives the same list.
                Assert.Equal(read.Comments, PO.Parse(File.ReadAllLines(path), false).Comments);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }

    public class AobScanTests
    {
        [Fact]
        public void WildcardPatternIsFoundWhereverItStands()
        {
            string path = FormFixture.TempFile(new byte[] { 0x00, 0x12, 0x34, 0x56, 0x00, 0x1F, 0xA4, 0x99, 0x00, 0x12, 0x35, 0x56, 0x00 });
            // Each "?" stands for one hex digit. The pattern matches 12 34 56 00 at 1 and 1F A4 99
            // 00 at 5. It fails at 9 because 35 does not fit "?4".
            AOBScan scan = new AOBScan(path, "1? ?4 ?? 00", 0, 4096);
            Assert.True(scan.FindPattern());
            Assert.Equal(new long[] { 1, 5 }, scan.FoundAddresses);
            File.Delete(path);
        }

        [Fact]
        public void MatchAcrossChunksIsFoundOnce()
        {
            string path = FormFixture.TempFile(new byte[] { 0x00, 0x00, 0x00, 0xAA, 0xBB, 0xCC, 0x00, 0xAA, 0xBB, 0xCC });
            // The pattern is given in lower case. The match at 3 covers bytes 3 to 5, across the
            // 4-byte mark, and is still reported just once.
            AOBScan scan = new AOBScan(path, "aa bb cc", 0, 4);
            Assert.True(scan.FindPattern());
            Assert.Equal(new long[] { 3, 7 }, scan.FoundAddresses);
            File.Delete(path);
        }

        [Fact]
        public void InvalidPatternsAreRefused()
        {
            string path = FormFixture.TempFile(new byte[] { 0xAB, 0xC0 });
            // An odd number of hex digits, non-hex letters and a pattern with no bytes all make
            // the pattern invalid, and then FindPattern finds nothing.
            foreach (string pattern in new[] { "ABC", "GG", " " })
            {
                AOBScan scan = new AOBScan(path, pattern);
                Assert.False(scan.IsValidPattern);
                Assert.False(scan.FindPattern());
            }
            File.Delete(path);
        }
    }
}
