using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

public partial class WebContainer : ISymlinkableEntity
{
    protected override string? StructureTargetColumnName => @"TargetContainerID";

    /// <summary>The element this one is a symbolic link to (0: none); a link shows its target's content.</summary>
    public int TargetContainerID
    {
        get => StructureTargetID;
        set => StructureTargetID = value;
    }

    /// <summary>Settings of the element (name to value), stored with it.</summary>
    public StringObjectDictionary Values => StructureValues;

    public bool IsSymlink => TargetContainerID > 0;

    /// <summary>True when other elements link to this one.</summary>
    public bool IsTarget => !IsNew && PageContentQuery.Count(WebProject, ContainerTableName, "[TargetContainerID] = @ID", ("@ID", ID)) > 0;

    public bool IsSymlinkIntelligent() => IsSymlink && WebProject.ContainerManager.GetContainerByID(TargetContainerID) != null;

    public bool IsTargetIntelligent() => !IsSymlink && IsTarget;

    public bool IsStandaloneSymlink() => IsSymlink && WebProject.ContainerManager.GetContainerByID(TargetContainerID) == null;

    public bool IsImplicitSymlink() => IsSymlink;

    public bool IsImplicitTarget() => IsTarget;

    SymlinkElementType ISymlinkableEntity.SymlinkElementType => SymlinkElementType.Container;

    int ISymlinkableEntity.SymlinkOriginalID => IsSymlink ? TargetContainerID : ID;
}
