using System;
using System.ComponentModel;
using System.IO;
using TalveTor.Fts.Common.Types;
using TalveTor.Logging;

namespace TalveTor.ViaView.Models
{
    /// <summary>
    /// One file of the folder being viewed: its full name, size, last write time and the type its
    /// name gives it. Every setter raises a change notice only when the value really differs.
    /// </summary>
    public class FileDetailItem : INotifyPropertyChanged
    {
        #region Fields

        private string fileName;
        private long fileSize;
        private DateTime dateTime;
        private FileNameType fileType;

        #endregion

        #region Constructor

        public FileDetailItem()
        {
            fileName = string.Empty;
            fileSize = 0;
            dateTime = DateTime.MinValue;
            fileType = FileNameType.Other;
        }

        #endregion

        #region Methods

        public virtual void Reset()
        {
            FileName = string.Empty;
            FileSize = 0;
            DateTime = DateTime.MinValue;
            FileType = FileNameType.Other;
        }

        /// <summary>
        /// Takes name, size and last write time from the file; a null file changes nothing, and a
        /// file that can't be read keeps its name and is logged.
        /// </summary>
        public virtual void Load(ILogger logger, FileInfo fileInfo)
        {
            if (fileInfo == null)
                return;

            FileName = fileInfo.FullName;
            try
            {
                fileInfo.Refresh();
                FileSize = fileInfo.Exists ? fileInfo.Length : 0;
                DateTime = fileInfo.Exists ? fileInfo.LastWriteTime : DateTime.MinValue;
            }
            catch (Exception ex)
            {
                if (logger != null)
                    logger.LogError(ex, "Can't read the details of '{0}'", fileInfo.FullName);
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Properties

        public string FileName
        {
            get { return fileName; }
            set
            {
                if (fileName != value)
                {
                    fileName = value;
                    OnPropertyChanged("FileName");
                    OnPropertyChanged("JustFileName");
                }
            }
        }

        public string JustFileName
        {
            get { return Path.GetFileName(FileName); }
        }

        public long FileSize
        {
            get { return fileSize; }
            set
            {
                if (fileSize != value)
                {
                    fileSize = value;
                    OnPropertyChanged("FileSize");
                }
            }
        }

        public DateTime DateTime
        {
            get { return dateTime; }
            set
            {
                if (dateTime != value)
                {
                    dateTime = value;
                    OnPropertyChanged("DateTime");
                }
            }
        }

        public FileNameType FileType
        {
            get { return fileType; }
            set
            {
                if (fileType != value)
                {
                    fileType = value;
                    OnPropertyChanged("FileType");
                }
            }
        }

        #endregion
    }
}
