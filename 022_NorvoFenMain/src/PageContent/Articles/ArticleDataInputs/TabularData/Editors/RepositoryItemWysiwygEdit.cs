/*
 * Lets a grid cell edit HTML in a resizable popup that holds a browser-based WYSIWYG editor, while
 * the cell itself shows only plain text made from that HTML. The constructor builds the popup
 * container once, with the editor as its first child control, and then wires three events. Opening
 * the popup copies the cell's EditValue into the editor, asking for the result reads the editor's
 * text back, and the display text is the HTML turned into plain text. The html property is the
 * only link between the cell value and the editor. Closing the popup, or asking to close it, also
 * closes all dialogs owned by any open popup container form.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors.Registrator;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPopupContainer;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor;
using NorvoFen.RuntimeBase.Html;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Editors;

[UserRepositoryItem("RepositoryItemWysiwygEdit")]
public sealed class RepositoryItemWysiwygEdit : DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit
{
    // -----------------------------------------------------------------
    // 1) In der Grid-Zelle nur Text (HTML→Text) anzeigen.
    // -----------------------------------------------------------------
    private void RepositoryItemWysiwygEdit_QueryDisplayText( object? sender, DevExpress.XtraEditors.Controls.QueryDisplayTextEventArgs e )
    {
        // A value that is not a string reaches the helper as null.
        e.DisplayText = HtmlPlainTextHelper.HtmlToPlainText( e.EditValue as string );
    }

    // -----------------------------------------------------------------
    // 3) Wenn die PopupContainerEdit-Komponente den Edit-Wert
    //    ermitteln will (z. B. beim Speichern), geben wir das aktuelle
    //    HTML zurück.
    // -----------------------------------------------------------------
    private void RepositoryItemWysiwygEdit_QueryResultValue( object? sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e )
    {
        // Unser BrowserBasedHtmlEditor liefert HTML als „Text“,
        // also können wir direkt darauf zugreifen.
        e.Value = this.html;
    }

    // -----------------------------------------------------------------
    // 4) Beim Öffnen des Popups:
    //    - HTML aus Edit-Control ins Browser-Control setzen
    // -----------------------------------------------------------------
    private void RepositoryItemWysiwygEdit_QueryPopUp( object? sender, System.ComponentModel.CancelEventArgs e )
    {
        // A null sender or a value that is not a string writes null into the editor, so text left
        // from an earlier cell is overwritten.
        this.html = ( (DevExpress.XtraEditors.PopupContainerEdit?)sender )?.EditValue as string;
    }

    /// <summary>
    /// This relies on the editor being child 0, as checkCreatePopupContainer adds it, and the cast
    /// throws if another control sits there. It returns null before the container exists and after
    /// Dispose has cleared it.
    /// </summary>
    private BrowserBasedHtmlEditor? editor =>
        PopupControl != null && PopupControl.Controls.Count > 0
            ? (BrowserBasedHtmlEditor)PopupControl.Controls[0]
            : null;

    /// <summary>
    /// Without an editor, the getter returns null and the setter drops the value.
    /// </summary>
    private string? html
    {
        get => editor?.Text;
        set
        {
            BrowserBasedHtmlEditor? x = editor;
            if( x != null )
                x.Text = value;
        }
    }

    public RepositoryItemWysiwygEdit()
    {
        // The popup and editor must exist before the popup can open, or the QueryPopUp handler
        // would have no editor to fill.
        checkCreatePopupContainer();
        QueryPopUp += this.RepositoryItemWysiwygEdit_QueryPopUp;
        this.QueryResultValue += this.RepositoryItemWysiwygEdit_QueryResultValue;
        this.QueryDisplayText += this.RepositoryItemWysiwygEdit_QueryDisplayText;
    }

    private void checkCreatePopupContainer()
    {
        if( PopupControl == null )
        {
            // 0) erst creieren wir hier einen Container,
            //    dessen Größe vom Benutzer angepasst werden kann
            PopupControl = new MyPopupContainerControl { Width = 400, Height = 300 };
            // The popup closes neither on lost focus nor on an outside click, and it has no close
            // button, so it closes only through the editor's own close-up path.
            PopupControl.PopupContainerProperties.CloseOnLostFocus = false;
            PopupControl.PopupContainerProperties.CloseOnOuterMouseClick = false;
            PopupControl.PopupContainerProperties.ShowPopupCloseButton = false;
            PopupControl.PopupContainerProperties.PopupSizeable = true;

            // Both the request to close and the finished close run the same cleanup of child
            // dialogs.
            PopupControl.PopupContainerProperties.Closed += this.popupContainerProperties_Closed;
            PopupControl.PopupContainerProperties.QueryCloseUp += this.popupContainerProperties_QueryCloseUp;

            // 1) Wysiwyg-Editor einbinden
            var editor = new BrowserBasedHtmlEditor { Dock = System.Windows.Forms.DockStyle.Fill };

            editor.HideBorder();

            editor.Text = string.Empty;
            PopupControl.Controls.Add( editor );
        }
    }

    private static void closeChildDialogs()
    {
        // The list is copied first because closing forms changes Application.OpenForms while it is
        // being enumerated.
        List<DevExpress.XtraEditors.Popup.PopupContainerForm> forms = System.Windows.Forms.Application.OpenForms
            .OfType<DevExpress.XtraEditors.Popup.PopupContainerForm>()
            .ToList();

        forms.ForEach( recursiveCloseOwnedForms );
    }

    private static void recursiveCloseOwnedForms( System.Windows.Forms.Form form )
    {
        // The owned forms are closed depth first, so each form's own owned forms close before it
        // does, and Cancel is set so any ShowDialog waiting on them returns Cancel.
        form.OwnedForms.ToList()
            .ForEach( ownedForm =>
                                  {
                                      recursiveCloseOwnedForms( ownedForm );
                                      ownedForm.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                                      ownedForm.Close();
                                  } );
    }

    private void popupContainerProperties_QueryCloseUp( object? sender, System.ComponentModel.CancelEventArgs e )
    {
        closeChildDialogs();
    }

    private void popupContainerProperties_Closed( object? sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e )
    {
        closeChildDialogs();
    }

    protected override void Dispose( bool disposing )
    {
        // The editor is disposed and removed first, then the container is disposed and set to
        // null, so the editor property returns null afterwards.
        var x = this.editor;
        if( x != null )
        {
            x.Dispose();
            PopupControl?.Controls.Clear();
        }

        if( PopupControl != null )
        {
            PopupControl.Dispose();
            PopupControl = null;
        }


        base.Dispose( disposing );
    }
}
