/*
 * Binds one key of an article-like element to a settings control, exposing the stored value as a
 * raw object, a string, a bool or one of several typed style models. The keys "InlineCss" and
 * "CssClass" are routed to the element's ICssProps properties, and every other key goes through
 * the element's Values store. The string and bool properties read and write through ObjectValue,
 * so they share its routing. Each setter calls the change callback with null after writing,
 * whatever the key.
 */
using System;
using System.Diagnostics;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImageSimple;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssGradient;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.FlexboxAlign;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding2Tb;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using Zeta.VoyagerLibrary.Core.Common;
using ZetaShortPaths;

namespace NorvoFen.Main.Display;

/// <summary>
/// Wrapper for articles and element
/// </summary>
[DebuggerDisplay("{_key} = {ObjectValue}")]
internal sealed class DisplaySettingsBoundValue
{
    /// <summary>
    /// Key looked up in the element's Values, or one of the two special CSS keys.
    /// </summary>
    private readonly string _key;
    /// <summary>
    /// Element being edited; a null element makes reads fall back to the default and writes do
    /// nothing.
    /// </summary>
    private readonly IArticleLike _element;
    private readonly Action<bool?> _valueChanged;
    /// <summary>
    /// Returned when the key has no value, except for the two CSS keys, which return the property
    /// as is.
    /// </summary>
    private readonly object _defaultValue;

    /// <summary>
    /// Builds
    /// </summary>
    /// <param name="key">Key</param>
    /// <param name="element">Element</param>
    /// <param name="isSynthetic">Is synthetic</param>
    /// <param name="valueChanged">Callback, the first parameter is a callback of stylizing used for optimizing, may be null</param>
    /// <param name="defaultValue">Default value if key not defined</param>
    public DisplaySettingsBoundValue(string key, IArticleLike element, bool isSynthetic, Action<bool?> valueChanged, object defaultValue)
    {
        _key = key;
        _element = element;
        _valueChanged = valueChanged;
        _defaultValue = defaultValue;
    }

    /// <summary>
    /// Raw value
    /// </summary>
    public object ObjectValue
    {
        get
        {
            // Both CSS keys are matched with EqualsNoCase before the generic lookup, so they never
            // reach the Values store.
            if (_key.EqualsNoCase("InlineCss"))
            {
                // The cast assumes an element bound to these keys implements ICssProps; with a
                // null element the result is null, not the default.
                return ((ICssProps)_element)?.InlineCss;
            }
            if (_key.EqualsNoCase("CssClass"))
            {
                return ((ICssProps)_element)?.CssClass;
            }

            // The second fallback covers a null element or a null result from GetValue.
            return _element?.Values.GetValue(_key, _defaultValue) ?? _defaultValue;
        }
        set
        {
            // Mirrors the getter's routing so a value written under one key is read back from the
            // same place.
            if (_key.EqualsNoCase("InlineCss"))
            {
                if (_element is { } element)
                {
                    ((ICssProps)element).InlineCss = value?.ToString();
                }
            }
            else if (_key.EqualsNoCase("CssClass"))
            {
                if (_element is { } element)
                {
                    ((ICssProps)element).CssClass = value?.ToString();
                }
            }
            else
            {
                _element?.Values.SetValue(_key, value);
            }
            // Runs even when the element is null and nothing was stored; null is passed as the
            // stylizing flag.
            _valueChanged(null);
        }
    }

    /// <summary>
    /// String representation
    /// </summary>
    public string StringValue
    {
        get => ConvertHelper.ToString(ObjectValue);
        // Stores the string itself, so a later ObjectValue read returns a string.
        set => ObjectValue = value;
    }

    /// <summary>
    /// Boolean representation
    /// </summary>
    public bool BoolValue
    {
        get => ConvertHelper.ToBoolean(ObjectValue);
        // Stores a boxed bool, which ConvertHelper.ToBoolean converts back on read.
        set => ObjectValue = value;
    }

    /// <summary>
    /// Padding4SelectCheckBoxPanel control
    /// </summary>
    public Padding4SelectModel? Padding4Value
    {
        // The controller builds the model from the key in Values; the CSS key routing does not
        // apply to the model properties.
        get => Padding4SelectController.GetModel(_element?.Values, _key);
        set
        {
            // The model is written back under the same key before the callback runs.
            Padding4SelectController.PutModel(_element?.Values, _key, value);
            _valueChanged(null);
        }
    }

    /// <summary>
    /// Padding2TbSelectCheckBoxPanel control
    /// </summary>
    public Padding2TbSelectModel? Padding2TbValue
    {
        get => Padding2TbSelectController.GetModel(_element?.Values, _key);
        set
        {
            // Same write-then-notify order as the other model setters.
            Padding2TbSelectController.PutModel(_element?.Values, _key, value);
            _valueChanged(null);
        }
    }

    /// <summary>
    /// FlexboxAlignPanel control
    /// </summary>
    public FlexboxAlignSelectModel? FlexboxAlignValue
    {
        get => FlexboxAlignSelectController.GetModel(_element?.Values, _key);
        set
        {
            // Same write-then-notify order as the other model setters.
            FlexboxAlignSelectController.PutModel(_element?.Values, _key, value);
            _valueChanged(null);
        }
    }

    /// <summary>
    /// CSS Background for images with file explorer
    /// </summary>
    public CssBackgroundImageSelectSimpleModel? CssBackgroundImageSimpleValue
    {
        get => CssBackgroundImageSelectSimpleController.GetModel(_element?.Values, _key);
        set
        {
            // Same write-then-notify order as the other model setters.
            CssBackgroundImageSelectSimpleController.PutModel(_element?.Values, _key, value);
            _valueChanged(null);
        }
    }

    /// <summary>
    /// CssGradientPanel control
    /// </summary>
    public CssGradientModel? CssGradientValue
    {
        get => CssGradientController.GetModel(_element?.Values, _key);
        set
        {
            // Same write-then-notify order as the other model setters.
            CssGradientController.PutModel(_element?.Values, _key, value);
            _valueChanged(null);
        }
    }
}
