/*
 * Viewer modes numbered 0 to 2; Native is value 0, the default when unset.
 */
namespace TalveTor.ViaView.Enums
{
	public enum ViewerMode
	{
		Native,
		Text,
		Hex
	}
}
