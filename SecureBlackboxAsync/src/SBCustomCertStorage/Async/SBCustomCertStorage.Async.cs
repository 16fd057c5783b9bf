using System;
using System.IO;
using System.Collections;
using System.Threading.Tasks;
using SBTypes;
using SBJKS;
using SBX509;
using SBSymmetricCrypto;

namespace SBCustomCertStorage.Async
{
  /// <summary>
  /// Each wrapper here only moves the synchronous storage call onto a thread-pool thread with
  /// Task.Run. It adds no locking of its own, so two wrappers started on the same storage without
  /// awaiting between them run at the same time, in no set order.
  /// </summary>
  public static class TElCustomCertStorage_AsyncExtensions
  {
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.Add(TElX509Certificate,bool)"/>.
    /// </summary>
    public static Task AddAsync(this TElCustomCertStorage obj, TElX509Certificate Certificate, bool CopyPrivateKey)
    {
      // The lambda captures obj and the arguments, so a null obj surfaces as an exception stored
      // in the returned task, raised on await rather than at this call. The same holds for every
      // wrapper below.
      return Task.Run(() => obj.Add(Certificate, CopyPrivateKey));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.BeginRead()"/>.
    /// </summary>
    public static Task BeginReadAsync(this TElCustomCertStorage obj)
    {
      // BeginRead and EndRead run as separate pool work items. Await this task before starting
      // work that is meant to fall between the pair, or that work may run before BeginRead does.
      return Task.Run(() => obj.BeginRead());
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.BuildChain(TElX509Certificate)"/>.
    /// </summary>
    public static Task<TElX509CertificateChain> BuildChainAsync(this TElCustomCertStorage obj, TElX509Certificate Certificate)
    {
      return Task.Run(() => obj.BuildChain(Certificate));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.BuildChain(Int32)"/>.
    /// </summary>
    public static Task<TElX509CertificateChain> BuildChainAsync(this TElCustomCertStorage obj, int ChainIndex)
    {
      return Task.Run(() => obj.BuildChain(ChainIndex));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.Clear()"/>.
    /// </summary>
    public static Task ClearAsync(this TElCustomCertStorage obj)
    {
      return Task.Run(() => obj.Clear());
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.Contains(TElX509Certificate)"/>.
    /// </summary>
    public static Task<bool> ContainsAsync(this TElCustomCertStorage obj, TElX509Certificate Certificate)
    {
      return Task.Run(() => obj.Contains(Certificate));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.EndRead()"/>.
    /// </summary>
    public static Task EndReadAsync(this TElCustomCertStorage obj)
    {
      // Await any operations started after BeginReadAsync before calling this, because the
      // wrappers impose no ordering of their own.
      return Task.Run(() => obj.EndRead());
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.ExportTo(TElCustomCertStorage)"/>.
    /// </summary>
    public static Task ExportToAsync(this TElCustomCertStorage obj, TElCustomCertStorage Storage)
    {
      return Task.Run(() => obj.ExportTo(Storage));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.FindByHashMD5(TMessageDigest128)"/>.
    /// </summary>
    public static Task<int> FindByHashMD5Async(this TElCustomCertStorage obj, TMessageDigest128 Digest)
    {
      return Task.Run(() => obj.FindByHashMD5(Digest));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.FindByHashSHA1(TMessageDigest160)"/>.
    /// </summary>
    public static Task<int> FindByHashSHA1Async(this TElCustomCertStorage obj, TMessageDigest160 Digest)
    {
      return Task.Run(() => obj.FindByHashSHA1(Digest));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.FindFirst(TElCertificateLookup)"/>.
    /// </summary>
    public static Task<int> FindFirstAsync(this TElCustomCertStorage obj, TElCertificateLookup Lookup)
    {
      // The Lookup object is handed to the pool thread. Await this before calling FindNextAsync
      // with the same Lookup so the two calls do not run against it at once.
      return Task.Run(() => obj.FindFirst(Lookup));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.FindNext(TElCertificateLookup)"/>.
    /// </summary>
    public static Task<int> FindNextAsync(this TElCustomCertStorage obj, TElCertificateLookup Lookup)
    {
      // Uses the same Lookup instance as the preceding FindFirstAsync, which must already have
      // completed.
      return Task.Run(() => obj.FindNext(Lookup));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.GetCertificates(Int32)"/>.
    /// </summary>
    public static Task<TElX509Certificate> GetCertificatesAsync(this TElCustomCertStorage obj, int Index)
    {
      return Task.Run(() => obj.GetCertificates(Index));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.GetChain(Int32)"/>.
    /// </summary>
    public static Task<int> GetChainAsync(this TElCustomCertStorage obj, int Index)
    {
      return Task.Run(() => obj.GetChain(Index));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.GetIssuerCertificate(TElX509Certificate)"/>.
    /// </summary>
    public static Task<int> GetIssuerCertificateAsync(this TElCustomCertStorage obj, TElX509Certificate Certificate)
    {
      return Task.Run(() => obj.GetIssuerCertificate(Certificate));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.GetIssuerCertificates(TElX509Certificate,ArrayList,bool)"/>.
    /// </summary>
    public static Task GetIssuerCertificatesAsync(this TElCustomCertStorage obj, TElX509Certificate Certificate, ArrayList List, bool ExcludeDuplicates)
    {
      // List is filled on the pool thread. Reading or changing it before the task completes races
      // with that call.
      return Task.Run(() => obj.GetIssuerCertificates(Certificate, List, ExcludeDuplicates));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.ImportFrom(TElX509CertificateChain)"/>.
    /// </summary>
    public static Task ImportFromAsync(this TElCustomCertStorage obj, TElX509CertificateChain Chain)
    {
      return Task.Run(() => obj.ImportFrom(Chain));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.ImportFrom(TElX509CertificateChain,bool)"/>.
    /// </summary>
    public static Task ImportFromAsync(this TElCustomCertStorage obj, TElX509CertificateChain Chain, bool ImportEndEntity)
    {
      return Task.Run(() => obj.ImportFrom(Chain, ImportEndEntity));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.IndexOf(TElX509Certificate)"/>.
    /// </summary>
    public static Task<int> IndexOfAsync(this TElCustomCertStorage obj, TElX509Certificate Certificate)
    {
      return Task.Run(() => obj.IndexOf(Certificate));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.IsPresent(TElX509Certificate)"/>.
    /// </summary>
    public static Task<bool> IsPresentAsync(this TElCustomCertStorage obj, TElX509Certificate Certificate)
    {
      return Task.Run(() => obj.IsPresent(Certificate));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.IsReadOnly()"/>.
    /// </summary>
    public static Task<bool> IsReadOnlyAsync(this TElCustomCertStorage obj)
    {
      // obj is not consulted. The result comes from the static TElCustomCertStorage.IsReadOnly, so
      // it is the same for every instance.
      return Task.Run(() => TElCustomCertStorage.IsReadOnly());
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.LoadFromBufferJKS(Byte[],String,TElJKSPasswordEvent)"/>.
    /// </summary>
    public static Task<bool> LoadFromBufferJKSAsync(this TElCustomCertStorage obj, byte[] Buffer, string Pass, TElJKSPasswordEvent OnPasswordNeeded)
    {
      // The call runs on the pool thread, so any OnPasswordNeeded invocation made during it runs
      // there too. That is not the caller's thread or synchronization context.
      return Task.Run(() => obj.LoadFromBufferJKS(Buffer, Pass, OnPasswordNeeded));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.LoadFromBufferPEM(Byte[],String)"/>.
    /// </summary>
    public static Task<int> LoadFromBufferPEMAsync(this TElCustomCertStorage obj, byte[] Buffer, string Password)
    {
      return Task.Run(() => obj.LoadFromBufferPEM(Buffer, Password));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.LoadFromBufferPFX(Byte[],String)"/>.
    /// </summary>
    public static Task<int> LoadFromBufferPFXAsync(this TElCustomCertStorage obj, byte[] Buffer, string Password)
    {
      return Task.Run(() => obj.LoadFromBufferPFX(Buffer, Password));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.LoadFromBufferPKCS7(Byte[])"/>.
    /// </summary>
    public static Task<int> LoadFromBufferPKCS7Async(this TElCustomCertStorage obj, byte[] Buffer)
    {
      return Task.Run(() => obj.LoadFromBufferPKCS7(Buffer));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.LoadFromBufferPkiPath(Byte[])"/>.
    /// </summary>
    public static Task<bool> LoadFromBufferPkiPathAsync(this TElCustomCertStorage obj, byte[] Buffer)
    {
      return Task.Run(() => obj.LoadFromBufferPkiPath(Buffer));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.LoadFromStreamJKS(Stream,String,Int32,TElJKSPasswordEvent)"/>.
    /// </summary>
    public static Task<bool> LoadFromStreamJKSAsync(this TElCustomCertStorage obj, Stream Stream, string Pass, int Count, TElJKSPasswordEvent OnPasswordNeeded)
    {
      // The stream is read on the pool thread. The caller should not use or dispose it until the
      // task has completed.
      return Task.Run(() => obj.LoadFromStreamJKS(Stream, Pass, Count, OnPasswordNeeded));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.LoadFromStreamPEM(Stream,String,Int32)"/>.
    /// </summary>
    public static Task<int> LoadFromStreamPEMAsync(this TElCustomCertStorage obj, Stream Stream, string Password, int Count)
    {
      return Task.Run(() => obj.LoadFromStreamPEM(Stream, Password, Count));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.LoadFromStreamPFX(Stream,String,Int32)"/>.
    /// </summary>
    public static Task<int> LoadFromStreamPFXAsync(this TElCustomCertStorage obj, Stream Stream, string Password, int Count)
    {
      return Task.Run(() => obj.LoadFromStreamPFX(Stream, Password, Count));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.LoadFromStreamPKCS7(Stream,Int32)"/>.
    /// </summary>
    public static Task<int> LoadFromStreamPKCS7Async(this TElCustomCertStorage obj, Stream Stream, int Count)
    {
      return Task.Run(() => obj.LoadFromStreamPKCS7(Stream, Count));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.LoadFromStreamPkiPath(Stream,Int32)"/>.
    /// </summary>
    public static Task<bool> LoadFromStreamPkiPathAsync(this TElCustomCertStorage obj, Stream Stream, int Count)
    {
      return Task.Run(() => obj.LoadFromStreamPkiPath(Stream, Count));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.Remove(Int32)"/>.
    /// </summary>
    public static Task RemoveAsync(this TElCustomCertStorage obj, int Index)
    {
      return Task.Run(() => obj.Remove(Index));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.SaveToBufferJKS(ByRef&lt;Byte[]&gt;,String,ByRef&lt;Int32&gt;)"/>.
    /// </summary>
    public static Task<bool> SaveToBufferJKSAsync(this TElCustomCertStorage obj, ByRefParam<byte[]> Buffer, string Pass, ByRefParam<int> Size)
    {
      // async and lambda code cannot take ref parameters, so the ref goes to the m_Value field of
      // the ByRefParam holder instead. The new Buffer and Size values are written there on the
      // pool thread and are only reliable after the task has completed.
      return Task.Run(() => obj.SaveToBufferJKS(ref Buffer.m_Value, Pass, ref Size.m_Value));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.SaveToBufferJKSEx(ByRef&lt;Byte[]&gt;,String,ByRef&lt;Int32&gt;,TElJKSAliasNeededEvent)"/>.
    /// </summary>
    public static Task<bool> SaveToBufferJKSExAsync(this TElCustomCertStorage obj, ByRefParam<byte[]> Buffer, string Pass, ByRefParam<int> Size, TElJKSAliasNeededEvent OnAliasNeeded)
    {
      // Buffer and Size are written back into their ByRefParam holders on the pool thread, as in
      // SaveToBufferJKSAsync. Any OnAliasNeeded invocation made during the call also runs on that
      // thread.
      return Task.Run(() => obj.SaveToBufferJKSEx(ref Buffer.m_Value, Pass, ref Size.m_Value, OnAliasNeeded));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.SaveToBufferPEM(ByRef&lt;Byte[]&gt;,ByRef&lt;Int32&gt;,String)"/>.
    /// </summary>
    public static Task<bool> SaveToBufferPEMAsync(this TElCustomCertStorage obj, ByRefParam<byte[]> Buffer, ByRefParam<int> Size, string Password)
    {
      // Buffer and Size come back through their ByRefParam holders. Reading m_Value before
      // awaiting can see the old values.
      return Task.Run(() => obj.SaveToBufferPEM(ref Buffer.m_Value, ref Size.m_Value, Password));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.SaveToBufferPEM(ByRef&lt;Byte[]&gt;,ByRef&lt;Int32&gt;,String,Int32,TSBSymmetricCryptoMode)"/>.
    /// </summary>
    public static Task<bool> SaveToBufferPEMAsync(this TElCustomCertStorage obj, ByRefParam<byte[]> Buffer, ByRefParam<int> Size, string Password, int EncryptionAlgorithm, TSBSymmetricCryptoMode EncryptionMode)
    {
      // Buffer and Size come back through their ByRefParam holders, which are only read correctly
      // after awaiting.
      return Task.Run(() => obj.SaveToBufferPEM(ref Buffer.m_Value, ref Size.m_Value, Password, EncryptionAlgorithm, EncryptionMode));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.SaveToBufferPFX(ByRef&lt;Byte[]&gt;,Int32,ByRef&lt;Int32&gt;,String)"/>.
    /// </summary>
    public static Task<int> SaveToBufferPFXAsync(this TElCustomCertStorage obj, ByRefParam<byte[]> Buffer, int StartIndex, ByRefParam<int> Size, string Password)
    {
      // StartIndex is passed by value, while Buffer and Size are passed by reference through their
      // holders. Only the latter two carry results back after the task completes.
      return Task.Run(() => obj.SaveToBufferPFX(ref Buffer.m_Value, StartIndex, ref Size.m_Value, Password));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.SaveToBufferPFX(ByRef&lt;Byte[]&gt;,ByRef&lt;Int32&gt;,String,Int32,Int32)"/>.
    /// </summary>
    public static Task<int> SaveToBufferPFXAsync(this TElCustomCertStorage obj, ByRefParam<byte[]> Buffer, ByRefParam<int> Size, string Password, int KeyEncryptionAlgorithm, int CertEncryptionAlgorithm)
    {
      // Buffer and Size are returned through their ByRefParam holders. The int result is separate
      // from the Size written back.
      return Task.Run(() => obj.SaveToBufferPFX(ref Buffer.m_Value, ref Size.m_Value, Password, KeyEncryptionAlgorithm, CertEncryptionAlgorithm));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.SaveToBufferPKCS7(ByRef&lt;Byte[]&gt;,ByRef&lt;Int32&gt;)"/>.
    /// </summary>
    public static Task<bool> SaveToBufferPKCS7Async(this TElCustomCertStorage obj, ByRefParam<byte[]> Buffer, ByRefParam<int> Size)
    {
      // The holders' m_Value fields are overwritten on the pool thread. Sharing one holder between
      // concurrent calls lets them overwrite each other's values.
      return Task.Run(() => obj.SaveToBufferPKCS7(ref Buffer.m_Value, ref Size.m_Value));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.SaveToBufferPkiPath(ByRef&lt;Byte[]&gt;,Int32,ByRef&lt;Int32&gt;)"/>.
    /// </summary>
    public static Task<bool> SaveToBufferPkiPathAsync(this TElCustomCertStorage obj, ByRefParam<byte[]> Buffer, int StartIndex, ByRefParam<int> Size)
    {
      // StartIndex is passed by value. Buffer and Size come back through their ByRefParam holders
      // after the task completes.
      return Task.Run(() => obj.SaveToBufferPkiPath(ref Buffer.m_Value, StartIndex, ref Size.m_Value));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.SaveToStreamJKS(Stream,String)"/>.
    /// </summary>
    public static Task<bool> SaveToStreamJKSAsync(this TElCustomCertStorage obj, Stream Stream, string Pass)
    {
      // The stream is written on the pool thread. Keep it open and otherwise unused until the task
      // has completed.
      return Task.Run(() => obj.SaveToStreamJKS(Stream, Pass));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.SaveToStreamJKSEx(Stream,String,TElJKSAliasNeededEvent)"/>.
    /// </summary>
    public static Task<bool> SaveToStreamJKSExAsync(this TElCustomCertStorage obj, Stream Stream, string Pass, TElJKSAliasNeededEvent OnAliasNeeded)
    {
      // Any OnAliasNeeded invocation made during the call runs on the pool thread, and the stream
      // is written there.
      return Task.Run(() => obj.SaveToStreamJKSEx(Stream, Pass, OnAliasNeeded));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.SaveToStreamPEM(Stream,String)"/>.
    /// </summary>
    public static Task<bool> SaveToStreamPEMAsync(this TElCustomCertStorage obj, Stream Stream, string Password)
    {
      return Task.Run(() => obj.SaveToStreamPEM(Stream, Password));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.SaveToStreamPEM(Stream,String,Int32,TSBSymmetricCryptoMode)"/>.
    /// </summary>
    public static Task<bool> SaveToStreamPEMAsync(this TElCustomCertStorage obj, Stream Stream, string Password, int EncryptionAlgorithm, TSBSymmetricCryptoMode EncryptionMode)
    {
      return Task.Run(() => obj.SaveToStreamPEM(Stream, Password, EncryptionAlgorithm, EncryptionMode));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.SaveToStreamPFX(Stream,String)"/>.
    /// </summary>
    public static Task<int> SaveToStreamPFXAsync(this TElCustomCertStorage obj, Stream Stream, string Password)
    {
      // The stream is written on the pool thread, so do not dispose or reposition it before
      // awaiting.
      return Task.Run(() => obj.SaveToStreamPFX(Stream, Password));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.SaveToStreamPFX(Stream,String,Int32,Int32)"/>.
    /// </summary>
    public static Task<int> SaveToStreamPFXAsync(this TElCustomCertStorage obj, Stream Stream, string Password, int KeyEncryptionAlgorithm, int CertEncryptionAlgorithm)
    {
      return Task.Run(() => obj.SaveToStreamPFX(Stream, Password, KeyEncryptionAlgorithm, CertEncryptionAlgorithm));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.SaveToStreamPKCS7(Stream)"/>.
    /// </summary>
    public static Task<bool> SaveToStreamPKCS7Async(this TElCustomCertStorage obj, Stream Stream)
    {
      return Task.Run(() => obj.SaveToStreamPKCS7(Stream));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.SaveToStreamPkiPath(Stream)"/>.
    /// </summary>
    public static Task<bool> SaveToStreamPkiPathAsync(this TElCustomCertStorage obj, Stream Stream)
    {
      return Task.Run(() => obj.SaveToStreamPkiPath(Stream));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.Validate(TElX509Certificate,ByRef&lt;Int32&gt;,DateTime)"/>.
    /// </summary>
    public static Task<TSBCertificateValidity> ValidateAsync(this TElCustomCertStorage obj, TElX509Certificate Certificate, ByRefParam<int> Reason, DateTime ValidityMoment)
    {
      // Reason is passed by reference into the ByRefParam holder's m_Value. Read it only after the
      // task completes, together with the returned validity.
      return Task.Run(() => obj.Validate(Certificate, ref Reason.m_Value, ValidityMoment));
    }
    /// <summary>
    /// Asynchronous version of <see cref="TElCustomCertStorage.Validate(TElX509Certificate,ByRef&lt;Int32&gt;,Boolean,DateTime)"/>.
    /// </summary>
    public static Task<TSBCertificateValidity> ValidateAsync(this TElCustomCertStorage obj, TElX509Certificate Certificate, ByRefParam<int> Reason, bool CheckCACertDates, DateTime ValidityMoment)
    {
      // Reason is written to the holder on the pool thread, so it is valid only once the task has
      // finished.
      return Task.Run(() => obj.Validate(Certificate, ref Reason.m_Value, CheckCACertDates, ValidityMoment));
    }

  }


}
