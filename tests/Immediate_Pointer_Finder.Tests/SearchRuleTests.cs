/*
 * Form-driven tests of the search options: pointer size, region bounds, relative pointers, empty
 * texts and where a target may start. Each builds a small file with Bytes, runs Search with a
 * chosen base address and checks the listed addresses or texts.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Immediate_Pointer_Finder.Tests
{
    public class SearchRuleTests : FormFixture
    {
        /// <summary>
        /// Base 0, 2-byte pointers at 0 and 2 to "AB" at 0x20 and "CD" at 0x28.
        /// </summary>
        static readonly byte[] ShortPointers = Bytes(0x30,
            0x00, new byte[] { 0x20, 0x00, 0x28, 0x00 }, 0x20, Text("AB"), 0x28, Text("CD"));

        [Fact]
        public void TwoBytePointersAreReadAsHalfwords()
        {
            OpenFile(ShortPointers);
            Search("00000000");
            // Read 4 bytes at a time, offset 0 gives 0x00280020, which lies far past the 0x30-byte
            // file.
            Assert.Empty(Rows());

            // Index 0 picks 2-byte pointers. Offset 0 then reads 0x0020 and offset 2 reads 0x0028.
            Find<ComboBox>("cbPtrSize").SelectedIndex = 0;
            Search("00000000");
            string[][] rows = Rows();
            Assert.Equal(new[] { "0x00000020 (0x00000020)", "0x00000000 (0x00000000)", "AB" }, rows[0].Take(3));
            Assert.Equal(new[] { "0x00000028 (0x00000028)", "0x00000002 (0x00000002)", "CD" }, rows[1].Take(3));
        }

        [Fact]
        public void RegionWithStartAboveEndIsSwapped()
        {
            OpenFile(ShortPointers);
            Find<ComboBox>("cbPtrSize").SelectedIndex = 0;
            Find<TextBox>("txtStart").Text = "24";
            Find<TextBox>("txtEnd").Text = "0";
            // Read as hex, the swapped bounds run from 0x00 to 0x24. That range holds "AB" at 0x20
            // but not "CD" at 0x28.
            Search("00000000");
            Assert.Equal(new[] { "0x00000020 (0x00000020)" }, Addresses());
        }

        [Fact]
        public void RelativePointersAreFileOffsetsWhenIncluded()
        {
            // Offset 0 holds 0x10, which is below the base 0x08000000. It counts only when taken
            // as a file offset, and is then shown as 0x08000010.
            OpenFile(Bytes(0x20, 0x00, 0x10u, 0x10, Text("Rel")));
            Search();
            Assert.DoesNotContain("0x00000010 (0x08000010)", Addresses());

            Find<CheckBox>("chkRelative").Checked = true;
            Search();
            Assert.Contains("0x00000010 (0x08000010)", Addresses());
            Assert.Equal("Rel", Rows()[System.Array.IndexOf(Addresses(), "0x00000010 (0x08000010)")][2]);
        }

        [Fact]
        public void EmptyTextsAreListedOnlyWhenIncluded()
        {
            // The pointer at 4 targets 0x14, where a zero byte makes an empty text.
            byte[] data = Bytes(0x20, 0x00, 0x08000010u, 0x04, 0x08000014u, 0x10, Text("A"));
            OpenFile(data);
            Search();
            Assert.Equal(new[] { "0x00000010 (0x08000010)" }, Addresses());

            Find<CheckBox>("chkEmpty").Checked = true;
            Search();
            Assert.Equal(new[] { "0x00000010 (0x08000010)", "0x00000014 (0x08000014)" }, Addresses());
            Assert.Equal("", Rows()[1][2]);
        }

        [Fact]
        public void TargetMustFollowTheSeparatorOrAnotherPointer()
        {
            // 0x08 follows the pointer at 4; 0x21 follows the "H" of "Hello" and is refused.
            OpenFile(Bytes(0x30, 0x00, 0x08000008u, 0x04, 0x08000021u, 0x08, Text("Hi"), 0x20, Text("Hello")));
            Search();
            // The pointer at 4 leads into "Hello", so it adds no row.
            Assert.Equal(new[] { "0x00000008 (0x08000008)" }, Addresses());
        }
    }
}
