/*
 * Exception the scheduler throws for a missing web project or import configuration.
 */
namespace NorvoFen.Scheduler.App
{
  [Serializable]
  public class ZpSchedulerException : Exception
  {
    public ZpSchedulerException() { }
    public ZpSchedulerException(string message) : base(message) { }
    public ZpSchedulerException(string message, Exception inner) : base(message, inner) { }
  }
}
