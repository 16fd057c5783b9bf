using SBOCSPClient;
using SBOCSPStorage;
using System;
using System.Threading.Tasks;

namespace SBOCSPStorage.Async
{
    /// <summary>
    /// Provides async support for the <see cref="TElOCSPResponseStorage"/> type.
    /// </summary>    
    public static class TElOCSPResponseStorage_AsyncExtensions
    {
        /// <summary>
        ///  Adds a new, empty response to the storage.
        /// </summary>        
        /// Returns index of a response added or &lt; 0 in case of error.
        public static Task<int> AddAsync(this TElOCSPResponseStorage obj)
        {
            // No locking is added here. Concurrent Add, Remove and Clear calls on one storage can
            // run in parallel on thread pool threads. Await each one before the next if returned
            // indices must stay meaningful.
            return Task.Run(() => obj.Add());
        }

        /// <summary>
        ///  Adds a response to the storage.
        /// </summary>        
        /// <param name="Resp"> Response to add. </param>        
        /// Returns index of a response added or &lt; 0 in case of error.
        public static Task<int> AddAsync(this TElOCSPResponseStorage obj, TElOCSPResponse Resp)
        {
            return Task.Run(() => obj.Add(Resp));
        }

        /// <summary>
        ///  Clears the storage removing all responses.
        /// </summary>        
        public static Task ClearAsync(this TElOCSPResponseStorage obj)
        {
            return Task.Run(() => obj.Clear());
        }

        /// <summary>
        ///  Copies responses from one OCSP storage to another.
        /// </summary>        
        /// <param name="Storage"> Storage to copy responses to. </param>        
        public static Task ExportToAsync(this TElOCSPResponseStorage obj, TElOCSPResponseStorage Storage)
        {
            // Both obj and Storage are touched on the background thread, so neither should be used
            // elsewhere until the task completes.
            return Task.Run(() => obj.ExportTo(Storage));
        }

        /// <summary>
        ///  Retrieves the index of a given response in the storage.
        /// </summary>        
        /// <param name="Resp"> OCSPResponse to search. </param>        
        /// Returns index of a response found or &lt; 0 in case the response was not found.
        public static Task<int> IndexOfAsync(this TElOCSPResponseStorage obj, TElOCSPResponse Resp)
        {
            return Task.Run(() => obj.IndexOf(Resp));
        }

        /// <summary>
        ///  Removes a response from the storage.
        /// </summary>        
        /// <param name="Index"> A zero-based index of a response to remove. </param>        
        public static Task RemoveAsync(this TElOCSPResponseStorage obj, int Index)
        {
            // Index goes to Remove unchecked, and a failure surfaces when the task is awaited.
            return Task.Run(() => obj.Remove(Index));
        }
    }
}
