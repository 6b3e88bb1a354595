namespace TalveTor.Fts.Nodelist.Flags
{
    // The value-carrying flags that FlagsField creates. Each prefix includes its colon, so
    // "IBN:host:24555" leaves "host:24555" to parse and writes back the same text.

    public class INAFlag : EmailFlag { public INAFlag() : base("INA:", string.Empty) { } }
    public class ITXFlag : EmailFlag { public ITXFlag() : base("ITX:", string.Empty) { } }
    public class IUCFlag : EmailFlag { public IUCFlag() : base("IUC:", string.Empty) { } }
    public class IMIFlag : EmailFlag { public IMIFlag() : base("IMI:", string.Empty) { } }
    public class ISEFlag : EmailFlag { public ISEFlag() : base("ISE:", string.Empty) { } }
    public class EVYFlag : EmailFlag { public EVYFlag() : base("EVY:", string.Empty) { } }
    public class EMAFlag : EmailFlag { public EMAFlag() : base("EMA:", string.Empty) { } }
    public class IEMFlag : EmailFlag { public IEMFlag() : base("IEM:", string.Empty) { } }

    /// <summary>Binkp.</summary>
    public class IBNFlag : ProtocolFlag { public IBNFlag(string token) : base("IBN:", 24554, token) { } }
    /// <summary>EMSI over TCP (ifcico).</summary>
    public class IFCFlag : ProtocolFlag { public IFCFlag(string token) : base("IFC:", 60179, token) { } }
    /// <summary>FTP.</summary>
    public class IFTFlag : ProtocolFlag { public IFTFlag(string token) : base("IFT:", 21, token) { } }
    /// <summary>Telnet.</summary>
    public class ITNFlag : ProtocolFlag { public ITNFlag(string token) : base("ITN:", 23, token) { } }
    /// <summary>Vmodem.</summary>
    public class IVMFlag : ProtocolFlag { public IVMFlag(string token) : base("IVM:", 3141, token) { } }
    /// <summary>Any other internet protocol; no default port.</summary>
    public class IPFlag : ProtocolFlag { public IPFlag(string token) : base("IP:", 0, token) { } }
}
