/*
 * Keeps a current ProgressState along with references to the search box, categories list,
 * thumbnail view and loading panel of the online image selection form. Connect stores the
 * controls, and ChangeStateTo records a new state.
 */
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.Assets.Images.GenericSelection.FromOnline;
using Manina.Windows.Forms;


namespace NorvoFen.Main.Assets.Images.GenericSelection.FromOnlineStateMachine;

internal sealed class ImageSelectionFromOnlineStateManagmentController
{
	#region Fields

	private GenericImageSelectionForm _owningForm;
	private MyButtonEdit _searchTextEdit;
	private MyListBoxWithoutBorderControl _categoriesListBox;
	private ZetaImageListView _thumbnailsListView;
	private MyThinBorderColoredPanel _loadingPanel;

	#endregion Fields

	#region Properties

	/// <summary>
	/// Only ChangeStateTo writes this. It holds the type's default value until the first call.
	/// </summary>
	public ProgressState State { get; private set; }

	#endregion Properties

	#region Public Methods and Operators

	/// <summary>
	/// Assigns the state without checking the previous one, so any transition is accepted.
	/// </summary>
	public void ChangeStateTo(ProgressState state)
	{
		State = state;
	}

	/// <summary>
	/// Replaces all five stored references on each call. Until the first call the fields are null.
	/// </summary>
	public void Connect(GenericImageSelectionForm owningForm, MyButtonEdit searchTextEdit, MyListBoxWithoutBorderControl categoriesListBox, ZetaImageListView thumbnailsListView, MyThinBorderColoredPanel loadingPanel)
	{
		_owningForm = owningForm;
		_searchTextEdit = searchTextEdit;
		_categoriesListBox = categoriesListBox;
		_thumbnailsListView = thumbnailsListView;
		_loadingPanel = loadingPanel;
	}

	#endregion Public Methods and Operators
}
