/*
 * Reply payload of a function call, filled from the REST response's pairs.
 */
namespace NorvoFen.TaskBarBuddy.WebAccess.Models
{

    internal sealed class NorvoFenBuddyFunctionCallResult
    {

        public NorvoFenBuddyPair[] Data { get; set; }

    }
}
