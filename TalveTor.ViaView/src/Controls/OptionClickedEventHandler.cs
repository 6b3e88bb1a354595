/*
 * Handler signature for option-click events, which receive the sender and an
 * OptionClickedEventArgs payload.
 */
namespace TalveTor.ViaView.Controls
{
	public delegate void OptionClickedEventHandler(object sender, OptionClickedEventArgs e);
}
