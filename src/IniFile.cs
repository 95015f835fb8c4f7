using System;
using System.Collections.Generic;
using System.IO;

namespace TelreDor
{
    /// <summary>
    /// Reads and writes "Key=Value" lines under "[Section]" headers in managed code, so that it
    /// also runs where kernel32's profile functions are not there. Names compare without case.
    /// </summary>
    class IniFile
    {
        private string Path;

        public IniFile(string IniPath)
        {
            Path = IniPath;
        }

        /// <summary>
        /// Gives "" for a missing file, section or key.
        /// </summary>
        public string Read(string Key, string Section)
        {
            if (!File.Exists(Path))
            {
                return "";
            }
            List<string> lines = new List<string>(File.ReadAllLines(Path));
            int sectionEnd;
            int index = FindKey(lines, Key, Section, out sectionEnd);
            return index < 0 ? "" : lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Creates the file, section or key where missing, else replaces the value.
        /// </summary>
        public void Write(string Key, string Value, string Section)
        {
            List<string> lines = File.Exists(Path) ? new List<string>(File.ReadAllLines(Path)) : new List<string>();
            int sectionEnd;
            int index = FindKey(lines, Key, Section, out sectionEnd);
            if (index >= 0)
            {
                lines[index] = Key + "=" + Value;
            }
            else if (sectionEnd >= 0)
            {
                lines.Insert(sectionEnd, Key + "=" + Value);
            }
            else
            {
                lines.Add("[" + Section + "]");
                lines.Add(Key + "=" + Value);
            }
            File.WriteAllLines(Path, lines);
        }

        /// <summary>
        /// Gives the line of the key in the section, or -1; sectionEnd is the line after the
        /// section's last entry, or -1 when the section is missing.
        /// </summary>
        private int FindKey(List<string> lines, string Key, string Section, out int sectionEnd)
        {
            bool inSection = false;
            sectionEnd = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), Section, StringComparison.OrdinalIgnoreCase);
                    if (inSection)
                    {
                        sectionEnd = i + 1;
                    }
                }
                else if (inSection && line != "")
                {
                    sectionEnd = i + 1;
                    int equals = line.IndexOf('=');
                    if (equals > 0 && string.Equals(line.Substring(0, equals).Trim(), Key, StringComparison.OrdinalIgnoreCase))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }
    }
}
