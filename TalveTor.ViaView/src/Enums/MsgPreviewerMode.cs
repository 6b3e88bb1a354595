/*
 * Modes for the message previewer; Complete is value 0, the default when nothing is set.
 */
namespace TalveTor.ViaView.Enums
{
	public enum MsgPreviewerMode
	{
		Complete,
		NoCtlLines,
		Hex
	}
}
