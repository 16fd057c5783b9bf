using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.IO;
using SBCustomCrypto;
using SBConstants;

#region Compatibility
using SBCryptoProv;
#endregion

namespace SBCustomCrypto.Async
{
	/// <summary>
	/// 
	///   A set of extension methods for the TElKeyMaterial class.
	/// </summary>
	public static class TElKeyMaterial_AsyncExtensions
	{
		/// <summary>
		/// 
		///   Asynchronous wrapper for the <see cref="SBCustomCrypto.TElKeyMaterial.Assign">Assign</see> method. This method is semantically similar to
		///   the base method, but does not block execution while it is performed.
		/// 
		/// <para>
		///   For a more detailed description of the semantics of the wrapped method please refer to synchronous method <see cref="SBCustomCrypto.TElKeyMaterial.Assign">Assign</see> itself.
		/// </para>
		/// </summary>
		/// 
		/// <param name="obj">Method parameter.</param>
		/// <param name="Source">Method parameter.</param>
		public static Task AssignAsync(this SBCustomCrypto.TElKeyMaterial obj, SBCustomCrypto.TElKeyMaterial Source)
		{
			// Source is read on a pool thread while the task runs. Changing or releasing it before
			// the task completes can race with Assign.
			return Task.Run(() => obj.Assign(Source));
		}

		/// <summary>
		/// 
		///   Asynchronous wrapper for the <see cref="SBCustomCrypto.TElKeyMaterial.AssignCryptoKey">AssignCryptoKey</see> method. This method is semantically similar to
		///   the base method, but does not block execution while it is performed.
		/// 
		/// <para>
		///   For a more detailed description of the semantics of the wrapped method please refer to synchronous method <see cref="SBCustomCrypto.TElKeyMaterial.AssignCryptoKey">AssignCryptoKey</see> itself.
		/// </para>
		/// </summary>
		/// 
		/// <param name="obj">Method parameter.</param>
		/// <param name="Key">Method parameter.</param>
		public static Task AssignCryptoKeyAsync(this SBCustomCrypto.TElKeyMaterial obj, SBCryptoProv.TElCustomCryptoKey Key)
		{
			// Key is captured by reference, so it must stay usable until the task completes. An
			// exception from AssignCryptoKey faults the returned task rather than throwing here.
			return Task.Run(() => obj.AssignCryptoKey(Key));
		}

		/// <summary>
		/// 
		///   Asynchronous wrapper for the <see cref="SBCustomCrypto.TElKeyMaterial.Clone">Clone</see> method. This method is semantically similar to
		///   the base method, but does not block execution while it is performed.
		/// 
		/// <para>
		///   For a more detailed description of the semantics of the wrapped method please refer to synchronous method <see cref="SBCustomCrypto.TElKeyMaterial.Clone">Clone</see> itself.
		/// </para>
		/// </summary>
		/// 
		/// <param name="obj">Method parameter.</param>
		public static Task<SBCustomCrypto.TElKeyMaterial> CloneAsync(this SBCustomCrypto.TElKeyMaterial obj)
		{
			// The new object comes back as the task result. obj is read on a pool thread, so avoid
			// changing it through other wrappers until the task has finished.
			return Task.Run<SBCustomCrypto.TElKeyMaterial>(() => obj.Clone());
		}

		/// <summary>
		/// 
		///   Asynchronous wrapper for the <see cref="SBCustomCrypto.TElKeyMaterial.Generate">Generate</see> method. This method is semantically similar to
		///   the base method, but does not block execution while it is performed.
		/// 
		/// <para>
		///   For a more detailed description of the semantics of the wrapped method please refer to synchronous method <see cref="SBCustomCrypto.TElKeyMaterial.Generate">Generate</see> itself.
		/// </para>
		/// </summary>
		/// 
		/// <param name="obj">Method parameter.</param>
		/// <param name="Bits">Method parameter.</param>
		public static Task GenerateAsync(this SBCustomCrypto.TElKeyMaterial obj, int Bits)
		{
			// Bits is forwarded as given and checked only inside Generate. An unacceptable value
			// faults the task, and the error appears only when the task is awaited.
			return Task.Run(() => obj.Generate(Bits));
		}

