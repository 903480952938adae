/*
 * Supplies thread-pool hooks that print reported exceptions to standard error and leave the
 * culture unchanged.
 */
using NorvoFen.RuntimeBase.ThreadPooling;

namespace NorvoFen.AutomationServer.ProjectRead;

internal sealed class AutomationThreadPoolEnvironment : IThreadPoolEnvironment {
    public void NotifyAboutException(Exception x) {
        if (x != null) Console.Error.WriteLine(x);
    }

    public void ApplyCulture() {
    }
}
