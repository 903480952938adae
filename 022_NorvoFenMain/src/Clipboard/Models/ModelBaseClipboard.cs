namespace NorvoFen.Main.Clipboard.Models;

#nullable enable

/// <summary>
/// What the program puts on the Windows clipboard when elements are copied or cut: the IDs of the
/// elements, the project they come from and whether they were copied or cut. Elements restored
/// from the recycler are named by the recycler folder instead of IDs.
/// </summary>
public abstract class ModelBaseClipboard
{
    /// <summary>
    /// The base folder of the project the elements belong to.
    /// </summary>
    public string? ProjectFolderPath { get; set; }

    /// <summary>
    /// True for copy, false for cut (the paste then moves the elements).
    /// </summary>
    public bool IsCopy { get; set; }

    public int[] ElementIDs { get; set; } = [];

    public bool IsFromRecycler { get; set; }

    /// <summary>
    /// The folder of the recycler item, when <see cref="IsFromRecycler"/> is set.
    /// </summary>
    public string? RecyclerFolderPath { get; set; }
}
