using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace Zeta.VoyagerLibrary.Core.Tests;

public class ConvertAndCancelTests
{
    [Fact]
    public void ConvertHelperReadsStoredTextsAndFallsBackOnWhatDoesNotConvert()
    {
        Assert.True(ConvertHelper.ToBoolean("True"));
        Assert.False(ConvertHelper.ToBoolean("0", true));
        Assert.True(ConvertHelper.ToBoolean("maybe", true));
        Assert.Equal(42, ConvertHelper.ToInt32("42"));
        Assert.Equal(7, ConvertHelper.ToInt32("x", 7));
        Assert.Equal(7, ConvertHelper.ToInt32(null, 7));
        Assert.Equal(DayOfWeek.Monday, ConvertHelper.ToEnum("monday", DayOfWeek.Sunday));
        Assert.Equal(DayOfWeek.Sunday, ConvertHelper.ToEnum("noday", DayOfWeek.Sunday));
    }

    [Fact]
    public void CheckThrowCancelThrowsOnlyWhenTheCancelableSaysCancel()
    {
        new Cancelable(_ => CancelMode.Continue).CheckThrowCancel();

        Assert.Throws<OperationCanceledException>(() => new Cancelable(_ => CancelMode.Abort).CheckThrowCancel("copying"));
        using var source = new CancellationTokenSource();
        var fromToken = new Cancelable(source.Token);
        fromToken.CheckThrowCancel();
        source.Cancel();
        Assert.Throws<OperationCanceledException>(() => fromToken.CheckThrowCancel());
    }
}
