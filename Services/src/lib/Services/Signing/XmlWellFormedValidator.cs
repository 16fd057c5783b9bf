/*
 * Reports whether a file parses as well-formed XML by reading every node to the end; an
 * XmlException anywhere yields false. No schema is checked.
 */
using System.Xml;

namespace ZalmeVel.Dss.Desktop.Sbr.Services.Signing
{
    public class XmlWellFormedValidator : IBasicValidator
    {
        public bool IsValid(string fileName)
        {
            try
            {
                using (var reader = XmlReader.Create(fileName))
                {
                    while (reader.Read())
                    {
                    }
                }

                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }
    }
}
