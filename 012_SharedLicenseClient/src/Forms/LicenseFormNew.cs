/*
 * Shows the licence state held by a LicenseClientNew and lets the user request a trial, enter a
 * licence, renew it or remove it. UpdateLicenseStatus reads the client and sets the status image,
 * texts, visibility of labels and buttons, and it runs when the form loads. The trial, enter and
 * renew handlers disable the controls through EnableUi, run the client call or a child dialog,
 * then re-enable and refresh in a finally block, so the display matches the client even when the
 * action throws.
 */
namespace Shared.LicenseClient.Forms;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;

using NodaTime;

using Shared.Core;
using Shared.License.Model;
using Shared.LicenseClient.Client;
using Shared.LicenseClient.FormsNew;
using Shared.LicenseClient.Properties;
using Shared.UI.Forms;

public class LicenseFormNew : TemplateDialogForm
{
  private readonly bool _bProxyBtnVisible;
  private readonly LicenseClientNew _licClient;
  private IContainer components;
  private GroupControl _grpRequest;
  private GroupControl _grpStatus;
  private SimpleButton _btnTestRequest;
  private SimpleButton _btnEnterLicence;
  private LabelControl label1;
  private LabelControl _lblExpirationDefinition;
  private PictureEdit _pbStatus;
  private LabelControl _lblStatus;
  private LabelControl _lblFeatures;
  private TableLayoutPanel tableLayoutPanel1;
  private TableLayoutPanel tableLayoutPanel2;
  private LabelControl _lblExpirationLocal;
  private TextBox _lblId;
  private Button _btnRerew;
  private Button _btnRemove;

  /// <summary>
  /// ShowInTaskbar is set from bStandalone before the controls are built. _lblId is a borderless
  /// read-only TextBox, so giving it the form's back colour makes it look like a label while its
  /// text can still be selected.
  /// </summary>
  public LicenseFormNew(LicenseClientNew licClient, bool bProxyBtnVisible = false, bool bStandalone = false)
  {
    ShowInTaskbar = bStandalone;
    this._licClient = licClient;
    this.InitializeComponent();
    this._lblId.BackColor = this.BackColor;
    this._bProxyBtnVisible = bProxyBtnVisible;
  }

