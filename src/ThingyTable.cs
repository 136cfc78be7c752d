/*
 * Converts between bytes and text using character tables, each a dictionary from a hex byte string
 * to the text it stands for. ParseTable builds such a dictionary from "HEX=text" lines. The static
 * tables list holds the dictionaries that DecodeUsingTable and EncodeUsingTable pick by index. The
 * remaining helpers convert between hex strings and byte arrays, and isHexString also validates
 * AOBScan patterns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

class ThingyTable
{
    public static int currentTable = 0, previousTable = 0;

    public class TableSettings
    {
        public int Val, Max;
    }

    public static List<Dictionary<string, string>> tables = new List<Dictionary<string, string>>();

    public static Dictionary<byte[], int[]> tableToggles = new Dictionary<byte[], int[]>();

    private static char[] HexChars = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };

    public static Dictionary<string, string> SortDictionary(Dictionary<string, string> dict, bool ascending = true, bool sortByKey = true)
    {
        Dictionary<string, string> sorted = new Dictionary<string, string>();
        if (sortByKey) foreach (KeyValuePair<string, string> kvp in ascending ? dict.OrderBy(i => i.Key) : dict.OrderByDescending(i => i.Key)) sorted.Add(kvp.Key, kvp.Value);
        else foreach (KeyValuePair<string, string> kvp in ascending ? dict.OrderBy(i => i.Value) : dict.OrderByDescending(i => i.Value)) sorted.Add(kvp.Key, kvp.Value);
        return sorted;
    }

    /// <summary>
    /// Skips blank lines, lines starting with ';' or '//', lines with no '=' and lines ending at
    /// the '='. The text before the first '=' is the key, padded to even length with a leading zero
    /// ("A" becomes "0A"). Everything after it is the value, which may itself contain '='. A
    /// repeated key keeps the last value.
    /// </summary>
    public static Dictionary<string, string> ParseTable(string[] lines)
    {
        Dictionary<string, string> table = new Dictionary<string, string>();
        foreach (var line in lines)
        {
            if (line.Length == 0
                || line.Trim().Length == 0
                || line.StartsWith(";")
                || line.StartsWith("//")
                || !line.Contains("="))
                continue;

            var equalPos = line.IndexOf('=');
            if (equalPos == (line.Length - 1))
                continue;

            var key = line.Substring(0, equalPos);
            if ((key.Length % 2) != 0)
                key = "0" + key;

            var value = line.Substring(equalPos + 1, line.Length - (equalPos + 1));

            if (table.ContainsKey(key)) table[key] = value;
            else table.Add(key, value);
        }
        table = SortDictionary(table, false, true);
        return table;
    }

    public static string DecodeUsingTable(byte[] bytes, int tableId = 0, int maxLength = 0)
    {
        // The bytes become an uppercase hex string with no separators, so pos and maxLength count
        // hex digits, two per byte. Table keys must be uppercase to match; with maxLength 10 and
        // one-byte keys, five bytes are decoded before "[...]".
        var str = BitConverter.ToString(bytes).Replace("-", "");
        var pos = 0;
        // Entries are tried in the order SortDictionary returns them, here by value descending,
        // and the first key that matches at pos wins.
        var tsDic = SortDictionary(tables[tableId], false, false);
        StringBuilder sb = new StringBuilder();

        while (pos < str.Length)
        {
            var found = false;
            var stepBy = 2;
            if ((maxLength > 0) && (pos >= maxLength)) { sb.Append("[...]"); break; }
            else
            {

                foreach (var kv in tsDic)
                {
                    if ((pos + kv.Key.Length <= str.Length) && (str.Substring(pos, kv.Key.Length) == kv.Key))
                    {
                        sb.Append(kv.Value);
                        stepBy = kv.Key.Length;
                        found = true;
                        break;
                    }
                }

                // A byte with no entry is shown as <0xNN>, which EncodeUsingTable reads back.
                if (!found)
                    sb.Append("<0x" + str.Substring(pos, 2) + ">");
            }
            pos += stepBy;
        }

        return sb.ToString();
    }

    public static byte[] EncodeUsingTable(string str, int tableId, bool unicode = false)
    {
        var result = new List<byte>();

        var pos = 0;
        while (pos < str.Length)
        {
            var found = false;
            var stepBy = 1;

            // The first entry whose text matches at pos wins, and its key is emitted as bytes;
            // entries are tried in the table's own order.
            foreach (var kv in tables[tableId])
            {
                if ((pos + kv.Value.Length <= str.Length) && (str.Substring(pos, kv.Value.Length) == kv.Value))
                {
                    result.AddRange(GetBytesFromString(kv.Key));
                    stepBy = kv.Value.Length;
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                switch (str[pos].ToString())
                {
                    case "\0":
                        result.Add(0); break;
                    case "\n":
                        result.Add(10); break;
                    case "\r":
                        result.Add(13); break;
                    // Reads <0xN> or <0xNN>: for "<0x1F>" the loop finds '>' at i = 2, steps over
                    // six characters and emits 0x1F. If the digits are not uppercase hex, their
                    // ASCII bytes are emitted instead. If no closing '>' is found, the '<' alone
                    // is skipped and nothing is emitted.
                    case "<":
                        {
                            if (pos + 5 <= str.Length) for (int i = 1; i <= 2; i++)
                            {
                                String s = str.Substring(pos, 3).ToUpper();
                                if (s == "<0X" && pos + 3 + i < str.Length && str[pos + 3 + i] == '>')
                                {
                                    stepBy = 4 + i;
                                    s = str.Substring(pos + 3, i);
                                    if (isHexString(s))
                                    {
                                        result.Add(byte.Parse(s, System.Globalization.NumberStyles.HexNumber));
                                        break;
                                    }
                                    else
                                    {
                                        result.AddRange(Encoding.ASCII.GetBytes(s));
                                        break;
                                    }
                                }

                            }
                            break;
                        }
                }
            }

            pos += stepBy;

            // In unicode mode each one-character step gets a trailing zero byte, including a table
            // match on one-character text. Escapes and longer matches get none.
            if (unicode && stepBy == 1)
                result.Add(0x00);
        }
        return result.ToArray();
    }

    /// <summary>
    /// Removes dashes, spaces and a leading 0x, left-pads an odd count with 0, then parses pairs:
    /// "0x1-23" becomes "0123" and then {0x01, 0x23}. A pair that fails to parse is skipped.
    /// </summary>
    public static byte[] GetBytesFromString(string str)
    {
        var bytes = new List<byte>();
        if (str.Length > 0)
        {
            if (str.Contains("-")) str = str.Replace("-", "");
            if (str.Contains(" ")) str = str.Replace(" ", "");
            if (str.ToLower().StartsWith("0x")) str = str.Substring(2, str.Length - 2);
            if ((str.Length % 2) != 0) str = "0" + str;
            for (int i = 0; i < str.Length; i = i + 2)
            {
                try
                {
                    byte current = byte.Parse(str.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
                    bytes.Add(current);
                }
                catch { continue; }
            }
        }
        return bytes.ToArray();
    }

    public static string GetStringFromBytes(byte[] bytes, int start = 0, int len = -1, bool addSpace = false, bool prependX = false, int groupSize = 1)
    {
        var str = "";
        if (bytes.Length > 0)
        {
            if (start >= bytes.Length)
                return "";

            if (((start + len) > bytes.Length) || (len == -1))
                len = bytes.Length - start;

            var to = start + len;
            for (var i = start; i < to; i++)
            {
                // With addSpace, a space follows every byte whose index plus one is a multiple of
                // groupSize. The index counts from the start of the array, not from start, so
                // groupSize 2 over three bytes gives "0102 03".
                str += bytes[i].ToString("X2") + (addSpace ? (i < bytes.Length ? ((((i + 1) * 2) % (groupSize * 2)) == 0 ? " " : "") : "") : "");
            }
        }
        return str;
    }

    /// <summary>
    /// Accepts only digits and uppercase A to F once spaces are removed, plus '?' when
    /// acceptWildcards is set. An empty remainder is rejected.
    /// </summary>
    public static bool isHexString(string str, bool acceptWildcards = false)
    {
        var res = false;
        str = str.Replace(" ", "");
        if (acceptWildcards)
            str = str.Replace("?", "");
        if (str.Length > 0)
        {
            foreach (var c in str.ToCharArray())
            {
                if (!HexChars.Contains(c))
                    return res;
            }
            res = true;
        }
        return res;
    }
}
