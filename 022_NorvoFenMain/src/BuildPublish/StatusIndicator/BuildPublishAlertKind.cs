/*
 * Kinds of alerts around preview, page, build and build-and-publish runs. There is one set for
 * before starting, a matching set for after success, and one value for background updates.
 */
namespace NorvoFen.Main.BuildPublish.StatusIndicator;

public enum BuildPublishAlertKind
{
	BeforeGeneratePreview,
	BeforeGeneratePage,
	BeforeBuildWebsiteSimple,
	BeforeBuildWebsiteComplete,
	BeforeBuildWebsiteConfigurable,
	BeforeBuildAndPublishWebsiteSimple,
	BeforeBuildAndPublishWebsiteComplete,
	BeforeBuildAndPublishWebsiteConfigurable,

	AfterSuccessGeneratePreview,
	AfterSuccessGeneratePage,
	AfterSuccessBuildWebsiteSimple,
	AfterSuccessBuildWebsiteComplete,
	AfterSuccessBuildWebsiteConfigurable,
	AfterSuccessBuildAndPublishWebsiteSimple,
	AfterSuccessBuildAndPublishWebsiteComplete,
	AfterSuccessBuildAndPublishWebsiteConfigurable,

	BackgroundUpdates,
}
