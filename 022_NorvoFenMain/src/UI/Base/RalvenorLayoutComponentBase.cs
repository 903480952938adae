using Microsoft.AspNetCore.Components;

namespace NorvoFen.Main.UI.Base;

/// <summary>
/// Base of the program's Blazor layouts (MainLayout: the frame with the loading panel around the routed
/// component, which it renders from <see cref="LayoutComponentBase.Body"/>).
/// </summary>
public abstract class RalvenorLayoutComponentBase : LayoutComponentBase
{
}