		/// <summary>
		/// 
		///   Asynchronous wrapper for the <see cref="SBCustomCrypto.TElKeyMaterial.Invalidate">Invalidate</see> method. This method is semantically similar to
		///   the base method, but does not block execution while it is performed.
		/// 
		/// <para>
		///   For a more detailed description of the semantics of the wrapped method please refer to synchronous method <see cref="SBCustomCrypto.TElKeyMaterial.Invalidate">Invalidate</see> itself.
		/// </para>
		/// </summary>
		/// 
		/// <param name="obj">Method parameter.</param>
		public static Task InvalidateAsync(this SBCustomCrypto.TElKeyMaterial obj)
		{
			// Invalidate is not ordered against other wrappers on the same obj. Await earlier
			// tasks first, or it may run before or after them.
			return Task.Run(() => obj.Invalidate());
		}

		/// <summary>
		/// 
		///   Asynchronous wrapper for the <see cref="SBCustomCrypto.TElKeyMaterial.Load">Load</see> method. This method is semantically similar to
		///   the base method, but does not block execution while it is performed.
		/// 
		/// <para>
		///   For a more detailed description of the semantics of the wrapped method please refer to synchronous method <see cref="SBCustomCrypto.TElKeyMaterial.Load">Load</see> itself.
		/// </para>
		/// </summary>
		/// 
		/// <param name="obj">Method parameter.</param>
		/// <param name="Stream">Method parameter.</param>
		/// <param name="Count">Method parameter.</param>
		public static Task LoadAsync(this SBCustomCrypto.TElKeyMaterial obj, System.IO.Stream Stream, int Count)
		{
			// Load reads Stream on a pool thread, and Count is passed on unchanged. The caller
			// must not read, seek or dispose the stream until the task completes.
			return Task.Run(() => obj.Load(Stream, Count));
		}

		/// <summary>
		/// 
		///   Asynchronous wrapper for the <see cref="SBCustomCrypto.TElKeyMaterial.Persistentiate">Persistentiate</see> method. This method is semantically similar to
		///   the base method, but does not block execution while it is performed.
		/// 
		/// <para>
		///   For a more detailed description of the semantics of the wrapped method please refer to synchronous method <see cref="SBCustomCrypto.TElKeyMaterial.Persistentiate">Persistentiate</see> itself.
		/// </para>
		/// </summary>
		/// 
		/// <param name="obj">Method parameter.</param>
		public static Task PersistentiateAsync(this SBCustomCrypto.TElKeyMaterial obj)
		{
			// This runs without waiting for a pending GenerateAsync, LoadAsync or AssignAsync on
			// obj. Await those first so Persistentiate acts on the finished key material.
			return Task.Run(() => obj.Persistentiate());
		}

		/// <summary>
		/// 
		///   Asynchronous wrapper for the <see cref="SBCustomCrypto.TElKeyMaterial.Save">Save</see> method. This method is semantically similar to
		///   the base method, but does not block execution while it is performed.
		/// 
		/// <para>
		///   For a more detailed description of the semantics of the wrapped method please refer to synchronous method <see cref="SBCustomCrypto.TElKeyMaterial.Save">Save</see> itself.
		/// </para>
		/// </summary>
		/// 
		/// <param name="obj">Method parameter.</param>
		/// <param name="Stream">Method parameter.</param>
		public static Task SaveAsync(this SBCustomCrypto.TElKeyMaterial obj, System.IO.Stream Stream)
		{
			// Save writes to Stream from a pool thread. Keep the stream open and unused by other
			// code until the task completes.
			return Task.Run(() => obj.Save(Stream));
		}
	}

	/// <summary>
	/// 
	///   A set of extension methods for the TElKeyMaterialStorage class.
	/// </summary>
	public static class TElKeyMaterialStorage_AsyncExtensions
	{
		/// <summary>
		/// 
		///   Asynchronous wrapper for the <see cref="SBCustomCrypto.TElKeyMaterialStorage.Add">Add</see> method. This method is semantically similar to
		///   the base method, but does not block execution while it is performed.
		/// 
		/// <para>
		///   For a more detailed description of the semantics of the wrapped method please refer to synchronous method <see cref="SBCustomCrypto.TElKeyMaterialStorage.Add">Add</see> itself.
		/// </para>
		/// </summary>
		/// 
		/// <param name="obj">Method parameter.</param>
		/// <param name="Key">Method parameter.</param>
		public static Task AddAsync(this SBCustomCrypto.TElKeyMaterialStorage obj, SBCustomCrypto.TElKeyMaterial Key)
		{
			// Key is passed by reference and the task runs later. Whether Key is already in the
			// storage is known only after awaiting.
			return Task.Run(() => obj.Add(Key));
		}

