using System;

namespace TalveTor.Fts.Nodelist.Enums
{
    // Bit sets of the plain nodelist flags that FlagsField parses. Each member is named after its
    // flag text, which the viewer looks up in its flag catalogue; the mail hours, whose text starts with
    // '#' or '!', are named Pound_nn and Bang_nn. Declaration order is the order ToString writes.

    [Flags]
    public enum OperatingConditionFlags { NONE = 0, CM = 1, MO = 1 << 1, LO = 1 << 2, MN = 1 << 3 }

    [Flags]
    public enum ModemFlags
    {
        NONE = 0, V22 = 1, V29 = 1 << 1, V32 = 1 << 2, V32b = 1 << 3, V34 = 1 << 4, V90C = 1 << 5,
        V90S = 1 << 6, V32T = 1 << 7, VFC = 1 << 8, HST = 1 << 9, H14 = 1 << 10, H16 = 1 << 11,
        X2C = 1 << 12, X2S = 1 << 13, ZYX = 1 << 14, Z19 = 1 << 15, H96 = 1 << 16, PEP = 1 << 17, CSP = 1 << 18
    }

    [Flags]
    public enum CompressionFlags { NONE = 0, MNP = 1, V42 = 1 << 1, V42b = 1 << 2 }

    [Flags]
    public enum FileRequestFlags { NONE = 0, XA = 1, XB = 1 << 1, XC = 1 << 2, XP = 1 << 3, XR = 1 << 4, XW = 1 << 5, XX = 1 << 6 }

    [Flags]
    public enum GatewayFlags { NONE = 0, GUUCP = 1 }

    [Flags]
    public enum MailPeriodFlags
    {
        NONE = 0, Pound_02 = 1, Pound_08 = 1 << 1, Pound_09 = 1 << 2, Pound_17 = 1 << 3,
        Bang_02 = 1 << 4, Bang_08 = 1 << 5, Bang_09 = 1 << 6, Bang_17 = 1 << 7
    }

    [Flags]
    public enum IsdnFlags { NONE = 0, V110L = 1, V110H = 1 << 1, V120L = 1 << 2, V120H = 1 << 3, X75 = 1 << 4, ISDN = 1 << 5 }

    [Flags]
    public enum InternetCapabilityFlags { NONE = 0, INO4 = 1, ICM = 1 << 1 }

    [Flags]
    public enum RobotFlags { NONE = 0, PING = 1 }

    [Flags]
    public enum UserFlags
    {
        NONE = 0, ZEC = 1, REC = 1 << 1, NEC = 1 << 2, NC = 1 << 3, SDS = 1 << 4, SMH = 1 << 5,
        RPK = 1 << 6, NPK = 1 << 7, ENC = 1 << 8, CDP = 1 << 9
    }
}
