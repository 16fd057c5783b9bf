/*
 * Exposes TElWinCertStorage operations as awaitable extension methods: each one runs the matching
 * synchronous call on a thread-pool thread via Task.Run and passes its arguments through
 * unchanged. Void calls become Task, and calls that return a value become Task<T> carrying that
 * value. An exception thrown by the wrapped call is held in the returned task and rethrown on
 * await, not when the method is called. The wrappers add no locking or ordering, so separate tasks
 * on one storage object may run its methods at the same time and in any order.
 */
using System;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

using SBUtils;

using System.Collections.Generic;

#region Used namespaces

using SBX509;
using SBCustomCertStorage;
using SBStringList;


#endregion
namespace SBWinCertStorage.Async
{
    #pragma warning disable 1591

    /// <summary>
    /// The methods are extension methods, so a call such as storage.AddAsync(cert, true) binds here
    /// whenever this namespace is imported.
    /// </summary>
    public static class TElWinCertStorage_AsyncExtensions
    {
        /// <summary>
        /// The cast makes the compiler pick Add from the members of TElCustomCertStorage rather
        /// than from TElWinCertStorage's own Add overloads.
        /// </summary>
        public static Task AddAsync(this TElWinCertStorage obj, SBX509.TElX509Certificate Certificate, Boolean CopyPrivateKey)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                ((SBCustomCertStorage.TElCustomCertStorage)obj).Add(Certificate, CopyPrivateKey);
            });
        }

        /// <summary>
        /// Only the parameter list separates this overload from the next one. Here the bool comes
        /// before StoreName, which selects the key-binding form of Add.
        /// </summary>
        public static Task AddAsync(this TElWinCertStorage obj, SBX509.TElX509Certificate Certificate, Boolean BindToExistingPrivateKey, string StoreName, string PrivateKeyContainerName)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                obj.Add(Certificate, BindToExistingPrivateKey, StoreName, PrivateKeyContainerName);
            });
        }

        public static Task AddAsync(this TElWinCertStorage obj, SBX509.TElX509Certificate Certificate, string StoreName, Boolean CopyPrivateKey, Boolean Exportable, Boolean Protected)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                obj.Add(Certificate, StoreName, CopyPrivateKey, Exportable, Protected);
            });
        }

        public static Task CreateStoreAsync(this TElWinCertStorage obj, string StoreName)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                obj.CreateStore(StoreName);
            });
        }

        public static Task DeleteKeyContainerAsync(this TElWinCertStorage obj, string ContainerName)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                obj.DeleteKeyContainer(ContainerName);
            });
        }

        public static Task DeleteStoreAsync(this TElWinCertStorage obj, string StoreName)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                obj.DeleteStore(StoreName);
            });
        }

        /// <summary>
        /// obj is never used. The static method is called, so the result does not depend on the
        /// instance, and a null receiver reaches the lambda without being dereferenced. Stores is
        /// filled on the pool thread, so read it only after the task completes.
        /// </summary>
        public static Task GetAvailablePhysicalStoresAsync(this TElWinCertStorage obj, string SystemStore, SBStringList.TElStringList Stores, TSBStorageAccessType AccessType)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                TElWinCertStorage.GetAvailablePhysicalStores(SystemStore, Stores, AccessType);
            });
        }

        /// <summary>
        /// As above, obj is ignored. Stores is written by a background thread until the task
        /// finishes.
        /// </summary>
        public static Task GetAvailableStoresAsync(this TElWinCertStorage obj, SBStringList.TElStringList Stores, TSBStorageAccessType AccessType)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                TElWinCertStorage.GetAvailableStores(Stores, AccessType);
            });
        }

        /// <summary>
        /// The certificate at Index is returned through the task. The cast again selects the
        /// TElCustomCertStorage member.
        /// </summary>
        public static Task<SBX509.TElX509Certificate> GetCertificatesAsync(this TElWinCertStorage obj, int Index)
        {
            return System.Threading.Tasks.Task.Run<SBX509.TElX509Certificate>(() =>
            {
                return ((SBCustomCertStorage.TElCustomCertStorage)obj).GetCertificates(Index);
            });
        }

        /// <summary>
        /// The static lookup is run on the pool, and the receiver is not used.
        /// </summary>
        public static Task<string> GetStoreFriendlyNameAsync(this TElWinCertStorage obj, string StoreName)
        {
            return System.Threading.Tasks.Task.Run<string>(() =>
            {
                return TElWinCertStorage.GetStoreFriendlyName(StoreName);
            });
        }

        /// <summary>
        /// Owner is passed to the static ImportWizard unchanged, and obj plays no part.
        /// </summary>
        public static Task<bool> ImportWizardAsync(this TElWinCertStorage obj, IntPtr Owner)
        {
            return System.Threading.Tasks.Task.Run<bool>(() =>
            {
                return TElWinCertStorage.ImportWizard(Owner);
            });
        }

        /// <summary>
        /// Of the three overloads, this one returns a new array. The other two fill a list supplied
        /// by the caller, which must not be read until the task ends.
        /// </summary>
        public static Task<string[]> ListKeyContainersAsync(this TElWinCertStorage obj)
        {
            return System.Threading.Tasks.Task.Run<string[]>(() =>
            {
                return obj.ListKeyContainers();
            });
        }

        public static Task ListKeyContainersAsync(this TElWinCertStorage obj, SBStringList.TElStringList List)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                obj.ListKeyContainers(List);
            });
        }

        public static Task ListKeyContainersAsync(this TElWinCertStorage obj, SBStringList.TElStringList List, TSBStorageProviderType ProvType)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                obj.ListKeyContainers(List, ProvType);
            });
        }

        /// <summary>
        /// Nothing orders this task before later tasks, so await it before starting reads that
        /// depend on the preloaded state.
        /// </summary>
        public static Task PreloadCertificatesAsync(this TElWinCertStorage obj)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                obj.PreloadCertificates();
            });
        }

        /// <summary>
        /// The same ordering rule applies: await the refresh before starting dependent calls.
        /// </summary>
        public static Task RefreshAsync(this TElWinCertStorage obj)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                obj.Refresh();
            });
        }

        /// <summary>
        /// The cast selects Remove as declared on TElCustomCertStorage.
        /// </summary>
        public static Task RemoveAsync(this TElWinCertStorage obj, int Index)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                ((SBCustomCertStorage.TElCustomCertStorage)obj).Remove(Index);
            });
        }

        /// <summary>
        /// The task yields Select's bool result, and SelectedList is passed through unchanged.
        /// </summary>
        public static Task<bool> SelectAsync(this TElWinCertStorage obj, IntPtr Owner, SBCustomCertStorage.TElCustomCertStorage SelectedList)
        {
            return System.Threading.Tasks.Task.Run<bool>(() =>
            {
                return obj.Select(Owner, SelectedList);
            });
        }

    }

    #pragma warning restore 1591

}
