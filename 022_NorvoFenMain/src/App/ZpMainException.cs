/*
 * Application exception type with the three standard constructors, passing message and inner
 * exception on to Exception.
 */
using System;

namespace NorvoFen.Main.App;

[Serializable]
public class ZpMainException : Exception
{
    public ZpMainException()
    {
    }

    public ZpMainException(string message)
        : base(message)
    {
    }

    public ZpMainException(string message, Exception inner)
        : base(message, inner)
    {
    }
}
