/*
 * Holds product-wide names, the product web address and the licence file path. The path keeps
 * %APPDATA% unexpanded, and callers expand it.
 */
using System.IO;

namespace ZalmeVel.Dss.Desktop.Sbr.Shared
{
    public static class Constants
    {
        public const string ProductName = "YouSignSbr";

        public const string ProductDisplayname = "YouSign Sbr ondertekenen";

        public const string BaseUrl = "https://www.zalmevel.nl/yousignsbr/";

        public static readonly string LicenseFilePath = Path.Combine("%APPDATA%", "ZalmeVel", ProductName, "license.xml");
    }
}