  /// <summary>
  /// The state is read before the try block, so if CheckLicenseStatus throws, licence stays null
  /// and licStatus2 keeps that earlier state. The error is shown in a message box instead of being
  /// passed on, and the no-licence branch at the end then runs.
  /// </summary>
  private void UpdateLicenseStatus()
  {
    bool licStatus = false;
    BaseLicence licence = null;
    LicenseState licStatus2 = this._licClient.State;
    try
    {
      licStatus = this._licClient.CheckLicenseStatus(false);
      licence = this._licClient.Licence;
      licStatus2 = this._licClient.State;
    }
    catch (Exception ex)
    {
      TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
    }
    if (licence != null)
    {
      this._lblExpirationDefinition.Text = Resources.strExpiration + ": " + ((licence.GetDefinitionEndDateAsDateTime() == DateTime.MaxValue.Date) ? Resources.strUnlimited : licence.GetDefinitionEndDateAsDateTime().ToString());
    }
    if (licence != null)
    {
      this._btnRerew.Visible = (this._btnRemove.Visible = true);
      if (licStatus)
      {
        this._pbStatus.Image = Resources.imgCertificate32;
        this._lblStatus.Text = Resources.strLicensed;
        if (licence.GetIsTrial())
        {
          LabelControl lblStatus = this._lblStatus;
          lblStatus.Text += " (Trial)";
        }
      }
      else
      {
        this._pbStatus.Image = Resources.imgCertificateBroken32;
        this._lblStatus.Text = Resources.strUnlicensed;
      }
      this._lblFeatures.Visible = true;
      this._lblId.Visible = true;
      this._btnTestRequest.Visible = !licStatus;
      this._lblId.Text = "Id:  " + licence.GetId();
      Instant? defEndDate = licence.GetDefinitionEndDate();
      // A missing definition end date, or one in year 9999, counts as unlimited and hides the
      // label.
      if (!(defEndDate != null) || licence.GetDefinitionEndDateAsDateTime().Date.Year == 9999)
      {
        this._lblExpirationDefinition.Visible = false;
      }
      else
      {
        this._lblExpirationDefinition.Visible = true;
      }
      this._lblExpirationDefinition.Text = Resources.strLicenceEndDate + ": " + licence.GetDefinitionEndDateAsDateTime().ToString();
      // This is a lifted comparison, so if either end date is null the result is false and the
      // local countdown is hidden. The countdown shows only when the licence ends before the
      // definition and that end is still in the future.
      if (licence.GetLicenceEndDate() < defEndDate)
      {
        TimeSpan span = licence.GetLicenceEndDateAsDateTime() - DateTime.Now;
        if (span.TotalSeconds > 0.0)
        {
          this._lblExpirationLocal.Visible = true;
          CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
          bool bUse = false;
          while (culture != null)
          {
            if (culture.Name.Equals("de", StringComparison.OrdinalIgnoreCase))
            {
              bUse = true;
              break;
            }
            culture = culture.Parent;
          }
          // Keeps only the two largest units of the remaining time. For example, 2 d 5 h 30 m
          // becomes 2 d 5 h, 3 h 20 m 10 s becomes 3 h 20 m, 45 m 30 s becomes 45 m, and anything
          // under a minute shows seconds only.
          TimeSpan span2 = span;
          if (span.Days > 0)
          {
            span2 = TimeSpan.FromDays((double)span.Days);
            span2 += TimeSpan.FromHours((double)span.Hours);
          }
          else if (span.Hours > 0)
          {
            span2 = TimeSpan.FromHours((double)span.Hours);
            span2 += TimeSpan.FromMinutes((double)span.Minutes);
          }
          else if (span.Minutes > 0)
          {
            span2 = TimeSpan.FromMinutes((double)span.Minutes);
          }
          else
          {
            span2 = TimeSpan.FromSeconds((double)span.Seconds);
          }
          this._lblExpirationLocal.Text = string.Format(Resources.strExpirationLocalFormat, CoreTools.MakeNiceTimeSpan(span2, bUse));
        }
        else
        {
          this._lblExpirationLocal.Visible = false;
        }
      }
      else
      {
        this._lblExpirationLocal.Visible = false;
      }
      // The text starts as strFeatures and each feature is appended after ", ". For features [A,
      // B] it reads strFeatures + ", A, B". The IsNullOrEmpty branch is taken only when
      // strFeatures is itself empty, giving "A, B".
      this._lblFeatures.Text = "";
      List<string> features = licence.GetFeatures();
      if (features != null && features.Count > 0)
      {
        this._lblFeatures.Text = Resources.strFeatures;
        foreach (string cur in features)
        {
          if (string.IsNullOrEmpty(this._lblFeatures.Text))
          {
            this._lblFeatures.Text = cur;
          }
          else
          {
            LabelControl lblFeatures = this._lblFeatures;
            lblFeatures.Text = lblFeatures.Text + ", " + cur;
          }
        }
        return;
      }
      return;
    }
    // Reached when no licence object is available.
    this._pbStatus.Image = Resources.imgCertificateBroken32;
    if (licStatus2 == LicenseState.BrokenFile)
    {
      this._lblStatus.Text = licStatus2.ToString();
      // Visibility here depends on the id text left over from the previous update, because
      // _lblId.Text is refreshed only afterwards.
      this._btnRerew.Visible = (this._btnRemove.Visible = (this._lblId.Visible = !string.IsNullOrEmpty(this._lblId.Text)));
    }
    else
    {
      this._lblStatus.Text = Resources.strUnlicensed;
      this._btnRerew.Visible = (this._btnRemove.Visible = false);
    }
    this._lblId.Text = this._licClient.GetLicenceId();
    this._lblExpirationDefinition.Visible = false;
    this._lblFeatures.Visible = false;
    this._lblExpirationLocal.Visible = false;
    this._btnTestRequest.Visible = true;
  }

  private void OnFormLoad(object sender, EventArgs e)
  {
    this.UpdateLicenseStatus();
  }

  /// <summary>
  /// If the online trial request returns false, the offline trial activation dialog is opened
  /// instead.
  /// </summary>
  private void OnTestRequestBtnClick(object sender, EventArgs e)
  {
    this.EnableUi(false);
    try
    {
      if (!this._licClient.RequestTrialLicence())
      {
        OfflineActivationTrialLicence enterLicForm = new OfflineActivationTrialLicence(this._licClient);
        enterLicForm.ShowDialog(this);
      }
    }
    finally
    {
      this.EnableUi(true);
      this.UpdateLicenseStatus();
    }
  }

