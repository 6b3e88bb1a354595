/*
 * Holds a network address made of zone, net, node and point, plus an optional user and domain, as
 * a mutable value type. Parse first clears every field and then separates a user or domain around
 * '@'. It then reads either the dotted fNODE.nNET.zZONE.domain form or the punctuated
 * zone:net/node.point form. Numbers are assigned through the property setters, which pass each one
 * to PropertyHelper.CheckUShortValue with the FtsConst bounds. ToString renders the fields in many
 * layouts, several of which put zone 1 and the default domain in place of unset ones. CompareTo
 * orders by domain, zone, net, node and point.
 */
using System;
using TalveTor.Fts.Common.Consts;
using TalveTor.Fts.Common.Helpers;

namespace TalveTor.Fts.Common.Types
{
    public struct FtsAddress : IComparable
    {
        /// <summary>
        /// Parses at once, so any exception from Parse, such as a FormatException from a
        /// non-numeric part, is thrown by the constructor.
        /// </summary>
        public FtsAddress(string value)
            : this()
        {
            Parse(value);
        }

        /// <summary>
        /// Goes through the setters, so each number is checked against its FtsConst bounds and a
        /// null domain is stored as empty.
        /// </summary>
        public FtsAddress(ushort zone, ushort net, ushort node, ushort point, string domain)
            : this()
        {
            Zone = zone;
            Net = net;
            Node = node;
            Point = point;
            Domain = domain;
        }

        /// <summary>
        /// Sets the fields directly and skips the setters' checks; the parameter only gives this
        /// overload a distinct signature for Empty to call.
        /// </summary>
        private FtsAddress(ushort dummy)
            : this()
        {
            _zone = 0;
            _net = 0;
            _node = 0;
            _point = 0;
            _user = null;
            _domain = null;
        }

        public void Reset()
        {
            _zone = default(ushort);
            _net = default(ushort);
            _node = default(ushort);
            _point = default(ushort);
            _user = null;
            _domain = null;
        }

        public static FtsAddress Empty
        {
            // Builds a new zeroed instance on each read.
            get { return new FtsAddress(0); }
        }

        public const string DEFAULT_DOMAIN = "fidonet";

        private ushort _zone;
        private ushort _net;
        private ushort _node;
        private ushort _point;
        private string _user;
        private string _domain;

        #region Private methods

        private bool StartOneOf(string checkVal, string makedVal)
        {
            // Case-insensitive prefix test; returns false when either string is null or empty.
            return !String.IsNullOrEmpty(checkVal) && !String.IsNullOrEmpty(makedVal) && makedVal.StartsWith(checkVal, true, null);
        }

        private ushort GetValue(string checkVal, string makedVal, ushort currentVal)
        {
            // Only the first character is dropped before converting, so checkVal must be one
            // letter. GetValue("f", "f12", 0) gives 12, "x12" keeps currentVal, and "f" alone
            // throws FormatException.
            return StartOneOf(checkVal, makedVal) ? Convert.ToUInt16(makedVal.Remove(0, 1)) : currentVal;
        }

        #endregion Private methods

        #region Parse

