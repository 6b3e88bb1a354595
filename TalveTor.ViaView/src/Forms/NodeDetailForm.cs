/*
 * Shows the details of one nodelist node: it looks up the node's line by address, fills the header
 * labels and turns the parsed flags field into a grouped grid of flag descriptions. The work is
 * done in OnLoad. It restores the form and grid layout, queries the line through OleDbHelper and
 * builds one list of FlagItem rows, one category at a time. Each known flag row is a clone of a
 * template from Configuration.FlagItems, matched by prefix or category ID. OnClosed writes the
 * form and grid layout back under the same registry keys that OnLoad read.
 */
using System;
using System.Collections.Generic;

using DevExpress.XtraEditors;
using TalveTor.ViaView.Helpers;
using TalveTor.Fts.Common.Types;
using TalveTor.Fts.Nodelist.Models;
using TalveTor.Fts.Nodelist.Enums;
using TalveTor.Fts.Nodelist.Flags;

namespace TalveTor.ViaView.Forms
{
    public partial class NodeDetailForm : BaseXtraForm
    {
        /// <summary>
        /// Without an address, Address is FtsAddress.Empty, and OnLoad passes that empty address to
        /// the lookup.
        /// </summary>
        public NodeDetailForm()
        {
            InitializeComponent();
            Address = FtsAddress.Empty;
        }

        /// <summary>
        /// The address is only stored here; no lookup happens until the form loads.
        /// </summary>
        public NodeDetailForm(FtsAddress address)
        {
            InitializeComponent();
            Address = address;
        }

        #region Methods

        /// <summary>
        /// Adds a row for a single-valued flag only when it has content. The template whose Prefix
        /// equals the given prefix is cloned, and Value is set on the clone, not on the entry in
        /// Configuration.FlagItems. A prefix with no template makes Find return null, and the Clone
        /// call then throws.
        /// </summary>
        protected void AddFlagInfo(ValueFlag flag, string prefix, List<TalveTor.ViaView.Models.FlagItem> items)
        {
            if (flag.HasContent)
            {
                var item = Configuration.FlagItems.Find(f => f.Prefix == prefix).Clone() as TalveTor.ViaView.Models.FlagItem;
                item.Value = flag.FieldValue;
                items.Add(item);
            }
        }

        /// <summary>
        /// Unlike the single-flag overload, this has no HasContent check: every flag in the
        /// sequence becomes its own row with its own Value. An empty sequence adds nothing.
        /// </summary>
        protected void AddFlagInfo(IEnumerable<ValueFlag> flags, string prefix, List<TalveTor.ViaView.Models.FlagItem> items)
        {
            foreach (var flag in flags)
            {
                var item = Configuration.FlagItems.Find(f => f.Prefix == prefix).Clone() as TalveTor.ViaView.Models.FlagItem;
                item.Value = flag.FieldValue;
                items.Add(item);
            }
        }

        /// <summary>
        /// The form is filled in a fixed order: layout is restored, the line is looked up, the
        /// labels are set, then rows are collected. The rows are filtered, bound and expanded last.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Make the form initially invisible
            Hide();

            // The caption is built from Address, which the constructors set before the form loads.
            Text = string.Format("Details for '{0}'", Address);

            AppHelp.SetHelpInfo("Details.htm", this);

            // Restore the form's location and size information from the registry
            Configuration.RestoreFormFromRegistry(this, Name);
            // The grid layout key is the root registry path plus "Grid" and the form's Name;
            // OnClosed saves to the same path.
            gridView1.RestoreLayoutFromRegistry(System.IO.Path.Combine(ConfigManager.ROOT_REGISTRY_PATH, "Grid", Name));

            var helper = new OleDbHelper(Configuration.Logger);

            // A null line means no node was found for Address, and every branch below falls back
            // to defaults.
            var line = helper.Find(Address);

            // When no line is found, the address label shows "N/A" and the others are cleared,
            // replacing the designer's "-" placeholders.
            lblAddress.Text = line != null ? line.Address : "N/A";
            lblNodeName.Text = line != null ? line.NodeName : string.Empty;
            lblLocation.Text = line != null ? line.Location : string.Empty;
            lblSysopName.Text = line != null ? line.SysOpName : string.Empty;
            lblPhoneNumber.Text = line != null ? line.PhoneNumber : string.Empty;
            lblType.Text = line != null ? line.Keyword : string.Empty;
            lblBaudRate.Text = line != null ? line.BaudRate : string.Empty;

            // Rows from all categories go into this one list. If there is no line or the parse
            // fails, it stays empty and the grid shows no rows.
            var flagItems = new List<TalveTor.ViaView.Models.FlagItem>();

