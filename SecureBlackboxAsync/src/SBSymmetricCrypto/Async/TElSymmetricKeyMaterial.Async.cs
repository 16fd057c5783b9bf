/*
 * Exposes TElSymmetricKeyMaterial operations as tasks. Each wrapper passes its arguments unchanged
 * to the matching synchronous call inside Task.Run, so the work runs on a thread-pool thread. An
 * exception thrown there surfaces when the task is awaited. Nothing here locks the instance, so
 * one task on an object should finish before the next one starts.
 */
namespace SBSymmetricCrypto.Async
{
   using SBTypes;
   using System.Threading.Tasks;
   using System;
   using System.IO;

   using SBCustomCrypto;
   
 
 	public static class TElSymmetricKeyMaterial_AsyncExtensions
    {
        public static Task DeriveKeyAsync(this TElSymmetricKeyMaterial obj, int Bits, String Password)
        {
            return Task.Run(() => obj.DeriveKey( Bits, Password));
        }
        public static Task DeriveKeyAsync(this TElSymmetricKeyMaterial obj, int Bits, String Password, Byte[] Salt)
        {
            return Task.Run(() => obj.DeriveKey( Bits, Password, Salt));
        }
        public static Task DeriveKeyAsync(this TElSymmetricKeyMaterial obj, int Bits, String Password, String Salt)
        {
            return Task.Run(() => obj.DeriveKey( Bits, Password, Salt));
        }
        public static Task DeriveKeyAsync(this TElSymmetricKeyMaterial obj, int Bits, String Password, Byte[] Salt, int Iterations)
        {
            return Task.Run(() => obj.DeriveKey( Bits, Password, Salt, Iterations));
        }
        public static Task DeriveKeyAsync(this TElSymmetricKeyMaterial obj, int Bits, String Password, Byte[] Salt, int Iterations, int HMACAlgorithm)
        {
            return Task.Run(() => obj.DeriveKey( Bits, Password, Salt, Iterations, HMACAlgorithm));
        }
        /// <summary>
        /// The receiver only makes this callable as an extension. The work is done by the static
        /// DeriveKeyMaterial, which receives just the listed arguments, and the byte array it
        /// returns becomes the task's result.
        /// </summary>
        public static Task<byte[]> DeriveKeyMaterialAsync(this TElSymmetricKeyMaterial obj, int Bits, String Password, Byte[] Salt, int Iterations, TSBKeyDerivationAlgorithm Algorithm)
        {
            return Task.Run(() => TElSymmetricKeyMaterial.DeriveKeyMaterial( Bits, Password, Salt, Iterations, Algorithm));
        }
        public static Task<byte[]> DeriveKeyMaterialAsync(this TElSymmetricKeyMaterial obj, int Bits, String Password, Byte[] Salt, int Iterations, TSBKeyDerivationAlgorithm Algorithm, int HMACAlgorithm)
        {
            return Task.Run(() => TElSymmetricKeyMaterial.DeriveKeyMaterial( Bits, Password, Salt, Iterations, Algorithm, HMACAlgorithm));
        }
        /// <summary>
        /// Casting to TElKeyMaterial binds Generate as declared on that base type, rather than any
        /// same-named member declared on TElSymmetricKeyMaterial. The same cast recurs in
        /// LoadAsync, PersistentiateAsync and the stream SaveAsync.
        /// </summary>
        public static Task GenerateAsync(this TElSymmetricKeyMaterial obj, int Bits)
        {
            return Task.Run(() => ((TElKeyMaterial)(obj)).Generate( Bits));
        }
        public static Task GenerateIVAsync(this TElSymmetricKeyMaterial obj, int Bits)
        {
            return Task.Run(() => obj.GenerateIV( Bits));
        }
        /// <summary>
        /// hProv and hUserKey are used on the pool thread, so they must stay valid until the task
        /// finishes.
        /// </summary>
        public static Task<bool> ImportEncryptedSymmetricKeyWin32Async(this TElSymmetricKeyMaterial obj, Byte[] EncryptedKey, int SymAlgorithm, int PKAlgorithm, Byte[] SymAlgParams, IntPtr hProv, IntPtr hUserKey)
        {
            return Task.Run(() => obj.ImportEncryptedSymmetricKeyWin32( EncryptedKey, SymAlgorithm, PKAlgorithm, SymAlgParams, hProv, hUserKey));
        }
        /// <summary>
        /// The stream is used on another thread while the caller continues, so it must not be
        /// disposed or touched elsewhere before the task completes.
        /// </summary>
        public static Task LoadAsync(this TElSymmetricKeyMaterial obj, Stream Stream, int Count)
        {
            return Task.Run(() => ((TElKeyMaterial)(obj)).Load( Stream, Count));
        }
        public static Task LoadAsync(this TElSymmetricKeyMaterial obj, Byte[] Buffer, int Index, int Size)
        {
            return Task.Run(() => obj.Load( Buffer, Index, Size));
        }
        public static Task PersistentiateAsync(this TElSymmetricKeyMaterial obj)
        {
            return Task.Run(() => ((TElKeyMaterial)(obj)).Persistentiate());
        }
        public static Task SaveAsync(this TElSymmetricKeyMaterial obj, Stream Stream)
        {
            return Task.Run(() => ((TElKeyMaterial)(obj)).Save( Stream));
        }
        /// <summary>
        /// The lambda captures the ByRefParam wrappers, so Save's ref writes land in Buffer.m_Value
        /// and Size.m_Value. Read them only after awaiting, because until then they may still hold
        /// the input values.
        /// </summary>
        public static Task SaveAsync(this TElSymmetricKeyMaterial obj, ByRefParam<byte[]> Buffer, int Index, ByRefParam<int> Size)
        {
            return Task.Run(() => obj.Save( ref Buffer.m_Value, Index, ref Size.m_Value));
        }
    }
}
