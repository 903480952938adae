/*
 * Keeps one reload flag per external browser, keyed by the id sent in its polling URL, in a list
 * that also serves as the lock object. Setting and clearing flags is queued on the thread pool.
 * GetNeedReload runs synchronously: it drops entries older than ten minutes and registers an
 * unknown browser with its flag off.
 */
#nullable enable

using NorvoFen.RuntimeBase.ThreadPooling;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Layout.DeveloperMode.DirtyCalculation;

internal class ExternalBrowserReloadController
{
    public void SetNeedReload(int urlHash = 0)
    {
        ThreadPoolManager.Instance.QueueWorkItem("Setting external web browser to need to reload.", a =>
        {
            lock (this._needReload)
            {
                // Only browsers already in the list are flagged; one that registers later starts
                // with no reload pending.
                this._needReload.ForEach(n => n.NeedReload = true);
            }
        });
    }

    public void MarkNeedReloadAsFalse()
    {
        ThreadPoolManager.Instance.QueueWorkItem("Unsetting external web browser to need to reload.", a =>
        {
            lock (this._needReload)
            {
                this._needReload.ForEach(n => n.NeedReload = false);
            }
        });
    }

    public void MarkNeedReloadAsFalse(string browserUnique, int urlHash = 0)
    {
        ThreadPoolManager.Instance.QueueWorkItem("Unsetting (2) external web browser to need to reload.", a =>
        {
            lock (this._needReload)
            {
                var item = this._needReload.FirstOrDefault(n => n.BrowserUnique == browserUnique);
                if (item != null)
                {
                    item.NeedReload = false;
                }
                else
                {
                    // An unknown browser is added with its flag off, the same as on a first
                    // GetNeedReload call.
                    this._needReload.Add(new NeedReloadInfo
                    {
                        BrowserUnique = browserUnique,
                        LastAccess = DateTime.Now,
                        NeedReload = false
                    });
                }
            }
        });
    }

    public bool GetNeedReload(string browserUnique, int urlHash = 0)
    {
        lock (this._needReload)
        {
            cleanupOldEntries();

            var item = this._needReload.FirstOrDefault(n => n.BrowserUnique == browserUnique);
            if (item != null)
            {
                return item.NeedReload;
            }
            else
            {
                this._needReload.Add(new NeedReloadInfo
                {
                    BrowserUnique = browserUnique,
                    LastAccess = DateTime.Now,
                    NeedReload = false
                });

                return false;
            }
        }
    }

    private void cleanupOldEntries()
    {
        // LastAccess is set only when an entry is created, so each entry is removed ten minutes
        // after it was added; a browser that polls again afterwards is registered anew with its
        // flag off.
        TimeSpan olderThan = new TimeSpan(0, 0, 10, 0);
        this._needReload.RemoveAll(n => n.LastAccess.Add(olderThan) <= DateTime.Now);
    }

    private readonly List<NeedReloadInfo> _needReload = [];

    private sealed class NeedReloadInfo
    {
        public required string BrowserUnique { get; init; }
        public required bool NeedReload { get; set; }
        public required DateTime LastAccess { get; init; }
    }
}
