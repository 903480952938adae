/*
 * Themes a Windows Forms property grid from the current skin and reroutes the dialogs its internal
 * grid view opens. When the grid's handle is created, an extension method finds the internal
 * PropertyGridView child by type name and uses reflection to replace its private service provider
 * with one that answers only IUIService requests. That service's ShowDialog reads the text of a
 * private 'details' text box on the form it is given, when the form has one, and shows the
 * application's own warning message box instead of the form. Colors are copied by a separate
 * static applier that is not tied to handle creation.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Microsoft.Win32;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Configuration;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.PropertyGrid;

public class MyBorderColorPropertyGridControl
    : System.Windows.Forms.PropertyGrid
{
    /// <summary>
    /// Calls the base handling first, then installs a new provider; this runs again every time the
    /// handle is recreated, so each new handle gets a fresh provider.
    /// </summary>
    protected override void OnHandleCreated(EventArgs e)
    {
        base.OnHandleCreated(e);
        this.SetServiceProviderToPropertyGrid();
    }
}

internal static class MyPropertyGridColorApplier
{

    /// <summary>
    /// Copies colors from the skin that is current at the time of the call; nothing here listens
    /// for skin changes, so switching skins later needs another call. LineColor uses the dialog
    /// background so grid lines blend into it, while the category splitter uses the darker
    /// background.
    /// </summary>
    public static void Apply(MyBorderColorPropertyGridControl grid)
    {
        var colors = ProducerSkinManager.Instance.CurrentSkin;

        var type = colors.DialogElementAppearanceInfos;

        grid.LineColor = type.DialogBackgroundColor;

        grid.ForeColor = type.DialogElementTextColor;
        grid.BackColor = type.DialogBackgroundColor;

        grid.ViewForeColor = type.DialogElementTextColor;
        grid.ViewBackColor = type.TextBoxAppearanceInfos.DialogTextBoxBackgroundColor;

        grid.CategoryForeColor = type.DialogElementTextColor;
        grid.CommandsForeColor = type.DialogElementTextColor;

        grid.SelectedItemWithFocusForeColor = type.DialogElementTextColor;
        grid.DisabledItemForeColor = type.DisabledTextColor;

        grid.SelectedItemWithFocusBackColor = type.SelectedItemBackgroundColor;
        grid.CategorySplitterColor = type.DialogDarkerBackgroundColor;

    }


}

internal static class MyPropertyGridExtensions
{
    /// <summary>
    /// Matches children by full type name, compared case-insensitively with the invariant culture,
    /// because the view type is internal and cannot be referenced directly.
    /// </summary>
    public static void SetServiceProviderToPropertyGrid(this MyBorderColorPropertyGridControl propertyGrid)
    {
        foreach (var item in propertyGrid.Controls)
        {
            var control = (Control)item;
            if (string.Compare(control.GetType().FullName, "System.Windows.Forms.PropertyGridInternal.PropertyGridView", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
            {
                // If the private field is not found, GetField returns null and the
                // null-conditional call leaves the view unchanged; each matching view gets its own
                // provider bound to this grid.
                var field = control.GetType().GetField("serviceProvider", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                field?.SetValue(control, new MyServiceProvider(propertyGrid));
            }
        }
    }
}

/// <summary>
/// Answers only IUIService, and every other service type gets null. One MyUIService is created per
/// provider and reused for every request.
/// </summary>
internal sealed class MyServiceProvider(MyBorderColorPropertyGridControl grid) : System.IServiceProvider
{
    private readonly MyUIService service = new(grid);

    public object? GetService(Type serviceType)
    {
        if (serviceType != typeof(IUIService))
        {
            return null;
        }
        return service;
    }

}

internal sealed class MyUIService
    (MyBorderColorPropertyGridControl grid)
    : System.Windows.Forms.Design.IUIService
{
    /// <summary>
    /// Used as the owner window when the passed form is shown as an ordinary modal dialog.
    /// </summary>
    private readonly System.Windows.Forms.PropertyGrid _propertyGrid = grid;

    public bool CanShowComponentEditor(object component)
    {
        throw new NotImplementedException("The method or operation is not implemented.");
    }

    public IWin32Window GetDialogOwnerWindow()
    {
        throw new NotImplementedException("The method or operation is not implemented.");
    }

    public void SetUIDirty()
    {
        throw new NotImplementedException("The method or operation is not implemented.");
    }

    public bool ShowComponentEditor(object component, IWin32Window parent)
    {
        throw new NotImplementedException("The method or operation is not implemented.");
    }

    /// <summary>
    /// When the form has a private instance field named 'details', the form itself is never shown:
    /// the text of that text box becomes the message of a themed warning box, and that box's result
    /// is returned in place of the form's.
    /// </summary>
    public DialogResult ShowDialog(System.Windows.Forms.Form form)
    {
   
        var field = form.GetType().GetField("details", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        if (field == null)
        {
            // No such field exists, so the form is shown modally with the grid as its owner.
            return form.ShowDialog(_propertyGrid);
        }
        // If the field holds null or something other than a TextBox, the as-cast yields null and
        // the fixed fallback text below is used.
        var mytextBox = field?.GetValue(form) as System.Windows.Forms.TextBox;

        string txt =  mytextBox?.Text;

        if (string.IsNullOrEmpty(txt))
        {
            txt = "Ungültiger Wert.";
        }

        // OK is the default button and Cancel gets a fixed replacement label; the box is owned by
        // whatever form the host reports as active, not by the grid.
        var result = MainHost.Instance.MessageBoxShow
            (new MyMessageBoxInformation()
            {
                Owner = MainHost.GetIntelligentActiveForm(),
                Text = txt,
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = MessageBoxButtons.OKCancel,
                Icon = MessageBoxIcon.Warning,
                DefaultButton = MessageBoxDefaultButton.Button1
            }.SetButtonText(DialogResult.OK, "OK").SetButtonText(DialogResult.Cancel, "Letzten gültigen Wert auswählen"));

        return result;
    }

    public void ShowError(Exception ex, string message)
    {
        throw new NotImplementedException("The method or operation is not implemented.");
    }

    public void ShowError(Exception ex)
    {
        throw new NotImplementedException("The method or operation is not implemented.");
    }

    public void ShowError(string message)
    {
        throw new NotImplementedException("The method or operation is not implemented.");
    }

    public DialogResult ShowMessage(string message, string caption, MessageBoxButtons buttons)
    {
        throw new NotImplementedException("The method or operation is not implemented.");
    }

    public void ShowMessage(string message, string caption)
    {
        throw new NotImplementedException("The method or operation is not implemented.");
    }

    public void ShowMessage(string message)
    {
        throw new NotImplementedException("The method or operation is not implemented.");
    }

    public bool ShowToolWindow(Guid toolWindow)
    {
        throw new NotImplementedException("The method or operation is not implemented.");
    }

    public System.Collections.IDictionary Styles => throw new NotImplementedException("The method or operation is not implemented.");
}
