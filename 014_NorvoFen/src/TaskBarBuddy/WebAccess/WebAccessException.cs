/*
 * Exception type offering the usual empty, message, and message-with-inner constructors.
 */
using System;

namespace NorvoFen.TaskBarBuddy.WebAccess;

[Serializable]
public class WebAccessException : Exception
{
    public WebAccessException() { }
    public WebAccessException(string message) : base(message) { }
    public WebAccessException(string message, Exception inner) : base(message, inner) { }
}
