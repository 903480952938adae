namespace NorvoFen.ExtendedControls.Core.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to the texts in Resources.resx (embedded as
    /// NorvoFen.ExtendedControls.Core.Properties.Resources.resources).
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager => resourceMan ??=
            new ResourceManager("NorvoFen.ExtendedControls.Core.Properties.Resources", typeof(Resources).Assembly);

        internal static CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        /// <summary>Looks up "Schließen".</summary>
        internal static string Close => ResourceManager.GetString("Close", resourceCulture);

        /// <summary>Looks up "Ältere Layouts ausblenden".</summary>
        internal static string HideOldLayouts => ResourceManager.GetString("HideOldLayouts", resourceCulture);

        /// <summary>Looks up "&lt; Zurück".</summary>
        internal static string MyWizardTabControl_ResetButtons_Back => ResourceManager.GetString("MyWizardTabControl_ResetButtons_Back", resourceCulture);

        /// <summary>Looks up "Abbrechen".</summary>
        internal static string MyWizardTabControl_ResetButtons_Cancel => ResourceManager.GetString("MyWizardTabControl_ResetButtons_Cancel", resourceCulture);

        /// <summary>Looks up "Fertigstellen".</summary>
        internal static string MyWizardTabControl_ResetButtons_Finish => ResourceManager.GetString("MyWizardTabControl_ResetButtons_Finish", resourceCulture);

        /// <summary>Looks up "Weiter &gt;".</summary>
        internal static string MyWizardTabControl_ResetButtons_Next => ResourceManager.GetString("MyWizardTabControl_ResetButtons_Next", resourceCulture);

        /// <summary>Looks up "Keine Einträge vorhanden.".</summary>
        internal static string NoItems => ResourceManager.GetString("NoItems", resourceCulture);

        /// <summary>Looks up "Anderes Layout auswählen".</summary>
        internal static string SelectOtherLayout => ResourceManager.GetString("SelectOtherLayout", resourceCulture);

        /// <summary>Looks up "Ältere Layouts anzeigen".</summary>
        internal static string ShowOldLayouts => ResourceManager.GetString("ShowOldLayouts", resourceCulture);

        /// <summary>Looks up "Neu".</summary>
        internal static string SR_New => ResourceManager.GetString("SR_New", resourceCulture);
    }
}
