/*
 * Reads and writes single keys in an ini file by loading all of its lines on every call. Find
 * gives both the line holding the key and the point where a new entry belongs. Section and key
 * names match without regard to case. A missing file gives the default on read and is created on
 * write, and every write rewrites the whole file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace IniOperation
{
    // Reads and writes an ordinary ini file in managed code, as the Windows profile calls would.
    public class OpenIni
    {
        public static string ReadIni(string section, string key, string def, string path)
        {
            List<string> lines = File.Exists(path) ? File.ReadAllLines(path).ToList() : new List<string>();
            int end;
            int at = Find(lines, section, key, out end);
            // The value is everything after the first '=', trimmed, so "a = b=c" gives "b=c".
            return at < 0 ? def : lines[at].Substring(lines[at].IndexOf('=') + 1).Trim();
        }

        public static void WriteIni(string section, string key, string value, string path)
        {
            List<string> lines = File.Exists(path) ? File.ReadAllLines(path).ToList() : new List<string>();
            int end;
            int at = Find(lines, section, key, out end);
            if (at >= 0)
            {
                // The whole line is replaced, so its original spacing and anything else on it are
                // lost.
                lines[at] = key + "=" + value;
            }
            else
            {
                // If the section is missing, its header is appended at the end and the key is
                // written right under it.
                if (end < 0)
                {
                    lines.Add("[" + section + "]");
                    end = lines.Count;
                }
                // end follows the last non-blank line in the section, so blank lines and the next
                // header stay after it; for "[A]", "x=1", "", "[B]", end is 2.
                lines.Insert(end, key + "=" + value);
            }
            File.WriteAllLines(path, lines);
        }

        // The line of key in section, or -1; end is where the section's last entry ends, -1 without the section.
        static int Find(List<string> lines, string section, string key, out int end)
        {
            end = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // A repeated header enters the section again and moves end there, but the
                    // first key that matches anywhere is still returned.
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    if (inSection)
                        end = i + 1;
                    continue;
                }
                if (!inSection || line.Length == 0)
                    continue;
                end = i + 1;
                int eq = line.IndexOf('=');
                // Requiring eq > 0 skips lines that start with '='.
                if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }
    }
}
