// Stand-in for the string ids of the DevExpress Blazor components' localizable texts and for XtraLocalizer, which
// hands them out (the program may replace them).

namespace DevExpress.Blazor.Localization
{
    public enum DxBlazorStringId
    {
        CommonTodayButton,
        CommonNowButton,
        DatePickerFormatDatePlaceholder,
        DatePickerFormatTimePlaceholder,
        FilterRowOperatorsIsNull,
        DataGridEmpty
    }
}

namespace DevExpress.Utils.Localization
{
    /// <summary>
    /// Stand-in for DevExpress' localization hub: the components ask it for their texts, and the
    /// program may replace a text in <see cref="QueryLocalizedString"/>.
    /// </summary>
    public static class XtraLocalizer
    {
        /// <summary>Raised for each text a component asks for; a handler may set <see cref="QueryLocalizedStringEventArgs.Value"/>.</summary>
        public static event EventHandler<QueryLocalizedStringEventArgs>? QueryLocalizedString;

        /// <summary>
        /// Texts asked for on any thread raise <see cref="QueryLocalizedString"/> (the components of
        /// the browser view render on their own threads); this stand-in always does.
        /// </summary>
        public static void HandleAllThreadEvents()
        {
        }

        /// <summary>The text of the id: the default, unless a handler replaced it.</summary>
        internal static string GetString<TId>(TId id, string defaultValue) where TId : struct, Enum
        {
            var e = new QueryLocalizedStringEventArgs(typeof(TId), id, defaultValue);
            QueryLocalizedString?.Invoke(null, e);
            return e.Value;
        }

        public class QueryLocalizedStringEventArgs : EventArgs
        {
            public QueryLocalizedStringEventArgs(Type stringIdType, object stringId, string value)
            {
                StringIDType = stringIdType;
                StringID = stringId;
                Value = value;
            }

            /// <summary>The enum type of the id, e.g. <see cref="DevExpress.Blazor.Localization.DxBlazorStringId"/>.</summary>
            public Type StringIDType { get; }

            public object StringID { get; }

            /// <summary>The text; the default until a handler sets it.</summary>
            public string Value { get; set; }
        }
    }
}
