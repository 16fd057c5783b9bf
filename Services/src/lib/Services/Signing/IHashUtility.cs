/*
 * Computes a hash over a stream's content and returns it as a string.
 */
using System.IO;

namespace ZalmeVel.Dss.Desktop.Sbr.Services.Signing
{
    public interface IHashUtility
    {
        string CalculateHash(Stream input);
    }
}
