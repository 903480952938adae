using System;
using System.Threading;
using System.Threading.Tasks;
using NorvoFen.CommonInterfaces;

public class CancelHelperTests
{
    [Fact]
    public void ACanceledTokenStopsTheOperationAndIsToldFromRealErrors()
    {
        using var source = new CancellationTokenSource();
        var cancelable = source.Token.ToCancelable();

        CancelHelper.CheckThrowCancel(cancelable);
        source.Cancel();
        var canceled = Assert.Throws<OperationCanceledException>(() => CancelHelper.CheckThrowCancel(cancelable, "copying"));

        Assert.True(CancelHelper.IsOperationCanceledException(new AggregateException(new TaskCanceledException())));
        Assert.True(new InvalidOperationException("wrapped", canceled).IsOperationCanceledException());
        Assert.False(CancelHelper.IsOperationCanceledException(new InvalidOperationException("real error")));
        Assert.False(CancelHelper.IsOperationCanceledException(null));
    }
}
