// Stand-in for EldoS SecureBlackbox (SBCRL: certificate revocation lists), which no package registry serves.
// Plain: a list keeps the revoked serial numbers that it is given and the bytes it was loaded from.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SBTypes;
using SBX509;

namespace SBCRL
{
    public class TElRevocationItem
    {
        internal byte[] FSerialNumber;
        internal DateTime FRevocationDate;
    }

    public class TElAbstractCRL
    {
        internal byte[] FData;
    }

    public class TElRawCRL : TElAbstractCRL
    {
    }

    public class TElCertificateRevocationList : TElAbstractCRL
    {
        private List<TElRevocationItem> FItems = new List<TElRevocationItem>();

        public int Add(byte[] SerialNumber)
        {
            FItems.Add(new TElRevocationItem { FSerialNumber = SerialNumber, FRevocationDate = DateTime.UtcNow });
            return FItems.Count - 1;
        }

        public int Add(TElX509Certificate Certificate) => Add(Certificate.WriteSerialNumber());

        public void Assign(TElAbstractCRL Source)
        {
            FData = SBStandIn.Copy(Source.FData);
            FItems = (Source as TElCertificateRevocationList)?.FItems.ToList() ?? new List<TElRevocationItem>();
        }

        public void Clear()
        {
            FItems.Clear();
            FData = null;
        }

        public TElAbstractCRL Clone()
        {
            var clone = new TElCertificateRevocationList();
            clone.Assign(this);
            return clone;
        }

        public static int DetectCRLFileFormat(byte[] Buffer) => SBStandIn.DetectFormat(Buffer);

        public static int DetectCRLFileFormat(Stream Stream) => SBStandIn.DetectFormat(SBStandIn.Read(Stream, 0));

        public static int DetectCRLFileFormat(string FileName) => SBStandIn.DetectFormat(File.ReadAllBytes(FileName));

        public TElRevocationItem GetCertItem(TElX509Certificate Certificate) => FItems.ElementAtOrDefault(IndexOf(Certificate));

        public TElRevocationItem GetItems(int Index) => FItems[Index];

        public DateTime GetRevocationDates(int Index) => FItems[Index].FRevocationDate;

        public byte[] GetSerialNumbers(int Index) => FItems[Index].FSerialNumber;

        public int IndexOf(TElX509Certificate Certificate) => FItems.FindIndex(i => SBStandIn.Same(i.FSerialNumber, Certificate.WriteSerialNumber()));

        public bool IsPresent(TElX509Certificate Certificate) => IndexOf(Certificate) >= 0;

        public int LoadFromBuffer(byte[] Buffer, int StartIndex, int Size)
        {
            // Only the bytes are kept and no revocation items are read from them, so IsPresent and
            // IndexOf see only the serials passed to Add, whereas SecureBlackbox parses the loaded
            // CRL into its entries.
            FData = SBStandIn.Part(Buffer, StartIndex, Size);
            return 0;
        }

        public int LoadFromStream(Stream Stream, int Count)
        {
            FData = SBStandIn.Read(Stream, Count);
            return 0;
        }

        public bool Remove(TElX509Certificate Certificate) => Remove(IndexOf(Certificate));

        public bool Remove(int Index)
        {
            if (Index < 0 || Index >= FItems.Count)
            {
                return false;
            }

            FItems.RemoveAt(Index);
            return true;
        }
    }

    public class TElCRLObjectFactory
    {
        public TElAbstractCRL CreateDefaultCRLObject() => new TElCertificateRevocationList();

        public TElRawCRL CreateRawCRLObject() => new TElRawCRL();

        public TElCertificateRevocationList CreateStandardCRLObject() => new TElCertificateRevocationList();
    }
}
