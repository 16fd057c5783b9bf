using SBPortKnock;
using System.Threading.Tasks;

namespace SBPortKnock.Async
{
    /// <summary>
    /// Provides async support for the <see cref="TElPortKnock"/> type.
    /// </summary>    
    public static class TElPortKnock_AsyncExtensions
    {
        /// <summary>
        /// Knocks ports with sequences of values as parameters.
        /// </summary>
        /// <param name="ConnectionAddress">An address to which a sequence will try to knock.</param>
        /// <param name="KnockToClose">Shows whether it should knock to open or to close the ports.</param>
        public static Task KnockAsync(this TElPortKnock obj, string ConnectionAddress, bool KnockToClose)
        {
            // Knock blocks a thread pool thread for the whole sequence. This wrapper offers no way
            // to cancel it once started.
            return Task.Run(() => obj.Knock(ConnectionAddress, KnockToClose));
        }

        /// <summary>
        /// Checks whether a port knock string is 'wellformed'
        /// </summary>
        /// <param name="RuleString">A string to check.</param>
        public static Task<bool> TestRuleStringAsync(this TElPortKnock obj, string RuleString)
        {
            // The result depends only on RuleString, because the static TestRuleString never sees
            // obj's state.
            return Task.Run(() => TElPortKnock.TestRuleString(RuleString));
        }
    }
}
