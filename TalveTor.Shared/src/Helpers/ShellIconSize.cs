namespace TalveTor.Shared.Helpers
{
    /// <summary>
    /// The sizes of the shell's file icons, each member's value its edge in pixels.
    /// </summary>
    public enum ShellIconSize
    {
        LargeIcon = 32,
        ExtraLarge = 48,
        HugeIcon = 96,
        Shell256x256 = 256
    }
}
