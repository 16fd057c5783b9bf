/*
 * Asks the user for a licence file, checks it against the product name and the embedded licence
 * certificate, and on success copies it to the licence path that the licence validator reads. The
 * form then closes with IsValid set. A cancelled file dialog does nothing. An invalid file shows
 * an error and leaves the form open for another try. Closing the form without a valid file leaves
 * IsValid false.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NetLicense.Logic.Classes;
using ZalmeVel.Dss.Desktop.Sbr.Shared;

namespace ZalmeVel.Dss.Desktop.YouSignSbr.Presentation
{
  public class LicenseForm : Form
  {
    private readonly OpenFileDialog _openLicenseDialog = new OpenFileDialog { Title = "Selecteer het licentiebestand", Filter = "Licentie|*.xml;*.lic|Alle bestanden|*.*" };

    public LicenseForm()
    {
      Text = "Licentie";
      Width = 460;
      Height = 180;
      StartPosition = FormStartPosition.CenterScreen;
      var choose = new Button { Text = "Licentiebestand kiezen...", Dock = DockStyle.Bottom, Height = 32 };
      choose.Click += (s, e) => ChooseLicense();
      Controls.Add(new Label { Dock = DockStyle.Fill, Text = "Er is geen geldige licentie gevonden voor " + Constants.ProductDisplayname + ".\nKies het licentiebestand dat u heeft ontvangen." });
      Controls.Add(choose);
    }

    public bool IsValid { get; private set; }

    private void ChooseLicense()
    {
      if (_openLicenseDialog.ShowDialog(this) != DialogResult.OK)
      {
        return;
      }

      bool valid;
      try
      {
        // Any exception while reading or checking the file, such as unreadable XML, counts as an
        // invalid licence rather than ending the program.
        valid = LicenseValidator.IsValid(_openLicenseDialog.FileName, Constants.ProductName, LicenseCertificate.Certificate);
      }
      catch (Exception)
      {
        valid = false;
      }

      if (!valid)
      {
        MessageBox.Show(this, "Het gekozen licentiebestand is ongeldig", "Licentie", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }

      var licenseFilePath = Environment.ExpandEnvironmentVariables(Constants.LicenseFilePath);
      // Copy does not create folders, so the missing folders of the licence path are created
      // first; existing ones are left as they are.
      Directory.CreateDirectory(Path.GetDirectoryName(licenseFilePath));
      // Overwrite is on, so a newer licence replaces an earlier one.
      File.Copy(_openLicenseDialog.FileName, licenseFilePath, true);
      IsValid = true;
      Close();
    }
  }
}