  /// <summary>
  /// The licence entry dialog is modal, so the refresh in finally runs after it closes.
  /// </summary>
  private void OnEnterLicenceBtnClick(object sender, EventArgs e)
  {
    this.EnableUi(false);
    try
    {
      new EnterLicenceForm(this._licClient).ShowDialog();
    }
    finally
    {
      this.EnableUi(true);
      this.UpdateLicenseStatus();
    }
  }

  /// <summary>
  /// Turning off ControlBox also stops the dialog being closed from the title bar while an action
  /// runs.
  /// </summary>
  private void EnableUi(bool b)
  {
    this._btnRerew.Enabled = (this._btnRemove.Enabled = b);
    this._btnEnterLicence.Enabled = b;
    this._btnTestRequest.Enabled = b;
    this.ControlBox = b;
  }

  /// <summary>
  /// The renewal runs on the thread pool so the UI thread stays responsive. EnableUi(false) keeps
  /// the buttons from starting a second action before it finishes. The loaded licence object is
  /// preferred, and the stored licence id is used only when no licence is loaded.
  /// </summary>
  private async void _btnRerew_Click(object sender, EventArgs e)
  {
    this.EnableUi(false);
    try
    {
      BaseLicence lic = this._licClient.Licence;
      string licenceId = this._licClient.GetLicenceId();
      if (lic != null || !string.IsNullOrEmpty(licenceId))
      {
        bool renewResult = lic != null 
          ? (await Task.Run(() => this._licClient.RenewLicence(lic))) 
          : (await Task.Run(() => this._licClient.RenewLicence(licenceId)));
        // A false result opens offline activation with a request built from the licence id.
        if (!renewResult)
        {
          OfflineActivationLicence enterLicForm = new OfflineActivationLicence(this._licClient, this._licClient.CreateLicenceRequestFromId(lic.GetId()));
          enterLicForm.ShowDialog(this);
        }
      }
    }
    finally
    {
      this.EnableUi(true);
      this.UpdateLicenseStatus();
    }
  }

  /// <summary>
  /// Removal happens only after a Yes/No confirmation that names the licence id. The status is
  /// refreshed before the confirmation message so the form already shows the removed state.
  /// </summary>
  private void _btnRemove_Click(object sender, EventArgs e)
  {
    string licenceId = this._licClient.GetLicenceId();
    if (!string.IsNullOrEmpty(licenceId))
    {
      DialogResult? dialogResult = TemplateMessageBox.ShowDialog(this, Resources.strRemove, string.Format(Resources.strRemoveQ, licenceId), SystemIcons.Question, MessageBoxButtons.YesNo, null, null, true, null);
      // A null dialog result counts as No.
      if (dialogResult.GetValueOrDefault() == DialogResult.Yes & dialogResult != null)
      {
        this._licClient.RemoveLicence();
        this.UpdateLicenseStatus();
        TemplateMessageBox.ShowDialog(this, Resources.strRemoved.Trim(), licenceId + ", " + Resources.strRemoved.ToLower(), null, MessageBoxButtons.OK, null, null, true, null);
        return;
      }
    }
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
    {
      this.components.Dispose();
    }
    base.Dispose(disposing);
  }

