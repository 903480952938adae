/*
 * How the new website wizard opens: default, file dialog, new website, or import.
 */
namespace NorvoFen.Main.Project.Creation;

public enum NewWebsiteWizard3OpenMode
{
    Default,
    FileOpenDialog,
    NewWebsite,
    ImportWebsite
}
