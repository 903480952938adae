/*
 * Ordered stages of a build and publish run, from start to finish.
 */
namespace NorvoFen.Main.BuildPublish.Common;

internal enum BuildPublishStage
{
	Inital,
	Preparing,
	Building,
	FinishedBuilding,
	Publishing,
	FinishedPublishing,
	Finished,
}
