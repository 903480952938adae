using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

public partial class WebParagraph : ISymlinkableEntity
{
    protected override string? StructureTargetColumnName => @"TargetParagraphID";

    /// <summary>The element this one is a symbolic link to (0: none); a link shows its target's content.</summary>
    public int TargetParagraphID
    {
        get => StructureTargetID;
        set => StructureTargetID = value;
    }

    /// <summary>Settings of the element (name to value), stored with it.</summary>
    public StringObjectDictionary Values => StructureValues;

    public bool IsSymlink => TargetParagraphID > 0;

    /// <summary>True when other elements link to this one.</summary>
    public bool IsTarget => !IsNew && PageContentQuery.Count(WebProject, ParagraphTableName, "[TargetParagraphID] = @ID", ("@ID", ID)) > 0;

    public bool IsSymlinkIntelligent() => IsSymlink && WebProject.ParagraphManager.GetParagraphByID(TargetParagraphID) != null;

    public bool IsTargetIntelligent() => !IsSymlink && IsTarget;

    public bool IsStandaloneSymlink() => IsSymlink && WebProject.ParagraphManager.GetParagraphByID(TargetParagraphID) == null;

    public bool IsImplicitSymlink() => IsSymlink || (Container?.IsImplicitSymlink() ?? false);

    public bool IsImplicitTarget() => IsTarget || (Container?.IsImplicitTarget() ?? false);

    SymlinkElementType ISymlinkableEntity.SymlinkElementType => SymlinkElementType.Paragraph;

    int ISymlinkableEntity.SymlinkOriginalID => IsSymlink ? TargetParagraphID : ID;
}
