/*
 * Extends SimpleUrlEnterUserControl so that each of its ValueChanged events is turned into both
 * EditControlValueChanged and EditControlLiveValueChanged notifications. The forwarding is
 * attached only outside the designer, so at design time neither event is raised by a value change.
 */
using System;
using System.ComponentModel;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.SingleImage;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;


namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link;

[Designer(typeof(MySingleLineInputCustomerDesigner))]
public class UrlEnterUserControl : SimpleUrlEnterUserControl
{
    public UrlEnterUserControl()
    {
        if (!DesignModeHelper.IsDesignMode)
        {
            // Each change raises the committed notification first and the live one second, so
            // subscribers to both see the value twice per edit.
            ValueChanged += (sender, e) =>
            {
                notifyEditControlValueChanged();
                notifyEditControlLiveValueChanged();
            };
        }
    }

    protected override System.Windows.Forms.Padding DefaultMargin => MyTextEdit.DefMargin;

    public event EventHandler<EditControlValueChangedEventArgs> EditControlValueChanged;

    public event EventHandler<EditControlValueChangedEventArgs> EditControlLiveValueChanged;

    private void notifyEditControlLiveValueChanged()
    {
        var handler = EditControlLiveValueChanged;
        handler?.Invoke(this, new EditControlValueChangedEventArgs());
    }

    private void notifyEditControlValueChanged()
    {
        var handler = EditControlValueChanged;
        handler?.Invoke(this, new EditControlValueChangedEventArgs());
    }
}
