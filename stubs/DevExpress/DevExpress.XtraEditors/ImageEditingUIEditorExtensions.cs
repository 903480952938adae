// Stand-in additions for DevExpress WinForms editors, written from the callers in part 002
// (NorvoFen.ImageEditing.UI): the edit-value firing settings of editor settings, the mask's
// name/value setter and the track bar's AutoSize. The classes they extend are not partial, so they
// come as extension members; the settings are kept per object and read back by the callers.
using System.Runtime.CompilerServices;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>When an editor raises EditValueChanged: at once, or after EditValueChangedDelay.</summary>
    public enum EditValueChangedFiringMode
    {
        Default,
        Buffered
    }
}

namespace DevExpress.XtraEditors
{
    public static class ImageEditingUIEditorExtensions
    {
        private sealed class ItemSettings
        {
            public EditValueChangedFiringMode FiringMode;
            public int Delay;
            public bool AutoSize = true;
        }

        private static readonly ConditionalWeakTable<RepositoryItem, ItemSettings> _settings = new();

        private static ItemSettings settingsOf(RepositoryItem item) => _settings.GetValue(item, _ => new ItemSettings());

        extension(RepositoryItem item)
        {
            public EditValueChangedFiringMode EditValueChangedFiringMode
            {
                get => settingsOf(item).FiringMode;
                set => settingsOf(item).FiringMode = value;
            }

            /// <summary>Milliseconds a buffered editor waits before raising EditValueChanged.</summary>
            public int EditValueChangedDelay
            {
                get => settingsOf(item).Delay;
                set => settingsOf(item).Delay = value;
            }
        }

        extension(RepositoryItemTrackBar item)
        {
            public bool AutoSize
            {
                get => settingsOf(item).AutoSize;
                set => settingsOf(item).AutoSize = value;
            }
        }

        /// <summary>Sets one mask setting by name; "mask" is the mask expression.</summary>
        public static void Set(this MaskSettings settings, string name, object value)
        {
            if (name == "mask")
            {
                settings.MaskExpression = value as string;
            }
            else if (name == "useMaskAsDisplayFormat")
            {
                settings.UseMaskAsDisplayFormat = value is true;
            }
        }
    }
}
