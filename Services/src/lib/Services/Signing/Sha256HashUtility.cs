/*
 * Hashes a stream's remaining content with SHA-256 and returns the 32 bytes as uppercase hex pairs
 * joined by hyphens, e.g. "AB-01-…".
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace ZalmeVel.Dss.Desktop.Sbr.Services.Signing
{
    public class Sha256HashUtility : IHashUtility
    {
        public string CalculateHash(Stream input)
        {
            using (var sha256 = SHA256.Create())
            {
                return BitConverter.ToString(sha256.ComputeHash(input));
            }
        }
    }
}
