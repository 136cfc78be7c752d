/*
 * Keeps static state that the whole program reaches without an instance: a main-form reference,
 * file and size settings, text encodings, and shared formats for drawing single-line, vertically
 * centred text.
 */
namespace Immediate_Pointer_Finder {
    class global {

        public static Form1 mainForm = null;
        public static string fileName = "";
        public static int bufferSize = 4096;
        public static string defaultTitle = "";
        public static int maxLen = 256;
        /// <summary>
        /// Starts at -1, outside any valid zero-based index.
        /// </summary>
        public static int selectedIndex = -1;
        public static System.Text.Encoding sjisEncoding = System.Text.Encoding.GetEncoding("sjis");
        public static System.Text.Encoding ansiEncoding = System.Text.Encoding.GetEncoding("windows-1250");
        /// <summary>
        /// NoWrap with Trimming.None keeps drawn text on one line and clips it at the bounds
        /// instead of adding ellipses.
        /// </summary>
        public static System.Drawing.StringFormat StringFormat = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoWrap) {
            Trimming = System.Drawing.StringTrimming.None,
            LineAlignment = System.Drawing.StringAlignment.Center,
        };
        public static System.Windows.Forms.TextFormatFlags TextFormat = System.Windows.Forms.TextFormatFlags.SingleLine | System.Windows.Forms.TextFormatFlags.VerticalCenter | System.Windows.Forms.TextFormatFlags.NoPadding;
        public static System.Collections.Generic.Dictionary<System.Windows.Forms.ColumnHeader, bool> columnState = new System.Collections.Generic.Dictionary<System.Windows.Forms.ColumnHeader, bool>();

    }
}
