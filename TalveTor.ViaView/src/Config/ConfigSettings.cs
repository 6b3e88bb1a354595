/*
 * Holds the program's settings: whether to import a product backup file and from which path, the
 * name of the imported file, whether to purge existing data first, a startup directory, an unpack
 * program and argument string for each of seven archive formats, and a bindable list of network
 * items. The constructor only creates the empty network list. Reset then fills the scalar settings
 * with defaults. Clone builds a separate copy and Assign overwrites an existing instance in place.
 * Both copy the network list item by item through each item's own Clone, so the copies share no
 * NetworkItem objects.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TalveTor.ViaView.Models;

namespace TalveTor.ViaView.Config
{
    /// <summary>
    /// 配置数据
    /// </summary>
    public class ConfigSettings : ICloneable
    {
        /// <summary>
        /// These fields start at their type defaults (false, null). They get working values from
        /// Reset, Assign or the property setters.
        /// </summary>
        private bool autoImport;
        private string productFilePath;
        private string importedProductFileName;
        private bool purgeBeforeImport;
        private string startupPath;
        /// <summary>
        /// Each archive format has a pair of settings: the program to run and its argument string.
        /// All fourteen are empty after Reset.
        /// </summary>
        private string arcUnpackExe;
        private string arcUnpackArgs;
        private string arjUnpackExe;
        private string arjUnpackArgs;
        private string lhaUnpackExe;
        private string lhaUnpackArgs;
        private string pakUnpackExe;
        private string pakUnpackArgs;
        private string rarUnpackExe;
        private string rarUnpackArgs;
        private string zipUnpackExe;
        private string zipUnpackArgs;
        private string zooUnpackExe;
        private string zooUnpackArgs;
        /// <summary>
        /// Created once in the constructor and never replaced, because the setter is private and
        /// only the constructor calls it. Assign refills this same instance.
        /// </summary>
        private BindingList<NetworkItem> networks;

        /// <summary>
        /// 初始化ConfigSettings类的新实例
        /// </summary>
        public ConfigSettings()
        {
            // Only the list is created here. Until Reset or Assign runs, AutoImport and
            // PurgeBeforeImport are false and every string setting is null.
            this.Networks = new BindingList<NetworkItem>();
        }

        /// <summary>
        /// 重新设置初值
        /// </summary>
        public void Reset()
        {
            // Defaults: import is on, and existing data is purged before an import. Networks is
            // not touched, so Reset keeps any network items already in the list.
            this.AutoImport = true;
            this.ProductFilePath = string.Empty;
            this.ImportedProductFileName = string.Empty;
            this.PurgeBeforeImport = true;
            // Every path and unpack setting becomes an empty string rather than null, so after
            // Reset none of the string settings is null.
            this.StartupPath = string.Empty;
            this.ArcUnpackExe = string.Empty;
            this.ArcUnpackArgs = string.Empty;
            this.ArjUnpackExe = string.Empty;
            this.ArjUnpackArgs = string.Empty;
            this.LhaUnpackExe = string.Empty;
            this.LhaUnpackArgs = string.Empty;
            this.PakUnpackExe = string.Empty;
            this.PakUnpackArgs = string.Empty;
            this.RarUnpackExe = string.Empty;
            this.RarUnpackArgs = string.Empty;
            this.ZipUnpackExe = string.Empty;
            this.ZipUnpackArgs = string.Empty;
            this.ZooUnpackExe = string.Empty;
            this.ZooUnpackArgs = string.Empty;
        }

        /// <summary>
        /// 深复制配置数据
        /// </summary>
        /// <returns>深度复制得到的配置数据</returns>
        public object Clone()
        {
            // A new instance comes with its own empty network list, so the loop below fills a list
            // that the source does not share.
            ConfigSettings target = new ConfigSettings();
            // Strings are immutable, so copying the references is enough for the scalar settings;
            // only the network items need real copies.
            target.AutoImport = this.AutoImport;
            target.ProductFilePath = this.ProductFilePath;
            target.ImportedProductFileName = this.ImportedProductFileName;
            target.PurgeBeforeImport = this.PurgeBeforeImport;
            target.StartupPath = this.StartupPath;
            target.ArcUnpackExe = this.ArcUnpackExe;
            target.ArcUnpackArgs = this.ArcUnpackArgs;
            target.ArjUnpackExe = this.ArjUnpackExe;
            target.ArjUnpackArgs = this.ArjUnpackArgs;
            target.LhaUnpackExe = this.LhaUnpackExe;
            target.LhaUnpackArgs = this.LhaUnpackArgs;
            target.PakUnpackExe = this.PakUnpackExe;
            target.PakUnpackArgs = this.PakUnpackArgs;
            target.RarUnpackExe = this.RarUnpackExe;
            target.RarUnpackArgs = this.RarUnpackArgs;
            target.ZipUnpackExe = this.ZipUnpackExe;
            target.ZipUnpackArgs = this.ZipUnpackArgs;
            target.ZooUnpackExe = this.ZooUnpackExe;
            target.ZooUnpackArgs = this.ZooUnpackArgs;
            foreach (NetworkItem network in this.Networks)
            {
                // Each item is copied through its own Clone. The as cast yields null if that Clone
                // returns something other than a NetworkItem, and that null would then be added to
                // the list.
                target.Networks.Add(network.Clone() as NetworkItem);
            }
            // Returned as object to satisfy ICloneable, so it must be cast back to ConfigSettings
            // before use.
            return target;
        }

        /// <summary>
        /// 复制配置数据
        /// </summary>
        /// <param name="source">源配置数据</param>
        public void Assign(ConfigSettings source)
        {
            // A null source is ignored. Every current setting stays as it was, and no exception is
            // thrown.
            if (source == null)
            {
                return;
            }
            // Overwrites this instance in place rather than replacing it, so any reference already
            // held to this object sees the new values.
            this.AutoImport = source.AutoImport;
            this.ProductFilePath = source.ProductFilePath;
            this.ImportedProductFileName = source.ImportedProductFileName;
            this.PurgeBeforeImport = source.PurgeBeforeImport;
            this.StartupPath = source.StartupPath;
            this.ArcUnpackExe = source.ArcUnpackExe;
            this.ArcUnpackArgs = source.ArcUnpackArgs;
            this.ArjUnpackExe = source.ArjUnpackExe;
            this.ArjUnpackArgs = source.ArjUnpackArgs;
            this.LhaUnpackExe = source.LhaUnpackExe;
            this.LhaUnpackArgs = source.LhaUnpackArgs;
            this.PakUnpackExe = source.PakUnpackExe;
            this.PakUnpackArgs = source.PakUnpackArgs;
            this.RarUnpackExe = source.RarUnpackExe;
            this.RarUnpackArgs = source.RarUnpackArgs;
            this.ZipUnpackExe = source.ZipUnpackExe;
            this.ZipUnpackArgs = source.ZipUnpackArgs;
            this.ZooUnpackExe = source.ZooUnpackExe;
            this.ZooUnpackArgs = source.ZooUnpackArgs;
            // The existing list is emptied and refilled instead of swapped, so the BindingList
            // instance and its ListChanged subscribers stay the same. They are notified of the
            // clear and of each add.
            this.Networks.Clear();
            foreach (NetworkItem network in source.Networks)
            {
                // Clones again so this object and source never share NetworkItem instances.
                // Editing an item in one list later does not change the other.
                this.Networks.Add(network.Clone() as NetworkItem);
            }
        }

        /// <summary>
        /// 获取和设置是否导入新的产品备份文件
        /// </summary>
        public bool AutoImport
        {
            get { return this.autoImport; }
            set { this.autoImport = value; }
        }

        /// <summary>
        /// 获取和设置要导入的产品备份文件的完整路径
        /// </summary>
        public string ProductFilePath
        {
            get { return this.productFilePath; }
            // No validation: any string, including null, is stored as given.
            set { this.productFilePath = value; }
        }

        /// <summary>
        /// 获取和设置导入的产品备份文件的文件名
        /// </summary>
        public string ImportedProductFileName
        {
            get { return this.importedProductFileName; }
            set { this.importedProductFileName = value; }
        }

        /// <summary>
        /// 获取和设置导入产品备份文件前，是否清空现有数据
        /// </summary>
        public bool PurgeBeforeImport
        {
            get { return this.purgeBeforeImport; }
            set { this.purgeBeforeImport = value; }
        }

        /// <summary>
        /// 获取和设置软件首次启动的目录
        /// </summary>
        public string StartupPath
        {
            get { return this.startupPath; }
            set { this.startupPath = value; }
        }

        /// <summary>
        /// 获取和设置ARC文件解压程序
        /// </summary>
        public string ArcUnpackExe
        {
            get { return this.arcUnpackExe; }
            set { this.arcUnpackExe = value; }
        }

        /// <summary>
        /// 获取和设置ARC文件解压参数
        /// </summary>
        public string ArcUnpackArgs
        {
            get { return this.arcUnpackArgs; }
            set { this.arcUnpackArgs = value; }
        }

        /// <summary>
        /// 获取和设置ARJ文件解压程序
        /// </summary>
        public string ArjUnpackExe
        {
            get { return this.arjUnpackExe; }
            set { this.arjUnpackExe = value; }
        }

        /// <summary>
        /// 获取和设置ARJ文件解压参数
        /// </summary>
        public string ArjUnpackArgs
        {
            get { return this.arjUnpackArgs; }
            set { this.arjUnpackArgs = value; }
        }

        /// <summary>
        /// 获取和设置LHA文件解压程序
        /// </summary>
        public string LhaUnpackExe
        {
            get { return this.lhaUnpackExe; }
            set { this.lhaUnpackExe = value; }
        }

        /// <summary>
        /// 获取和设置LHA文件解压参数
        /// </summary>
        public string LhaUnpackArgs
        {
            get { return this.lhaUnpackArgs; }
            set { this.lhaUnpackArgs = value; }
        }

        /// <summary>
        /// 获取和设置PAK文件解压程序
        /// </summary>
        public string PakUnpackExe
        {
            get { return this.pakUnpackExe; }
            set { this.pakUnpackExe = value; }
        }

        /// <summary>
        /// 获取和设置PAK文件解压参数
        /// </summary>
        public string PakUnpackArgs
        {
            get { return this.pakUnpackArgs; }
            set { this.pakUnpackArgs = value; }
        }

        /// <summary>
        /// 获取和设置RAR文件解压程序
        /// </summary>
        public string RarUnpackExe
        {
            get { return this.rarUnpackExe; }
            set { this.rarUnpackExe = value; }
        }

        /// <summary>
        /// 获取和设置RAR文件解压参数
        /// </summary>
        public string RarUnpackArgs
        {
            get { return this.rarUnpackArgs; }
            set { this.rarUnpackArgs = value; }
        }

        /// <summary>
        /// 获取和设置ZIP文件解压程序
        /// </summary>
        public string ZipUnpackExe
        {
            get { return this.zipUnpackExe; }
            set { this.zipUnpackExe = value; }
        }

        /// <summary>
        /// 获取和设置ZIP文件解压参数
        /// </summary>
        public string ZipUnpackArgs
        {
            get { return this.zipUnpackArgs; }
            set { this.zipUnpackArgs = value; }
        }

        /// <summary>
        /// 获取和设置ZOO文件解压程序
        /// </summary>
        public string ZooUnpackExe
        {
            get { return this.zooUnpackExe; }
            set { this.zooUnpackExe = value; }
        }

        /// <summary>
        /// 获取和设置ZOO文件解压参数
        /// </summary>
        public string ZooUnpackArgs
        {
            get { return this.zooUnpackArgs; }
            set { this.zooUnpackArgs = value; }
        }

        /// <summary>
        /// 获取可绑定的网络列表
        /// </summary>
        public BindingList<NetworkItem> Networks
        {
            get { return this.networks; }
            // Private so that the list object cannot be swapped from outside; its contents are
            // changed through the list itself.
            private set { this.networks = value; }
        }
    }
}
