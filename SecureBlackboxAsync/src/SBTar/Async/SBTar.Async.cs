/*
 * Runs tar reader and writer calls on thread-pool threads through Task.Run, returning each call's
 * result as the task value.
 */
namespace SBTar.Async
{
   using System.Threading.Tasks;
   using System;
   using System.IO;

   
 
 	public static class TElTarReaderLow_AsyncExtensions
    {
        /// <summary>
        /// Stream is used on another thread, so it must stay open and otherwise unused until the
        /// task completes.
        /// </summary>
        public static Task<bool> ExtractToStreamAsync(this TElTarReaderLow obj, int Index, Stream Stream)
        {
            return Task.Run(() => obj.ExtractToStream( Index, Stream));
        }
        public static Task<TElFileTarHeaderLow> GetItemInfoAsync(this TElTarReaderLow obj, int FileIndex)
        {
            return Task.Run(() => obj.GetItemInfo( FileIndex));
        }
        public static Task LoadLibraryAsync(this TElTarReaderLow obj)
        {
            return Task.Run(() => obj.LoadLibrary());
        }
    }
    public static class TElTarWriterLow_AsyncExtensions
    {
        public static Task AddFileAsync(this TElTarWriterLow obj, Stream Stream, String FileName, DateTime Date, int Mode)
        {
            return Task.Run(() => obj.AddFile( Stream, FileName, Date, Mode));
        }
        /// <summary>
        /// Nothing orders these tasks against each other, so await AddFileAsync before calling
        /// FlushAsync on the same writer.
        /// </summary>
        public static Task FlushAsync(this TElTarWriterLow obj)
        {
            return Task.Run(() => obj.Flush());
        }
    }
}
