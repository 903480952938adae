/*
 * Editor for a move configuration: it holds an IMoveConfiguration, validates with an option to
 * ignore the database, compares itself with another control, and saves or restores settings.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Moving;

namespace NorvoFen.Main.Project.Moving;

public interface IMoveConfigurationControl
{
    IMoveConfiguration Configuration { get; set; }
    bool IsValid(bool ignoreDatabase);
    bool IsSameAs(IMoveConfigurationControl other);

    void SaveSettings();
    void RestoreSettings();
}
