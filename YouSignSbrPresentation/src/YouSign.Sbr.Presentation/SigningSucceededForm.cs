/*
 * Tells the user the documents are signed and that choosing where to save the signature comes
 * next; its only button closes it with OK, also on Enter.
 */
using System.Windows.Forms;

namespace ZalmeVel.Dss.Desktop.YouSignSbr.Presentation
{
  public class SigningSucceededForm : Form
  {
    public SigningSucceededForm()
    {
      Text = "Ondertekenen";
      Width = 420;
      Height = 160;
      StartPosition = FormStartPosition.CenterParent;
      var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
      Controls.Add(new Label { Dock = DockStyle.Fill, Text = "De documenten zijn ondertekend. Kies hierna waar de handtekening wordt opgeslagen." });
      Controls.Add(ok);
      AcceptButton = ok;
    }
  }
}