        public void Parse(string value)
        {
            // Clearing first means a short or empty input never keeps values from an earlier
            // parse.
            Reset();

            if (String.IsNullOrEmpty(value)) return;

            // "user@address@domain" and "user@domain@address"
            var index = value.IndexOf('@');
            if (index > -1)
            {
                // "user@address[@domain]"
                var list = value.Split('@');
                if (list.Length > 1 && !String.IsNullOrEmpty(list[1]))
                {
                    // This test is true exactly when the second part contains '/'. So
                    // "sysop@2:5020/1" gives User sysop and address 2:5020/1, while
                    // "2:5020/1@fidonet" gives Domain fidonet.
                    if (list[1].IndexOf('/') > -1 || list[1].IndexOf(':') > -1 && list[1].IndexOf('/') > -1 && list[1].IndexOf('.') > -1)
                    {
                        // This is address
                        User = list[0];
                        value = list[1];
                    }
                    else
                    {
                        Domain = list[1];
                        value = list[0];
                    }
                }
                else
                {
                    // An empty part after '@', as in "2:5020/1@", leaves only the text before it.
                    value = list[0];
                }
            }

            // Four or five dot-separated parts are read as the DNS-style form
            // fNODE.nNET.zZONE.domain, optionally preceded by a pPOINT part. Each part's first
            // character is a marker that is dropped before conversion.
            var parts = value.Split('.');
            if (parts.Length >= 4)
            {
                if (parts.Length == 5)
                {
                    // A part without its marker letter leaves the zero set by Reset.
                    // "p3.f1.n5020.z2.fidonet" gives point 3, node 1, net 5020, zone 2 and domain
                    // fidonet.
                    Point = GetValue("p", parts[0], Point);
                    Node = GetValue("f", parts[1], Node);
                    Net = GetValue("n", parts[2], Net);
                    Zone = GetValue("z", parts[3], Zone);
                    Domain = parts[4];
                }
                else if (parts.Length == 4)
                {
                    Node = GetValue("f", parts[0], Node);
                    Net = GetValue("n", parts[1], Net);
                    Zone = GetValue("z", parts[2], Zone);
                    Domain = parts[3];
                }
            }
            else
            {
                // "#[NN]:[N]/[N].[P]@[DD]" and "@[DD]#[NN]:[N]/[N].[P]"
                parts = value.Split(new[] { '#', ':', '/', '.', '@' });

                // n walks the split parts in the fixed order domain, zone, net and node, then
                // point, and advances only for separators present in the text. "2:5020/1.3" gives
                // 2, 5020, 1 and 3; "5020/1" sets only net and node.
                var n = 0;
                if (value.IndexOf('#') > -1)
                {
                    // A '#' means the domain comes first, as in "fidonet#2:5020/1".
                    Domain = parts[n];
                    n++;
                }
                if (value.IndexOf(':') > -1)
                {
                    Zone = Convert.ToUInt16(parts[n]);
                    n++;
                }
                if (value.IndexOf('/') > -1)
                {
                    Net = Convert.ToUInt16(parts[n]);
                    Node = Convert.ToUInt16(parts[n + 1]);
                    n += 2;
                }
                if (value.IndexOf('.') > -1)
                {
                    Point = Convert.ToUInt16(parts[n]);
                    n++;
                }
            }
        }

        #endregion Parse

        #region ToString

        public string ToString(FtsAddressFormat format)
        {
            switch (format)
            {
                // The fully qualified and implied formats print zone 1 for zero and, where a
                // domain is shown, fidonet for an empty one.
                case FtsAddressFormat.FullyQualifiedFtn: return string.Format("{0}:{1}/{2}.{3}@{4}", (Zone <= 0 ? 1 : Zone), Net, Node, Point, String.IsNullOrEmpty(Domain) ? DEFAULT_DOMAIN : Domain);
                case FtsAddressFormat.FullyQualifiedDomain: return string.Format("{0}:{1}/{2}.{3}#{4}", (Zone <= 0 ? 1 : Zone), Net, Node, Point, String.IsNullOrEmpty(Domain) ? DEFAULT_DOMAIN : Domain);
                // Point 0 gives just "1"; point 3 gives "1.3".
                case FtsAddressFormat.NodePointOptional: return string.Format("{0}{1}", Node, Point > 0 ? '.' + Convert.ToString(Point) : String.Empty);
                case FtsAddressFormat.NetNode: return NetNodeString(Net, Node);
                case FtsAddressFormat.ZoneNetNode: return string.Format("{0}:{1}/{2}", Zone, Net, Node);
                case FtsAddressFormat.ZoneNetNodePoint: return string.Format("{0}:{1}/{2}.{3}", Zone, Net, Node, Point);
                case FtsAddressFormat.ImpliedZoneNetNode: return string.Format("{0}:{1}/{2}", (Zone <= 0 ? 1 : Zone), Net, Node);
                case FtsAddressFormat.ImpliedZoneNetNodePoint: return string.Format("{0}:{1}/{2}.{3}", (Zone <= 0 ? 1 : Zone), Net, Node, Point);
                case FtsAddressFormat.ImpliedZoneNetNodePointOptional: return string.Format("{0}:{1}/{2}{3}", (Zone <= 0 ? 1 : Zone), Net, Node, Point > 0 ? '.' + Convert.ToString(Point) : String.Empty);
                // Zone 2, net 5020, node 1, point 3 and no domain give "p3.f1.n5020.z2.fidonet";
                // with point 0 the p part is omitted.
                case FtsAddressFormat.DNSDistributedNodelist: return string.Format("{0}f{1}.n{2}.z{3}.{4}", Point > 0 ? 'p' + Convert.ToString(Point) + '.' : String.Empty, Node, Net, (Zone <= 0 ? 1 : Zone), String.IsNullOrEmpty(Domain) ? DEFAULT_DOMAIN : Domain);
                // Auto form: zone and point are left out when zero, and the domain follows them
                // after an '@', as Parse reads it.
                default: return string.Format("{0}{1}/{2}{3}{4}", Zone > 0 ? Zone + ":" : string.Empty, Net, Node, Point > 0 ? "." + Point : string.Empty, string.IsNullOrEmpty(Domain) ? string.Empty : '@' + Domain);
            }
        }

