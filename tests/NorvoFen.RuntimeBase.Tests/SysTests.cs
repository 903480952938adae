using System.IO;
using NorvoFen.RuntimeBase.Http;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBase.Sys.Json;
using System.Net;
using Zeta.VoyagerLibrary.Core.Tools.Text;

public class SysTests
{
    [Fact]
    public void JsonIsValidOnlyAsOneCompleteValue()
    {
        Assert.True(NorvoFenJsonHelper.IsValidJson("{ \"a\": [1, 2] }"));
        Assert.False(NorvoFenJsonHelper.IsValidJson("{ \"a\": 1 } trailing"));
        Assert.False(NorvoFenJsonHelper.IsValidJson("{ \"a\": "));
        Assert.False(NorvoFenJsonHelper.IsValidJson(""));

        var file = new FileInfo(Path.GetTempFileName());
        try
        {
            File.WriteAllText(file.FullName, "[1,");
            Assert.False(NorvoFenJsonHelper.IsValidJson(file, out var error));
            Assert.NotNull(error);
        }
        finally
        {
            file.Delete();
        }
    }

    [Fact]
    public void StoredTextsBecomeTheJsonValuesTheyStandFor()
    {
        Assert.Equal(42L, NorvoFenJsonHelper.GetRealTypedForJson("42"));
        Assert.Equal(true, NorvoFenJsonHelper.GetRealTypedForJson("true"));
        Assert.Equal(1.5m, NorvoFenJsonHelper.GetRealTypedForJson("1.5"));
        Assert.Equal("007", NorvoFenJsonHelper.GetRealTypedForJson("007"));
        Assert.Equal(" 42", NorvoFenJsonHelper.GetRealTypedForJson(" 42"));
        Assert.True(NorvoFenJsonHelper.EqualsAsJson(new { A = 1, B = "x" }, new { A = 1, B = "x" }));
        Assert.False(NorvoFenJsonHelper.EqualsAsJson(new { A = 1 }, null));
    }

    [Fact]
    public void AStoredProxyComesBackWithItsCredentials()
    {
        var proxy = new WebProxy("http://proxy.local:3128", true, new[] { "intranet" })
        {
            Credentials = new NetworkCredential("user", "secret", "domain"),
        };

        var text = new WebProxySerializator(proxy).SerializeToString();
        Assert.DoesNotContain("secret", text);

        var restored = text.DeserializeFromString<WebProxySerializator>(true).WebProxy;
        var credential = Assert.IsType<NetworkCredential>(restored.Credentials);
        Assert.Equal(("user", "secret", "domain"), (credential.UserName, credential.Password, credential.Domain));
        Assert.Equal(new System.Uri("http://proxy.local:3128/"), ((WebProxy)restored).Address);
    }

    [Fact]
    public void ScriptValuesAreReadByNameWithDefaultsForMissingOnes()
    {
        var json = "{ \"ArticleID\": \"17\", \"startArticleIDs\": [3, \"4\"], \"force\": true, \"name\": null }".GetJObject();

        Assert.Equal(17, json.GetInt32("articleID"));
        Assert.Equal(0, json.GetInt32("pageID"));
        Assert.Equal(new[] { 3, 4 }, json.GetInt32Array("StartArticleIDs"));
        Assert.Empty(json.GetInt32Array("updateArticleIDs"));
        Assert.True(json.GetBool("FORCE"));
        Assert.Null(json.GetString("name"));
    }
}
