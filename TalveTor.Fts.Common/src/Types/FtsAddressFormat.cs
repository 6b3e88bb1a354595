namespace TalveTor.Fts.Common.Types
{
  public enum FtsAddressFormat {
      /// <summary>
      /// Auto lets the parser pick the notation; Implied variants take the zone from context.
      /// </summary>
      Auto,

      NodePointOptional,
      NetNode,
      ZoneNetNode,
      ZoneNetNodePoint,

      ImpliedZoneNetNode,
      ImpliedZoneNetNodePoint,
      ImpliedZoneNetNodePointOptional,

      FullyQualifiedFtn,
      FullyQualifiedDomain,

      DNSDistributedNodelist,

      // Name the nodelist parts use: "2:5020/52", with the point only when set.
      Pretty = ImpliedZoneNetNodePointOptional,
  }
}