		/// <summary>
		/// 
		///   Asynchronous wrapper for the <see cref="SBCustomCrypto.TElKeyMaterialStorage.Clear">Clear</see> method. This method is semantically similar to
		///   the base method, but does not block execution while it is performed.
		/// 
		/// <para>
		///   For a more detailed description of the semantics of the wrapped method please refer to synchronous method <see cref="SBCustomCrypto.TElKeyMaterialStorage.Clear">Clear</see> itself.
		/// </para>
		/// </summary>
		/// 
		/// <param name="obj">Method parameter.</param>
		public static Task ClearAsync(this SBCustomCrypto.TElKeyMaterialStorage obj)
		{
			// Clear is not ordered against other pending tasks on this storage. An Add started
			// before it may land either before or after the clear.
			return Task.Run(() => obj.Clear());
		}

		/// <summary>
		/// 
		///   Asynchronous wrapper for the <see cref="SBCustomCrypto.TElKeyMaterialStorage.GetKeys">GetKeys</see> method. This method is semantically similar to
		///   the base method, but does not block execution while it is performed.
		/// 
		/// <para>
		///   For a more detailed description of the semantics of the wrapped method please refer to synchronous method <see cref="SBCustomCrypto.TElKeyMaterialStorage.GetKeys">GetKeys</see> itself.
		/// </para>
		/// </summary>
		/// 
		/// <param name="obj">Method parameter.</param>
		/// <param name="Index">Method parameter.</param>
		public static Task<SBCustomCrypto.TElKeyMaterial> GetKeysAsync(this SBCustomCrypto.TElKeyMaterialStorage obj, int Index)
		{
			// Index is resolved when the task runs. A pending Add, Remove or Clear on the same
			// storage can change which key it refers to or put it out of range.
			return Task.Run<SBCustomCrypto.TElKeyMaterial>(() => obj.GetKeys(Index));
		}

		/// <summary>
		/// 
		///   Asynchronous wrapper for the <see cref="SBCustomCrypto.TElKeyMaterialStorage.ImportFrom">ImportFrom</see> method. This method is semantically similar to
		///   the base method, but does not block execution while it is performed.
		/// 
		/// <para>
		///   For a more detailed description of the semantics of the wrapped method please refer to synchronous method <see cref="SBCustomCrypto.TElKeyMaterialStorage.ImportFrom">ImportFrom</see> itself.
		/// </para>
		/// </summary>
		/// 
		/// <param name="obj">Method parameter.</param>
		/// <param name="KeyStorage">Method parameter.</param>
		public static Task ImportFromAsync(this SBCustomCrypto.TElKeyMaterialStorage obj, SBCustomCrypto.TElKeyMaterialStorage KeyStorage)
		{
			// KeyStorage is read on a pool thread. Do not change it, or obj, through other
			// wrappers until the import task completes.
			return Task.Run(() => obj.ImportFrom(KeyStorage));
		}

		/// <summary>
		/// 
		///   Asynchronous wrapper for the <see cref="SBCustomCrypto.TElKeyMaterialStorage.Remove">Remove</see> method. This method is semantically similar to
		///   the base method, but does not block execution while it is performed.
		/// 
		/// <para>
		///   For a more detailed description of the semantics of the wrapped method please refer to synchronous method <see cref="SBCustomCrypto.TElKeyMaterialStorage.Remove">Remove</see> itself.
		/// </para>
		/// </summary>
		/// 
		/// <param name="obj">Method parameter.</param>
		/// <param name="Index">Method parameter.</param>
		public static Task RemoveAsync(this SBCustomCrypto.TElKeyMaterialStorage obj, int Index)
		{
			// Concurrent removals can shift indexes before each one is applied. When removing
			// several keys by index, await each RemoveAsync in turn.
			return Task.Run(() => obj.Remove(Index));
		}
	}
}
