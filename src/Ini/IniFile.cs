/*
 * Reads and writes single values in a plain-text file of [section] headers and key=value lines.
 * Each public call reads the whole file again through ReadLines and asks Find where the key is or
 * where it would go. A write then changes one line and rewrites every line back to disk. No state
 * is kept between calls apart from the path.
 */
using System.Collections.Generic;
using System.IO;

namespace Ini
{
    // plain text ini file: [section] and key=value lines
    public class IniFile
    {
        private string path;

        public IniFile(string path)
        {
            this.path = path;
        }

        private List<string> ReadLines()
        {
            // A missing file reads as no lines, so the first write creates the file.
            return File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
        }

        // index of the key's line in the section, or -(index after the section's last line) - 1, or int.MinValue without the section
        private static int Find(List<string> lines, string section, string key)
        {
            int end = int.MinValue;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // A later header with the same name switches the search on again, so a
                    // repeated section is searched too, and end then follows that section's last
                    // line.
                    inSection = line.Substring(1, line.Length - 2).Trim() == section;
                    if (inSection)
                    {
                        end = -(i + 1) - 1;
                    }
                    continue;
                }
                if (!inSection)
                {
                    continue;
                }
                int eq = line.IndexOf('=');
                // eq > 0 skips lines that begin with '='. Keys are compared after trimming and are
                // case-sensitive.
                if (eq > 0 && line.Substring(0, eq).Trim() == key)
                {
                    return i;
                }
                // Blank lines do not move end. For example, with lines "[a]", "x=1", "" and "[b]",
                // looking for key y in section a: the header sets end to -2, x=1 sets it to -3,
                // and the blank line leaves it alone. The write then inserts at -(-3)-1 = 2, right
                // after x=1.
                if (line.Length > 0)
                {
                    end = -(i + 1) - 1;
                }
            }
            return end;
        }

        public void IniWriteValue(string section, string key, string value)
        {
            List<string> lines = ReadLines();
            int at = Find(lines, section, key);
            if (at >= 0)
            {
                // The whole line is replaced, so spacing the old line had around the key or value
                // is lost.
                lines[at] = key + "=" + value;
            }
            else if (at == int.MinValue)
            {
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            else
            {
                lines.Insert(-at - 1, key + "=" + value);
            }
            File.WriteAllLines(path, lines.ToArray());
        }

        public string IniReadValue(string section, string key)
        {
            List<string> lines = ReadLines();
            int at = Find(lines, section, key);
            // A missing file, section or key all read as the empty string.
            if (at < 0)
            {
                return "";
            }
            string line = lines[at];
            // Everything after the first '=' is the value, so a value may itself contain '='.
            return line.Substring(line.IndexOf('=') + 1).Trim();
        }
    }
}
