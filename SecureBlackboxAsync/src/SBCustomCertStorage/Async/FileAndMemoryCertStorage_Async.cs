using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SBCustomCertStorage;
using SBConstants;

#region Compatibility
using SBX509;
using SBTypes;
#endregion

namespace SBCustomCertStorage.Async
{
	/// <summary>
	/// 
	///   A set of extension methods for the TElFileCertStorage class.
	/// </summary>
	public static class TElFileCertStorage_AsyncExtensions
	{
		/// <summary>
		/// 
		///   Asynchronous wrapper for the <see cref="SBCustomCertStorage.TElCustomCertStorage.Add">Add</see> method. This method is semantically similar to
		///   the base method, but does not block execution while it is performed.
		/// 
		/// <para>
		///   For a more detailed description of the semantics of the wrapped method please refer to synchronous method <see cref="SBCustomCertStorage.TElCustomCertStorage.Add">Add</see> itself.
		/// </para>
		/// </summary>
		/// 
		/// <param name="obj">Method parameter.</param>
		/// <param name="X509Certificate">Method parameter.</param>
		/// <param name="CopyPrivateKey">Method parameter.</param>
		public static Task AddAsync(this SBCustomCertStorage.TElFileCertStorage obj, SBX509.TElX509Certificate X509Certificate, bool CopyPrivateKey)
		{
			// Task.Run queues Add on the thread pool and returns at once. An exception from Add,
			// including one caused by a null obj, faults the returned task instead of throwing
			// here, so it surfaces only when the task is awaited.
			return Task.Run(() => obj.Add(X509Certificate, CopyPrivateKey));
		}

		/// <summary>
		/// 
		///   Asynchronous wrapper for the <see cref="SBCustomCertStorage.TElCustomCertStorage.Clear">Clear</see> method. This method is semantically similar to
		///   the base method, but does not block execution while it is performed.
		/// 
		/// <para>
		///   For a more detailed description of the semantics of the wrapped method please refer to synchronous method <see cref="SBCustomCertStorage.TElCustomCertStorage.Clear">Clear</see> itself.
		/// </para>
		/// </summary>
		/// 
		/// <param name="obj">Method parameter.</param>
		public static Task ClearAsync(this SBCustomCertStorage.TElFileCertStorage obj)
		{
			// No lock is taken. Starting this while another wrapper on the same obj is still
			// running lets both touch the storage at once, so await each task before starting the
			// next.
			return Task.Run(() => obj.Clear());
		}

		/// <summary>
		/// 
		///   Asynchronous wrapper for the <see cref="SBCustomCertStorage.TElCustomCertStorage.GetCertificates">GetCertificates</see> method. This method is semantically similar to
		///   the base method, but does not block execution while it is performed.
		/// 
		/// <para>
		///   For a more detailed description of the semantics of the wrapped method please refer to synchronous method <see cref="SBCustomCertStorage.TElCustomCertStorage.GetCertificates">GetCertificates</see> itself.
		/// </para>
		/// </summary>
		/// 
		/// <param name="obj">Method parameter.</param>
		/// <param name="Index">Method parameter.</param>
		public static Task<SBX509.TElX509Certificate> GetCertificatesAsync(this SBCustomCertStorage.TElFileCertStorage obj, int Index)
		{
			// GetCertificates sees Index only when the task runs, not at call time. An Add, Remove
			// or Clear still pending on the same storage can change which certificate the index
			// names.
			return Task.Run<SBX509.TElX509Certificate>(() => obj.GetCertificates(Index));
		}

		/// <summary>
		/// 
		///   Asynchronous wrapper for the <see cref="SBCustomCertStorage.TElFileCertStorage.Reload">Reload</see> method. This method is semantically similar to
		///   the base method, but does not block execution while it is performed.
		/// 
		/// <para>
		///   For a more detailed description of the semantics of the wrapped method please refer to synchronous method <see cref="SBCustomCertStorage.TElFileCertStorage.Reload">Reload</see> itself.
		/// </para>
		/// </summary>
		/// 
		/// <param name="obj">Method parameter.</param>
		public static Task ReloadAsync(this SBCustomCertStorage.TElFileCertStorage obj)
		{
			// Reload runs on a pool thread. Await it before calling other wrappers on this obj so
			// that their work does not overlap it.
			return Task.Run(() => obj.Reload());
		}

