using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Layout.LayoutDesigner.Main.FormControllers;
using NorvoFen.RuntimeBase.Configuration;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Helper;

/// <summary>Asks before the designer closes with changes that were not saved.</summary>
public sealed partial class ModificationController
{
    private readonly LayoutEditorInformation? _information;

    internal ModificationController(LayoutEditorInformation information)
    {
        _information = information;
    }

    /// <summary>
    /// True when the designer must stay open: something was changed and not saved, and the user does not
    /// want to drop the changes. Nothing changed: false, without a question.
    /// </summary>
    public bool CheckNeedAskCancel()
    {
        if (!IsModified)
            return false;

        var answer = MainHost.Instance.MessageBoxShow(
            (IWin32Window?)_information?.GuiInfo?.OwningForm ?? MainHost.GetIntelligentActiveForm(),
            "Das Layout wurde geändert und noch nicht gespeichert. Möchten Sie die Änderungen verwerfen?",
            RuntimeBaseConfiguration.ApplicationTitle,
            MessageBoxButtons.YesNo,
            MessageBoxIcon.Question,
            MessageBoxDefaultButton.Button2);
        return answer != DialogResult.Yes;
    }
}
