/*
 * Shows a fixed-size dialog that serves as both the About box and the license alert. The caller
 * sets Mode after construction and before the form loads. OnLoad then reads the shared
 * Configuration.License and the entry assembly's file version, and picks the caption, group title
 * and body text for that mode. The Type property builds the license-type line, which only the
 * About body uses. The error bodies quote the expected license file path, which is derived from
 * the executable path.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using TalveTor.Licensing;
using TalveTor.Licensing.Enums;
using TalveTor.ViaView.Helpers;
using TalveTor.ViaView.Properties;

namespace TalveTor.ViaView.Forms
{
  public class LicenseForm : BaseXtraForm
  {
    private IContainer components = null;
    private Panel panel1;
    private Label label1;
    private Label label2;
    private GroupControl groupControl1;
    private LabelControl labelControl3;
    private LabelControl lblVersion;
    private LabelControl labelControl2;
    private GroupControl gboxLicense;
    private SimpleButton btnOK;
    private LabelControl lblLicense;
    /// <summary>
    /// Backing field for Mode; the constructor sets it to About.
    /// </summary>
    private LicenseMode bm;

    public LicenseForm()
    {
      this.components = (IContainer) null;
      this.InitializeComponent();
      // A form shown without setting Mode displays the license details. To report a problem, set
      // Mode before showing the form, because OnLoad reads it once.
      this.Mode = LicenseMode.About;
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      this.AppHelp.SetHelpInfo(AppStrings.SFC_TPS_HLP_CONTROLS_FORMS_LICENSE_FORM, (Control) this);
      ProductLicense license = Configuration.License;
      Assembly entryAssembly = Assembly.GetEntryAssembly();
      FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(entryAssembly.Location);
      // The license file is expected next to the executable with only the extension swapped, so
      // C:\Apps\Viewer.exe maps to C:\Apps\Viewer plus the configured extension.
      string path = Path.ChangeExtension(Application.ExecutablePath, AppStrings.SFC_TPS_EXT_VLIC);
      this.Text = this.Mode == LicenseMode.About ? AppStrings.SFC_TPS_CTL_CAP_TTL_ABOUT : AppStrings.SFC_TPS_CTL_CAP_TTL_LICENSE;
      this.gboxLicense.Text = this.Mode == LicenseMode.About ? AppStrings.SFC_TPS_CTL_CAP_TTL_LICENSE_INFORMATION : AppStrings.SFC_TPS_CTL_CAP_TTL_ALERT;
      // Alert modes show the body in bold, while About keeps the designer font.
      if (this.Mode != LicenseMode.About)
        this.lblLicense.Font = new Font(this.lblLicense.Font, FontStyle.Bold);
      this.lblVersion.Text = string.Format(AppStrings.SFC_TPS_LGH_TXT_ABOUT_FORMAT, (object) versionInfo.ProductVersion, (object) versionInfo.LegalCopyright);
      // A mode with no case here keeps the body text loaded from resources in InitializeComponent.
      switch (this.Mode)
      {
        case LicenseMode.About:
          // The registered user is filled in only for full licenses; other types get an empty
          // string in that slot.
          this.lblLicense.Text = string.Format(AppStrings.SFC_TPS_ERR_TXT_ABOUT_VALID_BODY, new object[5]
          {
            (object) license.ProductInfo.ID,
            (object) license.ProductInfo.Key,
            (object) this.Type,
            license.ProductKey.Type == LicenseType.Full ? (object) license.ProductInfo.RegUser : (object) string.Empty,
            (object) license.ProductInfo.RegNumber
          });
          break;
        case LicenseMode.Error:
          this.lblLicense.Text = string.Format(AppStrings.SFC_TPS_ERR_TXT_ERROR_BODY, (object) path);
          break;
        case LicenseMode.FileInvalid:
          this.lblLicense.Text = string.Format(AppStrings.SFC_TPS_ERR_TXT_INVALID_BODY, (object) path);
          break;
        case LicenseMode.FileNotFound:
          this.lblLicense.Text = string.Format(AppStrings.SFC_TPS_ERR_TXT_NOTFOUND_BODY, (object) path);
          break;
        case LicenseMode.TrialExpired:
          // Expired trials report the trial length instead of a file path.
          this.lblLicense.Text = string.Format(AppStrings.SFC_TPS_ERR_TXT_EXPIRED_BODY, (object) license.ProductKey.TrialDays);
          break;
        case LicenseMode.WrongProductID:
          this.lblLicense.Text = string.Format(AppStrings.SFC_TPS_ERR_TXT_WRONGPROD_BODY, (object) path);
          break;
      }
    }

    public LicenseMode Mode
    {
      get
      {
        return this.bm;
      }
      set
      {
        this.bm = value;
      }
    }

    protected string Type
    {
      get
      {
        ProductKey productKey = Configuration.License.ProductKey;
        switch (productKey.Type)
        {
          case LicenseType.Trial:
            // The last argument pluralizes the day unit: 2 remaining days gives "s", while 1 or 0
            // gives an empty string.
            return string.Format(AppStrings.SFC_TPS_ABT_TXT_TRIAL_INFO, (object) productKey.TrialDays, (object) productKey.TrialDaysRemaining, Configuration.License.ProductKey.TrialDaysRemaining > 1 ? (object) "s" : (object) string.Empty);
          case LicenseType.Full:
            return string.Format(AppStrings.SFC_TPS_LGH_TXT_STANDARD, (object) productKey.Edition);
          // Any other license type yields an empty type line.
          default:
            return string.Empty;
        }
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }
    /// <summary>
    /// btnOK returns Cancel and is also the form's CancelButton, so both OK and Esc close the
    /// dialog.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (LicenseForm));
      this.panel1 = new Panel();
      this.label2 = new Label();
      this.label1 = new Label();
      this.groupControl1 = new GroupControl();
      this.labelControl3 = new LabelControl();
      this.lblVersion = new LabelControl();
      this.labelControl2 = new LabelControl();
      this.gboxLicense = new GroupControl();
      this.btnOK = new SimpleButton();
      this.lblLicense = new LabelControl();
      this.panel1.SuspendLayout();
      this.groupControl1.BeginInit();
      this.groupControl1.SuspendLayout();
      this.gboxLicense.BeginInit();
      this.gboxLicense.SuspendLayout();
      this.SuspendLayout();
      this.panel1.BackColor = Color.DarkGray;
      this.panel1.Controls.Add((Control) this.label2);
      this.panel1.Controls.Add((Control) this.label1);
      this.panel1.Dock = DockStyle.Top;
      this.panel1.Location = new Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new Size(448, 81);
      this.panel1.TabIndex = 0;
      this.label2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.label2.Font = new Font("Tahoma", 10f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.label2.ForeColor = Color.White;
      this.label2.Location = new Point(12, 48);
      this.label2.Name = "label2";
      this.label2.Size = new Size(424, 17);
      this.label2.TabIndex = 1;
      this.label2.Text = "A Vector Data Processing Solution";
      this.label2.TextAlign = ContentAlignment.MiddleCenter;
      this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.label1.Font = new Font("Tahoma", 24f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.label1.ForeColor = Color.White;
      this.label1.Location = new Point(12, 9);
      this.label1.Name = "label1";
      this.label1.Size = new Size(424, 39);
      this.label1.TabIndex = 0;
      this.label1.Text = "ViaView";
      this.label1.TextAlign = ContentAlignment.MiddleCenter;
      this.groupControl1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.groupControl1.AppearanceCaption.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
      this.groupControl1.AppearanceCaption.Options.UseFont = true;
      this.groupControl1.Controls.Add((Control) this.labelControl3);
      this.groupControl1.Controls.Add((Control) this.lblVersion);
      this.groupControl1.Location = new Point(15, 224);
      this.groupControl1.Name = "groupControl1";
      this.groupControl1.Size = new Size(417, 86);
      this.groupControl1.TabIndex = 2;
      this.groupControl1.Text = "Product Information";
      this.labelControl3.AutoSizeMode = LabelAutoSizeMode.Vertical;
      this.labelControl3.Location = new Point(232, 23);
      this.labelControl3.Name = "labelControl3";
      this.labelControl3.Size = new Size(138, 56);
      this.labelControl3.TabIndex = 1;
      this.labelControl3.Text = "TalveTor Inc., 2004 - 2009. All rights reserved. Other names and trademarks are the property of their respective owners.";
      this.lblVersion.AutoSizeMode = LabelAutoSizeMode.Vertical;
      this.lblVersion.Location = new Point(23, 23);
      this.lblVersion.Name = "lblVersion";
      this.lblVersion.Size = new Size(138, 56);
      this.lblVersion.TabIndex = 0;
      this.lblVersion.Text = "Version:";
      this.labelControl2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.labelControl2.AutoSizeMode = LabelAutoSizeMode.Vertical;
      this.labelControl2.Location = new Point(19, 318);
      this.labelControl2.Name = "labelControl2";
      this.labelControl2.Size = new Size(413, 63);
      this.labelControl2.TabIndex = 3;
      this.labelControl2.Text = componentResourceManager.GetString("labelControl2.Text");
      this.gboxLicense.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.gboxLicense.AppearanceCaption.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
      this.gboxLicense.AppearanceCaption.Options.UseFont = true;
      this.gboxLicense.CaptionLocation = DevExpress.Utils.Locations.Right;
      this.gboxLicense.Controls.Add((Control) this.lblLicense);
      this.gboxLicense.Location = new Point(15, 91);
      this.gboxLicense.Name = "gboxLicense";
      this.gboxLicense.Size = new Size(417, 121);
      this.gboxLicense.TabIndex = 1;
      this.gboxLicense.Text = "License Information";
      this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.btnOK.DialogResult = DialogResult.Cancel;
      this.btnOK.Location = new Point(357, 381);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new Size(75, 23);
      this.btnOK.TabIndex = 4;
      this.btnOK.Text = "OK";
      this.lblLicense.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
      this.lblLicense.AutoSizeMode = LabelAutoSizeMode.Vertical;
      this.lblLicense.Location = new Point(23, 23);
      this.lblLicense.Name = "lblLicense";
      this.lblLicense.Size = new Size(384, 91);
      this.lblLicense.TabIndex = 2;
      this.lblLicense.Text = componentResourceManager.GetString("lblLicense.Text");
      this.AutoScaleDimensions = new SizeF(6f, 13f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.CancelButton = (IButtonControl) this.btnOK;
      this.ClientSize = new Size(448, 416);
      this.Controls.Add((Control) this.btnOK);
      this.Controls.Add((Control) this.gboxLicense);
      this.Controls.Add((Control) this.labelControl2);
      this.Controls.Add((Control) this.groupControl1);
      this.Controls.Add((Control) this.panel1);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "LicenseForm";
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "About ViaView";
      this.panel1.ResumeLayout(false);
      this.groupControl1.EndInit();
      this.groupControl1.ResumeLayout(false);
      this.gboxLicense.EndInit();
      this.gboxLicense.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
