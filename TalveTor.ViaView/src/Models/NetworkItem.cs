/*
 * Holds the settings of one network: its id, name, description, domain, zones, the locations of
 * its node, point, echo and file lists, a compiled name and five dates. Every property setter
 * compares the new value with the field and raises PropertyChanged only on a real change, so bound
 * views refresh without redundant events. Read-only properties build full paths and bare file
 * names from the stored paths, and they raise no event of their own. Clone builds a fresh copy,
 * while Assign overwrites this instance in place from another one through the same setters.
 */
namespace TalveTor.ViaView.Models
{
    using System;
    using System.Windows.Forms;
    using System.Drawing.Design;
    using System.ComponentModel;

    public class NetworkItem : INotifyPropertyChanged, ICloneable
    {
        #region "Class Variables"

        /// <summary>
        /// Backing fields. After the constructor they are written only through the property
        /// setters, which keeps change notification complete.
        /// </summary>
        int networkID;
        string networkName;
        string description;
        string domainName;
        string includeZones;
        string nodeListPath;
        string nodeListName;
        string pointListPath;
        string echoListPath;
        string fileListPath;
        DateTime compiledDate;
        string compiledName;
        DateTime nodelistDT;
        DateTime pointlistDT;
        DateTime echolistDT;
        DateTime filelistDT;

        #endregion

        #region "Events"

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Virtual so a subclass can react to or extend every notification. The null check is
        /// needed because the event field stays null until a handler subscribes, and invoking it
        /// then would throw NullReferenceException.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region "Constructor"

        /// <summary>
        /// Starts every string at String.Empty and every date at DateTime.MinValue, so a fresh item
        /// never hands null to Path.Combine or Path.GetFileName in the derived properties below.
        /// Path.Combine throws on null, so setting NodeListPath or CompiledName to null later makes
        /// NodelistFileComplete throw.
        /// </summary>
        public NetworkItem()
        {
            networkID = 0;
            networkName = String.Empty;
            description = String.Empty;
            domainName = String.Empty;
            includeZones = String.Empty;
            nodeListPath = String.Empty;
            nodeListName = String.Empty;
            pointListPath = String.Empty;
            echoListPath = String.Empty;
            fileListPath = String.Empty;
            compiledDate = DateTime.MinValue;
            compiledName = String.Empty;
            nodelistDT = DateTime.MinValue;
            pointlistDT = DateTime.MinValue;
            echolistDT = DateTime.MinValue;
            filelistDT = DateTime.MinValue;
        }

        #endregion

        #region "Class Properties"

        public int NetworkID
        {
            get
            {
                return networkID;
            }
            set
            {
                // String != compares content, so assigning an equal but separate string instance
                // raises no event. The same guard in every setter means repeated identical
                // assignments are silent.
                if (networkID != value)
                {
                    networkID = value;
                    // The name passed must match the property name exactly, since binding
                    // listeners look properties up by this string.
                    OnPropertyChanged("NetworkID");
                }
            }
        }

