/*
 * Edits the list of pages stored for one field definition. Initialize must run first, because
 * _owner supplies the field name used in every dictionary key. SetValues turns the stored strings
 * into a List<Wrapper> bound to the grid. The add and remove buttons change that list in place.
 * GetValues writes it back as three semicolon-joined strings, plus a SQL filter worked out from
 * them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using static NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ArticleOverview.WebArticleOverviewForm;
using NorvoFen.Main.Pages.Select;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MultiplePageSelection;

public class MultiplePageSelectionMainUserControl : DevExpressXtraUserControlBase
{
	/// <summary>
	/// Set by Initialize; GetValues and SetValues read FieldDef from it and use its Name as the
	/// prefix of each key.
	/// </summary>
	private MultiplePageSelectionForm _owner;

	private IContainer components;

	private MyFormFooterSimpleButton buttonAdd;

	private MyFormFooterSimpleButton buttonDelete;

	private MyGridControl includePagesGridControl;

	private MyGridView includePagesGridView;

	private GridColumn pageGridColumn;

	private GridColumn withChildrenGridColumn;

	private GridColumn pathGridColumn;

	private MyNormalTablePanel myNormalTablePanel1;

	public MultiplePageSelectionMainUserControl()
	{
		InitializeComponent();
	}

	public void Initialize(MultiplePageSelectionForm owner)
	{
		_owner = owner;
		includePagesGridView.Init();
	}

	public void GetValues(StringObjectDictionary valuesToWriteTo)
	{
		string text = ((WebStyleFieldDefinitionBase)_owner.FieldDef).Name;
		string value = string.Empty;
		string value2 = string.Empty;
		string value3 = string.Empty;
		// This cast needs SetValues to have bound the list first; the add button relies on the
		// same cast.
		foreach (Wrapper item in (List<Wrapper>)(object)includePagesGridControl.DataSource)
		{
			// A separator goes in only once a value is present, so pages 4, 7 and 9 give "4;7;9".
			if (!string.IsNullOrEmpty(value))
			{
				value += ";";
			}
			if (!string.IsNullOrEmpty(value2))
			{
				value2 += ";";
			}
			if (!string.IsNullOrEmpty(value3))
			{
				value3 += ";";
			}
			value += item.Page.ID.ToString(CultureInfo.InvariantCulture);
			// Deep true gives 1, false or null gives 0, so page 7 with children becomes "7~1".
			value2 += $"{item.Page.ID}~{((item.Deep == true) ? 1 : 0)}";
			value3 += WebHelper.BuildObjectIDString(item.Page.ObjectID, ObjectType.Page);
		}
		valuesToWriteTo[text + "Pages"] = value;
		valuesToWriteTo[text + "EnhancedPages"] = value2;
		valuesToWriteTo[text + "PageObjectIDs"] = value3;
		// The calculator gets the same dictionary, so the filter is built only after the three
		// page keys above are written.
		WebArticleOverviewFilterCalculator webArticleOverviewFilterCalculator = new WebArticleOverviewFilterCalculator(MainHost.Instance.Project, (WebStyleFieldDefinitionBase)_owner.FieldDef, valuesToWriteTo);
		webArticleOverviewFilterCalculator.ResetExtendedFieldDefinitions();
		valuesToWriteTo[text + "Filter"] = webArticleOverviewFilterCalculator.GetSqlFilterCode(null);
	}

	public void SetValues(StringObjectDictionary valuesToReadFrom)
	{
		string text = ((WebStyleFieldDefinitionBase)_owner.FieldDef).Name;
		// A missing key becomes an empty string; splitting it gives one empty entry, and the empty
		// checks below skip it.
		string[] array = ConvertHelper.ToString(valuesToReadFrom[text + "Pages"], string.Empty).Split(';');
		string[] array2 = ConvertHelper.ToString(valuesToReadFrom[text + "EnhancedPages"], string.Empty).Split(';');
		List<MyTuple<int, bool>> list = new List<MyTuple<int, bool>>();
		// EnhancedPages wins whenever it has any entry; "4~0;7~1" gives (4,false) and (7,true).
		// Only when it has none is plain Pages read, with children turned off.
		if (array2.Any((string s) => !string.IsNullOrEmpty(s)))
		{
			string[] array3 = array2;
			foreach (string text2 in array3)
			{
				if (!string.IsNullOrEmpty(text2))
				{
					string[] array4 = text2.Split('~');
					// Every non-empty entry has to hold a "~", because the second part is read by
					// index.
					list.Add(new MyTuple<int, bool>(ConvertHelper.ToInt32(array4[0]), ConvertHelper.ToBoolean(array4[1])));
				}
			}
		}
		else
		{
			list.AddRange(from sc in array
				where !string.IsNullOrEmpty(sc)
				select new MyTuple<int, bool>(ConvertHelper.ToInt32(sc), false));
		}
		List<Wrapper> list2 = new List<Wrapper>();
		foreach (MyTuple<int, bool> item in list)
		{
			(int, bool) tuple = (item.Item1, item.Item2);
			int item2 = tuple.Item1;
			bool item3 = tuple.Item2;
			WebPage pageByID = MainHost.Instance.Project.PageManager.GetPageByID(item2);
			// IDs that no longer find a page are dropped, so the next GetValues leaves them out.
			if (!EmptyHelper.IsNullOrEmpty(pageByID))
			{
				Wrapper item4 = new Wrapper(pageByID, item3);
				list2.Add(item4);
			}
		}
		includePagesGridControl.DataSource = list2;
	}

	private void includePagesGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
	{
		PerformUpdateUI();
	}

	private void includePagesGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
	{
		PerformUpdateUI();
	}

	private void buttonAddPage_Click(object sender, EventArgs e)
	{
		using PageSelectForm pageSelectForm = new PageSelectForm();
		// On cancel the list stays as it is. On OK the page is added with no duplicate check, so
		// one page can appear twice.
		if (pageSelectForm.ShowDialog(this) != DialogResult.OK)
		{
			return;
		}
		List<Wrapper> list = (List<Wrapper>)(object)includePagesGridControl.DataSource;
		list.Add(new Wrapper(pageSelectForm.SelectedPage, pageSelectForm.IncludeChildPages));
		// A plain List sends no change notice, so the grid must be told to re-read it.
		includePagesGridView.RefreshData();
		PerformUpdateUI();
	}

	private void buttonRemovePage_Click(object sender, EventArgs e)
	{
		// Only the first selected row is removed, and at least one row must be selected.
		int[] selectedRows = includePagesGridView.GetSelectedRows();
		Wrapper item = (Wrapper)(object)includePagesGridView.GetRow(selectedRows[0]);
		List<Wrapper> list = (List<Wrapper>)(object)includePagesGridControl.DataSource;
		list.Remove(item);
		includePagesGridView.RefreshData();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The grid spans all three columns of row 0. Its columns show the PageName, DeepName and Path
	/// fields. The add and delete buttons sit in the two 28-pixel columns of the 23-pixel row 1.
	/// </summary>
	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(MultiplePageSelectionMainUserControl));
		this.buttonAdd = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
		this.buttonDelete = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
		this.includePagesGridControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl();
		this.includePagesGridView = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
		this.pageGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
		this.withChildrenGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
		this.pathGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
		this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
		((System.ComponentModel.ISupportInitialize)this.includePagesGridControl).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.includePagesGridView).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.myNormalTablePanel1).BeginInit();
		this.myNormalTablePanel1.SuspendLayout();
		base.SuspendLayout();
		this.buttonAdd.Appearance.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Bold);
		this.buttonAdd.Appearance.Options.UseFont = true;
		this.myNormalTablePanel1.SetColumn(this.buttonAdd, 0);
		this.buttonAdd.Dock = System.Windows.Forms.DockStyle.Fill;
		this.buttonAdd.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
		this.buttonAdd.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopLeft;
		this.buttonAdd.ImageOptions.SvgImage = (SvgImage)resources.GetObject("buttonAdd.ImageOptions.SvgImage");
		this.buttonAdd.InternalCaptionOffset = new System.Drawing.Point(0, 0);
		this.buttonAdd.InternalImageOffset = new System.Drawing.Point(0, 0);
		this.buttonAdd.Location = new System.Drawing.Point(0, 127);
		this.buttonAdd.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
		this.buttonAdd.Name = "buttonAdd";
		this.myNormalTablePanel1.SetRow(this.buttonAdd, 1);
		this.buttonAdd.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
		this.buttonAdd.Size = new System.Drawing.Size(23, 23);
		this.buttonAdd.TabIndex = 1;
		this.buttonAdd.TabStop = false;
		this.buttonAdd.ToolTip = "Seite hinzufügen";
		this.buttonAdd.Click += new System.EventHandler(buttonAddPage_Click);
		this.buttonDelete.Appearance.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Bold);
		this.buttonDelete.Appearance.Options.UseFont = true;
		this.myNormalTablePanel1.SetColumn(this.buttonDelete, 1);
		this.buttonDelete.Dock = System.Windows.Forms.DockStyle.Fill;
		this.buttonDelete.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
		this.buttonDelete.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopLeft;
		this.buttonDelete.ImageOptions.SvgImage = (SvgImage)resources.GetObject("buttonDelete.ImageOptions.SvgImage");
		this.buttonDelete.InternalCaptionOffset = new System.Drawing.Point(0, 0);
		this.buttonDelete.InternalImageOffset = new System.Drawing.Point(0, 0);
		this.buttonDelete.Location = new System.Drawing.Point(28, 127);
		this.buttonDelete.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
		this.buttonDelete.Name = "buttonDelete";
		this.myNormalTablePanel1.SetRow(this.buttonDelete, 1);
		this.buttonDelete.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
		this.buttonDelete.Size = new System.Drawing.Size(23, 23);
		this.buttonDelete.TabIndex = 2;
		this.buttonDelete.TabStop = false;
		this.buttonDelete.ToolTip = "Seite entfernen";
		this.buttonDelete.Click += new System.EventHandler(buttonRemovePage_Click);
		this.myNormalTablePanel1.SetColumn(this.includePagesGridControl, 0);
		this.myNormalTablePanel1.SetColumnSpan(this.includePagesGridControl, 3);
		this.includePagesGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
		this.includePagesGridControl.Font = new System.Drawing.Font("Segoe UI", 10f);
		this.includePagesGridControl.Location = new System.Drawing.Point(0, 0);
		this.includePagesGridControl.MainView = this.includePagesGridView;
		this.includePagesGridControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
		this.includePagesGridControl.Name = "includePagesGridControl";
		this.myNormalTablePanel1.SetRow(this.includePagesGridControl, 0);
		this.includePagesGridControl.Size = new System.Drawing.Size(150, 122);
		this.includePagesGridControl.TabIndex = 0;
		this.includePagesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[1] { this.includePagesGridView });
		this.includePagesGridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10f);
		this.includePagesGridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10f);
		this.includePagesGridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10f);
		this.includePagesGridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10f);
		this.includePagesGridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10f);
		this.includePagesGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10f);
		this.includePagesGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10f);
		this.includePagesGridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10f);
		this.includePagesGridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10f);
		this.includePagesGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10f);
		this.includePagesGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
		this.includePagesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[3] { this.pageGridColumn, this.withChildrenGridColumn, this.pathGridColumn });
		this.includePagesGridView.DetailHeight = 313;
		this.includePagesGridView.EmptyText = "Keine Elemente";
		this.includePagesGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
		this.includePagesGridView.GridControl = this.includePagesGridControl;
		this.includePagesGridView.GroupFormat = "[#image]{1} {2}";
		this.includePagesGridView.Name = "includePagesGridView";
		this.includePagesGridView.OptionsBehavior.AllowIncrementalSearch = true;
		this.includePagesGridView.OptionsBehavior.AutoExpandAllGroups = true;
		this.includePagesGridView.OptionsBehavior.Editable = false;
		this.includePagesGridView.OptionsCustomization.AllowFilter = false;
		this.includePagesGridView.OptionsCustomization.AllowGroup = false;
		this.includePagesGridView.OptionsDetail.EnableMasterViewMode = false;
		this.includePagesGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
		this.includePagesGridView.OptionsView.EnableAppearanceEvenRow = true;
		this.includePagesGridView.OptionsView.EnableAppearanceOddRow = true;
		this.includePagesGridView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
		this.includePagesGridView.OptionsView.ShowGroupPanel = false;
		this.includePagesGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
		this.includePagesGridView.OptionsView.ShowIndicator = false;
		this.includePagesGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
		this.includePagesGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(includePagesGridView_SelectionChanged);
		this.includePagesGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(includePagesGridView_FocusedRowChanged);
		this.pageGridColumn.Caption = "Seite";
		this.pageGridColumn.FieldName = "PageName";
		this.pageGridColumn.MinWidth = 17;
		this.pageGridColumn.Name = "pageGridColumn";
		this.pageGridColumn.Visible = true;
		this.pageGridColumn.VisibleIndex = 0;
		this.pageGridColumn.Width = 66;
		this.withChildrenGridColumn.Caption = "Unterg. Seiten";
		this.withChildrenGridColumn.FieldName = "DeepName";
		this.withChildrenGridColumn.MinWidth = 17;
		this.withChildrenGridColumn.Name = "withChildrenGridColumn";
		this.withChildrenGridColumn.OptionsColumn.AllowMove = false;
		this.withChildrenGridColumn.OptionsColumn.AllowShowHide = false;
		this.withChildrenGridColumn.OptionsColumn.AllowSize = false;
		this.withChildrenGridColumn.OptionsColumn.FixedWidth = true;
		this.withChildrenGridColumn.Visible = true;
		this.withChildrenGridColumn.VisibleIndex = 1;
		this.withChildrenGridColumn.Width = 105;
		this.pathGridColumn.Caption = "Pfad";
		this.pathGridColumn.FieldName = "Path";
		this.pathGridColumn.MinWidth = 17;
		this.pathGridColumn.Name = "pathGridColumn";
		this.pathGridColumn.OptionsColumn.AllowMove = false;
		this.pathGridColumn.Visible = true;
		this.pathGridColumn.VisibleIndex = 2;
		this.pathGridColumn.Width = 94;
		this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[3]
		{
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 28f),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 28f),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100f)
		});
		this.myNormalTablePanel1.Controls.Add(this.buttonAdd);
		this.myNormalTablePanel1.Controls.Add(this.includePagesGridControl);
		this.myNormalTablePanel1.Controls.Add(this.buttonDelete);
		this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
		this.myNormalTablePanel1.Name = "myNormalTablePanel1";
		this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[2]
		{
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100f),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 23f)
		});
		this.myNormalTablePanel1.Size = new System.Drawing.Size(150, 150);
		this.myNormalTablePanel1.TabIndex = 0;
		base.Appearance.BackColor = System.Drawing.Color.Transparent;
		base.Appearance.Font = new System.Drawing.Font("Segoe UI", 10f);
		base.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
		base.Appearance.Options.UseBackColor = true;
		base.Appearance.Options.UseFont = true;
		base.Appearance.Options.UseForeColor = true;
		base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		base.Controls.Add(this.myNormalTablePanel1);
		base.Margin = new System.Windows.Forms.Padding(0);
		base.Name = "MultiplePageSelectionMainUserControl";
		((System.ComponentModel.ISupportInitialize)this.includePagesGridControl).EndInit();
		((System.ComponentModel.ISupportInitialize)this.includePagesGridView).EndInit();
		((System.ComponentModel.ISupportInitialize)this.myNormalTablePanel1).EndInit();
		this.myNormalTablePanel1.ResumeLayout(false);
		base.ResumeLayout(false);
	}
}
