/*
 * Lets the user pick one or more local image files, either through an open-file dialog or by
 * dropping files onto the control, for use inside GenericImageSelectionForm. Initialize must run
 * first: it stores the owner and parameters that the click and drag handlers read, and switches
 * the label text for multi-select. NotifyAfterFirstVisible then chooses a start folder and wires
 * the controls reached by IterateControls for dragging, dropping and clicking. Both the dialog and
 * the drop path end in doPerformOK, which stores the chosen paths, refreshes the UI and closes the
 * owner with OK when it allows it. FillResult and RememberPath later read those same stored paths.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.Main.Tools;
using NorvoFen.Main.Tools.ImagesListViewingForShop;
using ZetaShortPaths;

namespace NorvoFen.Main.Assets.Images.GenericSelection.FromComputerSimple
{
	public class HighLevelSelectionFromComputerControl : DevExpressXtraUserControlBase
	{
		private GenericImageSelectionForm _owner;
		private GenericImageSelectionParameters _parameters;
		private string[] _filters;
		private bool _insideReflectExtensions;

		/// <summary>
		/// Null until something is chosen; in single-select mode it holds exactly one path.
		/// </summary>
		private string[] _selectImageFilePaths = null;

		/// <summary>
		/// Stays null when neither the parameter folder nor the restored folder exists.
		/// </summary>
		private string _initialFolderPath = null;

		/// <summary>
		/// True only while an accepted drag hovers, so ending a rejected drag causes no repaint.
		/// </summary>
		private bool _dragInside;
		/// <summary>
		/// Text restored after a drag ends; taken from the designer text, or replaced in Initialize
		/// for multi-select.
		/// </summary>
		private string _initialInfoLabelText;

		private IContainer components = null;
		private MySimpleButton buttonBrowse;
		private MyNormalTablePanel myNormalTablePanel3;
		private MyLargeLabelControl infoLabel;
		private MyNormalTablePanel myNormalTablePanel1;
		private MySimpleSvgPictureControl mySimpleSvgPictureControl1;

		public HighLevelSelectionFromComputerControl()
		{
			InitializeComponent();

			if (!DesignModeHelper.IsDesignMode)
			{
				// Skipped in design mode, which also leaves _initialInfoLabelText null there.
				myNormalTablePanel1.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
				myNormalTablePanel3.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
				_initialInfoLabelText = infoLabel.Text;
			}
		}

		public override void DoUpdateUI(UpdateUIInformation information)
		{
			// The owner is refreshed too, so its OK state follows this control's selection.
			if (information.CanDoUpdateUI(UuiController))
			{
				base.DoUpdateUI(information);
				_owner?.PerformUpdateUI(null);
			}
		}

		public bool CanOK
		{
			get
			{
				// Only the first path is checked, e.g. a selection whose first file was deleted
				// gives false even if later files still exist.
				return _selectImageFilePaths != null && _selectImageFilePaths.Any() && System.IO.File.Exists(_selectImageFilePaths[0]);
			}
		}

		public void NotifyAfterFirstVisible()
		{
			// A usable parameter folder wins; otherwise the remembered folder is used if it still
			// exists.
			if (isValidInitialFolderPath(_parameters?.InitialFolderPath))
			{
				_initialFolderPath = _parameters.InitialFolderPath;
			}
			else
			{
				var folderPath = restorePath();
				if (ZspSafeFileOperations.SafeDirectoryExists(folderPath))
				{
					_initialFolderPath = folderPath;
				}
			}

			// Damit Drag&Drop über das ganze Control gehen kann!
			this.IterateControls(c =>
			{
				c.AllowDrop = true;
				c.DragDrop += HighLevelSelectionFromComputerControl_DragDrop;
				c.DragEnter += HighLevelSelectionFromComputerControl_DragEnter;
				c.DragLeave += HighLevelSelectionFromComputerControl_DragLeave;
				c.Cursor = Cursors.Hand;
				// Clicking any wired control opens the same browse dialog as the button.
				c.Click += buttonBrowse_Click;
			});
		}

		private static string restorePath()
		{
			// The Pictures folder is both the default passed to the restore call and the fallback
			// when the restored folder is gone.
			var defaultPath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
			var folderPath = (string)PersistanceHelper.RestoreValue("QuickImportFile-LastFolderPath", defaultPath);
			if (folderPath != null && ZspSafeFileOperations.SafeDirectoryExists(folderPath))
			{
				return folderPath;
			}
			return defaultPath;
		}

		public void RememberPath()
		{
			// Saves the first file's folder under the same key restorePath reads.
			if (_selectImageFilePaths != null && _selectImageFilePaths.Any())
			{
				var selectImageFilePath = _selectImageFilePaths.First();
				if (!string.IsNullOrEmpty(selectImageFilePath) && Directory.Exists(Path.GetDirectoryName(selectImageFilePath)))
				{
					PersistanceHelper.SaveValue("QuickImportFile-LastFolderPath", Path.GetDirectoryName(selectImageFilePath));
				}
			}
		}

		public void Initialize(GenericImageSelectionForm owner, GenericImageSelectionParameters parameters)
		{
			_owner = owner;
			_parameters = parameters;

			if (_parameters.MultiSelect)
			{
				_initialInfoLabelText = "Lokalen PC durchsuchen oder Bilder hier ablegen";
				infoLabel.Text = _initialInfoLabelText;
			}

			var filters = new List<string> { ".bmp", ".tif", ".tiff", ".png", ".gif", ".jpg", ".jpeg", ".jpe" };
			if (parameters.AllowSvg)
			{
				filters.Add(".svg");
			}
			_filters = filters.ToArray();
		}

		public void FillResult(GenericImageSelectionResult result)
		{
			result.SelectedTab = GenericImageSelectionTab.Computer;

			var selectedItems = new List<GenericImageSelectionResultItem>();
			if (_selectImageFilePaths != null && _selectImageFilePaths.Any())
			{
				foreach (var selectImageFilePath in _selectImageFilePaths)
				{
					// Empty or vanished paths are dropped, so Results may be an empty array but is
					// never null.
					if (!string.IsNullOrEmpty(selectImageFilePath) && System.IO.File.Exists(selectImageFilePath))
					{
						selectedItems.Add(new GenericImageSelectionResultItem
						{
							SelectedFilePath = new FileInfo(selectImageFilePath)
						});
					}
				}
			}
			result.Results = selectedItems.ToArray();
		}

		private static bool isValidInitialFolderPath(string folderPath)
		{
			if (!string.IsNullOrEmpty(folderPath) && Directory.Exists(folderPath))
			{
				// Rejects existing folders under the temp directory, compared as a
				// case-insensitive prefix.
				var tempPath = ZspPathHelper.GetTempDirectoryPath();
				return !folderPath.StartsWithNoCase(tempPath);
			}
			return false;
		}

		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			var filters = new List<string> { ".bmp", ".tif", ".tiff", ".png", ".gif", ".jpg", ".jpeg", ".jpe" };
			if (_parameters.AllowSvg)
			{
				filters.Add(".svg");
			}
			// With AllowSvg off this yields "Bilddateien
			// (*.bmp;*.tif;*.tiff;*.png;*.gif;*.jpg;*.jpeg;*.jpe)|" followed by the same pattern
			// list.
			var filterText = string.Join(";", filters.Select(x => "*" + x));
			var filter = $"Bilddateien ({filterText})|{filterText}";
			using (var ofd = new OpenFileDialog())
			{
				LogoCopyAndSelectionHelper.InitOpenFileDialog(ofd);
				ofd.Filter = filter;
				ofd.Multiselect = _parameters.MultiSelect;
				var result = ofd.ShowDialog(this);
				if (result == DialogResult.OK)
				{
					// FileNames also covers the single-select case, returning one entry.
					doPerformOK(ofd.FileNames);
				}
			}
		}

		private void doPerformOK(string[] ofdFileNames)
		{
			// Needs at least one name, since index 0 is read; both callers only call with a
			// non-empty array.
			LogoCopyAndSelectionHelper.LastImportSourceFolderPath = new System.IO.DirectoryInfo(Path.GetDirectoryName(ofdFileNames[0]));
			// In single-select mode only the first file is kept, even if a drop delivered more.
			_selectImageFilePaths = _parameters.MultiSelect ? ofdFileNames : new[] { ofdFileNames.First() };
			PerformUpdateUI(null);
			// The dialog closes at once only when the owner reports that it can accept.
			if (_owner != null && _owner.GetCanOK())
			{
				_owner.CloseWithOK();
			}
		}

		private void HighLevelSelectionFromComputerControl_DragEnter(object sender, DragEventArgs e)
		{
			// Accepts only data the helper allows under the current SVG and multi-select settings;
			// rejected drags leave the label unchanged.
			if (ImageDragDropHelper.IsValidForDrop(e, _parameters.AllowSvg, _parameters.MultiSelect))
			{
				_dragInside = true;
				infoLabel.Text = _parameters.MultiSelect ? "Bilder hier ablegen" : "Bild hier ablegen";
				this.Invalidate();
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void HighLevelSelectionFromComputerControl_DragDrop(object sender, DragEventArgs e)
		{
			var selectedFilePaths = ImageDragDropHelper.SafeGetFiles(e, _parameters.AllowSvg, _parameters.MultiSelect);
			if (selectedFilePaths != null && selectedFilePaths.Any())
			{
				doPerformOK(selectedFilePaths);
			}
			// Runs even when the drop yields no files, so the label is always reset.
			handleEndDragOver();
		}

		private void HighLevelSelectionFromComputerControl_DragLeave(object sender, EventArgs e)
		{
			handleEndDragOver();
		}

		private void handleEndDragOver()
		{
			// The old state is kept before clearing so a repaint happens only when leaving an
			// accepted drag.
			var tmpOldInside = _dragInside;
			_dragInside = false;
			
			// Falls back to empty text when the initial text was never captured, as in design
			// mode.
			infoLabel.Text = _initialInfoLabelText ?? string.Empty;
			
			if (tmpOldInside)
			{
				this.Invalidate();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(HighLevelSelectionFromComputerControl));
			this.buttonBrowse = new MySimpleButton();
			this.myNormalTablePanel3 = new MyNormalTablePanel();
			this.myNormalTablePanel1 = new MyNormalTablePanel();
			this.mySimpleSvgPictureControl1 = new MySimpleSvgPictureControl();
			this.infoLabel = new MyLargeLabelControl();
			((ISupportInitialize)this.myNormalTablePanel3).BeginInit();
			this.myNormalTablePanel3.SuspendLayout();
			((ISupportInitialize)this.myNormalTablePanel1).BeginInit();
			this.myNormalTablePanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.AllowDrop = true;
			this.buttonBrowse.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
			this.buttonBrowse.Appearance.Options.UseFont = true;
			this.buttonBrowse.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
			this.buttonBrowse.AppearanceDisabled.Options.UseForeColor = true;
			this.myNormalTablePanel3.SetColumn(this.buttonBrowse, 2);
			this.buttonBrowse.Dock = DockStyle.Fill;
			this.buttonBrowse.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
			this.buttonBrowse.InternalCaptionOffset = new Point(0, 0);
			this.buttonBrowse.InternalImageOffset = new Point(0, 0);
			this.buttonBrowse.Location = new Point(269, 407);
			this.buttonBrowse.Margin = new Padding(0);
			this.buttonBrowse.MinimumSize = new Size(107, 26);
			this.buttonBrowse.Name = "buttonBrowse";
			this.myNormalTablePanel3.SetRow(this.buttonBrowse, 5);
			this.buttonBrowse.Size = new Size(107, 26);
			this.buttonBrowse.TabIndex = 0;
			this.buttonBrowse.Text = "DURCHSUCHEN";
			this.buttonBrowse.WantDrawFocusRectangle = true;
			// 
			// myNormalTablePanel3
			// 
			this.myNormalTablePanel3.AllowDrop = true;
			this.myNormalTablePanel3.Columns.AddRange(new TablePanelColumn[]
			{
				new TablePanelColumn(TablePanelEntityStyle.Relative, 50F),
				new TablePanelColumn(TablePanelEntityStyle.AutoSize, 50F),
				new TablePanelColumn(TablePanelEntityStyle.Absolute, 107F),
				new TablePanelColumn(TablePanelEntityStyle.AutoSize, 50F),
				new TablePanelColumn(TablePanelEntityStyle.Relative, 50F)
			});
			this.myNormalTablePanel3.Controls.Add(this.myNormalTablePanel1);
			this.myNormalTablePanel3.Controls.Add(this.infoLabel);
			this.myNormalTablePanel3.Controls.Add(this.buttonBrowse);
			this.myNormalTablePanel3.Dock = DockStyle.Fill;
			this.myNormalTablePanel3.Location = new Point(0, 0);
			this.myNormalTablePanel3.Name = "myNormalTablePanel3";
			this.myNormalTablePanel3.Rows.AddRange(new TablePanelRow[]
			{
				new TablePanelRow(TablePanelEntityStyle.Relative, 50F),
				new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
				new TablePanelRow(TablePanelEntityStyle.Separator, 26F),
				new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
				new TablePanelRow(TablePanelEntityStyle.Separator, 26F),
				new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
				new TablePanelRow(TablePanelEntityStyle.Relative, 50F)
			});
			this.myNormalTablePanel3.Size = new Size(645, 637);
			this.myNormalTablePanel3.TabIndex = 0;
			// 
			// myNormalTablePanel1
			// 
			this.myNormalTablePanel1.AutoSize = false;
			this.myNormalTablePanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.myNormalTablePanel3.SetColumn(this.myNormalTablePanel1, 0);
			this.myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[]
			{
				new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
				new TablePanelColumn(TablePanelEntityStyle.AutoSize, 5F),
				new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)
			});
			this.myNormalTablePanel3.SetColumnSpan(this.myNormalTablePanel1, 5);
			this.myNormalTablePanel1.Controls.Add(this.mySimpleSvgPictureControl1);
			this.myNormalTablePanel1.Dock = DockStyle.Fill;
			this.myNormalTablePanel1.Location = new Point(0, 204);
			this.myNormalTablePanel1.Name = "myNormalTablePanel1";
			this.myNormalTablePanel3.SetRow(this.myNormalTablePanel1, 1);
			this.myNormalTablePanel1.Rows.AddRange(new TablePanelRow[]
			{
				new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
				new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
			});
			this.myNormalTablePanel1.Size = new Size(645, 135);
			this.myNormalTablePanel1.TabIndex = 14;
			// 
			// mySimpleSvgPictureControl1
			// 
			this.mySimpleSvgPictureControl1.AllowDrop = true;
			this.myNormalTablePanel1.SetColumn(this.mySimpleSvgPictureControl1, 1);
			this.mySimpleSvgPictureControl1.Cursor = Cursors.Hand;
			this.mySimpleSvgPictureControl1.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
			this.mySimpleSvgPictureControl1.ImageBackColor = Color.FromArgb(250, 250, 250);
			this.mySimpleSvgPictureControl1.ImageForeColor = Color.FromArgb(106, 106, 106);
			this.mySimpleSvgPictureControl1.Location = new Point(223, 0);
			this.mySimpleSvgPictureControl1.Margin = new Padding(0);
			this.mySimpleSvgPictureControl1.MinimumSize = new Size(200, 0);
			this.mySimpleSvgPictureControl1.Name = "mySimpleSvgPictureControl1";
			this.myNormalTablePanel1.SetRow(this.mySimpleSvgPictureControl1, 0);
			this.mySimpleSvgPictureControl1.Size = new Size(200, 135);
			this.mySimpleSvgPictureControl1.SvgImage = (SvgImage)resources.GetObject("mySimpleSvgPictureControl1.SvgImage");
			this.mySimpleSvgPictureControl1.TabIndex = 15;
			this.mySimpleSvgPictureControl1.Text = "mySimpleSvgPictureControl1";
			// 
			// infoLabel
			// 
			this.infoLabel.AllowDrop = true;
			this.infoLabel.Appearance.Font = new Font("Segoe UI", 15F, FontStyle.Regular, GraphicsUnit.Point);
			this.infoLabel.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
			this.infoLabel.Appearance.Options.UseFont = true;
			this.infoLabel.Appearance.Options.UseForeColor = true;
			this.infoLabel.Appearance.Options.UseTextOptions = true;
			this.infoLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
			this.infoLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this.myNormalTablePanel3.SetColumn(this.infoLabel, 0);
			this.myNormalTablePanel3.SetColumnSpan(this.infoLabel, 5);
			this.infoLabel.Dock = DockStyle.Fill;
			this.infoLabel.IsGrayed = false;
			this.infoLabel.Location = new Point(0, 359);
			this.infoLabel.Margin = new Padding(0);
			this.infoLabel.Name = "infoLabel";
			this.myNormalTablePanel3.SetRow(this.infoLabel, 3);
			this.infoLabel.Size = new Size(645, 28);
			this.infoLabel.TabIndex = 5;
			this.infoLabel.Text = "Lokalen PC durchsuchen oder Bild hier ablegen";
			// 
			// HighLevelSelectionFromComputerControl
			// 
			this.AllowDrop = true;
			this.Appearance.BackColor = Color.Transparent;
			this.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
			this.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.AutoScaleDimensions = new SizeF(7F, 17F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = false;
			this.Controls.Add(this.myNormalTablePanel3);
			this.Margin = new Padding(0);
			this.Name = "HighLevelSelectionFromComputerControl";
			this.Size = new Size(645, 637);
			((ISupportInitialize)this.myNormalTablePanel3).EndInit();
			this.myNormalTablePanel3.ResumeLayout(false);
			this.myNormalTablePanel3.PerformLayout();
			((ISupportInitialize)this.myNormalTablePanel1).EndInit();
			this.myNormalTablePanel1.ResumeLayout(false);
			this.myNormalTablePanel1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
