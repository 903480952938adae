using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeGui.MiscControls;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ImageAlbumSelect;

/// <summary>
/// The input of an image album field (an image category of the project) in the WinForms article editors: a list of
/// the project's image albums; its value is the object ID of the chosen album, null for none.
/// </summary>
public class ImageAlbumEnterUserControl : DevExpressXtraUserControlBase, IGetSetValue, IModifyAware
{
    private readonly MyComboBoxEdit albumComboBox;
    private bool _filling;

    public ImageAlbumEnterUserControl()
    {
        albumComboBox = new MyComboBoxEdit { Dock = DockStyle.Top, Name = "albumComboBox" };
        albumComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        albumComboBox.SelectedIndexChanged += (_, _) =>
        {
            if (_filling) return;
            IsModified = true;
            EditControlLiveValueChanged?.Invoke(this, new EditControlValueChangedEventArgs());
            EditControlValueChanged?.Invoke(this, new EditControlValueChangedEventArgs());
        };
        Controls.Add(albumComboBox);
        Height = albumComboBox.Height;
    }

    /// <summary>A chosen album (the list has no typing, so each choice is final at once: both events).</summary>
    public event EventHandler<EditControlValueChangedEventArgs>? EditControlValueChanged;

    public event EventHandler<EditControlValueChangedEventArgs>? EditControlLiveValueChanged;

    public bool IsModified { get; set; }

    public object? ControlValue
    {
        get => (albumComboBox.SelectedItem as AlbumItem)?.Album?.ObjectID;
        set
        {
            _filling = true;
            try
            {
                fillList();
                var objectID = value as string;
                albumComboBox.SelectedItem = albumComboBox.Properties.Items.OfType<AlbumItem>()
                    .FirstOrDefault(i => i.Album != null && (string.Equals(i.Album.ObjectID, objectID, StringComparison.OrdinalIgnoreCase) || i.Album.ID.ToString() == objectID))
                    ?? albumComboBox.Properties.Items.OfType<AlbumItem>().First();
            }
            finally
            {
                _filling = false;
            }
        }
    }

    private void fillList()
    {
        albumComboBox.Properties.Items.Clear();
        albumComboBox.Properties.Items.Add(new AlbumItem(null));
        foreach (var album in MainHost.Instance.Project.AssetManager.GetAssetCategoriesByType(AssetType.Image))
        {
            albumComboBox.Properties.Items.Add(new AlbumItem(album));
        }
    }

    private sealed record AlbumItem(WebAssetCategory? Album)
    {
        public override string ToString() => Album?.UINameIntelligent ?? Resources.ImageCategoryEnterUserControl_selectByID__No_album_;
    }
}
