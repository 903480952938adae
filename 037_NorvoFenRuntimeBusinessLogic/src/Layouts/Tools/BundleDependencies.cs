namespace NorvoFen.RuntimeBusinessLogic.Layouts.Tools;

/// <summary>How the pages depend on a bundled asset of the layout (<see cref="Configuration.LayoutConfigurationAsset"/>).</summary>
[Flags]
public enum BundleDependencies
{
    None = 0,

    /// <summary>Used in the layout and resolved when a page is built: a page's build builds its dependencies too.</summary>
    UsedInLayoutDependsAtBuilddate = 1,
}
