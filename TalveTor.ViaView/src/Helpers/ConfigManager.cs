using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using TalveTor.Logging;
using TalveTor.Logging.Config;
using TalveTor.Logging.Loggers;
using TalveTor.Licensing;
using TalveTor.Shared.Helpers;
using TalveTor.Fts.Common.Types;
using TalveTor.Fts.Nodelist.Helpers;
using TalveTor.Fts.Nodelist.Models;
using TalveTor.ViaView.Config;
using TalveTor.ViaView.Forms;
using TalveTor.ViaView.Models;
using Microsoft.Win32;
using DevExpress.XtraBars.Ribbon;

namespace TalveTor.ViaView.Helpers
{
    /// <summary>
    /// Keeps the viewer's shared state: the log, the licence, the lists of loaded data and
    /// settings, the recent-file list and a per-run temp folder. It also wraps registry access
    /// under the current user's hive, logging failures instead of throwing them.
    /// </summary>
    public class ConfigManager
    {
        /// <summary>
        /// Every registry helper below joins its relative path onto this root under
        /// HKEY_CURRENT_USER, so "Forms" plus "Main" becomes Software\TalveTor\ViaView\Forms\Main.
        /// </summary>
        public static string ROOT_REGISTRY_PATH = @"Software\TalveTor\ViaView";
        // The sub-key, under the root, of the viewer panes' layouts and modes.
        public static string CONFIG_PANE_KEY = "Panes";

        /// <summary>
        /// A folder unique to this instance. CreateTempPath creates it, Shutdown deletes it with
        /// its contents, and IsTemporaryFile tests paths against it.
        /// </summary>
        string tempPath;
        string connectionString;

        public ILogger Logger { get; private set; }
        public List<string> MruFileNames { get; private set; }
        public ProductLicense License { get; private set; }
        public BindingList<ProductItem> Products { get; private set; }
        public BindingList<AdminFileItem> AdminFileItems { get; private set; }
        public List<LineItemSimple> NodeListItems { get; private set; }
        public List<LineItemSimple> PointListItems { get; private set; }
        public List<EchoListItem> EchoListItems { get; private set; }
        public List<FlagItem> FlagItems { get; private set; }
        public List<FlagCategoryItem> FlagCategoryItems { get; private set; }
        public List<FileListItem> FileListItems { get; private set; }
        public ConfigSettings Settings { get; private set; }
        public CachedFileIconHelper CachedIcons { get; private set; }

        public ConfigManager()
        {
            // The GUID suffix keeps two running instances from sharing or deleting each other's
            // temp folder.
            tempPath = String.Format(@"{0}viaview_{1}", Path.GetTempPath(), Guid.NewGuid());
            connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["ViaViewDB"].ConnectionString;

            // Configure logging
            var configSection = LogSettingsSection.GetConfig();
            // The log file sits beside the executable with the extension swapped to .txt. Its
            // level comes from the logging config section.
            Logger = new TextFileLogger(Path.ChangeExtension(Application.ExecutablePath, ".txt"), configSection.Level);
			MruFileNames = new List<string>();
			// The logger is built first because the licence and the database helper below both
			// take it.
			License = new TalveTor.Licensing.ProductLicense(MetaDataHelper.PrivateKey, Logger);
            Products = new BindingList<ProductItem>();
            AdminFileItems = new BindingList<AdminFileItem>();
            NodeListItems = new List<LineItemSimple>();
            PointListItems = new List<LineItemSimple>();
            EchoListItems = new List<EchoListItem>();
            FileListItems = new List<FileListItem>();
            FlagItems = new List<FlagItem>();
            FlagCategoryItems = new List<FlagCategoryItem>();

            Settings = new ConfigSettings();
            CachedIcons = new CachedFileIconHelper();
            // The log is started before the database loads, so their errors can be logged.
            Logger.Start();

            OleDbHelper oleDbHelper = new OleDbHelper(Logger);
            // Settings are loaded before Settings.Networks, since the networks collection belongs
            // to the settings object.
            oleDbHelper.Load(this.Settings);
            oleDbHelper.Load(this.Settings.Networks);
            oleDbHelper.Load(this.Products);
            oleDbHelper.Load(this.FlagItems);
            oleDbHelper.Load(this.FlagCategoryItems);
        }

        #region Registry

        /// <summary>
        /// OpenSubKey with only a name opens the key read-only and returns null when it does not
        /// exist. Exceptions are logged and also give null, so callers must check for null and
        /// close any key they get.
        /// </summary>
        public RegistryKey OpenSubKey(string relativePath)
        {
            string subKeyName = Path.Combine(ROOT_REGISTRY_PATH, relativePath);
            try
            {
                return Registry.CurrentUser.OpenSubKey(subKeyName);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, String.Format("OpenSubKey({0})", subKeyName));
            }
            return null;
        }

