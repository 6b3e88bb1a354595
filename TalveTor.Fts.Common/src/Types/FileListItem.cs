/*
 * Splits one area-list line into area name, access level, access lock and description. Parse
 * resets every field first, then reads either the AREA/ECHOMAIL form with space-separated fields
 * or a plain name followed by a description, and ToString renders them as a fixed-width column.
 */
using System;

namespace TalveTor.Fts.Common.Types
{
    //AREA ATHEIST_LOUNGE 0 NONE ATHEIST_LOUNGE [folder pass-through] eDOSBeta II
    //AREA FTSC_PUBLIC_ECHO 0 NONE FTSC_PUBLIC_ECHO [you may post here]
    //AREA FAMILY_PEN 0 NONE FAMILY_PEN [Please, Family and Friendly POST ONLY]
    public class FileListItem
    {
        public FileListItem()
        {
            Reset();
        }

        public void Reset()
        {
            AreaName = string.Empty;
            AccessLevel = 0;
            AccessLock = string.Empty;
            Description = string.Empty;
        }

        public bool Parse(string value)
        {
            Reset();
            // Any non-empty input returns true, even when no field could be filled.
            var ok = !string.IsNullOrEmpty(value);
            if (ok)
            {
                // Tabs become spaces so that tab-separated columns split like space-separated
                // ones.
                value = value.Replace("\t", " ");

                var p = -1;
                // The keyword match ignores case, and the trailing space keeps words such as AREAS
                // from matching.
                var isArea = value.ToUpper().StartsWith("AREA ") || value.ToUpper().StartsWith("ECHOMAIL ");
                if (isArea)
                {
                    // This drops the keyword. For the second sample line above, the steps give
                    // AreaName FTSC_PUBLIC_ECHO, AccessLevel 0, AccessLock NONE and Description
                    // FTSC_PUBLIC_ECHO [you may post here].
                    value = value.Substring(value.IndexOf(' ')).TrimStart();
                    p = value.IndexOf(' ');
                    // Each field is set only when a space follows it, so AREA X leaves every field
                    // empty.
                    if (p > -1)
                    {
                        AreaName = value.Substring(0, p).Trim();
                        value = value.Substring(p).Trim();
                        p = value.IndexOf(' ');
                        if (p > -1)
                        {
                            var accessLevel = 0;
                            // A non-numeric level leaves AccessLevel at 0, and parsing goes on to
                            // the lock.
                            if (int.TryParse(value.Substring(0, p), out accessLevel))
                            {
                                AccessLevel = accessLevel;
                            }

                            value = value.Substring(p).Trim();
                            p = value.IndexOf(' ');
                            if (p > -1)
                            {
                                AccessLock = value.Substring(0, p);
                                Description = value.Substring(p).Trim();
                            }
                        }
                    }
                }
                else
                {
                    p = value.IndexOf(' ');
                    if (p > -1)
                    {
                        AreaName = value.Substring(0, p).Trim();
                        if (value.Length >= p + 1)
                        {
                            Description = value.Substring(p + 1).Trim();
                        }
                    }
                }
            }

            return ok;
        }

        public override string ToString()
        {
            // The name is padded to 35 columns, so descriptions line up for names up to that
            // length.
            return string.Format("{0} {1}", AreaName.PadRight(35), Description);
        }

        public string AreaName { get; set; }
        public int AccessLevel { get; set; }
        public string AccessLock { get; set; }
        public string Description { get; set; }
    }
}
