using System.Collections;
using DevExpress.XtraGrid.Columns;
using TalveTor.ViaView.Helpers;

namespace TalveTor.ViaView.Panes
{
    /// <summary>
    /// The file areas of the selected network, as imported from its file list: the echo list's grid
    /// with the access level and lock of each area added. Text and Hex show the file list itself.
    /// </summary>
    public class FileListPane : EchoListPane
    {
        public FileListPane()
        {
            this.gridView.Columns.AddRange(new GridColumn[] {
                new GridColumn { Caption = "Level", FieldName = "AccessLevel", Name = "accessLevelColumn", Visible = true, VisibleIndex = 2, Width = 50 },
                new GridColumn { Caption = "Lock", FieldName = "AccessLock", Name = "accessLockColumn", Visible = true, VisibleIndex = 3, Width = 80 } });
            this.Name = "FileListPane";
            RegistryPaneName = "FileListPane";
        }

        protected override IList LoadItems(OleDbHelper helper, int networkID)
        {
            helper.Load(Configuration.FileListItems, networkID);
            return Configuration.FileListItems;
        }

        protected override string HelpKeyword
        {
            get { return AppHelpHelper.HTML_NETWORKDEFS_FILELIST; }
        }

        protected override string ListCaption
        {
            get { return "File list"; }
        }
    }
}