        public string NetworkName
        {
            get
            {
                return networkName;
            }
            set
            {
                if (networkName != value)
                {
                    networkName = value;
                    OnPropertyChanged("NetworkName");
                }
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                if (description != value)
                {
                    description = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        public string DomainName
        {
            get
            {
                return domainName;
            }
            set
            {
                if (domainName != value)
                {
                    domainName = value;
                    OnPropertyChanged("DomainName");
                }
            }
        }

        public string IncludeZones
        {
            get
            {
                return includeZones;
            }
            set
            {
                if (includeZones != value)
                {
                    includeZones = value;
                    OnPropertyChanged("IncludeZones");
                }
            }
        }

        public string NodeListPath
        {
            get
            {
                return nodeListPath;
            }
            set
            {
                if (nodeListPath != value)
                {
                    nodeListPath = value;
                    OnPropertyChanged("NodeListPath");
                }
            }
        }

        public string NodeListName
        {
            get
            {
                return nodeListName;
            }
            set
            {
                if (nodeListName != value)
                {
                    nodeListName = value;
                    OnPropertyChanged("NodeListName");
                }
            }
        }

        public string PointListPath
        {
            get
            {
                return pointListPath;
            }
            set
            {
                if (pointListPath != value)
                {
                    pointListPath = value;
                    OnPropertyChanged("PointListPath");
                }
            }
        }

        public string EchoListPath
        {
            get
            {
                return echoListPath;
            }
            set
            {
                if (echoListPath != value)
                {
                    echoListPath = value;
                    OnPropertyChanged("EchoListPath");
                }
            }
        }

        public string FileListPath
        {
            get
            {
                return fileListPath;
            }
            set
            {
                if (fileListPath != value)
                {
                    fileListPath = value;
                    OnPropertyChanged("FileListPath");
                }
            }
        }

        public DateTime CompiledDate
        {
            get
            {
                return compiledDate;
            }
            set
            {
                // DateTime equality compares only ticks, so a value that differs just in Kind
                // (local versus UTC) counts as unchanged and raises no event.
                if (compiledDate != value)
                {
                    compiledDate = value;
                    OnPropertyChanged("CompiledDate");
                }
            }
        }

        public string CompiledName
        {
            get
            {
                return compiledName;
            }
            set
            {
                if (compiledName != value)
                {
                    compiledName = value;
                    OnPropertyChanged("CompiledName");
                }
            }
        }

        public DateTime NodelistDT
        {
            get
            {
                return nodelistDT;
            }
            set
            {
                if (nodelistDT != value)
                {
                    nodelistDT = value;
                    OnPropertyChanged("NodelistDT");
                }
            }
        }

        public DateTime PointlistDT
        {
            get
            {
                return pointlistDT;
            }
            set
            {
                if (pointlistDT != value)
                {
                    pointlistDT = value;
                    OnPropertyChanged("PointlistDT");
                }
            }
        }

        public DateTime EcholistDT
        {
            get
            {
                return echolistDT;
            }
            set
            {
                if (echolistDT != value)
                {
                    echolistDT = value;
                    OnPropertyChanged("EcholistDT");
                }
            }
        }

        public DateTime FilelistDT
        {
            get
            {
                return filelistDT;
            }
            set
            {
                if (filelistDT != value)
                {
                    filelistDT = value;
                    OnPropertyChanged("FilelistDT");
                }
            }
        }

        public string NodelistFileComplete
        {
            get
            {
                return System.IO.Path.Combine(NodeListPath, CompiledName);
            }
        }

        public string PointListFileComplete
        {
            get
            {
                // Unlike the node list, the point list path is returned unchanged, so
                // PointListPath must already hold the full file path. The echo and file list
                // properties below follow the same rule.
                return PointListPath;
            }
        }

        public string EchoListFileComplete
        {
            get
            {
                return EchoListPath;
            }
        }

        public string FileListFileComplete
        {
            get
            {
                return FileListPath;
            }
        }

        public string JustNodeListFile
        {
            get
            {
                // Returns CompiledName as is; NodeListName plays no part in any derived property.
                return CompiledName;
            }
        }

        public string JustPointListFile
        {
            get
            {
                // Path.GetFileName keeps what follows the last directory separator, so
                // D:\net\points.lst gives points.lst. A path ending in a separator gives an empty
                // string, and a null path gives null.
                return System.IO.Path.GetFileName(PointListPath);
            }
        }

        public string JustEchoListFile
        {
            get
            {
                return System.IO.Path.GetFileName(EchoListPath);
            }
        }

        public string JustFileListFile
        {
            get
            {
                return System.IO.Path.GetFileName(FileListPath);
            }
        }

        #endregion

        #region "ICloneable Members"

        /// <summary>
        /// Creates a new item and copies every field through the setters. No handler is attached to
        /// the copy yet, so no events fire, and the original's PropertyChanged subscribers are not
        /// carried over. Strings are immutable and DateTime is a value type, so the copy shares no
        /// mutable state. Callers must cast the object result back to NetworkItem.
        /// </summary>
        public object Clone()
        {
            NetworkItem itm = new NetworkItem();
            itm.NetworkID = NetworkID;
            itm.NetworkName = NetworkName;
            itm.Description = Description;
            itm.DomainName = DomainName;
            itm.IncludeZones = IncludeZones;
            itm.NodeListPath = NodeListPath;
            itm.NodeListName = NodeListName;
            itm.PointListPath = PointListPath;
            itm.EchoListPath = EchoListPath;
            itm.FileListPath = FileListPath;
            itm.CompiledDate = CompiledDate;
            itm.CompiledName = CompiledName;
            itm.NodelistDT = NodelistDT;
            itm.PointlistDT = PointlistDT;
            itm.EcholistDT = EcholistDT;
            itm.FilelistDT = FilelistDT;
            return itm;
        }

        #endregion

        #region "Public Procedures"

        /// <summary>
        /// Copies every field from source into this instance in declaration order, and ignores a
        /// null source. Each setter raises PropertyChanged only for fields that actually differ, so
        /// assigning an identical item raises nothing. A handler fired for an early property such
        /// as NetworkID still sees later properties holding their old values.
        /// </summary>
        public void Assign(NetworkItem source)
        {
            if (source == null)
                return;
            NetworkID = source.NetworkID;
            NetworkName = source.NetworkName;
            Description = source.Description;
            DomainName = source.DomainName;
            IncludeZones = source.IncludeZones;
            NodeListPath = source.NodeListPath;
            NodeListName = source.NodeListName;
            PointListPath = source.PointListPath;
            EchoListPath = source.EchoListPath;
            FileListPath = source.FileListPath;
            CompiledDate = source.CompiledDate;
            CompiledName = source.CompiledName;
            NodelistDT = source.NodelistDT;
            PointlistDT = source.PointlistDT;
            EcholistDT = source.EcholistDT;
            FilelistDT = source.FilelistDT;
        }

        #endregion
    }
}
