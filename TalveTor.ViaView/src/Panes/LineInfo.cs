/*
 * Holds one line of text in a settable string property.
 */
namespace TalveTor.ViaView.Panes
{
public class LineInfo
{
    public string Line { get; set; }
}
}
