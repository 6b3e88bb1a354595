/*
 * Two modes for the tic previewer: Complete is value 0 and the default, and Hex is 1.
 */
namespace TalveTor.ViaView.Enums
{
	public enum TicPreviewerMode
	{
		Complete,
		Hex
	}
}
