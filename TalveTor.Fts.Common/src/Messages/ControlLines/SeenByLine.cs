/*
 * Holds a SEEN-BY control line parsed from raw text and hands out the addresses it lists.
 */
using System.Collections.Generic;

using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Types;


namespace TalveTor.Fts.Common.Messages.ControlLines
{
  public partial class SeenByLine : ControlLine
  {
    public SeenByLine(string value)
      : this()
    {
      Parse(value);
    }

    /// <summary>
    /// Parses the addresses in Text into the list the caller supplies.
    /// </summary>
    public void RetrieveAddresses(List<FtsAddress> addresses)
    {
      Helpers.FtsAddressHelper.ParseAddresses(Text, FtsAddress.Empty, addresses, false);
    }
  }
}
