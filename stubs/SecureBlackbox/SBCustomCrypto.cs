// Stand-in for EldoS SecureBlackbox (SBCustomCrypto: key material), which no package registry serves.
// Plain: key material keeps its public and secret parts as it is given them; generating makes a .NET key.
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using SBAlgorithmIdentifier;
using SBCryptoProv;
using SBTypes;

namespace SBCustomCrypto
{
    public class TElKeyMaterial
    {
        internal byte[] FPublic;
        internal byte[] FSecret;
        internal byte[] FParameters;
        internal TElCustomCryptoKey FCryptoKey;

        public void Assign(TElKeyMaterial Source)
        {
            FPublic = Source.FPublic;
            FSecret = Source.FSecret;
            FParameters = Source.FParameters;
            FCryptoKey = Source.FCryptoKey;
        }

        public void AssignCryptoKey(TElCustomCryptoKey Key) => FCryptoKey = Key;

        public TElKeyMaterial Clone() => (TElKeyMaterial)MemberwiseClone();

        // A new RSA key pair of that size, its public and private parts as .NET key blobs
        public virtual void Generate(int Bits)
        {
            using (var rsa = new RSACryptoServiceProvider(Bits))
            {
                FPublic = rsa.ExportCspBlob(false);
                FSecret = rsa.ExportCspBlob(true);
            }
        }

        public void Invalidate()
        {
            FPublic = null;
            FSecret = null;
        }

        // Nothing is held by a device here: the key already lives in this object
        public void Persistentiate()
        {
        }

        public void Load(Stream Stream, int Count) => FSecret = SBStandIn.Read(Stream, Count);

        public void Save(Stream Stream) => SBStandIn.Write(Stream, FSecret);
    }

    public class TElKeyMaterialStorage
    {
        private readonly List<TElKeyMaterial> FKeys = new List<TElKeyMaterial>();

        public void Add(TElKeyMaterial Key) => FKeys.Add(Key);

        public void Clear() => FKeys.Clear();

        public TElKeyMaterial GetKeys(int Index) => FKeys[Index];

        public void ImportFrom(TElKeyMaterialStorage KeyStorage) => FKeys.AddRange(KeyStorage.FKeys);

        public void Remove(int Index) => FKeys.RemoveAt(Index);
    }
}

namespace SBAlgorithmIdentifier
{
    public class TElAlgorithmIdentifier
    {
        internal byte[] FParameters;
    }
}
