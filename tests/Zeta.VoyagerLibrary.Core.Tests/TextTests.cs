using System.Globalization;
using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace Zeta.VoyagerLibrary.Core.Tests;

public class TextTests
{
    [Fact]
    public void EncryptedTextDecryptsBackAndForeignTextGivesNull()
    {
        var cipher = StringHelper.EncryptString("sa-Passwort!");

        Assert.NotEqual("sa-Passwort!", cipher);
        Assert.Equal("sa-Passwort!", StringHelper.DecryptString(cipher, false));
        Assert.Null(StringHelper.DecryptString("no cipher", false));
    }

    [Fact]
    public void FormatFileSizeShowsTheUnitAndLetsTheCallerRound()
    {
        var culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        try
        {
            Assert.Equal("512 Bytes", 512L.FormatFileSize());
            Assert.Equal("1.5 KB", 1536L.FormatFileSize());
            Assert.Equal("2 MB", (2L * 1024 * 1024 + 1000).FormatFileSize((d, type, _) => type == StringHelper.RoundType.File_2stel ? Math.Round(d) : d));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void SerializedObjectsDeserializeBack()
    {
        var text = StringHelper.SerializeToString(new[] { "a", "b" });

        Assert.Equal(new[] { "a", "b" }, text.DeserializeFromString<string[]>(true));
        Assert.Null("garbage".DeserializeFromString<string[]>(true));
    }
}
