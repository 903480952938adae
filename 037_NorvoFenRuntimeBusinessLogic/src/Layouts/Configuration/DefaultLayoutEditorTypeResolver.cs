namespace NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

/// <summary>
/// The editor resolution of a program without editors of its own: an item's editor name that
/// names a loadable .NET type (assembly-qualified or in a loaded assembly) resolves to that type;
/// the symbolic names of the designer ("zeta.colorselection" ...) stay without an editor.
/// </summary>
public static class DefaultLayoutEditorTypeResolver
{
    public static void Resolve(LayoutConfigurationItemResolveEditorTypeEventArgs e)
    {
        if (e == null) throw new ArgumentNullException(nameof(e));
        if (e.EditorType != null || string.IsNullOrWhiteSpace(e.EditorTypeName)) return;

        e.EditorType = Type.GetType(e.EditorTypeName, false, true) ??
                       AppDomain.CurrentDomain.GetAssemblies()
                           .Select(a => a.GetType(e.EditorTypeName, false, true))
                           .FirstOrDefault(t => t != null);
    }
}
