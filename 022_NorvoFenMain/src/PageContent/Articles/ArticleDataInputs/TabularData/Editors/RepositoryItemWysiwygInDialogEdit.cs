/*
 * Lets a grid cell edit HTML in a modal WYSIWYG dialog that opens from a button, while the
 * read-only text box shows the value only as plain text. A click loads the current value into the
 * dialog asynchronously and writes the edited HTML back to EditValue only when the dialog returns
 * OK. Exceptions in the async handler go to the application host so they do not escape the async
 * void method.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Registrator;

using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Html;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Editors;

[UserRepositoryItem("RepositoryItemWysiwygInDialogEdit")]
public sealed class RepositoryItemWysiwygInDialogEdit : DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit
{
    public RepositoryItemWysiwygInDialogEdit()
    {
        initialize();
    }

    private void initialize()
    {
        this.ButtonClick += this.RepositoryItemWysiwygInDialogEdit_ButtonClick;
        this.EditValueChanging += this.RepositoryItemWysiwygInDialogEdit_EditValueChanging;
        this.EditValueChanged += this.RepositoryItemWysiwygInDialogEdit_EditValueChanged;
        CustomDisplayText += this.RepositoryItemWysiwygInDialogEdit_CustomDisplayText;
        // Typing is disabled, so the value changes only through the dialog.
        TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
    }

    /// <summary>
    /// The handler does not check e.Button, so every button of the editor opens the dialog.
    /// </summary>
    private async void RepositoryItemWysiwygInDialogEdit_ButtonClick( object? sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e )
    {
        try
        {
            // If sender is not a ButtonEdit, the cast throws, and the catch below reports it.
            var eb = (DevExpress.XtraEditors.ButtonEdit)sender!;
            string? html = eb.EditValue as string;

            using( HtmlWysiwygEditorForm form = new() )
            {
                // The HTML is loaded and awaited before ShowDialog, so the dialog opens with the
                // current content.
                await form.SetHtml( html );

                // Any result other than OK leaves EditValue unchanged, and the using block
                // disposes the form in either case.
                if( form.ShowDialog( eb ) == DialogResult.OK )
                {
                    string? newHtml = form.GetHtml();
                    eb.EditValue = newHtml;
                }
            }
        }
        catch( Exception exc )
        {
            MainHost.Instance.NotifyAboutException( exc );
        }
    }

    private void RepositoryItemWysiwygInDialogEdit_CustomDisplayText( object? sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e )
    {
        e.DisplayText = HtmlPlainTextHelper.HtmlToPlainText( e.Value as string );
    }

    public override void CreateDefaultButton()
    {
        base.CreateDefaultButton();
    }

    private void RepositoryItemWysiwygInDialogEdit_EditValueChanged( object? sender, EventArgs e )
    {
    }

    private void RepositoryItemWysiwygInDialogEdit_EditValueChanging( object? sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e )
    {
    }
}