        /// <summary>
        /// Creates the key if needed, or opens it writable if it already exists. On failure it logs
        /// and returns null.
        /// </summary>
        public RegistryKey CreateSubKey(string relativePath)
        {
            string subKeyName = Path.Combine(ROOT_REGISTRY_PATH, relativePath);
            try
            {
                return Registry.CurrentUser.CreateSubKey(subKeyName);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, String.Format("CreateSubKey({0})", subKeyName));
            }
            return null;
        }

        /// <summary>
        /// Removes the key and all its sub-keys. A failure, including a missing key, is only
        /// logged.
        /// </summary>
        public void DeleteSubKeyTree(string relativePath)
        {
            string subKeyName = Path.Combine(ROOT_REGISTRY_PATH, relativePath);
            try
            {
                Registry.CurrentUser.DeleteSubKeyTree(subKeyName);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, String.Format("DeleteSubKey({0})", subKeyName));
            }
        }

        /// <summary>
        /// The key must not be null: a null key throws inside the try and ends up as a logged error
        /// rather than a crash.
        /// </summary>
        public void SetValue(RegistryKey key, string name, object value, RegistryValueKind valueKind)
        {
            try
            {
                key.SetValue(name, value, valueKind);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, String.Format("SetValue({0})", name));
            }
        }

        /// <summary>
        /// Opens or creates the key, writes one value and always closes the key, even if the write
        /// fails. Nothing is written when the key cannot be created.
        /// </summary>
        public void SetValue(string relativePath, string name, object value, RegistryValueKind valueKind)
        {
            RegistryKey key = CreateSubKey(relativePath);
            if (key != null)
            {
                try
                {
                    SetValue(key, name, value, valueKind);
                }
                finally
                {
                    key.Close();
                }
            }
        }

        /// <summary>
        /// The default is returned in three cases: when the key is null, when the value name is
        /// absent, and when reading fails.
        /// </summary>
        public object GetValue(RegistryKey key, string name, object defaultValue)
        {
            try
            {
                return key != null 
                    ? key.GetValue(name, defaultValue) 
                    : defaultValue;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, String.Format("GetValue({0})", name));
                return defaultValue;
            }
        }

        /// <summary>
        /// A missing key gives the default without logging anything. An opened key is closed after
        /// the read whatever the outcome.
        /// </summary>
        public object GetValue(string relativePath, string name, object defaultValue)
        {
            RegistryKey key = this.OpenSubKey(relativePath);
            if (key == null) return defaultValue;

            try
            {
                return GetValue(key, name, defaultValue);
            }
            finally
            {
                key.Close();
            }
        }

        /// <summary>
        /// Returns an empty array instead of throwing when the key cannot be listed.
        /// </summary>
        public string[] GetSubKeyNames(RegistryKey key)
        {
            try
            {
                return key.GetSubKeyNames();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, String.Format("GetSubKeyNames({0})", key.Name));
                return new string[]{};
            }
        }

        #endregion

        #region MRU

        /// <summary>
        /// Keeps at most ten names, most recent first, with no duplicates ignoring case. For
        /// example, with [a, b, c], adding "B" first removes "b" to give [a, c], then inserts "B"
        /// at the front to give [B, a, c].
        /// </summary>
        public void AddMruValue(string value)
        {
            RemoveMruValue(value);
            MruFileNames.Insert(0, value);
            while (MruFileNames.Count > 10)
            {
                MruFileNames.RemoveAt(MruFileNames.Count - 1);
            }
        }

        public void RemoveMruValue(string value)
        {
            // The match ignores case, and Find returns null when nothing matches, which the check
            // below treats as nothing to remove.
            string existing = MruFileNames.Find(n => String.Compare(n, value, true) == 0);
            if (!String.IsNullOrEmpty(existing))
            {
                MruFileNames.Remove(existing);
            }
        }
        #endregion

        #region Forms

        /// <summary>
        /// Encodes the bounds as "x,y,width,height", for example "100,50,800,600". This is the text
        /// that RestoreFormFromRegistry splits back apart.
        /// </summary>
        private string FormPosition(Form form)
        {
            return string.Format("{0},{1},{2},{3}",
                form.Location.X, form.Location.Y,
                form.Size.Width, form.Size.Height);
        }

        /// <summary>
        /// Writes the form's screen, window state, bounds and ribbon state under Forms\formName.
        /// RestoreFormFromRegistry reads the same names, so the names must match in both methods.
        /// </summary>
        public void SaveFormToRegistry(Form form, string formName)
        {
            // Save the ribbon toolbar layout info.
            if (form is RibbonForm)
            {
                // The toolbar layout call takes a full path, so the root is prepended here by hand
                // rather than through CreateSubKey.
                var subKey = Path.Combine(ROOT_REGISTRY_PATH, Path.Combine("Forms", formName));
                (form as RibbonForm).Ribbon.Toolbar.SaveLayoutToRegistry(subKey);
            }

            // Now save the form
            var key = CreateSubKey(Path.Combine("Forms", formName));
            if (key != null)
            {
                try
                {
                    // The screen's device name is stored so the form can reopen on the same
                    // monitor if that monitor is still attached.
                    key.SetValue("DeviceName", Screen.FromControl(form).DeviceName, RegistryValueKind.String);
                    key.SetValue("Window State", (int)form.WindowState, RegistryValueKind.DWord);
                    key.SetValue("Form Position", FormPosition(form), RegistryValueKind.String);
                    if (form is RibbonForm)
                    {
                        // Stored as 0 or 1. On restore, Convert.ToBoolean turns a nonzero value
                        // into true.
                        key.SetValue("Ribbon Minimized", (form as RibbonForm).Ribbon.Minimized ? 1 : 0, RegistryValueKind.DWord);
                        key.SetValue("Ribbon Toolbar Location", (int)(form as RibbonForm).Ribbon.ToolbarLocation, RegistryValueKind.DWord);
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex, "SaveFormToRegistry");
                }
                finally
                {
                    key.Close();
                }
            }
        }

        /// <summary>
        /// Applies the settings in a fixed order: screen lookup, window state, location, size, then
        /// ribbon state. Any read or parse error is logged and leaves the rest of the form as it
        /// is.
        /// </summary>
        public void RestoreFormFromRegistry(Form form, string formName)
        {
            // Restore the ribbon toolbar layout info.
            if (form is RibbonForm)
            {
                var subKey = Path.Combine(ROOT_REGISTRY_PATH, Path.Combine("Forms", formName));
                (form as RibbonForm).Ribbon.Toolbar.RestoreLayoutFromRegistry(subKey);
            }

            var key = OpenSubKey(Path.Combine("Forms", formName));
            if (key != null)
            {
                try
                {
                    string deviceName = (string)key.GetValue("DeviceName", string.Empty);
                    // If no attached screen has the saved name, for example because a monitor was
                    // unplugged, the primary screen is used.
                    Screen screen = Screen.AllScreens.ToList<Screen>().Find(x => x.DeviceName == deviceName);
                    if (screen == null) screen = Screen.PrimaryScreen;

                    form.WindowState = (FormWindowState)key.GetValue("Window State", (int)FormWindowState.Normal);

                    // With no saved position, the form's current bounds serve as the default, so
                    // the parse below keeps it where it is.
                    string lastPos = Convert.ToString(key.GetValue("Form Position", FormPosition(form)));
                    var parts = lastPos.Split(',');
                    if (parts != null && parts.Length >= 2)
                    {
                        int x = Convert.ToInt32(parts[0]);
                        int y = Convert.ToInt32(parts[1]);
                        int w = Convert.ToInt32(parts[2]);
                        int h = Convert.ToInt32(parts[3]);

                        // A position is kept only if it lies inside the working area's width and
                        // height. Otherwise the form moves to (10,10). For example, x = 2000 on a
                        // 1920-wide working area falls back to (10,10).
                        if (x < screen.WorkingArea.Size.Width && y < screen.WorkingArea.Size.Height)
                        {
                            form.Location = new System.Drawing.Point(x, y);
                        }
                        else
                        {
                            form.Location = new System.Drawing.Point(10, 10);
                        }

                        // The saved size is applied only to resizable borders, so fixed-size
                        // dialogs keep their designed size.
                        if (form.FormBorderStyle == FormBorderStyle.Sizable || form.FormBorderStyle == FormBorderStyle.SizableToolWindow)
                        {
                            form.Size = new System.Drawing.Size(w, h);
                        }
                    }

                    if (form is RibbonForm)
                    {
                        (form as RibbonForm).Ribbon.Minimized = Convert.ToBoolean(key.GetValue("Ribbon Minimized", 0));
                        (form as RibbonForm).Ribbon.ToolbarLocation = (RibbonQuickAccessToolbarLocation)key.GetValue("Ribbon Toolbar Location", 0);
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex, "RestoreFormFromRegistry");
                }
                finally
                {
                    key.Close();
                }
            }
        }

        #endregion

        /// <summary>
        /// The whole list is stored as one multi-string value, which keeps its order.
        /// </summary>
        public void SaveMruToRegistry(string relativePath, string subKey)
        {
            var key = CreateSubKey(relativePath);
            if (key != null)
            {
                key.SetValue(subKey, MruFileNames.ToArray(), RegistryValueKind.MultiString);
                key.Close();
            }
        }

        /// <summary>
        /// The list is cleared first, so it stays empty when the key is missing.
        /// </summary>
        public void RestoreMruFromRegistry(string relativePath, string subKey)
        {
            MruFileNames.Clear();
            var key = OpenSubKey(relativePath);
            if (key != null)
            {
                MruFileNames.AddRange(key.GetValue(subKey, new string[]{}) as string[]);
                key.Close();
            }
        }

        #region Miscellaneous

        /// <summary>
        /// Returns false and logs the error when the folder cannot be created. CreateDirectory does
        /// nothing if the folder already exists.
        /// </summary>
        public bool CreateTempPath()
        {
            try
            {
                Directory.CreateDirectory(tempPath);
                return true;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "CreateTempPath");
            }
            return false;
        }

        /// <summary>
        /// Deletes the temp folder and then stops the log. Logger is set to null afterwards, which
        /// is why the null checks here guard against a second call.
        /// </summary>
        public void Shutdown()
        {
            try
            {
                Directory.Delete(tempPath, true);
            }
            catch (Exception ex)
            {
                if (Logger != null)
                {
                    Logger.LogError(ex, String.Format("Deleting {0}", tempPath));
                }
            }

            if (Logger != null)
            {
                Logger.Stop();
                Logger = null;
            }
        }

        /// <summary>
        /// Exposes the per-instance folder path.
        /// </summary>
        public string TempPath
        {
            get
            {
                return tempPath;
            }
        }

        /// <summary>
        /// The help file is expected beside the executable, sharing its name with a .chm extension.
        /// </summary>
        public string HelpFileName
        {
            get
            {
                return Path.ChangeExtension(Application.ExecutablePath, ".chm");
            }
        }


		/// <summary>
		/// Finds the main window by scanning the open forms for one whose type name is "MainForm".
		/// Returns the first match, or null when none is open.
		/// </summary>
		public MainForm MainForm
		{
			get
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form.GetType().Name == "MainForm")
					{
						return form as MainForm;
					}
				}

				return null;
			}
		}

		/// <summary>
		/// A file that is missing but has a recorded time later than the cutoff counts as changed.
		/// A file that is missing with a time at or before the cutoff does not. For an existing
		/// file, the last-write time and the stored time are compared as text in the current
		/// culture's default format, so differences finer than that text shows are ignored.
		/// </summary>
		protected bool HasChanged(string fileName, DateTime dateTime)
		{
			bool fileExists = !String.IsNullOrEmpty(fileName) && File.Exists(fileName);

			if (!fileExists && dateTime > new DateTime(1899, 12, 30)) return true;
			else if (fileExists)
			{
				FileInfo fi = new FileInfo(fileName);
				return !(String.Compare(fi.LastWriteTime.ToString(), dateTime.ToString()) == 0);
			}

			return false;
		}

		/// <summary>
		/// Checks only when auto-import is on. It returns true at the first network whose nodelist,
		/// pointlist, echolist or filelist differs from its recorded time.
		/// </summary>
		public bool AutoImportNeeded()
		{
			if (this.Settings.AutoImport)
			{
				// Check the network resource timestamps for any changes since the last import.
				NodelistHelper md = new NodelistHelper(this.Logger);
				foreach (var item in this.Settings.Networks)
				{
					// The nodelist is located as the most recent file the helper finds for the
					// network's path and name, rather than a fixed file name.
					string nodelistFileName = md.GetMostRecentFileName(item.NodeListPath, item.NodeListName);
					if (HasChanged(nodelistFileName, item.NodelistDT)) return true;
					if (HasChanged(item.PointListFileComplete, item.PointlistDT)) return true;
					if (HasChanged(item.EchoListFileComplete, item.EcholistDT)) return true;
					if (HasChanged(item.FileListFileComplete, item.FilelistDT)) return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Shows the details dialog modally and disposes it once the user closes it.
		/// </summary>
		public void LaunchNodeDetails(FtsAddress address)
		{
			using (var nodeDetailForm = new NodeDetailForm(address))
			{
				nodeDetailForm.ShowDialog();
			}
		}

        /// <summary>
        /// Tests the path as a plain text prefix of this instance's temp folder path. The
        /// comparison is case-sensitive.
        /// </summary>
        public bool IsTemporaryFile(string path)
        {
            return
                !String.IsNullOrEmpty(path)
                && path.StartsWith(this.tempPath);
        }
    } 
    #endregion
}
