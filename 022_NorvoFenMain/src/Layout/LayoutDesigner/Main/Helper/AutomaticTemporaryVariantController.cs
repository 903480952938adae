/*
 * Merges the variants found in a temporary folder for automatic variants into a layout's regular
 * variant list. The folder is the base folder passed to the constructor, then the layout's
 * FolderNameIntelligent, then "variants". Each subfolder there becomes a variant with
 * FolderScope.TemporaryHard. It replaces a regular variant whose name matches or is appended when
 * none matches.
 */
using System.Collections.Generic;
using System.IO;
using ZetaShortPaths;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Helper;

using Layout = NorvoFen.RuntimeBusinessLogic.Layouts.Core.Layout;

internal sealed class AutomaticTemporaryVariantController
{
    private readonly DirectoryInfo _automaticVariantTemporaryBaseFolderPath;

    public AutomaticTemporaryVariantController(DirectoryInfo automaticVariantTemporaryBaseFolderPath)
    {
        _automaticVariantTemporaryBaseFolderPath = automaticVariantTemporaryBaseFolderPath;
    }

    /// <summary>
    /// Zusätzliche, temporäre, automatische Varianten einpflegen.
    /// </summary>
    public IEnumerable<LayoutVariant> CheckAddTemporaryVariants(IEnumerable<LayoutVariant> variants, Layout layout)
    {
        // Works on a copy, so the caller's sequence is never changed; a null input is treated as
        // an empty list.
        List<LayoutVariant> newVariants = new List<LayoutVariant>();
        if (variants != null)
        {
            newVariants.AddRange(variants);
        }

        var automaticVariants = GetTemporaryAutoVariantFolderPaths(layout);
        if (automaticVariants != null)
        {
            foreach (var folder in automaticVariants)
            {
                // Example: regular variants "Blue" and "Red" and temporary folders "Red" and
                // "Green" give Blue, Red (temporary) and Green, in that order. A replaced variant
                // keeps its position, and new ones go to the end.
                bool replaced = false;
                for (int i = 0; i < newVariants.Count; i++)
                {
                    // Only the first matching entry is replaced, because the loop breaks after it.
                    if (newVariants[i].Name.EqualsNoCase(folder.Name))
                    {
                        newVariants[i] = new LayoutVariant(folder)
                        {
                            Scope = FolderScope.TemporaryHard
                        };
                        replaced = true;
                        break;
                    }
                }

                if (!replaced)
                {
                    newVariants.Add(new LayoutVariant(folder)
                    {
                        Scope = FolderScope.TemporaryHard
                    });
                }
            }
        }

        return newVariants.ToArray();
    }

    private DirectoryInfo[]? GetTemporaryAutoVariantFolderPaths(Layout layout)
    {
        // Returns null when the folder is missing, so the caller then adds nothing and returns the
        // regular variants unchanged.
        DirectoryInfo folder = _automaticVariantTemporaryBaseFolderPath.CombineDirectory(layout.FolderNameIntelligent, "variants");

        if (folder == null || !folder.Exists)
        {
            return null;
        }

        return folder.SafeGetDirectories();
    }
}
