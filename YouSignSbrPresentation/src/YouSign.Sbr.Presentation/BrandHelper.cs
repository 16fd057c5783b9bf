/*
 * Loads the main form's "$this.Icon" resource anew on each read, as the product icon.
 */
using System.ComponentModel;
using System.Drawing;

namespace ZalmeVel.Dss.Desktop.YouSignSbr.Presentation
{
  public class BrandHelper
  {
    public Icon ProductIcon => (Icon)new ComponentResourceManager(typeof(MainForm)).GetObject("$this.Icon");
  }
}
