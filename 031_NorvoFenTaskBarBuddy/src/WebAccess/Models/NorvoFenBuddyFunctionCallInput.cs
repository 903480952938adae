/*
 * Request payload for a buddy function call, copied field by field into the REST request model.
 */
namespace NorvoFen.TaskBarBuddy.WebAccess.Models
{

    internal sealed class NorvoFenBuddyFunctionCallInput
    {

        public string ApiKey { get; set; }


        public NorvoFenBuddyPair[] Data { get; set; }


        public NorvoFenBuddySafeApplicationEnvironmentInformation EnvironmentInfo { get; set; }
    }
}
