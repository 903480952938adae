using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

public partial class WebParagraphColumn : ISymlinkableEntity
{
    protected override string? StructureTargetColumnName => @"TargetParagraphColumnID";

    /// <summary>The element this one is a symbolic link to (0: none); a link shows its target's content.</summary>
    public int TargetParagraphColumnID
    {
        get => StructureTargetID;
        set => StructureTargetID = value;
    }

    /// <summary>Settings of the element (name to value), stored with it.</summary>
    public StringObjectDictionary Values => StructureValues;

    public bool IsSymlink => TargetParagraphColumnID > 0;

    /// <summary>True when other elements link to this one.</summary>
    public bool IsTarget => !IsNew && PageContentQuery.Count(WebProject, ParagraphColumnTableName, "[TargetParagraphColumnID] = @ID", ("@ID", ID)) > 0;

    public bool IsSymlinkIntelligent() => IsSymlink && WebProject.ParagraphColumnManager.GetParagraphColumnByID(TargetParagraphColumnID) != null;

    public bool IsTargetIntelligent() => !IsSymlink && IsTarget;

    public bool IsStandaloneSymlink() => IsSymlink && WebProject.ParagraphColumnManager.GetParagraphColumnByID(TargetParagraphColumnID) == null;

    public bool IsImplicitSymlink() => IsSymlink || (Paragraph?.IsImplicitSymlink() ?? false);

    public bool IsImplicitTarget() => IsTarget || (Paragraph?.IsImplicitTarget() ?? false);

    SymlinkElementType ISymlinkableEntity.SymlinkElementType => SymlinkElementType.ParagraphColumn;

    int ISymlinkableEntity.SymlinkOriginalID => IsSymlink ? TargetParagraphColumnID : ID;
}
