namespace TalveTor.Fts.Common.Helpers
{
    /// <summary>
    /// Null tests written as calls, as in <c>Reader.IsNotNull()</c>.
    /// </summary>
    public static class ObjectExtensions
    {
        public static bool IsNull(this object value)
        {
            return value == null;
        }

        public static bool IsNotNull(this object value)
        {
            return value != null;
        }
    }
}
