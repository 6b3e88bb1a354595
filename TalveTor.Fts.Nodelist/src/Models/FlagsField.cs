/*
 * Holds the comma-separated flags of a nodelist entry as typed values and writes them back out as
 * text. Parse splits the input on commas and sorts each item into one of four places: a bit-flag
 * enum property, a single value-flag object, a list of value flags, or one of two string lists for
 * items it does not recognise. ToString walks those same properties in a fixed group order and
 * joins them with the nodelist item separator. The constructor creates every object and list once,
 * and Reset clears them in place, so the instances returned by the getters stay the same for the
 * life of the field. Parse ORs bits and appends items onto whatever is already held; nothing in it
 * clears earlier values.
 */
namespace TalveTor.Fts.Nodelist.Models
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    using TalveTor.Fts.Nodelist.Enums;
    using TalveTor.Fts.Nodelist.Flags;

    /// <summary>
    /// A BaseField whose text is split into flag groups. base.Parse decides whether the text is
    /// accepted at all, and base.Reset runs before the group-level clearing done here.
    /// </summary>
    public class FlagsField : BaseField
    {
        #region Private Variables
        #endregion
        #region Constructors
        #region FlagsField()
        /// <summary>
        /// Creates every flag object and list up front, so Parse, Reset and ToString can call into
        /// them without null checks. The enum-typed groups keep their default value until Parse or
        /// Reset assigns them.
        /// </summary>
        public FlagsField() : base()
        {
            // Init collections
            OnlinePeriod = new OnlineFlag();

            // There is one instance per single-valued flag. Parse hands each matching item to that
            // same instance, so a second item with the same prefix goes to the existing object
            // rather than creating another.
            INA_Flag = new INAFlag();
            ITX_Flag = new ITXFlag();
            IUC_Flag = new IUCFlag();
            IMI_Flag = new IMIFlag();
            ISE_Flag = new ISEFlag();
            EVY_Flag = new EVYFlag();
            EMA_Flag = new EMAFlag();
            IEM_Flag = new IEMFlag();

            // Flags that may appear many times get a list. Each matching item becomes a new
            // element, duplicates included.
            IBN_Flags = new List<IBNFlag>();
            IFC_Flags = new List<IFCFlag>();
            IFT_Flags = new List<IFTFlag>();
            IP_Flags = new List<IPFlag>();
            ITN_Flags = new List<ITNFlag>();
            IVM_Flags = new List<IVMFlag>();
            // Unknown takes unrecognised items seen before a "U" item, and UserAdditional takes
            // those seen after it.
            Unknown = new List<string>();
            UserAdditional = new List<string>();
        }
        #endregion
        #endregion

        #region Public Methods
        #region Reset()
        /// <summary>
        /// Returns the field to an empty state without replacing any object. Base state is reset
        /// first, then every enum group is set to NONE, then each flag object is reset and each
        /// list cleared. Because the instances survive, a caller holding a reference to IBN_Flags
        /// or INA_Flag sees them emptied as well.
        /// </summary>
        public override void Reset()
        {
            base.Reset();

            // Setting the enums to NONE is what lets the ToString guards skip these groups
            // entirely.
            OperatingCondition = OperatingConditionFlags.NONE;
            Modem = ModemFlags.NONE;
            Compression = CompressionFlags.NONE;
            FileRequest = FileRequestFlags.NONE;
            Gateway = GatewayFlags.NONE;
            MailPeriod = MailPeriodFlags.NONE;
            Isdn = IsdnFlags.NONE;
            InternetCapability = InternetCapabilityFlags.NONE;
            Robot = RobotFlags.NONE;
            User = UserFlags.NONE;

            OnlinePeriod.Reset();
            // The string lists are cleared alongside OnlinePeriod so that items kept from an
            // earlier Parse are not written back by ToString.
            Unknown.Clear();
            UserAdditional.Clear();

            INA_Flag.Reset();
            ITX_Flag.Reset();
            IUC_Flag.Reset();
            IMI_Flag.Reset();
            ISE_Flag.Reset();
            EVY_Flag.Reset();
            EMA_Flag.Reset();
            IEM_Flag.Reset();

            IBN_Flags.Clear();
            IFC_Flags.Clear();
            IFT_Flags.Clear();
            IP_Flags.Clear();
            ITN_Flags.Clear();
            IVM_Flags.Clear();
        }
        #endregion

        #region Parse()
        /// <summary>
        /// Returns whatever base.Parse returns, and only splits the value when that result is true
        /// and the value is non-empty. A null or empty value therefore leaves every group as it
        /// was. Items are matched case-sensitively and without trimming, so " CM" or "cm" miss the
        /// CM case; they fail every prefix test and end up in Unknown.
        /// </summary>
        public override bool Parse(string value)
        {
            bool isOk = base.Parse(value);

            if (isOk)
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // Becomes true at the first "U" item and stays true for the rest of the loop.
                    // It only changes where unmatched items and "IP" items go, not how named flags
                    // are read.
                    bool isAdditionalUserFlags = false;
                    // Splitting "CM,,XA" gives "CM", "" and "XA". The empty middle item matches no
                    // case and no prefix, so it is added to Unknown, or to UserAdditional after a
                    // "U".
                    string[] array = value.Split(',');

                    foreach (string item in array)
                    {
                        // Exact names are tried first, so whole items such as "ISDN", "ICM" or
                        // "INO4" set enum bits and never reach the prefix tests in the default
                        // branch. Each hit ORs a bit in, so repeating a name in the input has no
                        // further effect.
                        switch (item)
                        {
                            #region Operation Condition Flags
                            case "CM": { this.OperatingCondition |= OperatingConditionFlags.CM; break; }
                            case "MO": { this.OperatingCondition |= OperatingConditionFlags.MO; break; }
                            case "LO": { this.OperatingCondition |= OperatingConditionFlags.LO; break; }
                            case "MN": { this.OperatingCondition |= OperatingConditionFlags.MN; break; }
                            #endregion
                            #region ModemFlags
                            // Each modem name maps to its own ModemFlags member, so any mix such
                            // as "V34,HST,VFC" sets three bits in the one property.
                            case "V22": { this.Modem |= ModemFlags.V22; break; }
                            case "V29": { this.Modem |= ModemFlags.V29; break; }
                            case "V32": { this.Modem |= ModemFlags.V32; break; }
                            case "V32b": { this.Modem |= ModemFlags.V32b; break; }
                            case "V34": { this.Modem |= ModemFlags.V34; break; }
                            case "V90C": { this.Modem |= ModemFlags.V90C; break; }
                            case "V90S": { this.Modem |= ModemFlags.V90S; break; }
                            case "V32T": { this.Modem |= ModemFlags.V32T; break; }
                            case "VFC": { this.Modem |= ModemFlags.VFC; break; }
                            case "HST": { this.Modem |= ModemFlags.HST; break; }
                            case "H14": { this.Modem |= ModemFlags.H14; break; }
                            case "H16": { this.Modem |= ModemFlags.H16; break; }
                            case "X2C": { this.Modem |= ModemFlags.X2C; break; }
                            case "X2S": { this.Modem |= ModemFlags.X2S; break; }
                            case "ZYX": { this.Modem |= ModemFlags.ZYX; break; }
                            case "Z19": { this.Modem |= ModemFlags.Z19; break; }
                            case "H96": { this.Modem |= ModemFlags.H96; break; }
                            case "PEP": { this.Modem |= ModemFlags.PEP; break; }
                            case "CSP": { this.Modem |= ModemFlags.CSP; break; }
                            #endregion
                            #region Compression
                            // "V42" and "V42b" are distinct cases with distinct bits; neither name
                            // is treated as a prefix of the other.
                            case "MNP": { this.Compression |= CompressionFlags.MNP; break; }
                            case "V42": { this.Compression |= CompressionFlags.V42; break; }
                            case "V42b": { this.Compression |= CompressionFlags.V42b; break; }
                            #endregion
                            #region File Request
                            case "XA": { this.FileRequest |= FileRequestFlags.XA; break; }
                            case "XB": { this.FileRequest |= FileRequestFlags.XB; break; }
                            case "XC": { this.FileRequest |= FileRequestFlags.XC; break; }
                            case "XP": { this.FileRequest |= FileRequestFlags.XP; break; }
                            case "XR": { this.FileRequest |= FileRequestFlags.XR; break; }
                            case "XW": { this.FileRequest |= FileRequestFlags.XW; break; }
                            case "XX": { this.FileRequest |= FileRequestFlags.XX; break; }
                            #endregion
                            #region Gateway
                            // "GUUCP" is the only gateway name recognised; other gateway-like
                            // items fall through to the default branch.
                            case "GUUCP": { this.Gateway |= GatewayFlags.GUUCP; break; }
                            #endregion
                            #region MailPeriod
                            // The "#" and "!" items with the same number set different bits, so
                            // "#02,!02" keeps both and ToString writes both back.
                            case "#02": { this.MailPeriod |= MailPeriodFlags.Pound_02; break; }
                            case "#08": { this.MailPeriod |= MailPeriodFlags.Pound_08; break; }
                            case "#09": { this.MailPeriod |= MailPeriodFlags.Pound_09; break; }
                            case "#17": { this.MailPeriod |= MailPeriodFlags.Pound_17; break; }
                            case "!02": { this.MailPeriod |= MailPeriodFlags.Bang_02; break; }
                            case "!08": { this.MailPeriod |= MailPeriodFlags.Bang_08; break; }
                            case "!09": { this.MailPeriod |= MailPeriodFlags.Bang_09; break; }
                            case "!17": { this.MailPeriod |= MailPeriodFlags.Bang_17; break; }
                            #endregion
                            #region ISDN
                            // Whole-item matches only: "ISDN" sets a bit here, while an item such
                            // as "ISE..." goes to the ISE prefix test instead.
                            case "V110L": { this.Isdn |= IsdnFlags.V110L; break; }
                            case "V110H": { this.Isdn |= IsdnFlags.V110H; break; }
                            case "V120L": { this.Isdn |= IsdnFlags.V120L; break; }
                            case "V120H": { this.Isdn |= IsdnFlags.V120H; break; }
                            case "X75": { this.Isdn |= IsdnFlags.X75; break; }
                            case "ISDN": { this.Isdn |= IsdnFlags.ISDN; break; }
                            #endregion
                            #region InternetCapability
                            case "INO4": { this.InternetCapability |= InternetCapabilityFlags.INO4; break; }
                            case "ICM": { this.InternetCapability |= InternetCapabilityFlags.ICM; break; }
                            #endregion
                            #region Users and Robots
                            // "PING" sets the only robot bit. It is read by name, so its position
                            // relative to "U" does not matter.
                            case "PING": { this.Robot |= RobotFlags.PING; break; }
                            // "U" itself is not stored. ToString writes it back only when User has
                            // at least one bit set.
                            case "U": { isAdditionalUserFlags = true; break; }
                            // These user flags are recognised by name whether or not a "U" came
                            // before them.
                            case "ZEC": { this.User |= UserFlags.ZEC; break; }
                            case "REC": { this.User |= UserFlags.REC; break; }
                            case "NEC": { this.User |= UserFlags.NEC; break; }
                            case "NC": { this.User |= UserFlags.NC; break; }
                            case "SDS": { this.User |= UserFlags.SDS; break; }
                            case "SMH": { this.User |= UserFlags.SMH; break; }
                            case "RPK": { this.User |= UserFlags.RPK; break; }
                            case "NPK": { this.User |= UserFlags.NPK; break; }
                            case "ENC": { this.User |= UserFlags.ENC; break; }
                            case "CDP": { this.User |= UserFlags.CDP; break; }
                            #endregion
                            // Items not named above are routed by prefix, with the first matching
                            // test winning. The last test sends any item starting with "T" to
                            // OnlinePeriod.Parse, so an unrecognised item such as "TEST" goes
                            // there rather than into Unknown.
                            default:
                                #region Flags With Values

                                // For the list flags, the whole item text, prefix included, is
                                // passed to a new flag object's constructor. After a "U", an item
                                // starting with "IP" skips the IP list, matches none of the later
                                // prefixes, and ends up in UserAdditional.
                                if (item.StartsWith("IBN"))
                                    this.IBN_Flags.Add(new IBNFlag(item));
                                else if (item.StartsWith("IFC"))
                                    this.IFC_Flags.Add(new IFCFlag(item));
                                else if (item.StartsWith("IFT"))
                                    this.IFT_Flags.Add(new IFTFlag(item));
                                else if (item.StartsWith("ITN"))
                                    this.ITN_Flags.Add(new ITNFlag(item));
                                else if (item.StartsWith("IVM"))
                                    this.IVM_Flags.Add(new IVMFlag(item));
                                else if (item.StartsWith("IP") && !isAdditionalUserFlags)
                                    this.IP_Flags.Add(new IPFlag(item));
                                else if (item.StartsWith("INA"))
                                    this.INA_Flag.Parse(item);
                                else if (item.StartsWith("ITX"))
                                    this.ITX_Flag.Parse(item);
                                else if (item.StartsWith("IUC"))
                                    this.IUC_Flag.Parse(item);
                                else if (item.StartsWith("IMI"))
                                    this.IMI_Flag.Parse(item);
                                else if (item.StartsWith("ISE"))
                                    this.ISE_Flag.Parse(item);
                                else if (item.StartsWith("EVY"))
                                    this.EVY_Flag.Parse(item);
                                else if (item.StartsWith("EMA"))
                                    this.EMA_Flag.Parse(item);
                                else if (item.StartsWith("IEM"))
                                    this.IEM_Flag.Parse(item);
                                else if (item.StartsWith("T"))
                                    this.OnlinePeriod.Parse(item);
                                else
                                {
                                    // Only items that matched nothing above land here. The "U"
                                    // marker decides the list, so the same text is filed
                                    // differently depending on whether it came before or after
                                    // "U".
                                    if (isAdditionalUserFlags)
                                        UserAdditional.Add(item);
                                    else
                                        Unknown.Add(item);
                                }

                                #endregion
                                break;
                        }
                    }
                }
            }

            // The result reflects only base.Parse. Unrecognised items do not make parsing fail;
            // they are kept in Unknown or UserAdditional.
            return isOk;
        }
        #endregion

        #region ToString()
        #region AppendFlag(Buffer, value)
        /// <summary>
        /// Writes the separator constant only when the buffer already holds text, so the output
        /// never starts with a separator. An empty value appends nothing; if it comes first, the
        /// next value also gets no separator before it.
        /// </summary>
        protected void AppendFlag(StringBuilder buffer, string value)
        {
            if (buffer.Length > 0)
                buffer.Append(NodelistString.ITEM_SEPARATOR);

            buffer.Append(value);
        }
        #endregion
        #region AppendFlag(Buffer, value)
        /// <summary>
        /// Single value flags are written only when HasContent is true, so an untouched or reset
        /// flag object adds neither text nor a separator.
        /// </summary>
        protected void AppendFlag<T>(StringBuilder buffer, T value) where T : ValueFlag
        {
            if (value.HasContent)
            {
                AppendFlag(buffer, value.ToString());
            }
        }
        #endregion
        #region AppendFlagList(List<T>)
        /// <summary>
        /// Writes each element's ToString in list order through the string overload. This serves
        /// both the value-flag lists and the plain string lists, and an empty list writes nothing.
        /// </summary>
        protected void AppendFlagList<T>(StringBuilder buffer, List<T> items)
        {
            if (items.Count > 0)
            {
                foreach (T item in items)
                {
                    AppendFlag(buffer, item.ToString());
                }
            }
        }
        #endregion

        ///
        /// <see cref="Object.ToString()"/>
        public override string ToString()
        {
            // Rebuilds the flags text from the parsed state in a fixed group order: operating
            // condition, modem, compression, file request, gateway, mail period, online period,
            // ISDN, internet capability, the repeatable value-flag lists, the single value flags,
            // robot, Unknown, then "U" with the user flags, and UserAdditional last. Input order
            // is not kept, so parsing "XA,CM" and writing it back gives "CM" before "XA".
            StringBuilder builder = new StringBuilder();

            #region Operating condition flags
            // The cast to int skips a group still at NONE. GetValues also yields NONE, but the
            // switch has no case for it, so it writes nothing.
            if ((int)OperatingCondition > 0)
            {
                // Enum.GetValues returns members sorted by their unsigned numeric value. Flags
                // within a group are therefore written in bit order, not in input order or the
                // order of this switch.
                foreach (OperatingConditionFlags value in (OperatingConditionFlags[])System.Enum.GetValues(typeof(OperatingConditionFlags)))
                {
                    if (this.OperatingCondition.HasFlag(value))
                    {
                        switch (value)
                        {
                            case OperatingConditionFlags.CM:
                                AppendFlag(builder, "CM");
                                break;
                            case OperatingConditionFlags.MO:
                                AppendFlag(builder, "MO");
                                break;
                            case OperatingConditionFlags.LO:
                                AppendFlag(builder, "LO");
                                break;
                            case OperatingConditionFlags.MN:
                                AppendFlag(builder, "MN");
                                break;
                        }
                    }
                }
            }
            #endregion
            #region Modem flags
            if ((int)Modem > 0)
            {
                // For example, Modem holding V34 and HST yields two items, ordered by the numeric
                // values those members have in ModemFlags.
                foreach (ModemFlags value in (ModemFlags[])System.Enum.GetValues(typeof(ModemFlags)))
                {
                    if (this.Modem.HasFlag(value))
                    {
                        switch (value)
                        {
                            case ModemFlags.V22:
                                AppendFlag(builder, "V22");
                                break;
                            case ModemFlags.V29:
                                AppendFlag(builder, "V29");
                                break;
                            case ModemFlags.V32:
                                AppendFlag(builder, "V32");
                                break;
                            case ModemFlags.V32b:
                                AppendFlag(builder, "V32b");
                                break;
                            case ModemFlags.V34:
                                AppendFlag(builder, "V34");
                                break;
                            case ModemFlags.V90C:
                                AppendFlag(builder, "V90C");
                                break;
                            case ModemFlags.V90S:
                                AppendFlag(builder, "V90S");
                                break;
                            case ModemFlags.V32T:
                                AppendFlag(builder, "V32T");
                                break;
                            case ModemFlags.VFC:
                                AppendFlag(builder, "VFC");
                                break;
                            case ModemFlags.HST:
                                AppendFlag(builder, "HST");
                                break;
                            case ModemFlags.H14:
                                AppendFlag(builder, "H14");
                                break;
                            case ModemFlags.H16:
                                AppendFlag(builder, "H16");
                                break;
                            case ModemFlags.X2C:
                                AppendFlag(builder, "X2C");
                                break;
                            case ModemFlags.X2S:
                                AppendFlag(builder, "X2S");
                                break;
                            case ModemFlags.ZYX:
                                AppendFlag(builder, "ZYX");
                                break;
                            case ModemFlags.Z19:
                                AppendFlag(builder, "Z19");
                                break;
                            case ModemFlags.H96:
                                AppendFlag(builder, "H96");
                                break;
                            case ModemFlags.PEP:
                                AppendFlag(builder, "PEP");
                                break;
                            case ModemFlags.CSP:
                                AppendFlag(builder, "CSP");
                                break;
                        }
                    }
                }
            }
            #endregion
            #region Compression flags
            if ((int)Compression > 0)
            {
                // Same pattern as the groups above: one output item per set bit, with the text
                // chosen by the switch case for that member.
                foreach (CompressionFlags value in (CompressionFlags[])System.Enum.GetValues(typeof(CompressionFlags)))
                {
                    if (this.Compression.HasFlag(value))
                    {
                        switch (value)
                        {
                            case CompressionFlags.MNP:
                                AppendFlag(builder, "MNP");
                                break;
                            case CompressionFlags.V42:
                                AppendFlag(builder, "V42");
                                break;
                            case CompressionFlags.V42b:
                                AppendFlag(builder, "V42b");
                                break;
                        }
                    }
                }
            }
            #endregion
            #region FileRequest
            if ((int)FileRequest > 0)
            {
                foreach (FileRequestFlags value in (FileRequestFlags[])System.Enum.GetValues(typeof(FileRequestFlags)))
                {
                    if (this.FileRequest.HasFlag(value))
                    {
                        switch (value)
                        {
                            case FileRequestFlags.XA:
                                AppendFlag(builder, "XA");
                                break;
                            case FileRequestFlags.XB:
                                AppendFlag(builder, "XB");
                                break;
                            case FileRequestFlags.XC:
                                AppendFlag(builder, "XC");
                                break;
                            case FileRequestFlags.XP:
                                AppendFlag(builder, "XP");
                                break;
                            case FileRequestFlags.XR:
                                AppendFlag(builder, "XR");
                                break;
                            case FileRequestFlags.XW:
                                AppendFlag(builder, "XW");
                                break;
                            case FileRequestFlags.XX:
                                AppendFlag(builder, "XX");
                                break;
                        }
                    }
                }
            }
            #endregion
            #region Gateway
            if ((int)Gateway > 0)
            {
                // Only GUUCP has a case, so any other bit set in Gateway by a caller is not
                // written.
                foreach (GatewayFlags value in (GatewayFlags[])System.Enum.GetValues(typeof(GatewayFlags)))
                {
                    if (this.Gateway.HasFlag(value))
                    {
                        switch (value)
                        {
                            case GatewayFlags.GUUCP:
                                AppendFlag(builder, "GUUCP");
                                break;
                        }
                    }
                }
            }
            #endregion
            #region Mail period
            if ((int)MailPeriod > 0)
            {
                // The "#" and "!" forms are separate members, so each set bit produces its own
                // item.
                foreach (MailPeriodFlags value in (MailPeriodFlags[])System.Enum.GetValues(typeof(MailPeriodFlags)))
                {
                    if (this.MailPeriod.HasFlag(value))
                    {
                        switch (value)
                        {
                            case MailPeriodFlags.Pound_02:
                                AppendFlag(builder, "#02");
                                break;
                            case MailPeriodFlags.Pound_08:
                                AppendFlag(builder, "#08");
                                break;
                            case MailPeriodFlags.Pound_09:
                                AppendFlag(builder, "#09");
                                break;
                            case MailPeriodFlags.Pound_17:
                                AppendFlag(builder, "#17");
                                break;
                            case MailPeriodFlags.Bang_02:
                                AppendFlag(builder, "!02");
                                break;
                            case MailPeriodFlags.Bang_08:
                                AppendFlag(builder, "!08");
                                break;
                            case MailPeriodFlags.Bang_09:
                                AppendFlag(builder, "!09");
                                break;
                            case MailPeriodFlags.Bang_17:
                                AppendFlag(builder, "!17");
                                break;
                        }
                    }
                }
            }
            #endregion
            // OnlinePeriod is written between mail period and ISDN, and only when it has content.
            AppendFlag(builder, OnlinePeriod);
            #region Isdn
            if ((int)Isdn > 0)
            {
                foreach (IsdnFlags value in (IsdnFlags[])System.Enum.GetValues(typeof(IsdnFlags)))
                {
                    if (this.Isdn.HasFlag(value))
                    {
                        switch (value)
                        {
                            case IsdnFlags.V110L:
                                AppendFlag(builder, "V110L");
                                break;
                            case IsdnFlags.V110H:
                                AppendFlag(builder, "V110H");
                                break;
                            case IsdnFlags.V120L:
                                AppendFlag(builder, "V120L");
                                break;
                            case IsdnFlags.V120H:
                                AppendFlag(builder, "V120H");
                                break;
                            case IsdnFlags.X75:
                                AppendFlag(builder, "X75");
                                break;
                            case IsdnFlags.ISDN:
                                AppendFlag(builder, "ISDN");
                                break;
                        }
                    }
                }
            }
            #endregion
            #region Internet capability
            if ((int)InternetCapability > 0)
            {
                // INO4 and ICM are written here as plain names, separately from the prefixed
                // internet value flags that follow.
                foreach (InternetCapabilityFlags value in (InternetCapabilityFlags[])System.Enum.GetValues(typeof(InternetCapabilityFlags)))
                {
                    if (this.InternetCapability.HasFlag(value))
                    {
                        switch (value)
                        {
                            case InternetCapabilityFlags.INO4:
                                AppendFlag(builder, "INO4");
                                break;
                            case InternetCapabilityFlags.ICM:
                                AppendFlag(builder, "ICM");
                                break;
                        }
                    }
                }
            }
            #endregion

            // The lists follow in a fixed order, and items within each list keep their parse
            // order. Duplicates are written as many times as they were parsed.
            AppendFlagList(builder, IBN_Flags);
            AppendFlagList(builder, IFC_Flags);
            AppendFlagList(builder, IFT_Flags);
            AppendFlagList(builder, ITN_Flags);
            AppendFlagList(builder, IVM_Flags);
            AppendFlagList(builder, IP_Flags);

            // The single value flags follow the lists, and any one without content is skipped.
            AppendFlag(builder, INA_Flag);
            AppendFlag(builder, ITX_Flag);
            AppendFlag(builder, IUC_Flag);
            AppendFlag(builder, IMI_Flag);
            AppendFlag(builder, ISE_Flag);
            AppendFlag(builder, EVY_Flag);
            AppendFlag(builder, EMA_Flag);
            AppendFlag(builder, IEM_Flag);

            #region Robot
            // Robot is written after the single value flags and before the unrecognised items.
            if ((int)Robot > 0)
            {
                foreach (RobotFlags value in (RobotFlags[])System.Enum.GetValues(typeof(RobotFlags)))
                {
                    if (this.Robot.HasFlag(value))
                    {
                        switch (value)
                        {
                            case RobotFlags.PING:
                                AppendFlag(builder, "PING");
                                break;
                        }
                    }
                }
            }
            #endregion
            // Unknown items are written back verbatim before the "U" block, matching where Parse
            // collected them: before any "U" item.
            AppendFlagList(builder, Unknown);
            #region User
            // The "U" marker is written only when at least one user flag bit is set, and it always
            // comes before those flags.
            if ((int)User > 0)
            {
                AppendFlag(builder, "U");

                foreach (UserFlags value in (UserFlags[])System.Enum.GetValues(typeof(UserFlags)))
                {
                    if (this.User.HasFlag(value))
                    {
                        switch (value)
                        {
                            case UserFlags.ZEC:
                                AppendFlag(builder, "ZEC");
                                break;
                            case UserFlags.REC:
                                AppendFlag(builder, "REC");
                                break;
                            case UserFlags.NEC:
                                AppendFlag(builder, "NEC");
                                break;
                            case UserFlags.NC:
                                AppendFlag(builder, "NC");
                                break;
                            case UserFlags.SDS:
                                AppendFlag(builder, "SDS");
                                break;
                            case UserFlags.SMH:
                                AppendFlag(builder, "SMH");
                                break;
                            case UserFlags.RPK:
                                AppendFlag(builder, "RPK");
                                break;
                            case UserFlags.NPK:
                                AppendFlag(builder, "NPK");
                                break;
                            case UserFlags.ENC:
                                AppendFlag(builder, "ENC");
                                break;
                            case UserFlags.CDP:
                                AppendFlag(builder, "CDP");
                                break;
                        }
                    }
                }
            }
            #endregion
            // UserAdditional is written after the user block even when User has no bits set. In
            // that case no "U" comes before these items, and parsing the result again would file
            // them under Unknown.
            AppendFlagList(builder, UserAdditional);

            return builder.ToString();
        }

        #endregion
        #endregion
        #region Public Properties
        /// <summary>
        /// The bit-flag groups have public setters, so callers may assign combined values directly.
        /// ToString writes each set bit that has a case in its switch.
        /// </summary>
        public OperatingConditionFlags OperatingCondition
        {
            get;
            set;
        }

        public ModemFlags Modem
        {
            get;
            set;
        }

        public CompressionFlags Compression
        {
            get;
            set;
        }

        public FileRequestFlags FileRequest
        {
            get;
            set;
        }

        public GatewayFlags Gateway
        {
            get;
            set;
        }

        public MailPeriodFlags MailPeriod
        {
            get;
            set;
        }

        /// <summary>
        /// The object and list properties have private setters. Their instances are fixed by the
        /// constructor, while their contents change through Parse, Reset, or callers holding the
        /// reference.
        /// </summary>
        public OnlineFlag OnlinePeriod
        {
            get;
            private set;
        }

        public IsdnFlags Isdn
        {
            get;
            set;
        }

        public InternetCapabilityFlags InternetCapability
        {
            get;
            set;
        }

        public INAFlag INA_Flag
        {
            get;
            private set;
        }

        public ITXFlag ITX_Flag
        {
            get;
            private set;
        }

        public IUCFlag IUC_Flag
        {
            get;
            private set;
        }

        public IMIFlag IMI_Flag
        {
            get;
            private set;
        }

        public ISEFlag ISE_Flag
        {
            get;
            private set;
        }

        public EVYFlag EVY_Flag
        {
            get;
            private set;
        }

        public EMAFlag EMA_Flag
        {
            get;
            private set;
        }

        public IEMFlag IEM_Flag
        {
            get;
            private set;
        }

        public List<IBNFlag> IBN_Flags
        {
            get;
            private set;
        }

        public List<IFCFlag> IFC_Flags
        {
            get;
            private set;
        }

        public List<IFTFlag> IFT_Flags
        {
            get;
            private set;
        }

        public List<ITNFlag> ITN_Flags
        {
            get;
            private set;
        }

        public List<IVMFlag> IVM_Flags
        {
            get;
            private set;
        }

        public List<IPFlag> IP_Flags
        {
            get;
            private set;
        }

        public RobotFlags Robot
        {
            get;
            set;
        }

        /// <summary>
        /// Holds raw item text that Parse could not route, in input order, before any "U" item.
        /// </summary>
        public List<string> Unknown
        {
            get;
            private set;
        }

        /// <summary>
        /// Holds only the named user flags. Other items after "U" go to UserAdditional.
        /// </summary>
        public UserFlags User
        {
            get;
            set;
        }

        public List<string> UserAdditional
        {
            get;
            private set;
        }
        #endregion
    }
}
