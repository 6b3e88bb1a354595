/*
 * Two display choices for a byte viewer; Text is value 0, so it is the default.
 */
namespace TalveTor.ViaView.Controls
{
	public enum ByteViewerMode
	{
		Text,
		Hex
	}
}
