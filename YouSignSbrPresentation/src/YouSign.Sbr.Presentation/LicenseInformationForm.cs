/*
 * Displays the product name, the application version and whether the licence is currently valid.
 */
using System;
using System.Windows.Forms;
using ZalmeVel.Dss.Desktop.Sbr.Services.LicenseValidation;
using ZalmeVel.Dss.Desktop.Sbr.Shared;

namespace ZalmeVel.Dss.Desktop.YouSignSbr.Presentation
{
  public class LicenseInformationForm : Form
  {
    private readonly Label _information = new Label { Dock = DockStyle.Fill };

    public LicenseInformationForm()
    {
      Text = "Licentie";
      Width = 420;
      Height = 180;
      StartPosition = FormStartPosition.CenterParent;
      var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
      Controls.Add(_information);
      Controls.Add(ok);
      AcceptButton = ok;
    }

    protected override void OnVisibleChanged(EventArgs e)
    {
      // OnVisibleChanged also fires on hide, so the check runs only when the form becomes visible;
      // reopening the same instance shows a licence installed in between.
      if (Visible)
      {
        var valid = new ZalmeVelLicenseValidator().IsLicenseValid();
        _information.Text = "Product: " + Constants.ProductDisplayname +
                            "\nVersie: " + Application.ProductVersion +
                            "\nLicentie: " + (valid ? "geldig" : "niet geldig");
      }

      base.OnVisibleChanged(e);
    }
  }
}
