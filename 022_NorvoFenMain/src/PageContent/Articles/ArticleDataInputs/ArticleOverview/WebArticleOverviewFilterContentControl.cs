/*
 * Edits the filter settings of an article overview field: a creation date range, an area, a
 * maximum article count and a list of included pages. SetValues loads these from a
 * StringObjectDictionary, and GetValues writes them back. Every key in that dictionary is the
 * owner's field definition name plus a suffix such as "DateBegin" or "Pages". GetValues also
 * stores a SQL filter and sort string computed from the values it has just written. Initialize
 * must run before either method, because both read _owner.FieldDef. InitiallyFillLists should run
 * before SetValues so the area lookup has items to match. Every event handler funnels into
 * DoUpdateUI through PerformUpdateUI(null).
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomDateEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Pages.Select;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using Zeta.VoyagerLibrary.Core.Common;
using ZetaShortPaths;

#endregion

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ArticleOverview
{
	public partial class WebArticleOverviewFilterContentControl : DevExpressXtraUserControlBase
	{
		/// <summary>
		/// Set only by Initialize; its FieldDef.Name prefixes every dictionary key read or written
		/// here.
		/// </summary>
		private WebArticleOverviewForm _owner;

		public WebArticleOverviewFilterContentControl()
		{
			InitializeComponent();
			bool designMode = DesignModeHelper.IsDesignMode;
		}

		public void Initialize(WebArticleOverviewForm owner)
		{
			_owner = owner;

			includePagesGridView.Init();
		}

		/// <summary>
		/// Recomputes which editors are enabled from the current check states and grid selection.
		/// </summary>
		public override void DoUpdateUI(UpdateUIInformation information)
		{
			if(information.CanDoUpdateUI(UuiController))
			{
				base.DoUpdateUI(information);

				createDateFromDateTimePicker.Enabled = label5.Checked;
				createDateToDateTimePicker.Enabled = label6.Checked;
				// Exactly one selected row is required, because buttonRemovePage_Click only reads
				// selectedRows[0].
				buttonDelete.Enabled = includePagesGridView.SelectedRowsCount == 1;

				// Checking "Alle" forces the count to 0; SetValues maps any count of 0 or below
				// back to a checked box, so the state round-trips.
				if(allArticlesCheckEdit.Checked)
				{
					numberOfArticlesToShowControl.Enabled = false;
					numberOfArticlesToShowControl.Value = 0;
				}
				else
				{
					numberOfArticlesToShowControl.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Area names come from the page template of a freshly factored page. AllAreasName is
		/// always inserted first, so index 0 is the fallback that SetValues uses for unknown areas.
		/// </summary>
		public override void InitiallyFillLists()
		{
			base.InitiallyFillLists();

			WebPage newPage = MainHost.Instance.Project.PageManager.FactorNewPage();
			PageTemplateInfo pageTemplateInfo = PageTemplateFileManager.GetPageTemplateInfo(newPage);

			areaComboBox.Properties.Items.Clear();
			areaComboBox.Properties.Items.Add(WebArticleOverviewFilterCalculator.AllAreasName);

			foreach(var areaInfo in pageTemplateInfo.AreaInfos)
				areaComboBox.Properties.Items.Add(areaInfo.Name);
		}

		/// <summary>
		/// An unchecked date box leaves its date at DateTime.MinValue, and any date that fails
		/// IsDateValid is written as an empty string.
		/// </summary>
		public void GetValues(StringObjectDictionary valuesToWriteTo)
		{
			DateTime dateCreatedFrom = DateTime.MinValue;
			if(label5.Checked)
				dateCreatedFrom = createDateFromDateTimePicker.DateTime;

			DateTime dateCreatedTo = DateTime.MinValue;
			if(label6.Checked)
				dateCreatedTo = createDateToDateTimePicker.DateTime;

			// The order check runs before anything is written, so on a ValidationException the
			// dictionary is left unchanged.
			if(DateTimeHelper.IsDateValid(dateCreatedFrom) && DateTimeHelper.IsDateValid(dateCreatedTo) &&
				dateCreatedFrom > dateCreatedTo)
			{
				throw new ValidationException(
					Properties.Resources.Str_UIPageItems_TheStartDateMustBeLowerThanTheEndDate, null);
			}

			string fieldDefinitionName = _owner.FieldDef.Name;

			if(DateTimeHelper.IsDateValid(dateCreatedFrom))
				valuesToWriteTo[fieldDefinitionName + "DateBegin"] = dateCreatedFrom;
			else
				valuesToWriteTo[fieldDefinitionName + "DateBegin"] = string.Empty;

			if(DateTimeHelper.IsDateValid(dateCreatedTo))
				valuesToWriteTo[fieldDefinitionName + "DateEnd"] = dateCreatedTo;
			else
				valuesToWriteTo[fieldDefinitionName + "DateEnd"] = string.Empty;

			// Yields null when no item is selected.
			valuesToWriteTo[fieldDefinitionName + "Area"] = areaComboBox.SelectedItem as string;

			valuesToWriteTo[fieldDefinitionName + "Count"] = numberOfArticlesToShowControl.Value;

			// Builds three parallel semicolon-separated lists. For example, page 12 with children
			// and page 7 without give Pages "12;7" and EnhancedPages "12~1;7~0".
			string pageIDs = string.Empty;
			string enhancedPageIDs = string.Empty;
			string pageObjectIDs = string.Empty;

			// Expects the List that SetValues assigned as the grid's data source.
			var dataSource = (List<WebArticleOverviewForm.Wrapper>)includePagesGridControl.DataSource;
			foreach(var pw in dataSource)
			{
				if(!string.IsNullOrEmpty(pageIDs))
					pageIDs += ";";

				if(!string.IsNullOrEmpty(enhancedPageIDs))
					enhancedPageIDs += ";";

				if(!string.IsNullOrEmpty(pageObjectIDs))
					pageObjectIDs += ";";

				pageIDs += pw.Page.ID.ToString(System.Globalization.CultureInfo.InvariantCulture);
				enhancedPageIDs += $"{pw.Page.ID}~{(pw.Deep ? 1 : 0)}";
				pageObjectIDs += WebHelper.BuildObjectIDString(pw.Page.ObjectID, ObjectType.Page);
			}

			valuesToWriteTo[fieldDefinitionName + "Pages"] = pageIDs;
			valuesToWriteTo[fieldDefinitionName + "EnhancedPages"] = enhancedPageIDs;
			valuesToWriteTo[fieldDefinitionName + "PageObjectIDs"] = pageObjectIDs;

			// The calculator is built from the same dictionary, so Filter and Sort must be
			// computed after all other keys have been written.
			var calculator = new WebArticleOverviewFilterCalculator(MainHost.Instance.Project, _owner.FieldDef, valuesToWriteTo);

			valuesToWriteTo[fieldDefinitionName + "Filter"] = calculator.GetSqlFilterCode(null);
			valuesToWriteTo[fieldDefinitionName + "Sort"] = calculator.GetSqlSortCode();
		}

		/// <summary>
		/// Reverses GetValues. EnhancedPages takes precedence over the older plain Pages list when
		/// it is present.
		/// </summary>
		public void SetValues(StringObjectDictionary valuesToReadFrom)
		{
			string fieldDefinitionName = _owner.FieldDef.Name;

			DateTime dateCreatedFrom = Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToDateTime(valuesToReadFrom[fieldDefinitionName + "DateBegin"]);
			if(DateTimeHelper.IsDateValid(dateCreatedFrom))
			{
				// Only the date part is kept, so any time component is dropped.
				createDateFromDateTimePicker.DateTime = dateCreatedFrom.Date;
				label5.Checked = true;
			}
			else
			{
				createDateFromDateTimePicker.DateTime = DateTime.MinValue;
				label5.Checked = false;
			}

			DateTime dateCreatedTo = Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToDateTime(valuesToReadFrom[fieldDefinitionName + "DateEnd"]);
			if(DateTimeHelper.IsDateValid(dateCreatedTo))
			{
				createDateToDateTimePicker.DateTime = dateCreatedTo.Date;
				label6.Checked = true;
			}
			else
			{
				createDateToDateTimePicker.DateTime = DateTime.MinValue;
				label6.Checked = false;
			}

			object arreaName = valuesToReadFrom[fieldDefinitionName + "Area"];
			int index = findString(areaComboBox, Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToString(
				arreaName, string.Empty));
			// An unmatched area name gives -1, which becomes 0, the all-areas entry.
			index = Math.Max(index, 0);
			areaComboBox.SelectedIndex = index;

			// Clamps the stored count into the spin editor's range; for example, a stored 20000
			// becomes the MaxValue of 10000.
			numberOfArticlesToShowControl.Value = Math.Min(numberOfArticlesToShowControl.Properties.MaxValue,
				Math.Max(numberOfArticlesToShowControl.Properties.MinValue,
				Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToInt32(valuesToReadFrom[fieldDefinitionName + "Count"])));

			string pageIDString = Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToString(valuesToReadFrom[fieldDefinitionName + "Pages"], string.Empty);
			var pageIDs = pageIDString.Split(';');

			string enhancedPageIDString = Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToString(valuesToReadFrom[fieldDefinitionName + "EnhancedPages"], string.Empty);
			var enhancedPageIDs = enhancedPageIDString.Split(';');

            var pageTuples = new List<MyTuple<int, bool>>();

			// Each non-empty "id~flag" entry becomes a tuple. The flag is converted by
			// ConvertHelper.ToBoolean into the include-children setting.
			if(!string.IsNullOrEmpty(enhancedPageIDString))
			{
				foreach(var pageIDString2 in enhancedPageIDs)
				{
					if(!string.IsNullOrEmpty(pageIDString2))
					{
						var parts = pageIDString2.Split('~');

						pageTuples.Add(new MyTuple<int, bool>(
							Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToInt32(parts[0]),
							Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToBoolean(parts[1])
							));
					}
				}
			}
			else
			{
				// Fallback for plain Pages data: every ID is loaded without child pages.
				pageTuples.AddRange(from sc in pageIDs where !string.IsNullOrEmpty(sc)
					select new MyTuple<int, bool>(Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToInt32(sc), false));
			}

			// Seitennamen herausfinden
			var newDataSource = new List<WebArticleOverviewForm.Wrapper>();
			foreach(var pagetuple in pageTuples)
			{
				int pageID = pagetuple.Item1;
				bool deep = pagetuple.Item2;

				// IDs whose page cannot be found are dropped silently, so they vanish from the
				// next GetValues.
				WebPage page = MainHost.Instance.Project.PageManager.GetPageByID(pageID);
				if(!page.IsNullOrEmpty())
				{
					var wrapper = new WebArticleOverviewForm.Wrapper(page, deep);
					newDataSource.Add(wrapper);
				}
			}

			// The add and remove handlers later change this same list in place.
			includePagesGridControl.DataSource = newDataSource;

			allArticlesCheckEdit.Checked = numberOfArticlesToShowControl.Value <= 0;
		}

		/// <summary>
		/// Case-insensitive linear search over the combo items; returns the first matching index or
		/// -1 when none matches.
		/// </summary>
		private static int findString(ComboBoxEdit comboBoxEdit, string defaultValueExpanded)
		{
			int i = 0;
			foreach (string itm in comboBoxEdit.Properties.Items)
			{
				if(itm.EqualsNoCase(defaultValueExpanded))
					return i;
				
				i++;
			}
			return -1;
		}

		/// <summary>
		/// Focus and selection changes both refresh enabling, which keeps buttonDelete in sync with
		/// the selected row count.
		/// </summary>
		private void includePagesGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			PerformUpdateUI(null);
		}

		private void includePagesGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			PerformUpdateUI(null);
		}

		/// <summary>
		/// label5 is wired to both Click and CheckedChanged, so one toggle can trigger two UI
		/// refreshes; each refresh just re-reads the current state.
		/// </summary>
		private void label5_CheckedChanged(object sender, EventArgs e)
		{
			PerformUpdateUI(null);
		}

		private void label6_CheckedChanged(object sender, EventArgs e)
		{
			PerformUpdateUI(null);
		}

		/// <summary>
		/// Appends the chosen page with its include-children flag. RefreshData is needed because a
		/// plain List raises no change notifications to the grid.
		/// </summary>
		private void buttonAddPage_Click(object sender, EventArgs e)
		{
			using(var form = new PageSelectForm())
			{
				if(form.ShowDialog(this) == DialogResult.OK)
				{
					var dataSource = (List<WebArticleOverviewForm.Wrapper>)includePagesGridControl.DataSource;
					dataSource.Add(new WebArticleOverviewForm.Wrapper(form.SelectedPage, form.IncludeChildPages));

					includePagesGridView.RefreshData();
					PerformUpdateUI(null);
				}
			}
		}

		private void buttonRemovePage_Click(object sender, EventArgs e)
		{
			// Relies on DoUpdateUI having enabled this button only when exactly one row is
			// selected.
			int[] selectedRows = includePagesGridView.GetSelectedRows();
			var wrapper = (WebArticleOverviewForm.Wrapper)includePagesGridView.GetRow(selectedRows[0]);
			var dataSource = (List<WebArticleOverviewForm.Wrapper>)includePagesGridControl.DataSource;
			dataSource.Remove(wrapper);
			includePagesGridView.RefreshData();
		}

		private void label5_CheckedChanged_1(object sender, EventArgs e)
		{
			PerformUpdateUI(null);
		}

		private void label6_CheckedChanged_1(object sender, EventArgs e)
		{
			PerformUpdateUI(null);
		}

		/// <summary>
		/// The area value itself is read only in GetValues; this handler just refreshes enabling.
		/// </summary>
		private void areaComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			PerformUpdateUI(null);
		}

		/// <summary>
		/// Triggers DoUpdateUI, which disables the count editor and zeroes it while "Alle" is
		/// checked.
		/// </summary>
		private void allArticlesCheckEdit_CheckedChanged(object sender, EventArgs e)
		{
			PerformUpdateUI(null);
		}
	}
}
