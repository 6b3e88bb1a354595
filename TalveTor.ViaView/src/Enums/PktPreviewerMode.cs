/*
 * Modes for the packet previewer, with the same members as the message previewer; Complete is
 * value 0.
 */
namespace TalveTor.ViaView.Enums
{
	public enum PktPreviewerMode
	{
		Complete,
		NoCtlLines,
		Hex
	}
}
