using NorvoFen.RuntimeBase.Model;

public class ModelTests
{
    private sealed class Page(bool isNew) { public bool IsEmpty => isNew; }

    private sealed class Column(string name) { public bool IsEmpty() => string.IsNullOrWhiteSpace(name); }

    [Fact]
    public void EmptyHelperAsksTheObjectWhetherItIsEmpty()
    {
        Assert.True(EmptyHelper.IsNullOrEmpty(null));
        Assert.True(EmptyHelper.IsNullOrEmpty(new Page(isNew: true)));
        Assert.False(EmptyHelper.IsNullOrEmpty(new Page(isNew: false)));
        Assert.True(EmptyHelper.IsNullOrEmpty(new Column(" ")));
        Assert.False(EmptyHelper.IsNullOrEmpty(new Column("Price")));
        Assert.True(EmptyHelper.IsNullOrEmpty(string.Empty));
        Assert.False(EmptyHelper.IsNullOrEmpty(new object()));
    }
}
