using System;

namespace NorvoFen.Main.CommandRouting.Core;

/// <summary>
/// This exception is used by the command routing system.
/// </summary>
[Serializable]
public class UICommandRoutingException : Exception
{
    public UICommandRoutingException()
    {
    }

    public UICommandRoutingException(string message) : base(message)
    {
    }

    public UICommandRoutingException(string message, Exception inner) : base(message, inner)
    {
    }
}
