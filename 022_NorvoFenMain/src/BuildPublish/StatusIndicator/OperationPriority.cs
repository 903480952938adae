/*
 * Three priority levels with explicit values: Low 0, Normal 1, High 2.
 */
namespace NorvoFen.Main.BuildPublish.StatusIndicator
{
	public enum OperationPriority
	{
		Low = 0,
		Normal = 1,
		High = 2
	}
}
