/*
 * Handler signature for events that receive the sender and a RetrieveDataEventArgs payload.
 */
namespace TalveTor.ViaView.Events
{
	public delegate void RetrieveDataEventHandler(object sender, RetrieveDataEventArgs e);
}