		/// <summary>
		/// 
		///   Asynchronous wrapper for the <see cref="SBCustomCertStorage.TElCustomCertStorage.Remove">Remove</see> method. This method is semantically similar to
		///   the base method, but does not block execution while it is performed.
		/// 
		/// <para>
		///   For a more detailed description of the semantics of the wrapped method please refer to synchronous method <see cref="SBCustomCertStorage.TElCustomCertStorage.Remove">Remove</see> itself.
		/// </para>
		/// </summary>
		/// 
		/// <param name="obj">Method parameter.</param>
		/// <param name="Index">Method parameter.</param>
		public static Task RemoveAsync(this SBCustomCertStorage.TElFileCertStorage obj, int Index)
		{
			// Indexes are resolved when the task runs. Removing several entries with concurrent
			// calls can shift later indexes before they are applied, so await each removal in
			// turn.
			return Task.Run(() => obj.Remove(Index));
		}

		/// <summary>
		/// 
		///   Asynchronous wrapper for the <see cref="SBCustomCertStorage.TElFileCertStorage.Save">Save</see> method. This method is semantically similar to
		///   the base method, but does not block execution while it is performed.
		/// 
		/// <para>
		///   For a more detailed description of the semantics of the wrapped method please refer to synchronous method <see cref="SBCustomCertStorage.TElFileCertStorage.Save">Save</see> itself.
		/// </para>
		/// </summary>
		/// 
		/// <param name="obj">Method parameter.</param>
		public static Task SaveAsync(this SBCustomCertStorage.TElFileCertStorage obj)
		{
			// Save starts without waiting for earlier wrappers on obj. Await any pending Add,
			// Remove or Clear first, or their changes may not be in place when it runs.
			return Task.Run(() => obj.Save());
		}

		/// <summary>
		/// 
		///   Asynchronous wrapper for the <see cref="SBCustomCertStorage.TElFileCertStorage.SaveToFile">SaveToFile</see> method. This method is semantically similar to
		///   the base method, but does not block execution while it is performed.
		/// 
		/// <para>
		///   For a more detailed description of the semantics of the wrapped method please refer to synchronous method <see cref="SBCustomCertStorage.TElFileCertStorage.SaveToFile">SaveToFile</see> itself.
		/// </para>
		/// </summary>
		/// 
		/// <param name="obj">Method parameter.</param>
		/// <param name="FileName">Method parameter.</param>
		public static Task SaveToFileAsync(this SBCustomCertStorage.TElFileCertStorage obj, string FileName)
		{
			// FileName is captured as the string passed now. A failure from SaveToFile arrives as
			// a faulted task, so await it to learn whether the call succeeded.
			return Task.Run(() => obj.SaveToFile(FileName));
		}

		/// <summary>
		/// 
		///   Asynchronous wrapper for the <see cref="SBCustomCertStorage.TElCustomCertStorage.Validate">Validate</see> method. This method is semantically similar to
		///   the base method, but does not block execution while it is performed.
		/// 
		/// <para>
		///   For a more detailed description of the semantics of the wrapped method please refer to synchronous method <see cref="SBCustomCertStorage.TElCustomCertStorage.Validate">Validate</see> itself.
		/// </para>
		/// </summary>
		/// 
		/// <param name="obj">Method parameter.</param>
		/// <param name="Certificate">Method parameter.</param>
		/// <param name="Reason">Method parameter.</param>
		/// <param name="CheckCACertDates">Method parameter.</param>
		/// <param name="ValidityMoment">Method parameter.</param>
		public static Task<SBX509.TSBCertificateValidity> ValidateAsync(this SBCustomCertStorage.TElFileCertStorage obj, SBX509.TElX509Certificate Certificate, SBTypes.ByRefParam<int> Reason, bool CheckCACertDates, DateTime ValidityMoment)
		{
			// The lambda captures the Reason object, not its value. Validate writes its reason
			// code into Reason.m_Value on a pool thread, so read it only after the task completes.
			// Keep the same ByRefParam instance and do not share it between concurrent calls, or
			// one call's result can overwrite another's.
			return Task.Run<SBX509.TSBCertificateValidity>(() => obj.Validate(Certificate, ref Reason.m_Value, CheckCACertDates, ValidityMoment));
		}
	}

