using NorvoFen.RuntimeBusinessLogic.Persistance;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class SystemCacheTests
{
    private sealed class Host : IPersistanceEnvironment
    {
        // As the programs' hosts do: a new cache object on each access.
        public ISystemCache SystemCache => new SystemCache(this);
    }

    [Fact]
    public void EachHostKeepsItsOwnValuesAcrossCacheObjects()
    {
        IPersistanceEnvironment first = new Host(), second = new Host();
        first.SystemCache.Set("farbe", "blau");

        Assert.Equal("blau", first.SystemCache.Get("farbe", null));
        Assert.Equal("keine", second.SystemCache.Get("farbe", "keine"));

        first.SystemCache.ClearCache("Test");
        Assert.Null(first.SystemCache.Get("farbe", null));
    }
}
