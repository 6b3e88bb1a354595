/*
 * Four kinds of network list; NodeList is value 0 and is the default when unset.
 */
namespace TalveTor.ViaView.Controls
{
	public enum NetworkOption
	{
		NodeList,
		EchoList,
		FileList,
		PointList
	}
}
