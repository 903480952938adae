using System;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssGradient;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.CssGradientSelect;

/// <summary>
/// The field of a CSS gradient in an article's dialog: shows the gradient's CSS and opens
/// <see cref="CssGradientSelectEditForm"/> to edit it.
/// </summary>
public class CssGradientSelectUserControl : DevExpressXtraUserControlBase
{
    private readonly MyTextEdit _cssTextBox = new() { Dock = DockStyle.Fill };
    private readonly MySimpleButton _editButton = new() { Text = "…", Dock = DockStyle.Right, Width = 32 };
    private StringObjectDictionary _values = new();
    private string _fieldName = string.Empty;

    public CssGradientSelectUserControl()
    {
        _cssTextBox.Properties.ReadOnly = true;
        _editButton.Click += editButton_Click;
        Controls.Add(_cssTextBox);
        Controls.Add(_editButton);
        Height = 30;
    }

    public event EventHandler<EditControlValueChangedEventArgs>? EditControlValueChanged;

    public event EventHandler<EditControlValueChangedEventArgs>? EditControlLiveValueChanged;

    /// <summary>Called once before the first values are set.</summary>
    public void Initialize() => refresh();

    /// <summary>Writes the gradient into the values under the field's name.</summary>
    public void GetInformation(StringObjectDictionary values, string fieldName) =>
        CssGradientController.PutModel(values, fieldName, CssGradientController.GetModel(_values, _fieldName));

    /// <summary>Shows the gradient of the values (a new article starts with the style's defaults of the field).</summary>
    public void SetInformation(StringObjectDictionary values, string fieldName, IArticleStyleLike? articleStyle, bool isNew)
    {
        _values = (StringObjectDictionary)(values ?? new StringObjectDictionary()).Clone();
        _fieldName = fieldName ?? string.Empty;
        if (isNew && !CssGradientController.HasModelKeys(_values, _fieldName))
        {
            var defaults = articleStyle?.FieldDefinitions.GetAllFlat()
                .FirstOrDefault(fd => string.Equals(fd.Name, _fieldName, StringComparison.OrdinalIgnoreCase))?.Defaults;
            CssGradientController.PutModel(_values, _fieldName, CssGradientController.GetDefaults(defaults));
        }

        refresh();
    }

    private void refresh() => _cssTextBox.Text = CssGradientController.GetModel(_values, _fieldName).AsString();

    private void editButton_Click(object? sender, EventArgs e)
    {
        try
        {
            using var form = new CssGradientSelectEditForm();
            form.SetInformation(_values, _fieldName);
            if (form.ShowDialog(this) != DialogResult.OK) return;

            refresh();
            EditControlLiveValueChanged?.Invoke(this, new EditControlValueChangedEventArgs());
            EditControlValueChanged?.Invoke(this, new EditControlValueChangedEventArgs());
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }
}
