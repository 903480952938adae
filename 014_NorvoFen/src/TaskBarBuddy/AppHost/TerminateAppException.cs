/*
 * Defines a serializable exception that carries no extra data and has the three standard
 * constructors, each forwarding to Exception.
 */
using System;

namespace NorvoFen.TaskBarBuddy.AppHost
{
  [Serializable]
  public class TerminateAppException : Exception
  {
    public TerminateAppException()
      : base()
    { }

    public TerminateAppException(String message)
      : base(message)
    { }

    public TerminateAppException(String message, Exception inner)
      : base(message, inner)
    { }
  }
}
