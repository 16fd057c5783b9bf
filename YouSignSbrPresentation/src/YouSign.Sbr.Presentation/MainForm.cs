/*
 * Drives the signing workflow of the main window: the user opens two XBRL files, a financial
 * statement and a statement, each shown in its own page of the page view, and signing is enabled
 * only while both pages are visible. Both files pass an XML well-formedness check and then an XBRL
 * check before they are shown. Clicking sign opens a signature form; when it closes, the signing
 * itself runs on a thread-pool task, and results come back to the UI thread through Invoke or
 * BeginInvoke. The loading bar, license checks and update check follow the same pattern of
 * background work plus marshalled UI calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZalmeVel.Dss.Desktop.Sbr.Services.LicenseValidation;
using ZalmeVel.Dss.Desktop.Sbr.Services.Signing;
using ZalmeVel.Dss.Desktop.Sbr.Shared;
using ZalmeVel.Dss.Desktop.Sbr.Shared.BlackBox;
using ZalmeVel.Dss.Desktop.Sbr.Shared.SbrSignaturePolicy;
using ZalmeVel.Dss.Desktop.YouSignSbr.Presentation.Properties;
using NetLicense.Logic.Classes;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using System.Configuration;

namespace ZalmeVel.Dss.Desktop.YouSignSbr.Presentation
{
  public partial class MainForm : RadRibbonForm
  {
    private readonly IdentitiesForm _identitiesForm = new IdentitiesForm();
    private readonly LicenseInformationForm _licenseInformationForm = new LicenseInformationForm();
    private readonly ISettingsReader _settingsReader = new SettingsReader();
    private readonly StartupInstructionsForm _startupInstructionsForm = new StartupInstructionsForm();
    private readonly SigningSucceededForm _signingSucceededForm = new SigningSucceededForm();
    private readonly UpdateForm _updateForm = new UpdateForm();
    private readonly ISbbLicenseInitiator _sbbLicenseInitiator = new SbbLicenseInitiator();
    private readonly IBasicValidator _xbrlBasicValidator = new XbrlBasicValidator();
    private readonly IBasicValidator _xmlWellFormedValidator = new XmlWellFormedValidator();
    /// <summary>
    /// Set once in the constructor; which license validator it wraps depends on
    /// VersionResolver.NoLicenseCheck.
    /// </summary>
    private readonly ICertificateSelector _certificateSelector;
    /// <summary>
    /// Replaced with a new instance on every sign click; SignInternal reads this field, so it
    /// always sees the form from the latest click.
    /// </summary>
    private SignatureForm _signatureForm = new SignatureForm();
    /// <summary>
    /// Version of the entry assembly; the license-free message uses it, while CheckForUpdates
    /// compares against the form's ProductVersion instead.
    /// </summary>
    public static Version ProgramVersion => Assembly.GetEntryAssembly().GetName().Version;

    /// <summary>
    /// Defaults to the 2.2 policy, which matches the drop-down's initial text "Ondertekeningsbeleid
    /// 2.0"; PolicyMenuItem_Click replaces it and SignInternal passes it to the signer.
    /// </summary>
    private ISignaturePolicy SelectedSigningPolicy { get; set; } = new SignaturePolicy2_2();

    public MainForm()
    {
        ThemeResolutionService.ApplicationThemeName = "Office2010Blue";
      InitializeComponent();
      radRibbonBar1.HelpButton.Visibility = ElementVisibility.Hidden;

      // The policy drop-down is hidden, but its items are still wired, so showing it later is
      // enough to let users switch policy.
      MenuDropDownPolicy.Visibility = ElementVisibility.Hidden;
      foreach (var item in MenuDropDownPolicy.Items)
      {
        var radMenuItem = item as RadMenuItem;
        if (radMenuItem != null)
        {
          radMenuItem.Click += PolicyMenuItem_Click;
        }
      }
      
      // Certificate test mode and the license-free selector depend on two separate VersionResolver
      // flags, so either can be on without the other.
      if (VersionResolver.AllowAllCertificates)
      {
        TestTracker.IsTestMode = true;
      }
      if (VersionResolver.NoLicenseCheck)
      {
        _certificateSelector = new CertificateSelector(new AllowEverythingValidator());
      }
      else
      {
        _certificateSelector = new CertificateSelector(new ZalmeVelLicenseValidator());
      }
    }

    /// <summary>
    /// The menu item's Tag selects the policy: "V1" gives SignaturePolicy1_0 and "V2" gives
    /// SignaturePolicy2_2; any other tag leaves both the text and the policy unchanged.
    /// </summary>
    private void PolicyMenuItem_Click(object sender, EventArgs e)
    {
      var senderItem = sender as RadMenuItem;
      if (senderItem == null)
      {
        return;
      }

      var policyVersion = senderItem.Tag.ToString();
      if (policyVersion == "V1")
      {
        MenuDropDownPolicy.Text = "Ondertekeningsbeleid 1.0";
        SelectedSigningPolicy = new SignaturePolicy1_0();
      }
      else if (policyVersion == "V2")
      {
        MenuDropDownPolicy.Text = "Ondertekeningsbeleid 2.0";
        SelectedSigningPolicy = new SignaturePolicy2_2();
      }
    }

    private void HideStartupInstructionsForm()
    {
      _startupInstructionsForm.Hide();
    }

    /// <summary>
    /// Called from load, from Shown and after a page is closed, so it has to tolerate repeated
    /// calls: the Contains check stops the form from being added twice.
    /// </summary>
    private void ShowStartupInstructionsForm()
    {
      if (pgvDocuments.Pages.Any(p => p.Item.Visibility == ElementVisibility.Visible))
      {
        // Page(s) selected, do not show startup instructions
        return;
      }

      // A missing or empty setting means show; only a non-empty value that is not "true" in any
      // casing hides it, so "False" hides and "TRUE" shows.
      var setting = _settingsReader.GetSetting("ShowStartUp");
      if (!string.IsNullOrEmpty(setting) && !setting.ToLower().Equals(true.ToString().ToLower()))
      {
        return;
      }

      // The offset of 162 equals the ribbon bar's height in the designer, which puts the
      // instructions directly below the ribbon and over the page area.
      _startupInstructionsForm.Left = 0;
      _startupInstructionsForm.Top = 162;
      _startupInstructionsForm.Width = Width;
      _startupInstructionsForm.Height = Height - 162;
      _startupInstructionsForm.Visible = true;
      _startupInstructionsForm.Text = string.Empty;
      _startupInstructionsForm.PanelElement.PanelBorder.Visibility = ElementVisibility.Collapsed;

      if (!Controls.Contains(_startupInstructionsForm))
      {
        Controls.Add(_startupInstructionsForm);
      }

      _startupInstructionsForm.BringToFront();
    }

    private void Initialize()
    {
      InitGui();
      SetHelpButton();
    }

    private void SetHelpButton()
    {
      radRibbonBar1.HelpButton.Click += HelpButtonOnClick;
    }

    /// <summary>
    /// Runs on load and again, queued through BeginInvoke, when the user chooses to close the
    /// documents after saving a signature; it collapses both tabs so the sign button goes back to
    /// disabled.
    /// </summary>
    private void InitGui()
    {
        var helper = new BrandHelper();
      Icon = helper.ProductIcon;
      Text = Constants.ProductDisplayname;
      WindowsManager.SetIcon(this, helper.ProductIcon);

      // Pages are only collapsed and hidden, never removed, so UpdatePageview can bring the same
      // page objects back by name.
      pgvDocuments.Pages[0].Item.Visibility = ElementVisibility.Collapsed;
      pgvDocuments.Pages[1].Item.Visibility = ElementVisibility.Collapsed;

      pgvDocuments.Pages[0].Hide();
      pgvDocuments.Pages[1].Hide();
      UpdateSignButton();

      radRibbonBar1.RibbonBarElement.ApplicationButtonElement.Visibility = ElementVisibility.Collapsed;

      ShowStartupInstructionsForm();
    }

    /// <summary>
    /// Any exception during validation, such as a missing or unreadable license file, is handled
    /// the same way as an invalid license.
    /// </summary>
    private void ValidateLicense()
    {
      try
      {
        if (VersionResolver.NoLicenseCheck)
        {
          return;
        }
        if (!LicenseValidator.IsValid(Environment.ExpandEnvironmentVariables(Constants.LicenseFilePath), Constants.ProductName, LicenseCertificate.Certificate))
        {
          ShowLicenseForm();
        }
      }
      catch (Exception)
      {
        ShowLicenseForm();
      }
    }

    /// <summary>
    /// ShowDialog blocks until the license form is allowed to close, which LicenseFormOnClosed
    /// decides.
    /// </summary>
    private void ShowLicenseForm()
    {
      Form f = new LicenseForm();
      f.Closing += LicenseFormOnClosed;
      f.ShowDialog();
    }

    /// <summary>
    /// Wired to Closing, so setting Cancel keeps the license dialog open for another attempt;
    /// declining ends the process with exit code 0.
    /// </summary>
    private void LicenseFormOnClosed(object sender, CancelEventArgs cancelEventArgs)
    {
      if (!((LicenseForm)sender).IsValid)
      {
        var showLicenseForm = RadMessageBox.Show("U dient te beschikken over een geldige licentie. Wilt u deze nu opgeven?", "Licentie", MessageBoxButtons.YesNo, RadMessageIcon.Question);
        if (showLicenseForm == DialogResult.Yes)
        {
          cancelEventArgs.Cancel = true;
        }
        else
        {
          RadMessageBox.Show("De applicatie zal worden afgesloten", "Applicatie", MessageBoxButtons.OK, RadMessageIcon.Info);
          Environment.Exit(0);
        }
      }
    }

    private void btnOpenFinancialStatement_Click(object sender, EventArgs e)
    {
      if (openFinancialStatementDialog.ShowDialog(this) != DialogResult.OK)
      {
        return;
      }

      // ShowLoading only queues its UI changes with BeginInvoke; DoEvents processes that queue so
      // the waiting bar shows before the validators run on the UI thread.
      ShowLoading("Bezig met het openen van de jaarrekening");
      Application.DoEvents();
      // The well-formedness check comes first, so a broken file gets the "ongeldig" message rather
      // than the "geen XBRL" one.
      if (!_xmlWellFormedValidator.IsValid(openFinancialStatementDialog.FileName))
      {
        RadMessageBox.Show(this, "Het opgegeven jaarrekening bestand is ongeldig", "Ongeldige bestandsindeling", MessageBoxButtons.OK, RadMessageIcon.Error);
        HideLoading();
        return;
      }

      if (!_xbrlBasicValidator.IsValid(openFinancialStatementDialog.FileName))
      {
        RadMessageBox.Show(this, "Het opgegeven jaarrekening bestand is geen XBRL bestand", "Ongeldige bestandsindeling", MessageBoxButtons.OK, RadMessageIcon.Error);
        HideLoading();
        return;
      }

      // The page is made visible before navigation so the sign button state and startup
      // instructions update even while the document loads.
      UpdatePageview(pgFinancialStatement);
      brwFinancialStatement.Navigate(openFinancialStatementDialog.FileName);
      brwFinancialStatement.Refresh(WebBrowserRefreshOption.Completely);
      HideLoading();
    }

    /// <summary>
    /// Mirrors the financial statement handler, using the statement dialog, page and browser.
    /// </summary>
    private void btnOpenStatement_Click(object sender, EventArgs e)
    {
      if (openStatementDialog.ShowDialog(this) != DialogResult.OK)
      {
        return;
      }

      ShowLoading("Bezig met het openen van de verklaring");
      Application.DoEvents();
      if (!_xmlWellFormedValidator.IsValid(openStatementDialog.FileName))
      {
        RadMessageBox.Show(this, "Het opgegeven verklaring bestand is ongeldig", "Ongeldige bestandsindeling", MessageBoxButtons.OK, RadMessageIcon.Error);
        HideLoading();
        return;
      }

      if (!_xbrlBasicValidator.IsValid(openStatementDialog.FileName))
      {
        RadMessageBox.Show(this, "Het opgegeven verklaring bestand is geen XBRL bestand", "Ongeldige bestandsindeling", MessageBoxButtons.OK, RadMessageIcon.Error);
        HideLoading();
        return;
      }

      UpdatePageview(pgStatement);
      brwStatement.Navigate(openStatementDialog.FileName);
      brwStatement.Refresh(WebBrowserRefreshOption.Completely);
      HideLoading();
    }

    /// <summary>
    /// Looks the page up by its Name in the page view, then selects it, re-evaluates the sign
    /// button and hides the startup instructions.
    /// </summary>
    private void UpdatePageview(RadPageViewPage radPageViewPage)
    {
      pgvDocuments.Pages[radPageViewPage.Name].Item.Visibility = ElementVisibility.Visible;
      pgvDocuments.Pages[radPageViewPage.Name].Show();
      pgvDocuments.SelectedPage = radPageViewPage;
      UpdateSignButton();
      HideStartupInstructionsForm();
    }

    /// <summary>
    /// Enabled only when both pages' tabs are visible; for example, after opening only the
    /// financial statement it stays disabled.
    /// </summary>
    private void UpdateSignButton()
    {
      btnSign.Enabled = pgvDocuments.Pages.Any(p => p.Item.Visibility == ElementVisibility.Visible && p.Name == pgStatement.Name) && pgvDocuments.Pages.Any(p => p.Item.Visibility == ElementVisibility.Visible && p.Name == pgFinancialStatement.Name);
    }

    private void btnIdentities_Click(object sender, EventArgs e)
    {
      _identitiesForm.ShowDialog(this);
    }

    /// <summary>
    /// Sign runs on Closed however the signature form was closed; SignInternal checks IsReady to
    /// decide whether anything is actually signed.
    /// </summary>
    private void btnSign_Click(object sender, EventArgs e)
    {
      _signatureForm = new SignatureForm();
      _signatureForm.Closed += (o, args) =>
      {
        Sign();
      };
      _signatureForm.ShowDialog();
    }

    /// <summary>
    /// Posted with BeginInvoke so it can be called from the background signing task; it disables
    /// the ribbon groups and page view until HideLoading re-enables them.
    /// </summary>
    private void ShowLoading(string status)
    {
      BeginInvoke(new Action(() =>
      {
        radRibbonBarGroup1.Enabled = false;
        radRibbonBarGroup2.Enabled = false;
        radRibbonBarGroup3.Enabled = false;
        pgFinancialStatement.Enabled = false;
        pgStatement.Enabled = false;
        pgvDocuments.Enabled = false;
        brWaiting.Visibility = ElementVisibility.Visible;
        brWaiting.StartWaiting();
        brWaiting.Text = status;
      }));
    }

    private void HideLoading()
    {
      BeginInvoke(new Action(() =>
      {
        radRibbonBarGroup1.Enabled = true;
        radRibbonBarGroup2.Enabled = true;
        radRibbonBarGroup3.Enabled = true;
        pgFinancialStatement.Enabled = true;
        pgStatement.Enabled = true;
        pgvDocuments.Enabled = true;
        brWaiting.Visibility = ElementVisibility.Collapsed;
        brWaiting.StopWaiting();
      }));
    }

    /// <summary>
    /// Only ShowLoading and the scheduling of the task run inside this try; exceptions inside
    /// SignInternal are caught by its own handlers.
    /// </summary>
    private void Sign()
    {
      try
      {
        ShowLoading("Bezig met ondertekenen");
        Task.Run(new Action(SignInternal));
      }
      catch (Exception e)
      {
        MessageBox.Show("Error in SignInternal" + e);
        HideLoading();
      }
    }

    /// <summary>
    /// Runs on a thread-pool thread, so every UI call in here goes through Invoke or BeginInvoke.
    /// </summary>
    private void SignInternal()
    {
      if (_signatureForm.IsReady)
      {
        var data = GetSignatureData(_signatureForm.Thumbprint);

        data.ExtraFilesToSign = new List<IDocument>();

        // Invoke blocks the task until the user answers; Retry checks the certificate again, any
        // other answer stops signing and returns before the HideLoading at the end.
        while (!_certificateSelector.IsAvailable(data.SigningCertificateThumbprint))
        {
          if ((DialogResult)Invoke(new Func<DialogResult>(() => RadMessageBox.Show(this, "Het certificaat is niet beschikbaar. Controleer of de kaartlezer is aangesloten", "Certificaat niet gevonden", MessageBoxButtons.RetryCancel, RadMessageIcon.Error))) != DialogResult.Retry)
          {
            HideLoading();
            return;
          }
        }

        try
        {
          Stream signedAssuranceMemoryStream;
          var signer = new SbrAssuranceSignatureService();
          var certificate = _certificateSelector.GetCertificate(data.SigningCertificateThumbprint);
          // Both input files are opened only for the duration of the Sign call and closed before
          // the result is saved; the returned stream stays open for the save step.
          using (var assuranceFileStream = File.OpenRead(data.AuditStatementDocument.FileName))
          using (var financialStatementFileStream = File.OpenRead(data.FinancialStatementDocument.FileName))
          {

              signedAssuranceMemoryStream = signer.Sign(new SbrAssuranceSignatureModel
              {
                  AuditStatement = new DocumentModel
                  {
                      Filename = Path.GetFileName(data.AuditStatementDocument.FileName),
                      Content = assuranceFileStream,
                  },
                  FinancialStatement = new DocumentModel
                  {
                      Filename = Path.GetFileName(data.FinancialStatementDocument.FileName),
                      Content = financialStatementFileStream,
                  },
                  Certificate = new CertificateModel
                  {
                      Certificate = certificate,
                  },
                  Policy = SelectedSigningPolicy,
              });
          }

          // End of task, back to UI thread
          BeginInvoke(new Action(() =>
          {
            // Runs on the UI thread after the task; the save dialog is modal here, so the user
            // chooses the output path after the signature has already been produced.
            try
            {
              var showSaveAfterSign = _settingsReader.GetSetting("ShowSaveAfterSign");
              // Same rule as ShowStartUp: missing, empty or "true" in any casing shows the success
              // form.
              if (string.IsNullOrEmpty(showSaveAfterSign) || showSaveAfterSign.ToLower().Equals(true.ToString().ToLower()))
              {
                // Pop a 'success' form here
                _signingSucceededForm.ShowDialog(this);
              }

              HideLoading();

              saveSignatureDialog.FileName = string.Empty;
              if (saveSignatureDialog.ShowDialog(this) != DialogResult.OK)
              {
                return;
              }
              using (var fs = File.Open(saveSignatureDialog.FileName, FileMode.Create))
              {
                // Position is reset so the copy starts at the beginning whatever position the
                // signer left the stream at.
                signedAssuranceMemoryStream.Position = 0;
                signedAssuranceMemoryStream.CopyTo(fs);
              }
              if (RadMessageBox.Show(this, "De ondertekening is voltooid en opgeslagen. Wilt u de documenten nu sluiten?", "Documenten sluiten", MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.Yes)
              {
                BeginInvoke(new Action(InitGui));
              }
            }
            catch (Exception)
            {
              RadMessageBox.Show(this, "Error saving signature", "Ondertekenen", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
            }
          }));
        }
        catch (Exception ex)
        {
            var message = string.Empty;
            // The error text decides the message: either of the two codes gives the cancelled-PIN
            // message, the key context text gives the missing card message, and anything else
            // gives a general card reader message.
            if (ex.Message.Contains("1223")
                || ex.Message.Contains("2148532334") //SCARD_W_CANCELLED_BY_USER
                )
            {
                message = "Het ondertekenen is geannuleerd. Er werd geen pincode ontvangen.";
            }
            else if (ex.Message.Contains("Failed to acquire key context"))
            {
                message = "Mogelijk is uw kaartlezer niet aangesloten of de smartcard niet aanwezig in de kaartlezer. Het ondertekenen is niet gelukt.";
            }
            else
            {
                message = "Mogelijk is uw kaartlezer niet aangesloten. Het ondertekenen is niet gelukt.";
            }

            BeginInvoke(new Action(() =>
            {
                RadMessageBox.Show(this, message, "Ondertekenen", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
            }));
        }
        
      }
      // Also reached when the signature form was not ready, so the loading state is cleared
      // whether or not signing ran.
      HideLoading();
    }

    /// <summary>
    /// Paths come from the last file names chosen in the two open dialogs; Name keeps only the file
    /// name and FileName the full path.
    /// </summary>
    private ISignatureData GetSignatureData(string thumbprint)
    {
      var financialStatementFilePath = openFinancialStatementDialog.FileName;
      var auditStatementFilePath = openStatementDialog.FileName;
      var data = new SignatureData
      {
        FinancialStatementDocument = new FinancialStatementDocument
        {
          Name = Path.GetFileName(financialStatementFilePath),
          FileName = financialStatementFilePath,
        },
        AuditStatementDocument = new StatementDocument
        {
          Name = Path.GetFileName(auditStatementFilePath),
          FileName = auditStatementFilePath,
        },
        SigningCertificateThumbprint = thumbprint,
      };
      return data;
    }

    private void btnLicense_Click(object sender, EventArgs e)
    {
      // In license-free builds no license form is shown; instead a message gives the product name,
      // the entry assembly version and "licentie vrij".
      if (VersionResolver.NoLicenseCheck)
      {
        MessageBox.Show(Constants.ProductDisplayname + " " + ProgramVersion.ToString() + " licentie vrij");
        return;
      }
      _licenseInformationForm.ShowDialog(this);
    }

    /// <summary>
    /// Runs after Load; the license check is modal and blocks here, so the revocation and update
    /// checks start only after it has passed or the process has exited.
    /// </summary>
    private void MainForm_Shown(object sender, EventArgs e)
    {
      ShowStartupInstructionsForm();
      ValidateLicense();
      LicenseRevocationCheck();
      CheckForUpdates();
    }

    private void MainForm_Load(object sender, EventArgs e)
    {
      Initialize();
    }

    private void CheckForUpdates()
    {
      // The async lambda runs on the new thread only up to its first await; the rest continues on
      // a thread-pool thread, which is why the update form is shown through BeginInvoke. All
      // exceptions, including network errors and unparsable version text, are swallowed.
      ThreadStart ts = async () =>
      {
        try
        {
          var checkForUpdates = _settingsReader.GetSetting("CheckForUpdates");
          // Same rule as the other settings: missing, empty or "true" in any casing allows the
          // check.
          if (!string.IsNullOrEmpty(checkForUpdates) && !checkForUpdates.ToLower().Equals(true.ToString().ToLower()))
          {
            return;
          }
          using (var httpClient = new HttpClient())
          {
            var baseUrl = GetUpdateUrl();
            var versionString = await httpClient.GetStringAsync(baseUrl + "Download/Version.txt");
            var version = new Version(versionString);
            var thisVersion = new Version(ProductVersion);
            if (version <= thisVersion)
            {
              // No new version available
              return;
            }
            var downloadLink = baseUrl + "Download/" + version + "/Setup.exe";
            BeginInvoke(new Action(() =>
            {
              _updateForm.DownloadUrl = downloadLink;
              _updateForm.Version = versionString;
              _updateForm.ShowDialog();
            }));
          }
        }
        catch (Exception)
        {
          // Nothing
        }
      };

      Thread t = new Thread(ts);
      t.Start();
    }

    private string GetUpdateUrl()
    {
      var configUpdateUrl = ConfigurationManager.AppSettings["UpdateBaseUrl"];
      // The UpdateBaseUrl app setting overrides Constants.BaseUrl when present; the value is used
      // as a prefix, so it has to end in a way that "Download/" can be appended.
      return configUpdateUrl ?? Constants.BaseUrl;
    }

    private void LicenseRevocationCheck()
    {
      // Hashes the license file, removes hyphens from the hash text and reports it with "START"; a
      // false result shows the revocation message, deletes the license file and ends the process.
      // A missing license file or a failing call is swallowed and changes nothing.
      ThreadStart ts = async () =>
      {
        try
        {
          LicenseActivator licenseActivator = new LicenseActivator();
          Sha256HashUtility hashUtility = new Sha256HashUtility();
          bool successfullyActivated;
          using (FileStream stream = File.OpenRead(Environment.ExpandEnvironmentVariables(Constants.LicenseFilePath)))
          {
            var returnValue = hashUtility.CalculateHash(stream);
            returnValue = returnValue.Replace("-", string.Empty);
            successfullyActivated = await licenseActivator.ActivateLicense(returnValue, "START");
          }
          if (!successfullyActivated)
          {
            // Invoke waits until the message box is dismissed, so the user sees the message before
            // the file is deleted and the process exits.
            Invoke(new Action(() =>
            {
              RadMessageBox.Show("De licentie is ingetrokken", "Licentie ingetrokken", MessageBoxButtons.OK, RadMessageIcon.Error);
            }));
            try
            {
              File.Delete(Environment.ExpandEnvironmentVariables(Constants.LicenseFilePath));
            }
            catch (Exception)
            {
              // Nothing
            }

            Environment.Exit(0);
          }
        }
        catch (Exception)
        {
          // Nothing
        }
      };

      Thread t = new Thread(ts);
      t.Start();
    }

    /// <summary>
    /// Closing a tab is always cancelled and turned into a hide, keeping the page for later reuse;
    /// the selection then moves to the first page still visible, if any.
    /// </summary>
    private void pgvDocuments_PageRemoving(object sender, RadPageViewCancelEventArgs e)
    {
      e.Cancel = true;
      e.Page.Item.Visibility = ElementVisibility.Collapsed;
      e.Page.Hide();
      var firstVisiblePage = pgvDocuments.Pages.FirstOrDefault(p => p.Item.Visibility == ElementVisibility.Visible);
      if (firstVisiblePage != null)
      {
        pgvDocuments.SelectedPage = firstVisiblePage;
      }

      UpdateSignButton();
      ShowStartupInstructionsForm();
    }


    static void ShowHelp()
    {
    }

    /// <summary>
    /// F1 goes to ShowHelp and is still passed on to the base class; the ribbon help button's click
    /// handler also calls ShowHelp.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      if (keyData == Keys.F1)
      {
        ShowHelp();
      }
      return base.ProcessCmdKey(ref msg, keyData);
    }

    private void HelpButtonOnClick(object sender, EventArgs eventArgs)
    {
      ShowHelp();
    }
  }
}
