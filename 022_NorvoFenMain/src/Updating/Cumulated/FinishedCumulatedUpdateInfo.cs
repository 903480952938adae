/*
 * Holds the outcome flags of a cumulated update run, plus an optional WebException in Error.
 */
using System.Net;

namespace NorvoFen.Main.Updating.Cumulated {
    public sealed class FinishedCumulatedUpdateInfo {
        public bool DidCheck { get; set; }

        public bool DidUpdateSomething { get; set; }

        public bool NeedApplyLayout { get; set; }

        public bool MustRebuild { get; set; }

        public WebException Error { get; set; }
    }
}
