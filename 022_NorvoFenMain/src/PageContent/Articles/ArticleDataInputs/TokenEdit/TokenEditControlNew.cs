/*
 * Sets up a DevExpress token editor at runtime and moves its tokens to and from a
 * StringObjectDictionary through TokenEditController. SetInformation loads the stored model's
 * tokens into EditValue, and GetInformation reads EditValue back into a new model. Both directions
 * lower-case every token. The ValidateToken handler accepts any entry, and each EditValueChanged
 * event is passed on as EditControlValueChanged. In design mode none of this setup runs, so the
 * designer shows the base control's defaults.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTokenEdit;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TokenEdit;
using NorvoFen.RuntimeGui.MiscControls;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TokenEdit;

[Designer(typeof(MySingleLineInputCustomerDesigner))]
public sealed class TokenEditControlNew
        : MyTokenEdit,
          IModifyAware
{
#region Konstruktoren ..........................................................
    public TokenEditControlNew()
    {
        if (!DesignModeHelper.IsDesignMode)
        {
            Properties.AutoHeightMode = TokenEditAutoHeightMode.Expand;
            Properties.DropDownRowCount = 20;
            Properties.EditMode = TokenEditMode.Manual;
            Properties.EditValueType = TokenEditValueType.List;
            // Together with the Expand auto-height mode, this lets the editor grow to at most one
            // line.
            Properties.MaxExpandLines = 1;
            Properties.PopupFilterMode = TokenEditPopupFilterMode.StartWith;
            // The handler marks every entry valid, so the editor accepts any typed text as a
            // token.
            ValidateToken += tokenEdit_ValidateToken;
            base.EditValueChanged += tokenEdit_EditValueChanged;
        }
    }
#endregion ......................................................................
#region  IModifyAware.Member ...................................................
    bool IModifyAware.IsModified { get; set; }
#endregion ......................................................................
#region  Member ................................................................
    public void Initialize()
    {
    }

    public event EventHandler<EditControlValueChangedEventArgs>? EditControlValueChanged;
    public event EventHandler<EditControlValueChangedEventArgs>? EditControlLiveValueChanged;
    private void notifyEditControlValueChanged()
    {
        // Copying the delegate to a local first means a handler that unsubscribes between the null
        // check and the call cannot cause a null dereference.
        var editControlValueChanged = EditControlValueChanged;
        if (editControlValueChanged is not null)
        {
            editControlValueChanged(this, new EditControlValueChangedEventArgs());
        }
    }

    public void GetInformation(StringObjectDictionary values, string fieldName)
    {
        // If EditValue is null or not a string sequence, the as-cast gives null and an empty token
        // array is stored. Otherwise ["Foo","BAR"] is stored as ["foo","bar"].
        var editValueEnumerable = EditValue as IEnumerable<string>;
        var model = new TokenEditModel()
        {
            Tokens = editValueEnumerable?.Select(t => t.ToLowerInvariant()).ToArray() ?? Array.Empty<string>()
        };
        TokenEditController.PutModel(values, fieldName, model);
    }

    public void SetInformation(StringObjectDictionary values, string fieldName, IArticleStyleLike? style, bool isNew)
    {
        var model = TokenEditController.GetModel(values, fieldName);
        // A missing Tokens array becomes an empty list, and null entries become empty strings, so
        // [null,"Abc"] loads as ["","abc"].
        var token = model.Tokens?.Select(t => (t ?? string.Empty).ToLowerInvariant()).ToList() ?? new List<string>();
        EditValue = token;
    }
#endregion ......................................................................
#region Handlers ...............................................................
    private void tokenEdit_ValidateToken(object sender,
                                         TokenEditValidateTokenEventArgs e)
    {
        e.IsValid = true;
    }

    public void AddToken(string token)
    {
        // The same string serves as both description and value. The token is added to the editor's
        // token collection, not to EditValue.
        Properties.Tokens.Add(new TokenEditToken(token, token));
    }

    private void tokenEdit_EditValueChanged(object sender, EventArgs e)
    {
        notifyEditControlValueChanged();
    }
#endregion ......................................................................
#region Overrides ..............................................................
    protected override void OnSizeChanged(EventArgs e)
    {
        base.OnSizeChanged(e);

        // Writes the new size to the trace output on every resize.
        global::System.Diagnostics.Trace.WriteLine($"OnSizeChanged: {Size}.");
    }
#endregion ......................................................................
#region margin .................................................................
    protected override void OnMarginChanged(EventArgs e)
    {
        base.OnMarginChanged(e);
    }

    /// <summary>
    /// The new declaration only forwards to the base property, so reads and writes through either
    /// type reach the same value.
    /// </summary>
    public new Padding Margin
    {
        get => base.Margin;
        set => base.Margin = value;
    }
#endregion ......................................................................
}
