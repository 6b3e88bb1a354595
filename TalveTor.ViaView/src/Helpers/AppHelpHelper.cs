/*
 * Connects WinForms controls to pages of a compiled HTML help file that sits beside the
 * executable. The constants name the topic pages, and callers pass one of them to SetHelpInfo
 * together with the controls that should open it. After that, F1 help for those controls goes
 * through the shared HelpProvider. ResetShowHelp undoes the show-help setting for the controls it
 * is given.
 */
using System.Windows.Forms;
using System.IO;

namespace TalveTor.ViaView.Helpers
{
	public class AppHelpHelper
	{
		#region Declarations

		/// <summary>
		/// Topic page names inside the .chm; each is passed as the keyword for HelpNavigator.Topic,
		/// so it must match a page name in the help file.
		/// </summary>
		public const string HTML_ADMININFO										= "AdminInfo.htm";
		public const string HTML_ADMININFO_NODELISTFLAGS						= "AdminInfo_NodelistFlags.htm";
		public const string HTML_ADMININFO_PRODUCTS								= "AdminInfo_Products.htm";

		public const string HTML_UICONTROLS										= "UIControls.htm";

		public const string HTML_WHATIS											= "WhatIs.htm";

		public const string HTML_LICENSING										= "Licensing.htm";

		public const string HTML_ADDRESSLOOKUP_DETAILS							= "AddressLookup_Details.htm";

		/// <summary>
		/// Topics for the organization views, grouped by kind of file: packed archives, packet
		/// messages, stored messages, other files and tick files.
		/// </summary>
		public const string HTML_ORGANIZATION_PACKEDARCS_GROUP					= "Organization_PackedArcs_Group.htm";
		public const string HTML_ORGANIZATION_PACKEDARCS_NATIVE					= "Organization_PackedArcs_Native.htm";
		public const string HTML_ORGANIZATION_PACKEDMSGS_GROUP					= "Organization_PackedMsgs_Group.htm";
		public const string HTML_ORGANIZATION_PACKEDMSGS_NATIVE					= "Organization_PackedMsgs_Native.htm";
		public const string HTML_ORGANIZATION_PACKEDMSGS_PROPS					= "Organization_PackedMsgs_Props.htm";
		public const string HTML_ORGANIZATION_PACKEDMSGS_GROUP_PKTHEADER_TYPE2	= "Organization_PackedMsgs_Group_PktHeader_Type2.htm";
		public const string HTML_ORGANIZATION_PACKEDMSGS_GROUP_PKTHEADER_TYPE22	= "Organization_PackedMsgs_Group_PktHeader_Type22.htm";
		public const string HTML_ORGANIZATION_PACKEDMSGS_GROUP_PKTHEADER_TYPE2PLUS = "Organization_PackedMsgs_Group_PktHeader_Type2Plus.htm";
		public const string HTML_ORGANIZATION_STOREDMSGS_GROUP					= "Organization_StoredMsgs_Group.htm";
		public const string HTML_ORGANIZATION_STOREDMSGS_NATIVE					= "Organization_StoredMsgs_Native.htm";
		public const string HTML_ORGANIZATION_STOREDMSGS_PROPS					= "Organization_StoredMsgs_Props.htm";
		public const string HTML_ORGANIZATION_OTHERFILES_GROUP					= "Organization_OtherFiles_Group.htm";
		public const string HTML_ORGANIZATION_OTHERFILES_NATIVE					= "Organization_OtherFiles_Native.htm";
		public const string HTML_ORGANIZATION_TICKFILES_GROUP					= "Organization_TickFiles_Group.htm";
		public const string HTML_ORGANIZATION_TICKFILES_NATIVE					= "Organization_TickFiles_Native.htm";
		public const string HTML_ORGANIZATION_TICKFILES_PROPS					= "Organization_TickFiles_Props.htm";

		/// <summary>
		/// Topics for the network definition lists.
		/// </summary>
		public const string HTML_NETWORKDEFS									= "NetworkDefs.htm";
		public const string HTML_NETWORKDEFS_NODELIST							= "NetworkDefs_Nodelist.htm";
		public const string HTML_NETWORKDEFS_POINTLIST							= "NetworkDefs_Pointlist.htm";
		public const string HTML_NETWORKDEFS_ECHOLIST							= "NetworkDefs_Echolist.htm";
		public const string HTML_NETWORKDEFS_FILELIST							= "NetworkDefs_Filelist.htm";

		/// <summary>
		/// Topics for the system settings form and its sections.
		/// </summary>
		public const string HTML_SYSTEMSETTINGS_FORM							= "SystemSettings_Form.htm";
		public const string HTML_SYSTEMSETTINGS_NETWORKS						= "SystemSettings_Networks.htm";
		public const string HTML_SYSTEMSETTINGS_PRODUCTS						= "SystemSettings_Products.htm";
		public const string HTML_SYSTEMSETTINGS_SYSTEMSETTINGS					= "SystemSettings_SystemSettings.htm";
		public const string HTML_SYSTEMSETTINGS_UNPACKERS						= "SystemSettings_Unpackers.htm";

		/// <summary>
		/// One provider is shared by every control registered through this instance.
		/// </summary>
		private HelpProvider c_helpProvider;
		#endregion

		#region Construction / Destruction

		public AppHelpHelper()
		{
			this.Provider = new HelpProvider();

			// Swaps only the extension of the running executable's path, so for example
			// C:\App\ViaView.exe uses C:\App\ViaView.chm.
			this.Provider.HelpNamespace = Path.ChangeExtension(Application.ExecutablePath, ".chm");
		}

		#endregion

		/// <summary>
		/// Each control in turn gets Topic navigation with the keyword as the page to open; an
		/// empty controls list does nothing.
		/// </summary>
		public void SetHelpInfo(string keyword, params Control[] controls)
		{
			foreach (Control control in controls)
			{
				this.Provider.SetHelpNavigator(control, HelpNavigator.Topic);
				this.Provider.SetHelpKeyword(control, keyword);
			}
		}

		/// <summary>
		/// Clears the show-help setting that the provider keeps for each control passed in.
		/// </summary>
		public void ResetShowHelp(params Control[] controls)
		{
			foreach (Control control in controls)
				this.Provider.ResetShowHelp(control);
		}
		
		#region Properties

		protected HelpProvider Provider
		{
			get { return this.c_helpProvider; }
			private set { this.c_helpProvider = value; }
		}

		#endregion
	}
}
