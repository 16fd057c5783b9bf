/*
 * Sets the given icon on the given form, nothing more.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZalmeVel.Dss.Desktop.YouSignSbr.Presentation
{
  public static class WindowsManager
  {
    public static void SetIcon(Form form, Icon icon)
    {
      form.Icon = icon;
    }
  }
}
