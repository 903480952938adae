using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Reading;

/// <summary>The variants of a layout as the scoped search finds them (the project's automatic ones, then the layout's own).</summary>
public sealed class ScopedVariantReadController
{
    private readonly FolderScopeSearchContext _context;

    public ScopedVariantReadController(FolderScopeSearchContext context)
    {
        _context = context ?? throw new ArgumentNullException(nameof(context));
    }

    public List<LayoutVariant> ReadAllVariants(Layout layout)
    {
        var context = new FolderScopeSearchContext(_context.GlobalFolderEnvironment, _context.CachingEnvironment, _context.PersistanceEnvironment,
            _context.Project, layout ?? throw new ArgumentNullException(nameof(layout)));
        return LayoutSelectionController.GetAllVariants(new FolderScopeSearchHelper(context).GetFolders(FolderKind.LayoutVariants)).ToList();
    }

    public bool HasAnyVariants(Layout layout) => ReadAllVariants(layout).Count > 0;
}
