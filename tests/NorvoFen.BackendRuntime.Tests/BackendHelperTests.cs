using NorvoFen.BackendRuntime.Helper;

namespace NorvoFen.BackendRuntime.Tests;

public sealed class BackendHelperTests
{
    [Fact]
    public void The_compiled_in_backend_addresses_are_turned_to_the_current_base()
    {
        // No "alternativeBackendBaseUrl" setting in the test host: the public backend.
        Assert.Equal(BackendHelper.DefaultBaseUrl, BackendHelper.BaseUrl);

        Assert.Equal(BackendHelper.BaseUrl + "/WebServices/LicensingAndActivationService.asmx",
            BackendHelper.ReplaceDefaultBackendUrl("https://backend.example/17.0/WebServices/LicensingAndActivationService.asmx"));
        Assert.Equal(BackendHelper.BaseUrl + "/WebServices/MiscHelper.asmx",
            BackendHelper.ReplaceDefaultBackendUrl("https://backend.example/16.8/WebServices/MiscHelper.asmx"));
        Assert.Equal("https://other.example/17.0/x", BackendHelper.ReplaceDefaultBackendUrl("https://other.example/17.0/x"));

        Assert.Equal(BackendHelper.BaseUrl + "/unsplash-select?a={x}", BackendHelper.ExpandBackendUrlPlaceholder("{BackendBaseUrl}/unsplash-select?a={x}"));
        Assert.Null(BackendHelper.ExpandBackendUrlPlaceholder(null));
    }
}
