using System;
using System.Collections.Generic;
using NorvoFen.CommonInterfaces;

public class FastSmartWeakEventTests
{
    private sealed class Listener
    {
        public readonly List<string> Heard = new();

        public void OnEvent(object sender, EventArgs e) => Heard.Add((string)sender);
    }

    [Fact]
    public void AUniqueHandlerIsCalledOnceAndNoMoreAfterItWasRemoved()
    {
        var handlers = new FastSmartWeakEvent<EventHandler>();
        var listener = new Listener();

        handlers.Add(listener.OnEvent, true);
        handlers.Add(listener.OnEvent, true);
        handlers.Raise("first", EventArgs.Empty);

        handlers.Remove(listener.OnEvent);
        handlers.Raise("second", EventArgs.Empty);

        Assert.Equal(new[] { "first" }, listener.Heard);
    }
}
