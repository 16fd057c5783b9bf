// Stand-in for EldoS SecureBlackbox (SBWinCertStorage: the Windows system certificate stores), which no
// package registry serves. Plain: the system stores are kept in this process, by name, with their key containers.
using System;
using System.Collections.Generic;
using System.Linq;
using SBCustomCertStorage;
using SBStringList;
using SBX509;

namespace SBWinCertStorage
{
    public enum TSBStorageAccessType
    {
        satCurrentUser,
        satLocalMachine
    }

    public enum TSBStorageProviderType
    {
        sptDefault,
        sptSmartCard
    }

    public class TElWinCertStorage : TElCustomCertStorage
    {
        private static readonly Dictionary<string, List<TElX509Certificate>> FSystemStores = new Dictionary<string, List<TElX509Certificate>>();
        private static readonly List<string> FKeyContainers = new List<string>();
        private readonly HashSet<string> FStoreNames = new HashSet<string>();

        private void AddToStore(TElX509Certificate Certificate, string StoreName, bool CopyPrivateKey)
        {
            CreateStore(StoreName);
            Add(Certificate, CopyPrivateKey);
            FSystemStores[StoreName].Add(FCertificates.Last());
        }

        public void Add(TElX509Certificate Certificate, bool BindToExistingPrivateKey, string StoreName, string PrivateKeyContainerName)
        {
            AddToStore(Certificate, StoreName, true);
            if (!FKeyContainers.Contains(PrivateKeyContainerName))
            {
                FKeyContainers.Add(PrivateKeyContainerName);
            }
        }

        public void Add(TElX509Certificate Certificate, string StoreName, bool CopyPrivateKey, bool Exportable, bool Protected) => AddToStore(Certificate, StoreName, CopyPrivateKey);

        public void CreateStore(string StoreName)
        {
            if (!FSystemStores.ContainsKey(StoreName))
            {
                FSystemStores[StoreName] = new List<TElX509Certificate>();
            }

            FStoreNames.Add(StoreName);
        }

        public void DeleteKeyContainer(string ContainerName) => FKeyContainers.Remove(ContainerName);

        public void DeleteStore(string StoreName)
        {
            FSystemStores.Remove(StoreName);
            FStoreNames.Remove(StoreName);
            Refresh();
        }

        public static void GetAvailablePhysicalStores(string SystemStore, TElStringList Stores, TSBStorageAccessType AccessType)
        {
            if (FSystemStores.ContainsKey(SystemStore))
            {
                Stores.Add(SystemStore);
            }
        }

        /// <summary>
        /// AccessType is ignored: every store made by any instance in this process is listed. The
        /// library instead asks Windows for the system stores of the current user or of the local
        /// machine.
        /// </summary>
        public static void GetAvailableStores(TElStringList Stores, TSBStorageAccessType AccessType) => Stores.AddRange(FSystemStores.Keys);

        public static string GetStoreFriendlyName(string StoreName) => StoreName;

        // The import wizard is a Windows dialog: nothing is imported here
        public static bool ImportWizard(IntPtr Owner) => false;

        public string[] ListKeyContainers() => FKeyContainers.ToArray();

        public void ListKeyContainers(TElStringList List) => List.AddRange(FKeyContainers);

        /// <summary>
        /// ProvType is ignored and all recorded container names are listed, while the library lists
        /// only the containers of the chosen provider type.
        /// </summary>
        public void ListKeyContainers(TElStringList List, TSBStorageProviderType ProvType) => ListKeyContainers(List);

        public void PreloadCertificates() => Refresh();

        // Reads again the certificates of the stores this storage opened
        public void Refresh()
        {
            FCertificates.Clear();
            FCertificates.AddRange(FStoreNames.Where(FSystemStores.ContainsKey).SelectMany(n => FSystemStores[n]));
        }

        // Selection is a Windows dialog: all certificates of this storage are handed on
        public bool Select(IntPtr Owner, TElCustomCertStorage SelectedList)
        {
            ExportTo(SelectedList);
            return FCertificates.Count > 0;
        }
    }
}

namespace SBStringList
{
    public class TElStringList : List<string>
    {
    }
}
