using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using NorvoFen.RuntimeBase.ThreadPooling;

public class ThreadPoolingTests
{
    private sealed class RecordingEnvironment : IThreadPoolEnvironment
    {
        public readonly ConcurrentQueue<Exception> Errors = new();

        public void NotifyAboutException(Exception x) => Errors.Enqueue(x);

        public void ApplyCulture()
        {
        }
    }

    [Fact]
    public void QueuedWorkItemsRunAndAFailingOneIsReportedWithoutStoppingThePool()
    {
        var environment = new RecordingEnvironment();
        var pool = ThreadPoolManager.Instance;
        pool.SetEnvironment(environment);
        pool.Start();

        var ran = new ConcurrentQueue<string>();
        pool.QueueWorkItem("first", p => ran.Enqueue(p.Description));
        pool.QueueWorkItem("failing", _ => throw new InvalidOperationException("broken work item"));
        pool.QueueWorkItem("last", p => ran.Enqueue(p.Description));

        Assert.True(pool.WaitForIdle(TimeSpan.FromSeconds(10)));
        Assert.True(pool.IsIdle);
        Assert.Equal(new[] { "first", "last" }, ran.OrderBy(x => x).ToArray());
        Assert.Equal("broken work item", Assert.Single(environment.Errors).Message);
    }

    [Fact]
    public void WaitForIdleGivesUpAfterTheTimeoutWhileAnItemStillRuns()
    {
        var pool = ThreadPoolManager.Instance;
        pool.Start();

        using var release = new ManualResetEventSlim(false);
        pool.QueueWorkItem("blocking", _ => release.Wait(TimeSpan.FromSeconds(10)));

        Assert.False(pool.WaitForIdle(TimeSpan.FromMilliseconds(200)));

        release.Set();
        Assert.True(pool.WaitForIdle(TimeSpan.FromSeconds(10)));
    }

    [Fact]
    public void AnItemOfLowestPriorityWaitsBehindNormalItemsQueuedAfterIt()
    {
        var pool = ThreadPoolManager.Instance;
        pool.Start();
        var workers = Math.Max(2, Math.Min(4, Environment.ProcessorCount));
        using var release = new SemaphoreSlim(0);
        using var allBusy = new CountdownEvent(workers);
        for (var i = 0; i < workers; i++)
        {
            pool.QueueWorkItem("blocking", _ => { allBusy.Signal(); release.Wait(TimeSpan.FromSeconds(10)); });
        }
        Assert.True(allBusy.Wait(TimeSpan.FromSeconds(10)));

        var ran = new ConcurrentQueue<string>();
        pool.QueueWorkItem("lowest", p => ran.Enqueue(p.Description), ThreadQueueWorkItemPriority.Lowest);
        pool.QueueWorkItem("normal", p => ran.Enqueue(p.Description));
        release.Release();
        SpinWait.SpinUntil(() => ran.Count == 2, TimeSpan.FromSeconds(10));
        release.Release(workers - 1);

        Assert.True(pool.WaitForIdle(TimeSpan.FromSeconds(10)));
        Assert.Equal(new[] { "normal", "lowest" }, ran.ToArray());
    }
}
