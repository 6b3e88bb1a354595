/*
 * Three target formats for conversion; Type2 is value 0, the default for any unset field.
 */
namespace TalveTor.ViaView.Enums
{
	public enum ConvertToFormat
	{
		Type2,
		Type22,
		Type2Plus
	}
}
