// Stand-in for Telerik UI for WinForms (Telerik.WinControls.UI), which no package registry serves.
// The ribbon, status strip, page view and panel that the program uses, shown with System.Windows.Forms
// controls: tabs, groups and buttons of the ribbon, a waiting bar, and pages with a close button.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
  public enum RadDirection
  {
    Left,
    Up,
    Right,
    Down
  }

  public class RadItemCollection : List<RadItem>
  {
  }

  public class RibbonTab : RadItem
  {
    public bool IsSelected { get; set; }

    public RadItemCollection Items { get; } = new RadItemCollection();
  }

  public class RadRibbonBarGroup : RadItem
  {
    public RadItemCollection Items { get; } = new RadItemCollection();
  }

  public class RadButtonElement : RadItem
  {
  }

  public class RadMenuItem : RadItem
  {
  }

  public class RadDropDownButtonElement : RadItem
  {
    public RadItemCollection Items { get; } = new RadItemCollection();

    public Size ArrowButtonMinSize { get; set; }

    public RadDirection DropDownDirection { get; set; }

    public bool ExpandArrowButton { get; set; }
  }

  public class RadWaitingBarElement : RadItem
  {
    public bool IsWaiting { get; private set; }

    public void StartWaiting()
    {
      IsWaiting = true;
      OnChanged();
    }

    public void StopWaiting()
    {
      IsWaiting = false;
      OnChanged();
    }
  }

  public class RadRibbonBarElement : RadElement
  {
    public RadElement ApplicationButtonElement { get; } = new RadElement();
  }

  public class RadRibbonForm : Form, ISupportInitialize
  {
    public RootRadElement RootElement { get; } = new RootRadElement();

    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }
  }

  public class RadRibbonBar : RadControl
  {
    public RadRibbonBar()
    {
      Dock = DockStyle.Top;
      RootElement.Children.Add(RibbonBarElement);
    }

    public RadItemCollection CommandTabs { get; } = new RadItemCollection();

    public RadButtonElement ExitButton { get; } = new RadButtonElement();

    public RadButtonElement OptionsButton { get; } = new RadButtonElement();

    public RadButtonElement HelpButton { get; } = new RadButtonElement();

    /// <summary>
    /// Only stored in this stub. Telerik shows a help button in the ribbon caption when this is
    /// true.
    /// </summary>
    public bool ShowHelpButton { get; set; }

    public RadRibbonBarElement RibbonBarElement { get; } = new RadRibbonBarElement();

    /// <summary>
    /// The tab strip is built once, from the tabs and groups present at this call, so tabs or
    /// groups added afterwards never appear. Telerik's ribbon shows its items as they change. Only
    /// Text, Enabled and Visibility stay in sync, through Bind.
    /// </summary>
    public override void EndInit()
    {
      var tabs = new TabControl { Dock = DockStyle.Fill };
      foreach (var tab in CommandTabs.OfType<RibbonTab>())
      {
        var page = new TabPage(tab.Text);
        var groups = new FlowLayoutPanel { Dock = DockStyle.Fill };
        foreach (var group in tab.Items.OfType<RadRibbonBarGroup>())
        {
          var box = new GroupBox { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
          var items = new FlowLayoutPanel { Location = new Point(3, 16), AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false };
          items.Controls.AddRange(group.Items.Select(CreateItemControl).ToArray());
          box.Controls.Add(items);
          group.Bind(box);
          groups.Controls.Add(box);
        }

        page.Controls.Add(groups);
        tab.Bind(page);
        tabs.TabPages.Add(page);
        if (tab.IsSelected)
        {
          tabs.SelectedTab = page;
        }
      }

      Controls.Add(tabs);
    }

    private static Control CreateItemControl(RadItem item)
    {
      var button = new Button
      {
        Image = item.Image,
        ImageAlign = item.ImageAlignment,
        TextAlign = item.TextAlignment,
        TextImageRelation = item.TextImageRelation,
      };
      if (item.AutoSize)
      {
        button.AutoSize = true;
      }
      else
      {
        button.Size = item.Bounds.Size;
      }

      var dropDown = item as RadDropDownButtonElement;
      if (dropDown != null)
      {
        var menu = new ContextMenuStrip();
        foreach (var menuItem in dropDown.Items)
        {
          var radMenuItem = menuItem;
          menu.Items.Add(radMenuItem.Text, radMenuItem.Image, (s, e) => radMenuItem.PerformClick());
        }

        // The menu always opens below the button. DropDownDirection, ArrowButtonMinSize and
        // ExpandArrowButton are ignored here, while Telerik honors them.
        button.Click += (s, e) => menu.Show(button, 0, button.Height);
      }

      item.Bind(button);
      return button;
    }
  }

  public class RadStatusStrip : RadControl
  {
    private readonly HashSet<RadItem> _springs = new HashSet<RadItem>();

    public RadStatusStrip()
    {
      Dock = DockStyle.Bottom;
    }

    public RadItemCollection Items { get; } = new RadItemCollection();

    public bool SizingGrip { get; set; }

    public void SetSpring(RadItem item, bool spring)
    {
      if (spring)
      {
        _springs.Add(item);
      }
      else
      {
        _springs.Remove(item);
      }
    }

    public override void EndInit()
    {
      // Only waiting bars are shown here: other items in Items are dropped and SizingGrip is
      // ignored. Telerik shows all of the strip's items and a grip.
      var items = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
      foreach (var waitingBar in Items.OfType<RadWaitingBarElement>())
      {
        // A spring item takes the strip's whole width as measured at this call and does not resize
        // later. In Telerik it takes the space left over by the other items.
        var width = _springs.Contains(waitingBar) ? Width : waitingBar.Bounds.Width;
        var progress = new ProgressBar { Width = width, Height = waitingBar.Bounds.Height };
        var label = new Label { AutoSize = true };
        EventHandler apply = (s, e) =>
        {
          label.Text = waitingBar.Text;
          progress.Style = waitingBar.IsWaiting ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks;
          progress.Visible = label.Visible = waitingBar.Visibility == ElementVisibility.Visible;
        };
        waitingBar.Changed += apply;
        apply(this, EventArgs.Empty);
        items.Controls.Add(progress);
        items.Controls.Add(label);
      }

      Controls.Add(items);
    }
  }

  public class RadPageViewItem : RadItem
  {
  }

  public class RadPageViewStripElement : RadElement
  {
    private bool _showItemCloseButton;

    /// <summary>
    /// Stored only. Telerik shows a pin button on each page item when this is true.
    /// </summary>
    public bool ShowItemPinButton { get; set; }

    public bool ShowItemCloseButton
    {
      get { return _showItemCloseButton; }
      set { _showItemCloseButton = value; OnChanged(); }
    }
  }

  public class RadPageViewCancelEventArgs : CancelEventArgs
  {
    public RadPageViewCancelEventArgs(RadPageViewPage page)
    {
      Page = page;
    }

    public RadPageViewPage Page { get; }
  }

  public class RadPageViewPage : Panel
  {
    public RadPageViewPage()
    {
      Dock = DockStyle.Fill;
    }

    public RadPageViewItem Item { get; } = new RadPageViewItem();

    public SizeF ItemSize { get; set; }

    protected override void OnTextChanged(EventArgs e)
    {
      Item.Text = Text;
      base.OnTextChanged(e);
    }
  }

  public class RadPageViewPageCollection : IEnumerable<RadPageViewPage>
  {
    private readonly List<RadPageViewPage> _pages = new List<RadPageViewPage>();
    private readonly RadPageView _owner;

    internal RadPageViewPageCollection(RadPageView owner)
    {
      _owner = owner;
    }

    public int Count => _pages.Count;

    public RadPageViewPage this[int index] => _pages[index];

    public RadPageViewPage this[string name] => _pages.FirstOrDefault(p => p.Name == name);

    internal void Add(RadPageViewPage page)
    {
      _pages.Add(page);
    }

    // Removing a page asks the owner first: a PageRemoving handler may cancel it
    public bool Remove(RadPageViewPage page)
    {
      if (!_owner.OnPageRemoving(page))
      {
        return false;
      }

      _owner.RemovePageControls(page);
      return _pages.Remove(page);
    }

    public IEnumerator<RadPageViewPage> GetEnumerator()
    {
      return _pages.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
  }

  public class RadPageView : RadControl
  {
    private readonly FlowLayoutPanel _strip = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
    private readonly Panel _content = new Panel { Dock = DockStyle.Fill };
    private readonly Dictionary<RadPageViewPage, Control> _tabs = new Dictionary<RadPageViewPage, Control>();
    private RadPageViewPage _selectedPage;

    public RadPageView()
    {
      RootElement.Children.Add(ViewElement);
      Pages = new RadPageViewPageCollection(this);
      Controls.Add(_content);
      Controls.Add(_strip);
    }

    public event EventHandler<RadPageViewCancelEventArgs> PageRemoving;

    public RadPageViewStripElement ViewElement { get; } = new RadPageViewStripElement();

    public RadPageViewPageCollection Pages { get; }

    public RadPageViewPage SelectedPage
    {
      get { return _selectedPage; }
      set
      {
        _selectedPage = value;
        value?.BringToFront();
        foreach (var tab in _tabs)
        {
          tab.Value.BackColor = tab.Key == value ? SystemColors.Window : SystemColors.Control;
        }
      }
    }

    internal bool OnPageRemoving(RadPageViewPage page)
    {
      var args = new RadPageViewCancelEventArgs(page);
      PageRemoving?.Invoke(this, args);
      return !args.Cancel;
    }

    internal void RemovePageControls(RadPageViewPage page)
    {
      _strip.Controls.Remove(_tabs[page]);
      _tabs.Remove(page);
      _content.Controls.Remove(page);
    }

    protected override void OnControlAdded(ControlEventArgs e)
    {
      base.OnControlAdded(e);
      var page = e.Control as RadPageViewPage;
      if (page == null)
      {
        return;
      }

      Pages.Add(page);
      _content.Controls.Add(page);

      var tab = new FlowLayoutPanel { AutoSize = true, WrapContents = false, BorderStyle = BorderStyle.FixedSingle };
      var title = new Label { AutoSize = true, Margin = new Padding(3, 6, 3, 3) };
      var close = new Button { Text = "x", Size = new Size(22, 22) };
      EventHandler apply = (s, args) =>
      {
        title.Text = page.Item.Text;
        tab.Visible = page.Item.Visibility == ElementVisibility.Visible;
        close.Visible = ViewElement.ShowItemCloseButton;
      };
      page.Item.Changed += apply;
      ViewElement.Changed += apply;
      apply(this, EventArgs.Empty);
      title.Click += (s, args) => SelectedPage = page;
      close.Click += (s, args) => Pages.Remove(page);
      tab.Controls.Add(title);
      tab.Controls.Add(close);
      _tabs[page] = tab;
      _strip.Controls.Add(tab);
    }
  }

  public class RadPanelElement : RadElement
  {
    public RadElement PanelBorder { get; } = new RadElement();
  }

  public class RadPanel : Panel
  {
    public RadPanel()
    {
      BorderStyle = BorderStyle.FixedSingle;
      PanelElement.PanelBorder.Changed += (s, e) =>
        BorderStyle = PanelElement.PanelBorder.Visibility == ElementVisibility.Visible ? BorderStyle.FixedSingle : BorderStyle.None;
    }

    public RadPanelElement PanelElement { get; } = new RadPanelElement();
  }
}
