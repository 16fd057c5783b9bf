// Stand-in for Telerik UI for WinForms (Telerik.WinControls), which no package registry serves.
// Only the types and members that the program calls, built on System.Windows.Forms: an element keeps
// its state and tells the control that shows it when Text, Enabled or Visibility change.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
  public enum ElementVisibility
  {
    Visible,
    Hidden,
    Collapsed
  }

  [Flags]
  public enum RadAutoSizeMode
  {
    Auto = 0,
    WrapAroundChildren = 1,
    FitToAvailableSize = 2
  }

  public enum RadMessageIcon
  {
    None,
    Info,
    Question,
    Exclamation,
    Error
  }

  public class RadElement
  {
    private readonly List<RadElement> _children = new List<RadElement>();
    private ElementVisibility _visibility;
    private bool _enabled = true;
    private string _text = string.Empty;

    public event EventHandler Click;

    internal List<RadElement> Children => _children;

    internal event EventHandler Changed;

    public ElementVisibility Visibility
    {
      get { return _visibility; }
      set { _visibility = value; OnChanged(); }
    }

    public bool Enabled
    {
      get { return _enabled; }
      set { _enabled = value; OnChanged(); }
    }

    public string Text
    {
      get { return _text; }
      set { _text = value ?? string.Empty; OnChanged(); }
    }

    public string Name { get; set; }

    public object Tag { get; set; }

    public bool AutoSize { get; set; } = true;

    public Rectangle Bounds { get; set; }

    public RadAutoSizeMode AutoSizeMode { get; set; }

    // The designer reaches inner parts of an element by their position
    public RadElement GetChildAt(int index)
    {
      // An index past the end appends blank elements here until it exists, so any index gives an
      // element. Telerik only returns children the element already has.
      while (_children.Count <= index)
      {
        _children.Add(new RadElement());
      }

      return _children[index];
    }

    public void PerformClick()
    {
      Click?.Invoke(this, EventArgs.Empty);
    }

    protected void OnChanged()
    {
      Changed?.Invoke(this, EventArgs.Empty);
    }

    // Shows this element's state on the control and raises Click when the control is clicked
    internal void Bind(Control control)
    {
      EventHandler apply = (s, e) =>
      {
        control.Text = Text;
        control.Enabled = Enabled;
        control.Visible = Visibility == ElementVisibility.Visible;
      };
      Changed += apply;
      apply(this, EventArgs.Empty);
      control.Click += (s, e) => PerformClick();
    }
  }

  public class RootRadElement : RadElement
  {
    public bool ApplyShapeToControl { get; set; }
  }

  public class RadItem : RadElement
  {
    public Image Image { get; set; }

    public TextImageRelation TextImageRelation { get; set; }

    public ContentAlignment ImageAlignment { get; set; } = ContentAlignment.MiddleCenter;

    public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleCenter;
  }

  public class RadControl : Control, ISupportInitialize
  {
    public RootRadElement RootElement { get; } = new RootRadElement();

    public RadElement GetChildAt(int index)
    {
      return RootElement.GetChildAt(index);
    }

    public virtual void BeginInit()
    {
    }

    public virtual void EndInit()
    {
    }
  }

  public static class ThemeResolutionService
  {
    /// <summary>
    /// Setting this only stores the name. Telerik applies the named theme to the application's
    /// controls.
    /// </summary>
    public static string ApplicationThemeName { get; set; }
  }

  public static class RadMessageBox
  {
    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon)
    {
      return Show(null, text, caption, buttons, icon);
    }

    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon)
    {
      var icons = new Dictionary<RadMessageIcon, MessageBoxIcon>
      {
        { RadMessageIcon.None, MessageBoxIcon.None },
        { RadMessageIcon.Info, MessageBoxIcon.Information },
        { RadMessageIcon.Question, MessageBoxIcon.Question },
        { RadMessageIcon.Exclamation, MessageBoxIcon.Exclamation },
        { RadMessageIcon.Error, MessageBoxIcon.Error },
      };
      // Shown as a plain system message box rather than Telerik's themed dialog.
      return MessageBox.Show(owner, text, caption, buttons, icons[icon]);
    }
  }
}

namespace Telerik.WinControls.Themes
{
  // A theme only changes the look: a no-op component
  public class Office2010BlueTheme : Component
  {
  }
}
