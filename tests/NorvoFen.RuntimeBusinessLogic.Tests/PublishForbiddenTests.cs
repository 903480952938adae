using NorvoFen.RuntimeBusinessLogic.Publishing;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class PublishForbiddenTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();

    public void Dispose() => _fixture.Dispose();

    [Fact]
    public void ABackendThatDisablesPublishingRefusesThePublishUntilItEnablesItAgain()
    {
        using var project = _fixture.Open();
        var notified = 0;

        new PublishForbiddenController(project).CheckThrowForbidden(() => notified++);

        new PublishForbiddenController(project).StorePublishingDisabled(true, "[{\"Key\":\"disablePublish\",\"Value\":\"true\"}]");
        var refused = Assert.Throws<PublishForbiddenException>(() => new PublishForbiddenController(project).CheckThrowForbidden(() => notified++));
        Assert.Contains("disablePublish", refused.AdditionalJson);
        Assert.Equal(1, notified);

        new PublishForbiddenController(project).StorePublishingDisabled(false, "ignored");
        new PublishForbiddenController(project).CheckThrowForbidden(() => notified++);
        Assert.Equal(1, notified);
    }
}
