using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace TalveTor.Shared.Helpers
{
    /// <summary>
    /// Hands out the system's icon for a file, kept per extension and size so each is fetched once.
    /// A file with no icon of its own (or one that can't be read) gets the stock application icon.
    /// </summary>
    public class CachedFileIconHelper
    {
        readonly Dictionary<string, Icon> icons = new Dictionary<string, Icon>(StringComparer.OrdinalIgnoreCase);

        public Icon GetIcon(string path, ShellIconSize size)
        {
            string key = string.Format("{0}|{1}", Path.GetExtension(path ?? string.Empty), (int)size);
            Icon icon;
            if (!icons.TryGetValue(key, out icon))
            {
                icon = new Icon(AssociatedIcon(path) ?? SystemIcons.Application, (int)size, (int)size);
                icons[key] = icon;
            }
            return icon;
        }

        static Icon AssociatedIcon(string path)
        {
            try
            {
                return File.Exists(path) ? Icon.ExtractAssociatedIcon(path) : null;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
