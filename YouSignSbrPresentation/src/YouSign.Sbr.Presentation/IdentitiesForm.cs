/*
 * Shows, in a dialog, the certificates of the current user's personal store that have a private
 * key, and shares its list code with SignatureForm. CreateCertificateList makes an empty
 * three-column details list. FillCertificates clears the list and adds one row per such
 * certificate, keeping the thumbprint in each row's Tag. The list is filled in OnLoad, so it
 * reflects the store as it is when the form loads.
 */
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace ZalmeVel.Dss.Desktop.YouSignSbr.Presentation
{
  public class IdentitiesForm : Form
  {
    private readonly ListView _certificates = CreateCertificateList();

    public IdentitiesForm()
    {
      Text = "Identiteiten";
      Width = 700;
      Height = 400;
      StartPosition = FormStartPosition.CenterParent;
      var close = new Button { Text = "Sluiten", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
      // The Fill list is added before the Top label and Bottom button because WinForms docks the
      // last-added control first; the list then fills only the space left between them.
      Controls.Add(_certificates);
      Controls.Add(new Label { Dock = DockStyle.Top, Text = "Certificaten waarmee u kunt ondertekenen:" });
      Controls.Add(close);
      CancelButton = close;
    }

    protected override void OnLoad(System.EventArgs e)
    {
      FillCertificates(_certificates);
      base.OnLoad(e);
    }

    // A list of the certificates of the current user's personal store that have a private key
    internal static ListView CreateCertificateList()
    {
      var list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false };
      list.Columns.Add("Onderwerp", 250);
      list.Columns.Add("Uitgever", 250);
      list.Columns.Add("Geldig tot", 120);
      return list;
    }

    internal static void FillCertificates(ListView list)
    {
      // Clearing first lets the same list be refilled without duplicate rows.
      list.Items.Clear();
      using (var store = new X509Store(StoreName.My, StoreLocation.CurrentUser))
      {
        store.Open(OpenFlags.ReadOnly);
        foreach (var certificate in store.Certificates.OfType<X509Certificate2>().Where(c => c.HasPrivateKey))
        {
          // Tag holds the thumbprint, which SignatureForm reads back as the chosen certificate;
          // the date uses the current culture's short format.
          var item = new ListViewItem(new[] { certificate.Subject, certificate.Issuer, certificate.NotAfter.ToShortDateString() }) { Tag = certificate.Thumbprint };
          list.Items.Add(item);
        }
      }
    }
  }
}
