using System.Collections.Generic;
using TalveTor.Fts.Nodelist.Models;
using TalveTor.ViaView.Helpers;

namespace TalveTor.ViaView.Panes
{
    /// <summary>
    /// The points of the selected network, as imported from its point list: the node list's views
    /// over PointlistView, each boss node with its points under it. Text and Hex show the point
    /// list file itself.
    /// </summary>
    public class PointListPane : NodeListPane
    {
        public PointListPane()
        {
            this.Name = "PointListPane";
            RegistryPaneName = "PointListPane";
        }

        protected override List<LineItemSimple> Items
        {
            get { return Configuration.PointListItems; }
        }

        protected override bool FromNodelist
        {
            get { return false; }
        }

        protected override string HelpKeyword
        {
            get { return AppHelpHelper.HTML_NETWORKDEFS_POINTLIST; }
        }

        protected override string ListCaption
        {
            get { return "Point list"; }
        }
    }
}
