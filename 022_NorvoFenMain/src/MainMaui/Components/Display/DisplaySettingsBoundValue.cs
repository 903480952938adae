/*
 * Binds one named setting of an `IArticleLike` element to editor controls. Reads and writes go
 * through `key`. The keys "InlineCss" and "CssClass" are mapped onto the element's `ICssProps`
 * properties, and every other key goes to `element.Values` with `defaultValue` as fallback.
 * `StringValue` and `BoolValue` convert on top of `ObjectValue`, so the same key mapping applies
 * to them. The padding, flexbox and background models bypass `ObjectValue` and are read and
 * written by their select controllers under the same key. Every setter calls `valueChanged(null)`
 * after writing, so the owner can react to any edit.
 */
using System.Diagnostics;

using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImageSimple;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.FlexboxAlign;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding2Tb;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Select;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

using Zeta.VoyagerLibrary.Core.Common;

using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.Display;

/// <summary>
/// The debugger view shows the key and the current resolved value, including any fallback to the
/// default.
/// </summary>
[DebuggerDisplay("{_key} = {ObjectValue}")]
internal sealed class DisplaySettingsBoundValue
{
    public DisplaySettingsBoundValue(
        string key,
        IArticleLike element,
        bool isSynthetic,
        Action<bool?> valueChanged,
        object defaultValue)
    {
        this.key = key;
        this.element = element;
        this.valueChanged = valueChanged;
        this.defaultValue = defaultValue;
    }

    private readonly string key;
    private readonly IArticleLike element;
    private readonly Action<bool?> valueChanged;
    private readonly object defaultValue;

    /// <summary>
    /// Exposes the key under the name that the `DebuggerDisplay` attribute references.
    /// </summary>
    private string _key => key;

    public object? ObjectValue
    {
        get
        {
            if (key.EqualsNoCase("InlineCss"))
            {
                // The direct cast means that, for the two CSS keys, the element must implement
                // `ICssProps` or an `InvalidCastException` is thrown. A null element yields null
                // here instead of the default.
                return ((ICssProps)element)?.InlineCss;
            }
            else if (key.EqualsNoCase("CssClass"))
            {
                return ((ICssProps)element)?.CssClass;
            }
            else
            {
                // A null element and a null stored value both end in `defaultValue`, so the getter
                // returns null only when the default itself is null.
                return element?.Values.GetValue(key, defaultValue) ?? defaultValue;
            }
        }
        // The notification at the end runs even when the element is null and nothing was stored.
        set
        {
            if (key.EqualsNoCase("InlineCss"))
            {
                // The null check is needed because the cast itself passes null through, and the
                // following property assignment would then throw.
                if (element != null)
                {
                    ((ICssProps)element).InlineCss = value?.ToString();
                }
            }
            else if (key.EqualsNoCase("CssClass"))
            {
                if (element != null)
                {
                    ((ICssProps)element).CssClass = value?.ToString();
                }
            }
            else
            {
                // Other keys store the raw object unchanged, so a `bool` set through `BoolValue`
                // is stored boxed, not as text.
                element?.Values.SetValue(key, value);
            }
            this.valueChanged(null);
        }
    }

    public string? StringValue
    {
        // Routing through `ObjectValue` keeps the CSS special cases and the change notification.
        // For example, setting `BoolValue` to true with key "CssClass" stores the string "True" as
        // the class.
        get => ConvertHelper.ToString(ObjectValue);
        set => ObjectValue = value;
    }

    public bool BoolValue
    {
        get => ConvertHelper.ToBoolean(ObjectValue);
        set => ObjectValue = value;
    }

    public Padding4SelectModel? Padding4Value
    {
        get
        {
            // When the element is null, the controller receives null values and the key.
            return Padding4SelectController.GetModel(element?.Values, key);
        }
        set
        {
            // The controller writes the whole model under the key, and the owner is then notified,
            // the same way `ObjectValue`'s setter does.
            Padding4SelectController.PutModel(element?.Values, key, value);
            this.valueChanged(null);
        }
    }

    public Padding2TbSelectModel? Padding2TbValue
    {
        get
        {
            return Padding2TbSelectController.GetModel(element?.Values, key);
        }
        set
        {
            Padding2TbSelectController.PutModel(element?.Values, key, value);
            this.valueChanged(null);
        }
    }

    public FlexboxAlignSelectModel? FlexboxAlignValue
    {
        get
        {
            return FlexboxAlignSelectController.GetModel(element?.Values, key);
        }
        set
        {
            FlexboxAlignSelectController.PutModel(element?.Values, key, value);
            this.valueChanged(null);
        }
    }

    public CssBackgroundImageSelectSimpleModel? CssBackgroundImageSimpleValue
    {
        get
        {
            return CssBackgroundImageSelectSimpleController.GetModel(element?.Values, key);
        }
        set
        {
            CssBackgroundImageSelectSimpleController.PutModel(element?.Values, key, value);
            this.valueChanged(null);
        }
    }
}
