// Stand-in for EldoS SecureBlackbox (SBCustomCertStorage: certificate storages), which no package registry serves.
// Plain: a storage keeps a list of certificates, and the bytes it was loaded from, which it hands back on save.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using SBJKS;
using SBSymmetricCrypto;
using SBTypes;
using SBX509;

namespace SBCustomCertStorage
{
    public class TElCertificateLookup
    {
        internal int FPosition = -1;
    }

    public class TElCustomCertStorage
    {
        internal readonly List<TElX509Certificate> FCertificates = new List<TElX509Certificate>();
        internal byte[] FData;
        private readonly SemaphoreSlim FLock = new SemaphoreSlim(1);

        private int Load(byte[] data)
        {
            // Loading keeps the bytes and adds no certificates, so a storage filled only by a load
            // method stays empty for lookups, chains and validation; SecureBlackbox decodes the
            // certificates into the storage. Passwords given to the load methods are ignored.
            FData = data;
            return 0;
        }

        private int Save(Stream stream)
        {
            // Saving writes back the bytes last loaded rather than encoding the current
            // certificates, as SecureBlackbox does, so certificates added or removed since loading
            // are not saved; with nothing loaded the result is 1.
            SBStandIn.Write(stream, FData);
            return FData != null ? 0 : 1;
        }

        public void Add(TElX509Certificate Certificate, bool CopyPrivateKey)
        {
            var copy = new TElX509Certificate();
            Certificate.Clone(copy, CopyPrivateKey);
            FCertificates.Add(copy);
        }

        public void BeginRead() => FLock.Wait();

        public TElX509CertificateChain BuildChain(TElX509Certificate Certificate)
        {
            var chain = new TElX509CertificateChain();
            chain.Add(Certificate);
            int issuer;
            while (!Certificate.IsIssuedBy(Certificate) && (issuer = GetIssuerCertificate(Certificate)) >= 0)
            {
                Certificate = FCertificates[issuer];
                chain.Add(Certificate);
            }

            return chain;
        }

        public TElX509CertificateChain BuildChain(int ChainIndex) => BuildChain(FCertificates[ChainIndex]);

        public void Clear() => FCertificates.Clear();

        public bool Contains(TElX509Certificate Certificate) => IndexOf(Certificate) >= 0;

        public void EndRead() => FLock.Release();

        public void ExportTo(TElCustomCertStorage Storage) => FCertificates.ForEach(c => Storage.Add(c, true));

        public int FindByHashMD5(TMessageDigest128 Digest) => FCertificates.FindIndex(c => SBStandIn.Same(c.GetHashMD5().Value, Digest.Value));

        public int FindByHashSHA1(TMessageDigest160 Digest) => FCertificates.FindIndex(c => SBStandIn.Same(c.GetHashSHA1().Value, Digest.Value));

        public int FindFirst(TElCertificateLookup Lookup)
        {
            Lookup.FPosition = -1;
            return FindNext(Lookup);
        }

        public int FindNext(TElCertificateLookup Lookup) => Lookup.FPosition = Lookup.FPosition + 1 < FCertificates.Count ? Lookup.FPosition + 1 : -1;

        public TElX509Certificate GetCertificates(int Index) => FCertificates[Index];

        // The index of the chain's root that the certificate at Index leads to
        public int GetChain(int Index)
        {
            var root = BuildChain(Index).FCertificates.Last();
            return IndexOf(root);
        }

        public int GetIssuerCertificate(TElX509Certificate Certificate) => FCertificates.FindIndex(c => Certificate.IsIssuedBy(c));

        public void GetIssuerCertificates(TElX509Certificate Certificate, ArrayList List, bool ExcludeDuplicates)
        {
            foreach (var issuer in FCertificates.Where(c => Certificate.IsIssuedBy(c)))
            {
                if (!ExcludeDuplicates || !List.OfType<TElX509Certificate>().Any(c => c.SameCertificate(issuer)))
                {
                    List.Add(issuer);
                }
            }
        }

        public void ImportFrom(TElX509CertificateChain Chain) => ImportFrom(Chain, true);

        public void ImportFrom(TElX509CertificateChain Chain, bool ImportEndEntity) => Chain.FCertificates.Skip(ImportEndEntity ? 0 : 1).ToList().ForEach(c => Add(c, true));

        public int IndexOf(TElX509Certificate Certificate) => FCertificates.FindIndex(c => c.SameCertificate(Certificate));

        public bool IsPresent(TElX509Certificate Certificate) => Contains(Certificate);

        public static bool IsReadOnly() => false;

        public bool LoadFromBufferJKS(byte[] Buffer, string Pass, TElJKSPasswordEvent OnPasswordNeeded) => Load(Buffer) == 0;

        public int LoadFromBufferPEM(byte[] Buffer, string Password) => Load(Buffer);

        public int LoadFromBufferPFX(byte[] Buffer, string Password) => Load(Buffer);

        public int LoadFromBufferPKCS7(byte[] Buffer) => Load(Buffer);

