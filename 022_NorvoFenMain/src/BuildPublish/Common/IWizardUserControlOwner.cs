using DevExpress.XtraEditors;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Publish;

namespace NorvoFen.Main.BuildPublish.Common;

/// <summary>
/// Gives wizard pages access to the owner's start and close buttons and to the build and publish
/// parameters.
/// </summary>
public interface IWizardUserControlOwner
{
	SimpleButton StartButton { get; }
	SimpleButton CloseButton { get; }
	BuildParameterInfo BuildParameters { get; }
	PublishParameterInfo PublishParameters { get; }
}
