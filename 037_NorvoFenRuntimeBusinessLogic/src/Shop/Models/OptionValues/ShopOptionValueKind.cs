namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.OptionValues;

/// <summary>How the value of a shop option is entered and kept (as text in <see cref="Primary.ShopOptionValueModel.Value"/>).</summary>
public enum ShopOptionValueKind
{
    SingleLineText,

    MultiLine,

    MultiLineHtmlSource,

    /// <summary>A whole number ("123", invariant), within <see cref="ShopOptionValueInfo.MinIntValue"/> and <see cref="ShopOptionValueInfo.MaxIntValue"/> unless both are 0.</summary>
    Integer,

    /// <summary>"True" or "False".</summary>
    Boolean,

    /// <summary>One of the keys of <see cref="ShopOptionValueInfo.DropDownValues"/>.</summary>
    SelectList,

    /// <summary>Kept encoded; never shown.</summary>
    Password,

    /// <summary>The OID of an image asset of the project.</summary>
    ImageAssetSingleValue,

    /// <summary>The ID of an object of the project's database.</summary>
    ExitDatabaseId,

    Int = Integer,

    List = SelectList,

    SingleLine = SingleLineText,

    HTML = MultiLineHtmlSource,

    DoubleNumber = Integer,

    YesNo = Boolean,

    DropDown = SelectList,

    Image = ImageAssetSingleValue,

    ShopPictureControllerPassword = Password,
}