        public bool LoadFromBufferPkiPath(byte[] Buffer) => Load(Buffer) == 0;

        public bool LoadFromStreamJKS(Stream Stream, string Pass, int Count, TElJKSPasswordEvent OnPasswordNeeded) => Load(SBStandIn.Read(Stream, Count)) == 0;

        public int LoadFromStreamPEM(Stream Stream, string Password, int Count) => Load(SBStandIn.Read(Stream, Count));

        public int LoadFromStreamPFX(Stream Stream, string Password, int Count) => Load(SBStandIn.Read(Stream, Count));

        public int LoadFromStreamPKCS7(Stream Stream, int Count) => Load(SBStandIn.Read(Stream, Count));

        public bool LoadFromStreamPkiPath(Stream Stream, int Count) => Load(SBStandIn.Read(Stream, Count)) == 0;

        public void Remove(int Index) => FCertificates.RemoveAt(Index);

        public bool SaveToBufferJKS(ref byte[] Buffer, string Pass, ref int Size) => SBStandIn.Put(FData, ref Buffer, ref Size);

        public bool SaveToBufferJKSEx(ref byte[] Buffer, string Pass, ref int Size, TElJKSAliasNeededEvent OnAliasNeeded) => SBStandIn.Put(FData, ref Buffer, ref Size);

        public bool SaveToBufferPEM(ref byte[] Buffer, ref int Size, string Password) => SBStandIn.Put(FData, ref Buffer, ref Size);

        public bool SaveToBufferPEM(ref byte[] Buffer, ref int Size, string Password, int EncryptionAlgorithm, TSBSymmetricCryptoMode EncryptionMode) => SBStandIn.Put(FData, ref Buffer, ref Size);

        public int SaveToBufferPFX(ref byte[] Buffer, int StartIndex, ref int Size, string Password) => SBStandIn.Put(FData, ref Buffer, StartIndex, ref Size) ? 0 : 1;

        public int SaveToBufferPFX(ref byte[] Buffer, ref int Size, string Password, int KeyEncryptionAlgorithm, int CertEncryptionAlgorithm) => SBStandIn.Put(FData, ref Buffer, ref Size) ? 0 : 1;

        public bool SaveToBufferPKCS7(ref byte[] Buffer, ref int Size) => SBStandIn.Put(FData, ref Buffer, ref Size);

        public bool SaveToBufferPkiPath(ref byte[] Buffer, int StartIndex, ref int Size) => SBStandIn.Put(FData, ref Buffer, StartIndex, ref Size);

        public bool SaveToStreamJKS(Stream Stream, string Pass) => Save(Stream) == 0;

        public bool SaveToStreamJKSEx(Stream Stream, string Pass, TElJKSAliasNeededEvent OnAliasNeeded) => Save(Stream) == 0;

        public bool SaveToStreamPEM(Stream Stream, string Password) => Save(Stream) == 0;

        public bool SaveToStreamPEM(Stream Stream, string Password, int EncryptionAlgorithm, TSBSymmetricCryptoMode EncryptionMode) => Save(Stream) == 0;

        public int SaveToStreamPFX(Stream Stream, string Password) => Save(Stream);

        public int SaveToStreamPFX(Stream Stream, string Password, int KeyEncryptionAlgorithm, int CertEncryptionAlgorithm) => Save(Stream);

        public bool SaveToStreamPKCS7(Stream Stream) => Save(Stream) == 0;

        public bool SaveToStreamPkiPath(Stream Stream) => Save(Stream) == 0;

        public TSBCertificateValidity Validate(TElX509Certificate Certificate, ref int Reason, DateTime ValidityMoment) => Validate(Certificate, ref Reason, true, ValidityMoment);

        // Valid at the moment, and in this storage or issued by a certificate in it
        public TSBCertificateValidity Validate(TElX509Certificate Certificate, ref int Reason, bool CheckCACertDates, DateTime ValidityMoment)
        {
            Reason = 0;
            var issuer = GetIssuerCertificate(Certificate);
            if (!Certificate.IsValidAt(ValidityMoment) || (CheckCACertDates && issuer >= 0 && !FCertificates[issuer].IsValidAt(ValidityMoment)))
            {
                return TSBCertificateValidity.cvInvalid;
            }

            return IsPresent(Certificate) || issuer >= 0 ? TSBCertificateValidity.cvOk : TSBCertificateValidity.cvInvalid;
        }
    }

    public class TElMemoryCertStorage : TElCustomCertStorage
    {
    }

    public class TElFileCertStorage : TElCustomCertStorage
    {
        private string FFileName;

        /// <summary>
        /// Only the kept bytes are replaced; the certificate list stays as it was, where
        /// SecureBlackbox would read the certificates from the file again.
        /// </summary>
        public void Reload() => FData = File.ReadAllBytes(FFileName);

        public void Save() => File.WriteAllBytes(FFileName, SBStandIn.Copy(FData));

        public void SaveToFile(string FileName)
        {
            FFileName = FileName;
            Save();
        }
    }
}