        #endregion ToString

        #region ToString()

        public override string ToString()
        {
            return ToString(FtsAddressFormat.Auto);
        }

        #endregion ToString()

        #region NetNodeString

        public static string NetNodeString(ushort net, ushort node)
        {
            return string.Format("{0}/{1}", net, node);
        }

        #endregion NetNodeString

        #region CompareTo

        public int CompareTo(object obj)
        {
            // Unboxing throws InvalidCastException for a non-FtsAddress argument and
            // NullReferenceException for null.
            var ftn = (FtsAddress) obj;
            var res = 0;
            // Domains are compared only when at least one side has one, with an empty side counted
            // as fidonet, using culture-sensitive, case-sensitive string.Compare.
            if (ftn.Domain.Length > 0 || Domain.Length > 0)
            {
                res = string.Compare(Domain.Length > 0 ? Domain : DEFAULT_DOMAIN, ftn.Domain.Length > 0 ? ftn.Domain : DEFAULT_DOMAIN);
            }
            if (res == 0)
            {
                // Zone 0 counts as zone 1, so 0:5020/1 equals 1:5020/1. The ushort fields widen to
                // int, so the differences cannot overflow and their sign gives the order: node 1
                // against node 2 yields -1.
                res = (Zone == 0 ? 1 : Zone) - (ftn.Zone == 0 ? 1 : ftn.Zone);
                if (res == 0)
                {
                    res = Net - ftn.Net;
                    if (res == 0)
                    {
                        res = Node - ftn.Node;
                        if (res == 0)
                        {
                            res = Point - ftn.Point;
                        }
                    }
                }
            }
            return res;
        }

        #endregion CompareTo

        #region CopyFrom

        public void CopyFrom(FtsAddress value)
        {
            // Copies through the setters, so the values are checked again and a null domain
            // becomes empty.
            Zone = value.Zone;
            Net = value.Net;
            Node = value.Node;
            Point = value.Point;
            User = value.User;
            Domain = value.Domain;
        }

        #endregion

        #region IsValidAddress

        public static bool IsValidAddress(string value)
        {
            try
            {
                // Only whether construction throws matters. Text with none of the separators, such
                // as "abc", parses to an empty address and returns true.
                var address = new FtsAddress(value);
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion IsValidAddress

        public bool IsValid
        {
            // Zone and point are ignored: 2:0/1 is invalid, 1:5020/1 is valid.
            get { return (Net > 0 && Node > 0); }
        }

        public bool IsEmpty
        {
            // User is not taken into account.
            get { return Zone == 0 && Net == 0 && Node == 0 && Point == 0 && String.IsNullOrEmpty(_domain); }
        }

        #region Properties

        public ushort Zone
        {
            get { return _zone; }
            set { _zone = PropertyHelper.CheckUShortValue(value, "Zone", FtsConst.AddressMinZone, FtsConst.AddressMaxZone); }
        }

        public ushort Net
        {
            get { return _net; }
            set { _net = PropertyHelper.CheckUShortValue(value, "Net", FtsConst.AddressMinNet, FtsConst.AddressMaxNet); }
        }

        public ushort Node
        {
            get { return _node; }
            set { _node = PropertyHelper.CheckUShortValue(value, "Node", FtsConst.AddressMinNode, FtsConst.AddressMaxNode); }
        }

        public ushort Point
        {
            get { return _point; }
            set { _point = PropertyHelper.CheckUShortValue(value, "Point", FtsConst.AddressMinPoint, FtsConst.AddressMaxPoint); }
        }

        public string User
        {
            get { return _user; }
            set { _user = value; }
        }

        public string Domain
        {
            // Never returns null, so CompareTo can read Domain.Length without a null check.
            get { return String.IsNullOrEmpty(_domain) ? String.Empty : _domain; }
            set { _domain = String.IsNullOrEmpty(value) ? String.Empty : value; }
        }

        #endregion Properties
    }
}
