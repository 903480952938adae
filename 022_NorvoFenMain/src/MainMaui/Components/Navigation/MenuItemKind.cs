/*
 * Enumerates the navigation menu entries; each Display attribute holds the German caption, so
 * renaming a member leaves the shown text unchanged.
 */
using System.ComponentModel.DataAnnotations;

namespace NorvoFen.Main.Shell.UI.Navigation;

public enum MenuItemKind
{
    [Display(Name = "Meine Websites")]
    Websites,
    [Display(Name = "Seiten")]
    Pages,
    [Display(Name = "Einstellungen")]
    Settings,
    [Display(Name = "Veröffentlichen")]
    Publish,
    [Display(Name = "Shop")]
    Shop,
    [Display(Name = "Entwickler")]
    Developer,
    [Display(Name = "Programm")]
    Program,
    [Display(Name = "Papierkorb")]
    Recycler,
    [Display(Name = "Hilfe")]
    Help
}
