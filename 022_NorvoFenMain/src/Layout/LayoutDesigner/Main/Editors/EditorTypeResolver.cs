using System;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors;

/// <summary>
/// Turns the symbolic editor names of layout configuration items ("zeta.imageselection" ...) into
/// the program's property grid editors; other names resolve as .NET type names
/// (<see cref="DefaultLayoutEditorTypeResolver"/>).
/// </summary>
public static class EditorTypeResolver
{
    public static void DoResolve(LayoutConfigurationItemResolveEditorTypeEventArgs e)
    {
        if (e == null) throw new ArgumentNullException(nameof(e));

        e.EditorType ??= (e.EditorTypeName ?? string.Empty).ToLowerInvariant() switch
        {
            @"zeta.imageselection" => typeof(ProducerImageEditor),
            @"zeta.logoselection" => typeof(ProducerLogoEditor),
            @"zeta.listselection" => typeof(ProducerListEditor),
            @"zeta.fontsizeselection" or @"system.fontsizeselection" => typeof(ProducerFontSizeEditor),
            @"zeta.opacityselection" => typeof(ProducerOpacityEditor),
            _ => null
        };

        DefaultLayoutEditorTypeResolver.Resolve(e);
    }
}
