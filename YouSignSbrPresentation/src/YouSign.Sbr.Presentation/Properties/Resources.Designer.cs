namespace ZalmeVel.Dss.Desktop.YouSignSbr.Presentation.Properties
{
  using System.Drawing;
  using System.Globalization;
  using System.Resources;

  /// <summary>
  /// A strongly-typed resource class, for looking up localized strings, etc.
  /// </summary>
  internal class Resources
  {
    private static ResourceManager resourceMan;

    internal static ResourceManager ResourceManager
    {
      get
      {
        if (resourceMan == null)
        {
          resourceMan = new ResourceManager("ZalmeVel.Dss.Desktop.YouSignSbr.Presentation.Properties.Resources", typeof(Resources).Assembly);
        }

        return resourceMan;
      }
    }

    internal static CultureInfo Culture { get; set; }

    internal static Bitmap open => (Bitmap)ResourceManager.GetObject("open", Culture);

    internal static Bitmap sign => (Bitmap)ResourceManager.GetObject("sign", Culture);

    internal static Bitmap license => (Bitmap)ResourceManager.GetObject("license", Culture);

    internal static Bitmap identities => (Bitmap)ResourceManager.GetObject("identities", Culture);

    internal static Bitmap Gear => (Bitmap)ResourceManager.GetObject("Gear", Culture);

    internal static Bitmap blue_document_number_1 => (Bitmap)ResourceManager.GetObject("blue_document_number_1", Culture);

    internal static Bitmap blue_document_number_2 => (Bitmap)ResourceManager.GetObject("blue_document_number_2", Culture);
  }
}
