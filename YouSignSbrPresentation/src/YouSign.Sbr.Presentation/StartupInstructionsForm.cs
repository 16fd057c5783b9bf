/*
 * A Telerik panel, not a form despite its name, showing the three user steps: open the annual
 * statement, open the auditor's statement, then sign both and save. The text is 12 point in the
 * panel's font family.
 */
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace ZalmeVel.Dss.Desktop.YouSignSbr.Presentation
{
  public class StartupInstructionsForm : RadPanel
  {
    public StartupInstructionsForm()
    {
      BackColor = SystemColors.Window;
      Controls.Add(new Label
      {
        AutoSize = true,
        Location = new Point(40, 40),
        Font = new Font(Font.FontFamily, 12F),
        Text = "Ondertekenen in drie stappen:" +
               "\n\n1. Open de jaarrekening (Start > Jaarrekening openen)." +
               "\n2. Open de verklaring (Start > Verklaring openen)." +
               "\n3. Onderteken beide documenten (Start > Ondertekenen) en sla de handtekening op.",
      });
    }
  }
}
