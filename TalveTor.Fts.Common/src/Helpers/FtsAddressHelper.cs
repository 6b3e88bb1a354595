using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.CompilerServices;

using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Common.Helpers
{
    /// <summary>
    /// This class provides helper methods for handling lists of FtsAddress items.
    /// </summary>
    public class FtsAddressHelper
    {
        /// <summary>
        /// Splits a string value that contains FTS addresses in a short hand notation into
        /// a list of FtsAddress items. 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ParseAddresses(string value, FtsAddress origin,
            List<FtsAddress> addresses, bool autoSort)
        {
            // Trimming first means a value made only of spaces is treated as empty, so nothing is
            // added and no sort happens.
            if (!String.IsNullOrEmpty(value))
                value = value.Trim();
            if (String.IsNullOrEmpty(value))
                return;
            string[] fields = value.Split(' ');
            // Each short field inherits zone and net from the previous address, so the origin only
            // supplies defaults until a full address appears; "456" after "3:640/123" becomes
            // "3:640/456".
            FtsAddress item = origin;
            for (int i = 0; i < fields.Length; i++)
            {
                var field = fields[i].Trim();
                if (!string.IsNullOrEmpty(field))
                {
                    // A field with a colon resets zone, net and node, one with a slash keeps only
                    // the zone, and a bare node keeps zone and net from the previous item.
                    if (field.Contains(":"))
                        item = new FtsAddress(field);
                    else if (field.Contains("/"))
                        item = new FtsAddress(
                            String.Format("{0}:{1}", item.Zone, field));
                    else
                        item = new FtsAddress(
                            String.Format("{0}:{1}/{2}", item.Zone, item.Net, field));
                    // Items are appended, so existing entries in the list stay and duplicates are
                    // not removed.
                    addresses.Add(item);
                }
            }
            if (autoSort)
                addresses.Sort();
        }

        /// <summary>
        /// Parses lines with keywords that contain FTS addresses (SEEN-BY, PATH, etc.)
        /// and returns the keyword.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ParseKeywordAddresses(string value, FtsAddress origin, 
            List<FtsAddress> addresses, bool autoSort)
        {
            if (!String.IsNullOrEmpty(value))
                value = value.Trim();
            // An empty or all-space line is rejected with an exception here, unlike ParseAddresses
            // which just returns.
            if (String.IsNullOrEmpty(value))
                throw new ArgumentNullException("value");

            string keyword = String.Empty;
            int i = value.IndexOf(' ');
            if (i > -1)
            {
                keyword = value.Substring(0, i);
                // Remove and Trim drop the keyword and any run of spaces after it, so "SEEN-BY
                // 640/1" leaves "640/1".
                value = value.Remove(0, i).Trim();
                if (!String.IsNullOrEmpty(value))
                {
                    // Parse addresses.
                    ParseAddresses(value, origin, addresses, autoSort);
                }
            }
            else
                keyword = value;
            return keyword;
        }

        /// <summary>
        /// Creates a short hand notation for items in this list containing only the necessary 
        /// and delimited so that no information is lost (i.e no duplication of zone/net/node values). 
        /// </summary>
        /// <returns>The string equivalent of the items in this list.</returns>
        /// <example>
        /// origin = new FtsAddress("3:640/123");
        /// addreses = new List&lt;FtsAddress&gt;();
        /// addresses.Add(new FtsAddress("3:640/123"));
        /// addresses.Add(new FtsAddress("3:640/456"));
        /// addresses.Add(new FtsAddress("3:640/600"));
        /// addresses.Add(new FtsAddress("3:640/601"));
        /// addresses.Add(new FtsAddress("3:640/602"));
        /// addresses.Add(new FtsAddress("3:641/135.1"));
        /// addresses.Add(new FtsAddress("3:641/135.2"));
        /// addresses.Add(new FtsAddress("3:641/135.3"));
        /// addresses.Add(new FtsAddress("3:641/1"));
        /// string output = Condense();
        /// returns "3:640/123 456 600 601 602 641/135.1 135.2 135.3 1";
        /// </example>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Condense(List<FtsAddress> items)
        {
            StringBuilder sb = new StringBuilder();
            FtsAddress prev = FtsAddress.Empty;
            for (int i = 0; i < items.Count; i++)
            {
                FtsAddress address = items[i];
                string addr = string.Empty;
                // The first item is always written in full so the reader has a zone and net to
                // inherit from.
                if (i == 0 || address.Zone != prev.Zone)
                    addr = String.Format("{0}:{1}/{2}", address.Zone, address.Net,
                        address.ToString(FtsAddressFormat.NodePointOptional));
                else if (address.Net != prev.Net)
                    addr = String.Format("{0}/{1}", address.Net,
                        address.ToString(FtsAddressFormat.NodePointOptional));
                else if (address.ToString(FtsAddressFormat.NodePointOptional) !=
                    prev.ToString(FtsAddressFormat.NodePointOptional))
                    addr = address.ToString(FtsAddressFormat.NodePointOptional);
                // An item equal in zone, net, node and point to the previous one produces an
                // empty string and is skipped.
                if (!String.IsNullOrEmpty(addr))
                    sb.AppendFormat(" {0}", addr);
                // The comparison is always against the item just before, so the input order
                // decides how short the output gets; sorting first gives the shortest result.
                prev = items[i];
            }
            return sb.ToString().Trim();
        }
    }
}
