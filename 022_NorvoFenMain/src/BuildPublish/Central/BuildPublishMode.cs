namespace NorvoFen.Main.BuildPublish.Central;

/// <summary>
/// Whether a run only builds the website or builds and publishes it.
/// </summary>
public enum BuildPublishMode
{
	BuildOnly,
	BuildAndPublish
}