	/// <summary>
	/// 
	///   A set of extension methods for the TElMemoryCertStorage class.
	/// </summary>
	public static class TElMemoryCertStorage_AsyncExtensions
	{
		/// <summary>
		/// 
		///   Asynchronous wrapper for the <see cref="SBCustomCertStorage.TElCustomCertStorage.Add">Add</see> method. This method is semantically similar to
		///   the base method, but does not block execution while it is performed.
		/// 
		/// <para>
		///   For a more detailed description of the semantics of the wrapped method please refer to synchronous method <see cref="SBCustomCertStorage.TElCustomCertStorage.Add">Add</see> itself.
		/// </para>
		/// </summary>
		/// 
		/// <param name="obj">Method parameter.</param>
		/// <param name="X509Certificate">Method parameter.</param>
		/// <param name="CopyPrivateKey">Method parameter.</param>
		public static Task AddAsync(this SBCustomCertStorage.TElMemoryCertStorage obj, SBX509.TElX509Certificate X509Certificate, bool CopyPrivateKey)
		{
			// This behaves like the file storage overload. Exceptions, including one from a null
			// obj, are held in the returned task, and concurrent calls on one storage are not
			// serialized.
			return Task.Run(() => obj.Add(X509Certificate, CopyPrivateKey));
		}

		/// <summary>
		/// 
		///   Asynchronous wrapper for the <see cref="SBCustomCertStorage.TElCustomCertStorage.GetCertificates">GetCertificates</see> method. This method is semantically similar to
		///   the base method, but does not block execution while it is performed.
		/// 
		/// <para>
		///   For a more detailed description of the semantics of the wrapped method please refer to synchronous method <see cref="SBCustomCertStorage.TElCustomCertStorage.GetCertificates">GetCertificates</see> itself.
		/// </para>
		/// </summary>
		/// 
		/// <param name="obj">Method parameter.</param>
		/// <param name="Index">Method parameter.</param>
		public static Task<SBX509.TElX509Certificate> GetCertificatesAsync(this SBCustomCertStorage.TElMemoryCertStorage obj, int Index)
		{
			// The certificate comes back as the task result. Index is used only when the task
			// runs, so pending changes to the storage affect which entry is returned.
			return Task.Run<SBX509.TElX509Certificate>(() => obj.GetCertificates(Index));
		}

		/// <summary>
		/// 
		///   Asynchronous wrapper for the <see cref="SBCustomCertStorage.TElCustomCertStorage.Remove">Remove</see> method. This method is semantically similar to
		///   the base method, but does not block execution while it is performed.
		/// 
		/// <para>
		///   For a more detailed description of the semantics of the wrapped method please refer to synchronous method <see cref="SBCustomCertStorage.TElCustomCertStorage.Remove">Remove</see> itself.
		/// </para>
		/// </summary>
		/// 
		/// <param name="obj">Method parameter.</param>
		/// <param name="Index">Method parameter.</param>
		public static Task RemoveAsync(this SBCustomCertStorage.TElMemoryCertStorage obj, int Index)
		{
			// Index is applied when the task runs. Await the task before relying on the remaining
			// indexes, or the entry may still be present.
			return Task.Run(() => obj.Remove(Index));
		}
	}
}
