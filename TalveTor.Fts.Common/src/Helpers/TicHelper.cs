/*
 * Converts between UTC DateTime values and decimal strings counting whole seconds since 1970-01-01
 * UTC, and combines both forms into a path label.
 */
using System;
using System.Globalization;


namespace TalveTor.Fts.Common.Helpers
{
  public class TicHelper
  {
    public static DateTime Utc1970
    {
      get
      {
        return ms_Utc1970;
      }
    }

    private static DateTime ms_Utc1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);


    /// <summary>
    /// Make constructor private to avoid creating instance.
    /// </summary>
    private TicHelper()
    {
    }

    #region Public Methods
    /// <summary>
    /// The string is read as a signed count of seconds after 1970 UTC, using the current culture's
    /// number rules, and any parse or range failure is rethrown with the input in the message.
    /// </summary>
    public static DateTime HexToUtcDateTime(String value)
    {
      try
      {
        return ms_Utc1970.AddSeconds(Int64.Parse(value, NumberStyles.Any));
      }
      catch (Exception e)
      {
        throw new Exception(String.Format("Could not convert '{0}' to DateTime!", value), e);
      }
    }

    public static String UtcDateTimeToHex(DateTime value)
    {
      if (value.Kind != DateTimeKind.Utc)
      {
        throw new Exception("TicHelper.UtcDateTimeToHex() expects UTC time!");
      }

      // Fractional seconds round to the nearest whole second, so 1970-01-01 00:01:30.4 UTC yields
      // "90".
      return Convert.ToInt64((value - Utc1970).TotalSeconds).ToString();
    }

    public static string DateTimeToPathString(DateTime value)
    {
      // That same instant gives "HX90 DX700101-000130", and input that is not UTC throws before
      // formatting.
      return string.Format("HX{0} DX{1:yyMMdd-HHmmss}", UtcDateTimeToHex(value), value);
    }
    #endregion //public_methods
  }
}
