/*
 * Holds the skin element names a text border uses for its normal, disabled, focused and hover
 * states. It comes with a Default preset and extension helpers that test for emptiness and replace
 * the normal name.
 */
namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.BorderSkinning;

public class MyBorderSkinInfo
{
    /// <summary>
    /// Each access builds a new instance, so a caller that changes the result does not affect other
    /// users of Default.
    /// </summary>
    public static MyBorderSkinInfo Default => new()
    {
        SkinElementNameNormal = "ZetaTextBorder",
        SkinElementNameDisabled = "ZetaTextBorderDisabled",
        SkinElementNameFocused = "ZetaTextBorderFocused",
        SkinElementNameHover = "ZetaTextBorderHover"
    };

    public string? SkinElementNameNormal { get; set; }
    public string? SkinElementNameDisabled { get; set; }
    public string? SkinElementNameFocused { get; set; }
    public string? SkinElementNameHover { get; set; }
}

public static class MyBorderSkinInfoExtensions
{
    public static bool IsEmpty(this MyBorderSkinInfo info)
    {
        // An info is empty when it is null or has no normal element name, even if names are set
        // for other states; border code then falls back to the base painter.
        return info == null || string.IsNullOrEmpty(info.SkinElementNameNormal);
    }

    public static MyBorderSkinInfo SetNormal(this MyBorderSkinInfo info, string? normalElementName)
    {
        // Changes the given instance in place and returns it, so calls can be chained.
        info.SkinElementNameNormal = normalElementName;
        return info;
    }
}
