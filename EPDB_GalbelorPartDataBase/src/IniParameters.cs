/*
 * Reads an INI-style text file into typed settings. The constructor first parses every line into
 * one case-insensitive map keyed "Section.Key", then copies the three known entries into the
 * Hardware and Debug objects. Flags go through IsTrue, and any other key is ignored.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace EPDB_GalbelorPartDataBase
{
    /// <summary>
    /// The settings of EPDB.ini: [Hardware] SM902driveEnable, SM902drivePort and [Debug] Mode.
    /// </summary>
    public class IniParameters
    {
        public class HardwareSection
        {
            public bool SM902driveEnable { get; set; }
            /// <summary>
            /// Empty until an entry sets it; the file's text is kept as written, only trimmed.
            /// </summary>
            public string SM902drivePort { get; set; } = "";
        }

        public class DebugSection
        {
            public bool Mode { get; set; }
        }

        public HardwareSection Hardware { get; } = new HardwareSection();
        public DebugSection Debug { get; } = new DebugSection();

        /// <summary>
        /// Reads the file; a missing file or entry keeps the default value.
        /// </summary>
        public IniParameters(string x_strPath)
        {
            // Ignoring case lets "hardware.sm902driveenable" match the lookups below; a repeated
            // key keeps the last line's value.
            Dictionary<string, string> l_Entries = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // Entries above the first header get the prefix "", as in ".Mode", and no lookup below
            // matches them.
            string l_strSection = "";
            // A missing file gives an empty array, so every property keeps its default.
            foreach (string l_strRawLine in File.Exists(x_strPath) ? File.ReadAllLines(x_strPath) : new string[0])
            {
                string l_strLine = l_strRawLine.Trim();
                // Headers are tested before entries. A value is cut at the first '=', so "Port =
                // A=B" gives "A=B". Lines starting with ';' are skipped even if they hold '='.
                if (l_strLine.StartsWith("[") && l_strLine.EndsWith("]"))
                    l_strSection = l_strLine.Trim('[', ']').Trim();
                else if (l_strLine.Contains("=") && !l_strLine.StartsWith(";"))
                    l_Entries[l_strSection + "." + l_strLine.Substring(0, l_strLine.IndexOf('=')).Trim()] = l_strLine.Substring(l_strLine.IndexOf('=') + 1).Trim();
            }
            string l_strValue;
            if (l_Entries.TryGetValue("Hardware.SM902driveEnable", out l_strValue))
                Hardware.SM902driveEnable = IsTrue(l_strValue);
            if (l_Entries.TryGetValue("Hardware.SM902drivePort", out l_strValue))
                Hardware.SM902drivePort = l_strValue;
            if (l_Entries.TryGetValue("Debug.Mode", out l_strValue))
                Debug.Mode = IsTrue(l_strValue);
        }

        private static bool IsTrue(string x_strValue)
        {
            // "1", "TRUE" or "true" give true; "yes", "0" or "" give false.
            return x_strValue == "1" || x_strValue.Equals("true", StringComparison.OrdinalIgnoreCase);
        }
    }
}
