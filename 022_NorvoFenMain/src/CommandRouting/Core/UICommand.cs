/*
 * A command identified by a name string; equality is by object reference.
 */
namespace NorvoFen.Main.CommandRouting.Core;

public sealed class UICommand
{
    public UICommand(string name)
    {
        Name = name;
    }

    public string Name { get; }

    public override string ToString() => Name;
}
