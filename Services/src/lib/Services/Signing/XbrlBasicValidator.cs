/*
 * Accepts a file only when its first element is xbrl in the XBRL 2003 instance namespace. It reads
 * no further, so the rest of the file may still be malformed. An XmlException before that point
 * returns false.
 */
using System.Xml;

namespace ZalmeVel.Dss.Desktop.Sbr.Services.Signing
{
    public class XbrlBasicValidator : IBasicValidator
    {
        private const string XbrlNamespace = "http://www.xbrl.org/2003/instance";

        public bool IsValid(string fileName)
        {
            try
            {
                using (var reader = XmlReader.Create(fileName))
                {
                    reader.MoveToContent();
                    return reader.LocalName == "xbrl" && reader.NamespaceURI == XbrlNamespace;
                }
            }
            catch (XmlException)
            {
                return false;
            }
        }
    }
}