  /// <summary>
  /// Builds the controls and their appearance and help settings from the form's resource file, and
  /// wires the button Click and form Load handlers. Layout stays suspended until the end so the
  /// controls are not laid out again after every property change.
  /// </summary>
  private void InitializeComponent()
  {
    ComponentResourceManager resources = new ComponentResourceManager(typeof(LicenseFormNew));
    this._grpRequest = new GroupControl();
    this.tableLayoutPanel1 = new TableLayoutPanel();
    this.label1 = new LabelControl();
    this._btnEnterLicence = new DevExpress.XtraEditors.SimpleButton();
    this._btnTestRequest = new DevExpress.XtraEditors.SimpleButton();
    this._grpStatus = new GroupControl();
    this.tableLayoutPanel2 = new TableLayoutPanel();
    this._lblFeatures = new LabelControl();
    this._lblStatus = new LabelControl();
    this._lblExpirationDefinition = new LabelControl();
    this._lblExpirationLocal = new LabelControl();
    this._btnRerew = new Button();
    this._lblId = new TextBox();
    this._btnRemove = new Button();
    this._pbStatus = new PictureEdit();
    ((ISupportInitialize)this._grpRequest).BeginInit();
    ((Control)this._grpRequest).SuspendLayout();
    this.tableLayoutPanel1.SuspendLayout();
    ((ISupportInitialize)this._grpStatus).BeginInit();
    ((Control)this._grpStatus).SuspendLayout();
    this.tableLayoutPanel2.SuspendLayout();
    ((ISupportInitialize)this._pbStatus.Properties).BeginInit();
    ((Control)this).SuspendLayout();

    resources.ApplyResources(this._lblDescription, "_lblDescription");
    this._lblDescription.Appearance.DisabledImage = (Image)resources.GetObject("r.Appearance.DisabledImage");
    this._lblDescription.Appearance.Font = (Font)resources.GetObject("r.Appearance.Font");
    this._lblDescription.Appearance.FontSizeDelta = (int)resources.GetObject("r.Appearance.FontSizeDelta");
    this._lblDescription.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("r.Appearance.FontStyleDelta");
    this._lblDescription.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("r.Appearance.GradientMode");
    this._lblDescription.Appearance.HoverImage = (Image)resources.GetObject("r.Appearance.HoverImage");
    this._lblDescription.Appearance.Image = (Image)resources.GetObject("r.Appearance.Image");
    this._lblDescription.Appearance.PressedImage = (Image)resources.GetObject("r.Appearance.PressedImage");
    this._hlpProvider.SetHelpKeyword(this._lblDescription, resources.GetString("r.HelpKeyword"));
    this._hlpProvider.SetHelpNavigator(this._lblDescription, (HelpNavigator)resources.GetObject("r.HelpNavigator"));
    this._hlpProvider.SetHelpString(this._lblDescription, resources.GetString("r.HelpString"));
    this._hlpProvider.SetShowHelp(this._lblDescription, (bool)resources.GetObject("r.ShowHelp"));
    resources.ApplyResources(this._lblTitle, "_lblTitle");
    this._lblTitle.Appearance.DisabledImage = (Image)resources.GetObject("r.Appearance.DisabledImage1");
    this._lblTitle.Appearance.Font = (Font)resources.GetObject("r.Appearance.Font1");
    this._lblTitle.Appearance.FontSizeDelta = (int)resources.GetObject("r.Appearance.FontSizeDelta1");
    this._lblTitle.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("r.Appearance.FontStyleDelta1");
    this._lblTitle.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("r.Appearance.GradientMode1");
    this._lblTitle.Appearance.HoverImage = (Image)resources.GetObject("r.Appearance.HoverImage1");
    this._lblTitle.Appearance.Image = (Image)resources.GetObject("r.Appearance.Image1");
    this._lblTitle.Appearance.PressedImage = (Image)resources.GetObject("r.Appearance.PressedImage1");
    this._hlpProvider.SetHelpKeyword(this._lblTitle, resources.GetString("r.HelpKeyword1"));
    this._hlpProvider.SetHelpNavigator(this._lblTitle, (HelpNavigator)resources.GetObject("r.HelpNavigator1"));
    this._hlpProvider.SetHelpString(this._lblTitle, resources.GetString("r.HelpString1"));
    this._hlpProvider.SetShowHelp(this._lblTitle, (bool)resources.GetObject("r.ShowHelp1"));
    resources.ApplyResources(this._hlpProvider, "_hlpProvider");
    resources.ApplyResources(this._grpRequest, "_grpRequest");
    ((Control)this._grpRequest).Controls.Add(this.tableLayoutPanel1);
    this._hlpProvider.SetHelpKeyword(this._grpRequest, resources.GetString("r.HelpKeyword5"));
    this._hlpProvider.SetHelpNavigator(this._grpRequest, (HelpNavigator)resources.GetObject("r.HelpNavigator5"));
    this._hlpProvider.SetHelpString(this._grpRequest, resources.GetString("r.HelpString5"));
    ((Control)this._grpRequest).Name = "_grpRequest";
    this._hlpProvider.SetShowHelp(this._grpRequest, (bool)resources.GetObject("r.ShowHelp5"));
    resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
    this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
    this.tableLayoutPanel1.Controls.Add(this._btnEnterLicence, 1, 2);
    this.tableLayoutPanel1.Controls.Add(this._btnTestRequest, 1, 1);
    this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("r.HelpKeyword6"));
    this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel1, (HelpNavigator)resources.GetObject("r.HelpNavigator6"));
    this._hlpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("r.HelpString6"));
    this.tableLayoutPanel1.Name = "tableLayoutPanel1";
    this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, (bool)resources.GetObject("r.ShowHelp6"));
    resources.ApplyResources(this.label1, "label1");
    this.label1.Appearance.DisabledImage = (Image)resources.GetObject("r.Appearance.DisabledImage2");
    this.label1.Appearance.FontSizeDelta = (int)resources.GetObject("r.Appearance.FontSizeDelta2");
    this.label1.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("r.Appearance.FontStyleDelta2");
    this.label1.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("r.Appearance.GradientMode2");
    this.label1.Appearance.HoverImage = (Image)resources.GetObject("r.Appearance.HoverImage2");
    this.label1.Appearance.Image = (Image)resources.GetObject("r.Appearance.Image2");
    this.label1.Appearance.PressedImage = (Image)resources.GetObject("r.Appearance.PressedImage2");
    this.label1.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
    this.tableLayoutPanel1.SetColumnSpan(this.label1, 3);
    this._hlpProvider.SetHelpKeyword(this.label1, resources.GetString("r.HelpKeyword7"));
    this._hlpProvider.SetHelpNavigator(this.label1, (HelpNavigator)resources.GetObject("r.HelpNavigator7"));
    this._hlpProvider.SetHelpString(this.label1, resources.GetString("r.HelpString7"));
    ((Control)this.label1).Name = "label1";
    this._hlpProvider.SetShowHelp(this.label1, (bool)resources.GetObject("r.ShowHelp7"));
    resources.ApplyResources(this._btnEnterLicence, "_btnEnterLicence");
    this._hlpProvider.SetHelpKeyword(this._btnEnterLicence, resources.GetString("r.HelpKeyword8"));
    this._hlpProvider.SetHelpNavigator(this._btnEnterLicence, (HelpNavigator)resources.GetObject("r.HelpNavigator8"));
    this._hlpProvider.SetHelpString(this._btnEnterLicence, resources.GetString("r.HelpString8"));
    ((Control)this._btnEnterLicence).Name = "_btnEnterLicence";
    this._hlpProvider.SetShowHelp(this._btnEnterLicence, (bool)resources.GetObject("r.ShowHelp8"));
    this._btnEnterLicence.Click += OnEnterLicenceBtnClick;
    resources.ApplyResources(this._btnTestRequest, "_btnTestRequest");
    this._hlpProvider.SetHelpKeyword(this._btnTestRequest, resources.GetString("r.HelpKeyword9"));
    this._hlpProvider.SetHelpNavigator(this._btnTestRequest, (HelpNavigator)resources.GetObject("r.HelpNavigator9"));
    this._hlpProvider.SetHelpString(this._btnTestRequest, resources.GetString("r.HelpString9"));
    ((Control)this._btnTestRequest).Name = "_btnTestRequest";
    this._hlpProvider.SetShowHelp(this._btnTestRequest, (bool)resources.GetObject("r.ShowHelp9"));
    this._btnTestRequest.Click += OnTestRequestBtnClick;
    resources.ApplyResources(this._grpStatus, "_grpStatus");
    ((Control)this._grpStatus).Controls.Add(this.tableLayoutPanel2);
    ((Control)this._grpStatus).Controls.Add(this._pbStatus);
    this._hlpProvider.SetHelpKeyword(this._grpStatus, resources.GetString("r.HelpKeyword10"));
    this._hlpProvider.SetHelpNavigator(this._grpStatus, (HelpNavigator)resources.GetObject("r.HelpNavigator10"));
    this._hlpProvider.SetHelpString(this._grpStatus, resources.GetString("r.HelpString10"));
    ((Control)this._grpStatus).Name = "_grpStatus";
    this._hlpProvider.SetShowHelp(this._grpStatus, (bool)resources.GetObject("r.ShowHelp10"));
    resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
    this.tableLayoutPanel2.Controls.Add(this._lblFeatures, 0, 2);
    this.tableLayoutPanel2.Controls.Add(this._lblStatus, 0, 0);
    this.tableLayoutPanel2.Controls.Add(this._lblExpirationDefinition, 0, 3);
    this.tableLayoutPanel2.Controls.Add(this._lblExpirationLocal, 0, 4);
    this.tableLayoutPanel2.Controls.Add(this._btnRerew, 1, 5);
    this.tableLayoutPanel2.Controls.Add(this._lblId, 0, 1);
    this.tableLayoutPanel2.Controls.Add(this._btnRemove, 2, 5);
    this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel2, resources.GetString("r.HelpKeyword11"));
    this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel2, (HelpNavigator)resources.GetObject("r.HelpNavigator11"));
    this._hlpProvider.SetHelpString(this.tableLayoutPanel2, resources.GetString("r.HelpString11"));
    this.tableLayoutPanel2.Name = "tableLayoutPanel2";
    this._hlpProvider.SetShowHelp(this.tableLayoutPanel2, (bool)resources.GetObject("r.ShowHelp11"));
    resources.ApplyResources(this._lblFeatures, "_lblFeatures");
    this._lblFeatures.Appearance.DisabledImage = (Image)resources.GetObject("r.Appearance.DisabledImage3");
    this._lblFeatures.Appearance.Font = (Font)resources.GetObject("r.Appearance.Font2");
    this._lblFeatures.Appearance.FontSizeDelta = (int)resources.GetObject("r.Appearance.FontSizeDelta3");
    this._lblFeatures.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("r.Appearance.FontStyleDelta3");
    this._lblFeatures.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("r.Appearance.GradientMode3");
    this._lblFeatures.Appearance.HoverImage = (Image)resources.GetObject("r.Appearance.HoverImage3");
    this._lblFeatures.Appearance.Image = (Image)resources.GetObject("r.Appearance.Image3");
    this._lblFeatures.Appearance.PressedImage = (Image)resources.GetObject("r.Appearance.PressedImage3");
    this._lblFeatures.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
    this._lblFeatures.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
    this.tableLayoutPanel2.SetColumnSpan(this._lblFeatures, 4);
    this._hlpProvider.SetHelpKeyword(this._lblFeatures, resources.GetString("r.HelpKeyword12"));
    this._hlpProvider.SetHelpNavigator(this._lblFeatures, (HelpNavigator)resources.GetObject("r.HelpNavigator12"));
    this._hlpProvider.SetHelpString(this._lblFeatures, resources.GetString("r.HelpString12"));
    ((Control)this._lblFeatures).Name = "_lblFeatures";
    this._hlpProvider.SetShowHelp(this._lblFeatures, (bool)resources.GetObject("r.ShowHelp12"));
    resources.ApplyResources(this._lblStatus, "_lblStatus");
    this._lblStatus.Appearance.DisabledImage = (Image)resources.GetObject("r.Appearance.DisabledImage4");
    this._lblStatus.Appearance.Font = (Font)resources.GetObject("r.Appearance.Font3");
    this._lblStatus.Appearance.FontSizeDelta = (int)resources.GetObject("r.Appearance.FontSizeDelta4");
    this._lblStatus.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("r.Appearance.FontStyleDelta4");
    this._lblStatus.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("r.Appearance.GradientMode4");
    this._lblStatus.Appearance.HoverImage = (Image)resources.GetObject("r.Appearance.HoverImage4");
    this._lblStatus.Appearance.Image = (Image)resources.GetObject("r.Appearance.Image4");
    this._lblStatus.Appearance.PressedImage = (Image)resources.GetObject("r.Appearance.PressedImage4");
    this._lblStatus.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
    this.tableLayoutPanel2.SetColumnSpan(this._lblStatus, 4);
    this._hlpProvider.SetHelpKeyword(this._lblStatus, resources.GetString("r.HelpKeyword13"));
    this._hlpProvider.SetHelpNavigator(this._lblStatus, (HelpNavigator)resources.GetObject("r.HelpNavigator13"));
    this._hlpProvider.SetHelpString(this._lblStatus, resources.GetString("r.HelpString13"));
    ((Control)this._lblStatus).Name = "_lblStatus";
    this._hlpProvider.SetShowHelp(this._lblStatus, (bool)resources.GetObject("r.ShowHelp13"));
    resources.ApplyResources(this._lblExpirationDefinition, "_lblExpirationDefinition");
    this._lblExpirationDefinition.Appearance.DisabledImage = (Image)resources.GetObject("r.Appearance.DisabledImage5");
    this._lblExpirationDefinition.Appearance.Font = (Font)resources.GetObject("r.Appearance.Font4");
    this._lblExpirationDefinition.Appearance.FontSizeDelta = (int)resources.GetObject("r.Appearance.FontSizeDelta5");
    this._lblExpirationDefinition.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("r.Appearance.FontStyleDelta5");
    this._lblExpirationDefinition.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("r.Appearance.GradientMode5");
    this._lblExpirationDefinition.Appearance.HoverImage = (Image)resources.GetObject("r.Appearance.HoverImage5");
    this._lblExpirationDefinition.Appearance.Image = (Image)resources.GetObject("r.Appearance.Image5");
    this._lblExpirationDefinition.Appearance.PressedImage = (Image)resources.GetObject("r.Appearance.PressedImage5");
    this._lblExpirationDefinition.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
    this.tableLayoutPanel2.SetColumnSpan(this._lblExpirationDefinition, 4);
    this._hlpProvider.SetHelpKeyword(this._lblExpirationDefinition, resources.GetString("r.HelpKeyword14"));
    this._hlpProvider.SetHelpNavigator(this._lblExpirationDefinition, (HelpNavigator)resources.GetObject("r.HelpNavigator14"));
    this._hlpProvider.SetHelpString(this._lblExpirationDefinition, resources.GetString("r.HelpString14"));
    ((Control)this._lblExpirationDefinition).Name = "_lblExpirationDefinition";
    this._hlpProvider.SetShowHelp(this._lblExpirationDefinition, (bool)resources.GetObject("r.ShowHelp14"));
    resources.ApplyResources(this._lblExpirationLocal, "_lblExpirationLocal");
    this._lblExpirationLocal.Appearance.DisabledImage = (Image)resources.GetObject("r.Appearance.DisabledImage6");
    this._lblExpirationLocal.Appearance.Font = (Font)resources.GetObject("r.Appearance.Font5");
    this._lblExpirationLocal.Appearance.FontSizeDelta = (int)resources.GetObject("r.Appearance.FontSizeDelta6");
    this._lblExpirationLocal.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("r.Appearance.FontStyleDelta6");
    this._lblExpirationLocal.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("r.Appearance.GradientMode6");
    this._lblExpirationLocal.Appearance.HoverImage = (Image)resources.GetObject("r.Appearance.HoverImage6");
    this._lblExpirationLocal.Appearance.Image = (Image)resources.GetObject("r.Appearance.Image6");
    this._lblExpirationLocal.Appearance.PressedImage = (Image)resources.GetObject("r.Appearance.PressedImage6");
    this._lblExpirationLocal.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
    this.tableLayoutPanel2.SetColumnSpan(this._lblExpirationLocal, 4);
    this._hlpProvider.SetHelpKeyword(this._lblExpirationLocal, resources.GetString("r.HelpKeyword15"));
    this._hlpProvider.SetHelpNavigator(this._lblExpirationLocal, (HelpNavigator)resources.GetObject("r.HelpNavigator15"));
    this._hlpProvider.SetHelpString(this._lblExpirationLocal, resources.GetString("r.HelpString15"));
    ((Control)this._lblExpirationLocal).Name = "_lblExpirationLocal";
    this._hlpProvider.SetShowHelp(this._lblExpirationLocal, (bool)resources.GetObject("r.ShowHelp15"));
    resources.ApplyResources(this._btnRerew, "_btnRerew");
    this._hlpProvider.SetHelpKeyword(this._btnRerew, resources.GetString("r.HelpKeyword16"));
    this._hlpProvider.SetHelpNavigator(this._btnRerew, (HelpNavigator)resources.GetObject("r.HelpNavigator16"));
    this._hlpProvider.SetHelpString(this._btnRerew, resources.GetString("r.HelpString16"));
    this._btnRerew.Name = "_btnRerew";
    this._hlpProvider.SetShowHelp(this._btnRerew, (bool)resources.GetObject("r.ShowHelp16"));
    this._btnRerew.UseVisualStyleBackColor = true;
    this._btnRerew.Click += _btnRerew_Click;
    resources.ApplyResources(this._lblId, "_lblId");
    this._lblId.BorderStyle = BorderStyle.None;
    this.tableLayoutPanel2.SetColumnSpan(this._lblId, 4);
    this._hlpProvider.SetHelpKeyword(this._lblId, resources.GetString("r.HelpKeyword17"));
    this._hlpProvider.SetHelpNavigator(this._lblId, (HelpNavigator)resources.GetObject("r.HelpNavigator17"));
    this._hlpProvider.SetHelpString(this._lblId, resources.GetString("r.HelpString17"));
    ((Control)this._lblId).Name = "_lblId";
    this._lblId.ReadOnly = true;
    this._hlpProvider.SetShowHelp(this._lblId, (bool)resources.GetObject("r.ShowHelp17"));
    this._lblId.TabStop = false;
    resources.ApplyResources(this._btnRemove, "_btnRemove");
    this._hlpProvider.SetHelpKeyword(this._btnRemove, resources.GetString("r.HelpKeyword18"));
    this._hlpProvider.SetHelpNavigator(this._btnRemove, (HelpNavigator)resources.GetObject("r.HelpNavigator18"));
    this._hlpProvider.SetHelpString(this._btnRemove, resources.GetString("r.HelpString18"));
    this._btnRemove.Name = "_btnRemove";
    this._hlpProvider.SetShowHelp(this._btnRemove, (bool)resources.GetObject("r.ShowHelp18"));
    this._btnRemove.UseVisualStyleBackColor = true;
    this._btnRemove.Click += _btnRemove_Click;
    resources.ApplyResources(this._pbStatus, "_pbStatus");
    this._hlpProvider.SetHelpKeyword(this._pbStatus, resources.GetString("r.HelpKeyword19"));
    this._hlpProvider.SetHelpNavigator(this._pbStatus, (HelpNavigator)resources.GetObject("r.HelpNavigator19"));
    this._hlpProvider.SetHelpString(this._pbStatus, resources.GetString("r.HelpString19"));
    this._pbStatus.Name = "_pbStatus";
    this._pbStatus.Properties.AccessibleDescription = resources.GetString("r.Properties.AccessibleDescription");
    this._pbStatus.Properties.AccessibleName = resources.GetString("r.Properties.AccessibleName");
    this._pbStatus.Properties.Appearance.BackColor = (Color)resources.GetObject("r.Properties.Appearance.BackColor");
    this._pbStatus.Properties.Appearance.FontSizeDelta = (int)resources.GetObject("r.Properties.Appearance.FontSizeDelta");
    this._pbStatus.Properties.Appearance.FontStyleDelta = (FontStyle)resources.GetObject("r.Properties.Appearance.FontStyleDelta");
    this._pbStatus.Properties.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("r.Properties.Appearance.GradientMode");
    this._pbStatus.Properties.Appearance.Image = (Image)resources.GetObject("r.Properties.Appearance.Image");
    this._pbStatus.Properties.Appearance.Options.UseBackColor = true;
    this._pbStatus.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
    this._pbStatus.Properties.ShowMenu = false;
    this._pbStatus.Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.False;
    this._hlpProvider.SetShowHelp(this._pbStatus, (bool)resources.GetObject("r.ShowHelp19"));
    resources.ApplyResources(this, "$this");
    ((ContainerControl)this).AutoScaleMode = AutoScaleMode.Inherit;
    ((Control)this).Controls.Add(this._grpRequest);
    ((Control)this).Controls.Add(this._grpStatus);
    this._hlpProvider.SetHelpKeyword(this, resources.GetString("r.HelpKeyword20"));
    this._hlpProvider.SetHelpNavigator(this, (HelpNavigator)resources.GetObject("r.HelpNavigator20"));
    this._hlpProvider.SetHelpString(this, resources.GetString("r.HelpString20"));
    ((Control)this).Name = "LicenseFormNew";
    this._hlpProvider.SetShowHelp(this, (bool)resources.GetObject("r.ShowHelp21"));
    ((Form)this).Load += OnFormLoad;
    ((Control)this).Controls.SetChildIndex(this._grpStatus, 0);
    ((Control)this).Controls.SetChildIndex(this._grpRequest, 0);
    ((ISupportInitialize)this._grpRequest).EndInit();
    ((Control)this._grpRequest).ResumeLayout(false);
    this.tableLayoutPanel1.ResumeLayout(false);
    ((ISupportInitialize)this._grpStatus).EndInit();
    ((Control)this._grpStatus).ResumeLayout(false);
    this.tableLayoutPanel2.ResumeLayout(false);
    this.tableLayoutPanel2.PerformLayout();
    ((ISupportInitialize)this._pbStatus.Properties).EndInit();
    ((Control)this).ResumeLayout(false);
  }
}
