/*
 * Reading-mode options; Bottom is value 0, so an unset field reads as Bottom.
 */
namespace TalveTor.ViaView.Enums
{
	public enum ReadingMode
	{
		Bottom,
		Right,
		Off
	}
}
