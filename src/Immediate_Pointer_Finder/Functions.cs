/*
 * Static helpers: hex formatting of byte arrays, running code on a control's UI thread, rebuilding
 * the list view's columns from global.columnState, writing a POCatalog as a gettext PO file,
 * creating nested folders and formatting the product version. SavePO calls CreateDirectory before
 * it opens its output file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Immediate_Pointer_Finder
{
    class Functions
    {
        public static Boolean CompareByteArrays(Byte[] A, Byte[] B)
        {
            if (A.Length != B.Length) return false;
            for (int x = 0; x < A.Length; x++)
                if (A[x] != B[x]) return false;
            return true;
        }

        public static String BytesToString(Byte[] value)
        {
            return BytesToString(value, 0, value.Length);
        }

        public static String BytesToString(Byte[] value, Int32 startIndex)
        {
            return BytesToString(value, startIndex, value.Length - startIndex);
        }

        /// <summary>
        /// Formats bytes as uppercase hex pairs separated by spaces, so {0x1F, 0xA0} gives "1F A0".
        /// Any out-of-range argument returns an empty string instead of throwing, and startIndex 0
        /// is allowed on an empty array.
        /// </summary>
        public static String BytesToString(Byte[] value, Int32 startIndex, Int32 length)
        {
            if (value == null)
                return String.Empty;
            if (startIndex < 0 || (startIndex >= value.Length && startIndex > 0))
                return String.Empty;
            if (length < 0)
                return String.Empty;
            if (startIndex > value.Length - length)
                return String.Empty;

            if (length == 0)
                return String.Empty;
            // Keeps length * 3 within Int32: 715827882 * 3 = 2147483646, the largest multiple of
            // three not above Int32.MaxValue.
            if (length > 715827882)
                return String.Empty;

            int charCount = length * 3;
            char[] chArray = new char[charCount];

            int byteIndex = startIndex;
            for (int index = 0; index < charCount; index += 3)
            {
                byte current = value[byteIndex++];
                chArray[index] = GetHexValue(current / 16);
                chArray[index + 1] = GetHexValue(current % 16);
                chArray[index + 2] = ' ';
            }
            // Drops the separator after the last pair.
            return new string(chArray, 0, chArray.Length - 1);
        }

        private static char GetHexValue(int i)
        {
            if (i < 10)
                return (char)(i + 48);
            else
                return (char)(i - 10 + 65);
        }

        private delegate object SafeCallDelegate(Control ctl, Action action);

        /// <summary>
        /// Called off the UI thread, it re-invokes itself through the control so the action runs on
        /// the control's thread. On that thread Invoke runs the action, and its return value (null
        /// for an Action) is passed back.
        /// </summary>
        public static object DoAction(Control ctl, Action action)
        {
            if (ctl.InvokeRequired)
            {
                SafeCallDelegate d = new SafeCallDelegate(DoAction);
                return ctl.Invoke(d, new object[] { ctl, action });
            }
            else
            {
                return ctl.Invoke(action);
            }
        }

        public static void UpdateColumnStatus(ColumnHeader header, Boolean state)
        {
            global.columnState[header] = state;
            global.mainForm.list.BeginUpdate();

            // Every tracked column is removed and the enabled ones are re-added in the
            // dictionary's enumeration order, so toggling one column can change where tracked
            // columns appear.
            foreach (var entry in global.columnState)
            {
                if (global.mainForm.list.Columns.Contains(entry.Key))
                    global.mainForm.list.Columns.Remove(entry.Key);

                if (global.columnState[entry.Key])
                    global.mainForm.list.Columns.Add(entry.Key);
            }

            global.mainForm.list.EndUpdate();
        }

        public static Boolean SavePO(String outFileName, POCatalog entries, System.Text.Encoding enc)
        {
            Boolean result = false;
            BinaryWriter bw = null;
            // Its result is not checked; only a failure of File.Create makes SavePO return false.
            Functions.CreateDirectory(Path.GetDirectoryName(outFileName));
            String str;

            try { bw = new BinaryWriter(File.Create(outFileName)); }
            catch { return result; }

            using (bw)
            {
                str = "";
                for (int i = 0; i < entries.Keys.Count; i++)
                {
                    if ((entries.Comments.Count > i) && entries.Comments[i].Length > 0)
                    {
                        // Each line is its own comment line. Lines that Parse kept start with '#'
                        // already and get no second marker.
                        foreach (String line in entries.Comments[i].Replace("\r\n", "\n").Split('\n'))
                        {
                            bw.Write(enc.GetBytes((line.StartsWith("#") ? "" : "# ") + line));
                            bw.Write(Encoding.ASCII.GetBytes("\n"));
                        }
                    }

                    // Each newline becomes the \n escape followed by a closed and reopened string,
                    // so "a\nb" is written as msgid "" and then "a\n" and "b" on lines of their
                    // own. A text ending in a newline would leave an empty "" segment, which the
                    // Substring below removes.
                    str = entries.Keys[i].Replace("\r\n", "\n").Replace("\n", "\\n\"\n\"");
                    if (str.Contains(@"\n"))
                        str = "\"\n\"" + str;
                    if (str.Length > 2 && str.EndsWith("\n\""))
                        str = str.Substring(0, str.Length - 3);
                    bw.Write(Encoding.ASCII.GetBytes("msgid \""));
                    bw.Write(enc.GetBytes(str));
                    bw.Write(Encoding.ASCII.GetBytes("\""));

                    str = entries.Values[i].Replace("\r\n", "\n").Replace("\n", "\\n\"\n\"");
                    if (str.Contains(@"\n"))
                        str = "\"\n\"" + str;
                    if (str.Length > 2 && str.EndsWith("\n\""))
                        str = str.Substring(0, str.Length - 3);
                    bw.Write(Encoding.ASCII.GetBytes("\n"));
                    bw.Write(Encoding.ASCII.GetBytes("msgstr \""));
                    bw.Write(enc.GetBytes(str));
                    bw.Write(Encoding.ASCII.GetBytes("\""));

                    // Entries are separated by a blank line, with none after the last.
                    if (i < entries.Keys.Count - 1)
                        bw.Write(Encoding.ASCII.GetBytes("\n\n"));
                }
            }
            result = true;
            return result;
        }

        /// <summary>
        /// Builds the path one backslash-separated segment at a time and creates each missing
        /// folder. It returns false at the first folder that cannot be created. An existing or
        /// empty path returns true.
        /// </summary>
        public static Boolean CreateDirectory(String dest)
        {
            Boolean success = false;
            if (Directory.Exists(dest))
                return true;

            var folderRoot = dest.Split(new String[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
            var folder = "";
            foreach (string fld in folderRoot)
            {
                folder += fld + "\\";
                if (!Directory.Exists(folder)) try { Directory.CreateDirectory(folder); } catch { return success; }
            }
            success = true;
            return success;
        }

        /// <summary>
        /// Concatenates two-digit uppercase hex with no separators, so {0x0A, 0xFF} gives "0AFF".
        /// </summary>
        public static String ByteArrayToString(Byte[] bytes)
        {
            String str = "";

            foreach (Byte by in bytes)
                str += by.ToString("X2");

            return str;
        }

        public static String GetVersion()
        {
            String res = "";
            var arr = Application.ProductVersion.Split('.');
            var lastNotZero = -1;
            for (int i = arr.Length - 1; i > 0; i--)
            {
                if (arr[i] != "0" || i == 1)
                {
                    lastNotZero = i + 1;
                    break;
                }
            }
            if (lastNotZero > -1)
            {
                res = arr[0];
                for (int i = 1; i < lastNotZero; i++)
                    res += "." + arr[i];
            }
            return res;
        }
    }
}
