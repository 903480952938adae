/*
 * Dialog for editing one style field definition in a property grid. The caller passes the
 * definition and an attribute-mode flag to Initialize before the form loads. On Load the form sets
 * its title and tooltip controller, binds the definition's grid provider, shrinks itself to fit
 * the grid rows and refreshes the UI state. Each cell edit reruns that refresh. OK writes the
 * controls back and validates the definition, and the dialog closes only if both steps succeed.
 */
using System.Windows.Forms;
using System.Diagnostics;
using DevExpress.Utils;
using DevExpress.XtraVerticalGrid.Events;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitionsGridProvider.Base;

namespace NorvoFen.Main.PageContent.Articles.Styles.EditStyleField;

public partial class ArticleStyleFieldEditForm : DevExpressXtraFormBase
{
	private WebStyleFieldDefinitionBase _fieldDef;
	private bool _isForAttributeMode;
	private MyToolTipController _toolTipController;

	public ArticleStyleFieldEditForm()
	{
		InitializeComponent();
	}

	public override void DoUpdateUI(UpdateUIInformation information)
	{
		if (information.CanDoUpdateUI(UuiController))
		{
			base.DoUpdateUI(information);

			// Relies on FillItemToControls having set the provider as SelectedObject before any UI
			// refresh.
			var styleFieldDefinitionPropertyGridProviderBase = (StyleFieldDefinitionPropertyGridProviderBase)propertyGrid1.SelectedObject;
			CmdOK.Enabled = !string.IsNullOrWhiteSpace(styleFieldDefinitionPropertyGridProviderBase.Name);
			
			// In attribute mode the Name row stays hidden, yet OK still depends on the provider's
			// Name being non-blank.
			if (_isForAttributeMode)
			{
				var nameRow = propertyGrid1.GetRowByFieldName("Name");
				if (nameRow != null)
				{
					nameRow.Visible = false;
				}
			}
		}
	}

	protected override async Task InitiallyFillLists()
	{
		await base.InitiallyFillLists();
		Text = StyleFieldTypeInformationAttribute.Get(_fieldDef?.FieldType).TypeTitle;
		// Must run before FillItemToControls, because checkSetInfoToolTip attaches its tooltip to
		// this controller.
		_toolTipController = CreateToolTipController();
	}

	public static MyToolTipController CreateToolTipController()
	{
		return new MyToolTipController
		{
			AllowHtmlText = true,
			AutoPopDelay = int.MaxValue,
			ReshowDelay = 0,
			InitialDelay = 0
		};
	}

	protected override async Task FillItemToControls()
	{
		await base.FillItemToControls();

		// Needs Initialize to have been called first, since _fieldDef is read here without a null
		// check.
		StyleFieldDefinitionPropertyGridProviderBase propertyGridProvider = _fieldDef.PropertyGridProvider;
		propertyGrid1.SelectedObject = propertyGridProvider;
		propertyGrid1.OptionsView.ShowRootCategories = propertyGridProvider.ShowGroups;

		checkSetInfoToolTip(propertyGridProvider.InternalInformation);

		setBestSize();

		CenterToParent();
	}

	private void checkSetInfoToolTip(string infos)
	{
		// Blank or whitespace info hides the icon and attaches no tooltip.
		if (string.IsNullOrWhiteSpace(infos))
		{
			defaultsInfoPictureBox.Visible = false;
			return;
		}
		defaultsInfoPictureBox.Visible = true;
		SuperToolTip superToolTip = new()
		{
			AllowHtmlText = DefaultBoolean.False
		};
		superToolTip.Items.Add(new ToolTipItem
		{
			AllowHtmlText = DefaultBoolean.False,
			Text = infos
		});
		_toolTipController.SetSuperTip(defaultsInfoPictureBox, superToolTip);
	}

	public void Initialize(WebStyleFieldDefinitionBase fieldDef, bool isForAttributeMode)
	{
		_fieldDef = fieldDef;
		_isForAttributeMode = isForAttributeMode;
	}

	#region Events

	private async void StyleFieldEditForm_Load(object sender, EventArgs e)
	{
		try
		{
			// In the designer no definition exists, so nothing is loaded.
			if (DesignModeHelper.IsDesignMode) return;

			CenterToParent();

			await InitiallyFillLists();

			await FillItemToControls();

			PerformUpdateUI();
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
		}
	}

	private async void cmdOK_Click(object sender, EventArgs e)
	{
		try
		{
			// The result is set back to None so the dialog stays open while the awaited write-back
			// runs. The saved value is restored only after FillControlsToItem and Validate both
			// succeed.
			var previousDialogResult = DialogResult;
			DialogResult = DialogResult.None;

			try
			{
				await FillControlsToItem();

				_fieldDef.Validate();

				DialogResult = previousDialogResult;
			}
			catch (ValidationException)
			{
				// A failed validation leaves the dialog open, and the exception is then reported
				// by the outer catch.
				DialogResult = DialogResult.None;
				throw;
			}
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
		}
	}

	private void propertyGrid1_CellValueChanged(object sender, CellValueChangedEventArgs e)
	{
		PerformUpdateUI();
	}

	#endregion

	#region Methods

	private void setBestSize()
	{
		var height = propertyGrid1.Height;
		var bestHeight = getGridBestSize(propertyGrid1);
		var different = height - bestHeight;

		// The grid fills its panel, so this makes the grid 4 px taller than its rows. For example,
		// with a grid height of 491 and rows totalling 300, different is 191 and the form shrinks
		// by 187.
		Height -= different + -4;
	}

	private static int getGridBestSize(DevExpress.XtraVerticalGrid.VGridControlBase control)
	{
		// Reads the grid's AutoHeights store and its autoHeights dictionary by member name.
		var autoHeights = control.GetProperty<DevExpress.XtraVerticalGrid.Internal.AutoHeightsStore>("AutoHeights");
		var autoHeightsDictionary = autoHeights.GetField<Dictionary<DevExpress.XtraVerticalGrid.Rows.BaseRow, int?>>("autoHeights");
		var autoHeightsDictionaryKeyCollection = autoHeightsDictionary.Keys;

		// Each cached row counts its height, or 0 if none is cached, plus 1. For example, heights
		// 24, 24 and null sum to 25 + 25 + 1 = 51.
		var result = autoHeightsDictionaryKeyCollection.Sum(baseRow => autoHeights[baseRow].GetValueOrDefault() + 1);

		return result;
	}

	#endregion

	private void propertyGrid1_CustomPropertyDescriptors(object sender, CustomPropertyDescriptorsEventArgs e)
	{
		// Only traces the source object and leaves the descriptors unchanged.
		Trace.TraceInformation(e.Source.ToString());
	}
}
