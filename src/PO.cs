/*
 * Reads gettext PO lines into a POCatalog, whose three parallel lists hold each entry's comment,
 * msgid and msgstr at the same index. Parse walks the lines as a small state machine and commits
 * an entry on a blank line or at the end of input. FixEntry then turns the quoted, possibly
 * multi-line strings into plain text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

class POCatalog
{
    public List<string> Comments = new List<string>();
    public List<string> Keys = new List<string>();
    public List<string> Values = new List<string>();

    public POCatalog() { }
}

class PO
{
    public static POCatalog Parse(string[] lines, bool removeHeader = true)
    {
        POCatalog catalog = new POCatalog();

        // entry collects the lines of the section being read, and current names that section,
        // which decides where entry goes when the next keyword appears.
        string entry = "", comment = "", key = "", val = "";
        EntryType current = EntryType.Comment;

        foreach (string line in lines)
        {
            if (line.StartsWith("#"))
            {
                entry += line + "\n";
                current = EntryType.Comment;
            }
            else if (line.StartsWith("msgid "))
            {
                if (current == EntryType.Comment)
                    comment = entry;
                else
                    if (current == EntryType.Value)
                    val = entry;

                entry = line.Remove(0, "msgid ".Length) + "\n";
                current = EntryType.Key;
            }
            else
            {
                if (line.StartsWith("msgstr "))
                {
                    if (current == EntryType.Key)
                        key = entry;

                    entry = line.Remove(0, "msgstr ".Length) + "\n";
                    current = EntryType.Value;
                }
                else
                {
                    if (line.Trim() == "")
                    {
                        if (current == EntryType.Value)
                        {
                            val = entry;
                            // When a msgid repeats, the first entry is kept and later ones are
                            // dropped.
                            if (!catalog.Keys.Contains(key))
                            {
                                catalog.Comments.Add(comment.TrimEnd('\n'));
                                catalog.Keys.Add(key.TrimEnd('\n'));
                                catalog.Values.Add(val.TrimEnd('\n'));
                            }
                        }
                        entry = ""; comment = ""; key = ""; val = "";
                        current = EntryType.Comment;
                    }
                    else
                    {
                        // Continuation lines, such as the quoted pieces of a multi-line string,
                        // extend the current section.
                        entry += line + "\n";
                    }
                }
            }
        }

        // Add last entry if file didn't end in blank lines.
        if (current == EntryType.Value)
        {
            val = entry;
            if (!catalog.Keys.Contains(key))
            {
                catalog.Comments.Add(comment.TrimEnd('\n'));
                catalog.Keys.Add(key.TrimEnd('\n'));
                catalog.Values.Add(val.TrimEnd('\n'));
            }
        }

        if (removeHeader)
        {
            // Remove header.
            catalog.Comments.RemoveAt(0);
            // Drops the first entry, which is the header in a PO file that has one. At least one
            // entry must have been read.
            catalog.Keys.RemoveAt(0);
            catalog.Values.RemoveAt(0);
        }

        for (int i = 0; i < catalog.Keys.Count; i++)
        {
            catalog.Keys[i] = FixEntry(catalog.Keys[i]);
            catalog.Values[i] = FixEntry(catalog.Values[i]);
        }

        return catalog;
    }

    /// <summary>
    /// Strips the first and last character, the quotes, from each line and joins the pieces, then
    /// turns the \n escape into a newline. Lines "", "a\n" and "b" give "a", a newline and "b".
    /// Lines shorter than two characters are skipped.
    /// </summary>
    public static string FixEntry(string entry)
    {
        string[] lines = entry.Split('\n');
        string str = "";
        foreach (string line in lines)
        {
            if (line.Length >= 2)
                str += line.Substring(1, line.Length - 2);
        }

        return str.Replace(@"\n", "\n").Replace("\"", @"\""");
    }
}
