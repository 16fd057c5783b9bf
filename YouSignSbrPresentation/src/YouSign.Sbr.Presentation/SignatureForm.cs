/*
 * Modal picker listing the user's personal certificates with private keys, built and filled by
 * IdentitiesForm's shared helpers. Confirm runs from the sign button, from Enter and from a
 * double-click on the list. It requires a selection, then stores the row's Tag as Thumbprint, sets
 * IsReady and closes with OK. Cancel leaves IsReady false and Thumbprint null, which
 * CertificateSelector turns into no certificate.
 */
using System;
using System.Windows.Forms;

namespace ZalmeVel.Dss.Desktop.YouSignSbr.Presentation
{
  public class SignatureForm : Form
  {
    private readonly ListView _certificates = IdentitiesForm.CreateCertificateList();

    public SignatureForm()
    {
      Text = "Certificaat kiezen";
      Width = 700;
      Height = 400;
      StartPosition = FormStartPosition.CenterParent;
      // Right-to-left flow puts the first-added cancel button at the right edge and the sign
      // button to its left.
      var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
      var cancel = new Button { Text = "Annuleren", DialogResult = DialogResult.Cancel, AutoSize = true };
      var sign = new Button { Text = "Ondertekenen", AutoSize = true };
      sign.Click += (s, e) => Confirm();
      _certificates.DoubleClick += (s, e) => Confirm();
      buttons.Controls.Add(cancel);
      buttons.Controls.Add(sign);
      Controls.Add(_certificates);
      Controls.Add(new Label { Dock = DockStyle.Top, Text = "Kies het certificaat waarmee u de documenten ondertekent:" });
      Controls.Add(buttons);
      AcceptButton = sign;
      CancelButton = cancel;
    }

    public bool IsReady { get; private set; }

    public string Thumbprint { get; private set; }

    protected override void OnLoad(EventArgs e)
    {
      IdentitiesForm.FillCertificates(_certificates);
      base.OnLoad(e);
    }

    private void Confirm()
    {
      // With nothing selected the user is told to choose and the form stays open.
      if (_certificates.SelectedItems.Count == 0)
      {
        MessageBox.Show(this, "Kies eerst een certificaat", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }

      Thumbprint = (string)_certificates.SelectedItems[0].Tag;
      IsReady = true;
      DialogResult = DialogResult.OK;
      Close();
    }
  }
}
