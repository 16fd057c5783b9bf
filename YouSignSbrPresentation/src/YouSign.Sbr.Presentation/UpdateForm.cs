/*
 * Tells the user a newer version exists and shows its download address as a link, which
 * Process.Start opens when clicked.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace ZalmeVel.Dss.Desktop.YouSignSbr.Presentation
{
  public class UpdateForm : Form
  {
    private readonly Label _version = new Label { Dock = DockStyle.Top, Height = 40 };
    private readonly LinkLabel _downloadLink = new LinkLabel { Dock = DockStyle.Top };

    public UpdateForm()
    {
      Text = "Nieuwe versie beschikbaar";
      Width = 520;
      Height = 160;
      StartPosition = FormStartPosition.CenterParent;
      _downloadLink.LinkClicked += (s, e) => Process.Start(DownloadUrl);
      Controls.Add(_downloadLink);
      // Both labels dock Top, and the later-added version label docks first, so it sits above the
      // link.
      Controls.Add(_version);
    }

    public string Version
    {
      get { return _version.Tag as string; }
      set
      {
        // The raw version lives in Tag, so the getter returns it unchanged while Text carries the
        // full sentence.
        _version.Tag = value;
        _version.Text = "Er is een nieuwe versie (" + value + ") beschikbaar. U kunt deze downloaden via:";
      }
    }

    public string DownloadUrl
    {
      // The URL is the link's own text, so what is shown is exactly what gets opened.
      get { return _downloadLink.Text; }
      set { _downloadLink.Text = value; }
    }
  }
}
