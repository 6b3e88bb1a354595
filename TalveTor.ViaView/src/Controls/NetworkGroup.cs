/*
 * Shows a NetworkGroupContainer inside a DevExpress nav bar group. It passes DataSource through to
 * that container and re-raises the container's OptionClicked events with the group as sender.
 */
using System;
using DevExpress.XtraNavBar;
using System.Windows.Forms;
using TalveTor.ViaView.Helpers;

namespace TalveTor.ViaView.Controls
{
  public class NetworkGroup : CustomNavBarGroup
  {
    NetworkGroupContainer control = null;

    public NetworkGroup()
      : base() { }

    public NetworkGroup(string caption, int smallImageIndex, Type paneType)
      : base(caption, smallImageIndex, paneType)
    {
      // The group must use the ControlContainer style so that its NavBarGroupControlContainer is
      // displayed.
      GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
      ControlContainer = new NavBarGroupControlContainer();

      control = new NetworkGroupContainer();
      control.Dock = System.Windows.Forms.DockStyle.Fill;

      ControlContainer.Controls.Add(control);

      control.OptionClicked += control_OptionClicked;
    }

    protected virtual void OnOptionClicked(OptionClickedEventArgs args)
    {
      if (OptionClicked != null) OptionClicked(this, args);
    }

    void control_OptionClicked(object sender, OptionClickedEventArgs e)
    {
      // The event is relayed through the virtual OnOptionClicked so subclasses can intercept it.
      OnOptionClicked(e);
    }

    public override object DataSource
    {
      // The group stores no data of its own; reads and writes go to the inner container.
      get { return control.DataSource; }
      set { control.DataSource = value; }
    }

    public event OptionClickedEventHandler OptionClicked;
  }

}
