using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.RuntimeBase
{
    /// <summary>
    /// Loads the assemblies the program references (and theirs) in the background at start-up, so
    /// that the first use of a big library does not have to wait for it to load. Assemblies that
    /// can't be loaded are skipped; they fail later where they are really needed.
    /// </summary>
    public sealed class ForceLoad
    {
        public ForceLoad()
        {
            var entry = Assembly.GetEntryAssembly();
            if (entry == null) return;

            ThreadPool.QueueUserWorkItem(_ => loadReferences(entry));
        }

        private static void loadReferences(Assembly root)
        {
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { root.GetName().Name };
            var pending = new Queue<Assembly>();
            pending.Enqueue(root);

            while (pending.Count > 0)
            {
                foreach (var reference in pending.Dequeue().GetReferencedAssemblies())
                {
                    if (!seen.Add(reference.Name)) continue;

                    try
                    {
                        pending.Enqueue(Assembly.Load(reference));
                    }
                    catch (Exception x)
                    {
                        LogCentral.SafeLogInfo($"Assembly „{reference.FullName}“ not loaded in advance: {x.Message}");
                    }
                }
            }
        }
    }
}
