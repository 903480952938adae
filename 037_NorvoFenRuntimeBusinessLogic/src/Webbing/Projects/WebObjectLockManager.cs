using NorvoFen.RuntimeBusinessLogic.Webbing.Base;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

/// <summary>
/// Lets one thread at a time work on a stored object of the project (<c>using (project.LockManager.Lock(asset))</c>):
/// a second Lock of the same object (same type and ID) waits until the first is disposed.
/// </summary>
public sealed class WebObjectLockManager
{
    private readonly Dictionary<string, SemaphoreSlim> _locks = new(StringComparer.Ordinal);

    public IDisposable Lock(WebObjectBase item)
    {
        if (item == null) throw new ArgumentNullException(nameof(item));
        var key = item.GetType().FullName + "#" + item.ID;
        SemaphoreSlim semaphore;
        lock (_locks)
        {
            if (!_locks.TryGetValue(key, out semaphore!)) _locks[key] = semaphore = new SemaphoreSlim(1, 1);
        }

        semaphore.Wait();
        return new Releaser(semaphore);
    }

    private sealed class Releaser : IDisposable
    {
        private SemaphoreSlim? _semaphore;

        public Releaser(SemaphoreSlim semaphore) => _semaphore = semaphore;

        public void Dispose() => Interlocked.Exchange(ref _semaphore, null)?.Release();
    }
}
