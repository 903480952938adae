// Stand-in for the string ids of the DevExpress Blazor components' localizable texts.

namespace DevExpress.Blazor.Localization;

public enum DxBlazorStringId
{
    CommonTodayButton,
    CommonNowButton,
    DatePickerFormatDatePlaceholder,
    DatePickerFormatTimePlaceholder,
    FilterRowOperatorsIsNull,
    DataGridEmpty
}
