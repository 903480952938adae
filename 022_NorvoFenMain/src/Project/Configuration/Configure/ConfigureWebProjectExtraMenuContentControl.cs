/*
 * Settings panel for a web project's breadcrumb visibility, six extra-menu links and the
 * language-selection toggle. Initialize is called by the owning configuration form and stores it.
 * FillItemToControls and FillControlsToItem copy values between the project (its global attribute
 * "show_breadcrumb" and the ExtraMenuEditForm helpers) and the controls. Every edit or checkbox
 * change calls the owner's markAsNeedRebuild with a reason text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ExtraMenu;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;


namespace NorvoFen.Main.Project.Configuration.Configure
{
	public partial class ConfigureWebProjectExtraMenuContentControl : DevExpressXtraUserControlBase
	{
		public ConfigureWebProjectExtraMenuContentControl()
		{
			InitializeComponent();
		}

		public void Initialize(ConfigureWebProjectForm owner)
		{
			_owner = owner;
			// If the project cannot show a language menu, the language checkbox's table row is
			// hidden and unchecked.
			bool languageMenuIsVisible = new ExtraMenuController(MainHost.Instance.Project).CanLanguageMenu;
			// Sprachauswahl nur bei Mehrsprachigkeit
			if (!languageMenuIsVisible)
			{
				// Measured before the row is hidden, so it reflects the layout that still contains
				// the checkbox; with the designer size 291 and the checkbox top at 274, the
				// control shrinks by 17.
				int heightNeeded = Height - showLanguageSelectionCheckEdit.Top;
				showLanguageSelectionCheckEdit.SetParentTablePanelRowVisibility(false, true);
				Height -= heightNeeded;
				showLanguageSelectionCheckEdit.Checked = false;
			}
		}

		/// <summary>
		/// Null until Initialize runs, so every handler's ?. call does nothing for events raised
		/// before that.
		/// </summary>
		private ConfigureWebProjectForm? _owner = null;

		public override void DoUpdateUI(UpdateUIInformation information)
		{
			// Forwards the update only when the information allows it for this control's
			// UuiController.
			if (information.CanDoUpdateUI(UuiController))
				base.DoUpdateUI(information);
		}

		public override void FillItemToControls()
		{
			base.FillItemToControls();

			var attManager = MainHost.Instance.Project.AttributeManager;

			// Runs before the extra-menu checkbox is filled; if filling changes its state, the
			// CheckedChanged handler applies the enabled state again.
			enableDisableExtraMenuControls();

			// Navigationspfad
			checkBoxBreadcrumbsVisible.Checked = attManager.GetGlobalAttribute("show_breadcrumb", "", true, true).ToBoolean();

			ExtraMenuEditForm.FillMenuItemToControls(getLinkSelectButtonEdits(), checkBoxExtraMenuVisible, showLanguageSelectionCheckEdit);
		}

		public override void FillControlsToItem()
		{
			base.FillControlsToItem();

			var attManager = MainHost.Instance.Project.AttributeManager;

			ExtraMenuEditForm.FillControlsToMenuItem(getLinkSelectButtonEdits(), checkBoxExtraMenuVisible, showLanguageSelectionCheckEdit);

			// Stored as lowercase "true" or "false" and written only when it differs from the
			// current value.
			attManager.SetGlobalAttributeIfModified("show_breadcrumb",
				checkBoxBreadcrumbsVisible.Checked.ToString(CultureInfo.InvariantCulture).ToLowerInvariant()
			);
		}
		/// <summary>
		/// Lists the edits in link order 1 to 6; both ExtraMenuEditForm helpers receive them in
		/// this order, which differs from the field declaration order.
		/// </summary>
		private List<ExtraMenuLinkSelectButtonEdit> getLinkSelectButtonEdits()
		{
			return
			[
				name1TextBox,
				name2TextBox,
				name3TextBox,
				name4TextBox,
				name5TextBox,
				name6TextBox
			];
		}

		/// <summary>
		/// The designer also wires the language-selection checkbox to this handler, so a change to
		/// either checkbox marks a rebuild with this message.
		/// </summary>
		private void checkBoxBreadcrumbNavigationVisible_CheckedChanged(object? sender, EventArgs e)
		{
			_owner?.markAsNeedRebuild("Breadcrumbs-Sichtbarkeit wurde geändert.");
		}

		private void checkBoxExtraMenuVisible_CheckedChanged(object? sender, EventArgs e)
		{
			PerformUpdateUI();
			enableDisableExtraMenuControls();
			_owner?.markAsNeedRebuild("Sichtbarkeit von 'Zusatz-Links anzeigen' wurde geändert.");
		}

		private void enableDisableExtraMenuControls()
		{
			// Relies on tab order: every control after the extra-menu checkbox (TabIndex 1), that
			// is the link labels and edits plus the language checkbox, follows its check state,
			// while the breadcrumb checkbox (TabIndex 0) stays enabled.
			foreach (var control in myNormalTablePanel1.Controls.Cast<Control>().Where(control => control.TabIndex > checkBoxExtraMenuVisible.TabIndex))
				control.Enabled = checkBoxExtraMenuVisible.Checked;
		}

		private void name1TextBox_EditValueChanged(object? sender, EventArgs e)
		{
			_owner?.markAsNeedRebuild("Zusatz-Links, Name 1 wurde geändert.");
		}

		private void name2TextBox_EditValueChanged(object? sender, EventArgs e)
		{
			_owner?.markAsNeedRebuild("Zusatz-Links, Name 2 wurde geändert.");
		}

		private void name3TextBox_EditValueChanged(object? sender, EventArgs e)
		{
			_owner?.markAsNeedRebuild("Zusatz-Links, Name 3 wurde geändert.");
		}

		private void name4TextBox_EditValueChanged(object? sender, EventArgs e)
		{
			_owner?.markAsNeedRebuild("Zusatz-Links, Name 4 wurde geändert.");
		}

		private void name5TextBox_EditValueChanged(object? sender, EventArgs e)
		{
			_owner?.markAsNeedRebuild("Zusatz-Links, Name 5 wurde geändert.");
		}

		private void name6TextBox_EditValueChanged(object? sender, EventArgs e)
		{
			_owner?.markAsNeedRebuild("Zusatz-Links, Name 6 wurde geändert.");
		}

		/// <summary>
		/// Each link edit is wired to both a Changed and an EditValueChanged handler, and the two
		/// report the same message.
		/// </summary>
		private void buttonSelectLink1_Changed(object? sender, EventArgs e)
		{
			_owner?.markAsNeedRebuild("Zusatz-Links, Name 1 wurde geändert.");
		}

		private void buttonSelectLink2_Changed(object? sender, EventArgs e)
		{
			_owner?.markAsNeedRebuild("Zusatz-Links, Name 2 wurde geändert.");
		}

		private void buttonSelectLink3_Changed(object? sender, EventArgs e)
		{
			_owner?.markAsNeedRebuild("Zusatz-Links, Name 3 wurde geändert.");
		}

		private void name4TextBox_Changed(object? sender, EventArgs e)
		{
			_owner?.markAsNeedRebuild("Zusatz-Links, Name 4 wurde geändert.");
		}

		private void name5TextBox_Changed(object? sender, EventArgs e)
		{
			_owner?.markAsNeedRebuild("Zusatz-Links, Name 5 wurde geändert.");
		}

		private void name6TextBox_Changed(object? sender, EventArgs e)
		{
			_owner?.markAsNeedRebuild("Zusatz-Links, Name 6 wurde geändert.");
		}

	}
}