            if (line != null)
            {
                // The caption shows the raw flags text whenever a line exists, even if Parse fails
                // below.
                groupNodelistFlags.Text = string.Format("Nodelist flags ({0})", line.Flags);

                var flags = new FlagsField();
                // Each category below runs only after a successful parse.
                if (flags.Parse(line.Flags))
                {
                    // Operating conditions
                    foreach (OperatingConditionFlags flag in Enum.GetValues(typeof(OperatingConditionFlags)))
                    {
                        // Every member of the enum is tested with HasFlag. The zero member NONE
                        // always passes; its rows are dropped before the grid is bound. Each name
                        // must match a Prefix in Configuration.FlagItems, or Find returns null and
                        // the Clone call throws.
                        if (flags.OperatingCondition.HasFlag(flag))
                            flagItems.Add(Configuration.FlagItems.Find(f => f.Prefix == Convert.ToString(flag)).Clone() as TalveTor.ViaView.Models.FlagItem);
                    }

                    // Modem flags
                    foreach (ModemFlags flag in Enum.GetValues(typeof(ModemFlags)))
                    {
                        // Like the operating-condition loop, each enum name that passes HasFlag
                        // must have a template whose Prefix matches it.
                        if (flags.Modem.HasFlag(flag))
                            flagItems.Add(Configuration.FlagItems.Find(f => f.Prefix == Convert.ToString(flag)).Clone() as TalveTor.ViaView.Models.FlagItem);
                    }

                    // Compression flags
                    foreach (CompressionFlags flag in Enum.GetValues(typeof(CompressionFlags)))
                    {
                        // Each name that passes HasFlag needs a template with the same prefix, or
                        // Find returns null and Clone throws.
                        if (flags.Compression.HasFlag(flag))
                            flagItems.Add(Configuration.FlagItems.Find(f => f.Prefix == Convert.ToString(flag)).Clone() as TalveTor.ViaView.Models.FlagItem);
                    }

                    // File request flags
                    foreach (FileRequestFlags flag in Enum.GetValues(typeof(FileRequestFlags)))
                    {
                        // Every passing enum name is looked up as a template prefix.
                        if (flags.FileRequest.HasFlag(flag))
                            flagItems.Add(Configuration.FlagItems.Find(f => f.Prefix == Convert.ToString(flag)).Clone() as TalveTor.ViaView.Models.FlagItem);
                    }

                    // Gateway flags
                    foreach (GatewayFlags flag in Enum.GetValues(typeof(GatewayFlags)))
                    {
                        // Matching is by the exact string from Convert.ToString of the enum value.
                        if (flags.Gateway.HasFlag(flag))
                            flagItems.Add(Configuration.FlagItems.Find(f => f.Prefix == Convert.ToString(flag)).Clone() as TalveTor.ViaView.Models.FlagItem);
                    }

                    // Mail period flags
                    foreach (MailPeriodFlags flag in Enum.GetValues(typeof(MailPeriodFlags)))
                    {
                        // Each member that passes HasFlag adds one cloned template row.
                        if (flags.MailPeriod.HasFlag(flag))
                            flagItems.Add(Configuration.FlagItems.Find(f => f.Prefix == Convert.ToString(flag)).Clone() as TalveTor.ViaView.Models.FlagItem);
                    }

                    // Online period flags
                    if (flags.OnlinePeriod.HasContent)
                    {
                        // The online period template is chosen by FlagCategoryID 7 rather than by
                        // prefix; the first entry in that category is used. If StartTime prints as
                        // 10:00 and StopTime as 14:00, the row's Value becomes "10:00 - 14:00".
                        var item = Configuration.FlagItems.Find(f => f.FlagCategoryID == 7).Clone() as TalveTor.ViaView.Models.FlagItem;
                        item.Value = string.Format("{0} - {1}", flags.OnlinePeriod.StartTime, flags.OnlinePeriod.StopTime);
                        flagItems.Add(item);
                    }

                    // ISDN flags
                    foreach (IsdnFlags flag in Enum.GetValues(typeof(IsdnFlags)))
                    {
                        // Each member that passes HasFlag must match a template prefix, or the
                        // Clone call throws.
                        if (flags.Isdn.HasFlag(flag))
                            flagItems.Add(Configuration.FlagItems.Find(f => f.Prefix == Convert.ToString(flag)).Clone() as TalveTor.ViaView.Models.FlagItem);
                    }

                    // Internet capability flags
                    foreach (InternetCapabilityFlags flag in Enum.GetValues(typeof(InternetCapabilityFlags)))
                    {
                        // Each member that passes HasFlag adds one cloned template row.
                        if (flags.InternetCapability.HasFlag(flag))
                            flagItems.Add(Configuration.FlagItems.Find(f => f.Prefix == Convert.ToString(flag)).Clone() as TalveTor.ViaView.Models.FlagItem);
                    }

                    // Electronic mail address flag
                    AddFlagInfo(flags.EMA_Flag, "EMA", flagItems);

                    // Electronic voice mail address flag
                    AddFlagInfo(flags.EVY_Flag, "EVY", flagItems);

                    // IBN flag
                    AddFlagInfo(flags.IBN_Flags, "IBN", flagItems);

                    // IEM flag
                    AddFlagInfo(flags.IEM_Flag, "IEM", flagItems);

                    // IFC flag
                    AddFlagInfo(flags.IFC_Flags, "IFC", flagItems);

                    // IFT flag
                    AddFlagInfo(flags.IFT_Flags, "IFT", flagItems);

                    // IMI flag      
                    AddFlagInfo(flags.IMI_Flag, "IMI", flagItems);

                    // INA flag      
                    AddFlagInfo(flags.INA_Flag, "INA", flagItems);

                    // IP flags      
                    AddFlagInfo(flags.IP_Flags, "IP", flagItems);

                    // ISE flag      
                    AddFlagInfo(flags.ISE_Flag, "ISE", flagItems);

                    // ITN flag      
                    AddFlagInfo(flags.ITN_Flags, "ITN", flagItems);

                    // ITX flag      
                    AddFlagInfo(flags.ITX_Flag, "ITX", flagItems);

                    // IUC flag      
                    AddFlagInfo(flags.IUC_Flag, "IUC", flagItems);

                    // IVM flags
                    AddFlagInfo(flags.IVM_Flags, "IVM", flagItems);

                    // Robot flags
                    foreach (RobotFlags flag in Enum.GetValues(typeof(RobotFlags)))
                    {
                        // Each robot enum name that passes HasFlag must exist as a template
                        // prefix.
                        if (flags.Robot.HasFlag(flag))
                            flagItems.Add(Configuration.FlagItems.Find(f => f.Prefix == Convert.ToString(flag)).Clone() as TalveTor.ViaView.Models.FlagItem);
                    }

                    // User flags
                    foreach (UserFlags flag in Enum.GetValues(typeof(UserFlags)))
                    {
                        // Each user enum name that passes HasFlag must exist as a template prefix.
                        if (flags.User.HasFlag(flag))
                            flagItems.Add(Configuration.FlagItems.Find(f => f.Prefix == Convert.ToString(flag)).Clone() as TalveTor.ViaView.Models.FlagItem);
                    }

                    // User additional data flags
                    foreach (string flag in flags.UserAdditional)
                    {
                        // These rows have no template; they are built directly and filed under the
                        // fixed category "Networks" with ID 12, so they group with that category.
                        flagItems.Add(new TalveTor.ViaView.Models.FlagItem()
                                      { 
                                          Prefix = flag,
                                          CategoryName = "Networks",
                                          FlagCategoryID = 12,
                                          Description = "An additional unknown flag",});
                    }

                    // Unrecognised flags also get rows built directly, with only Prefix,
                    // CategoryName and Description set.
                    foreach (string flag in flags.Unknown)
                    {
                        flagItems.Add(new TalveTor.ViaView.Models.FlagItem()
                                      {
                                          Prefix = flag,
                                          CategoryName = "Unknown",
                                          Description = "Unknown",
                                      });
                    }
                }
            }

            // This filter runs after every category is collected, so it removes a "NONE" row from
            // any category.
            flagItems.RemoveAll(f => f.Prefix == "NONE");
            // The grid is grouped by the Category column, and its groups are sorted by
            // FlagCategoryID, so rows appear per category.
            gridControl1.DataSource = flagItems;
            gridControl1.RefreshDataSource();
            // Groups are expanded after binding so every flag row is visible at once.
            gridView1.ExpandAllGroups();
        }

        /// <summary>
        /// The layout is saved before base.OnClosed runs, to the same form name and grid path that
        /// OnLoad restored from.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            Configuration.SaveFormToRegistry(this, Name);
            gridView1.SaveLayoutToRegistry(System.IO.Path.Combine(ConfigManager.ROOT_REGISTRY_PATH, "Grid", Name));

            base.OnClosed(e);
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Only OK needs this handler. Cancel closes the form through its DialogResult, but btnOK
        /// has none set.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Set only by the constructors. OnLoad reads it for the caption and the node lookup.
        /// </summary>
        protected FtsAddress Address { get; private set; }

        #endregion
    }
}
