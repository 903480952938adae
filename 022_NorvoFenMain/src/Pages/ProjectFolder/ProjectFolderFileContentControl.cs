/*
 * A WinForms user control that edits a web project folder's folder name and its page for bad
 * addresses, with a read-only preview of the full virtual path. The owner form hands over the
 * folder through SetElementToEdit and itself through Initialize; after that, InitiallyFillLists
 * seeds the folder combo, FillItemToControls copies the folder's values into the controls, and
 * FillControlsToItem writes them back trimmed. On the first drop-down open that passes its guards,
 * the combo list is rebuilt from cached distinct folder names, a slug of the owner's name field
 * and the parent pages' slug path. Every edit or selection in the combo recomputes the path
 * preview, as NotifyLoad does once at start.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using ZetaShortPaths;

namespace NorvoFen.Main.Pages.ProjectFolder
{
    public class ProjectFolderFileContentControl : MyUserControl
    {
        /// <summary>
        /// The folder under edit; the fill, path and popup code dereference it with !, so
        /// SetElementToEdit must run before any of them.
        /// </summary>
        private WebProjectFolder? _elementToEdit;

        /// <summary>
        /// Filled on the first drop-down open and reused afterwards, so the popup queries the page
        /// manager only once per control instance.
        /// </summary>
        private string[]? _cacheForDistinctFolderNames;
        /// <summary>
        /// Parent page slugs joined root-first with "/" and prefixed with "/"; for example, slugs
        /// "shop" (grandparent) and "sale" (direct parent) give "/shop/sale".
        /// </summary>
        private string? _cacheForParentFolderNameHierarchy;
        /// <summary>
        /// The owning form, which supplies DuringFillItemToControls and the name text; the combo
        /// handlers dereference it with !, so Initialize must be called before those events fire.
        /// </summary>
        private ProjectFolderEditForm? _owner;

        /// <summary>
        /// Cleared on the first drop-down open that passes the guards; the list is not rebuilt
        /// later, even if the owner's name text changes.
        /// </summary>
        private bool _needFillFolderNameDropDown = true;

        public ProjectFolderFileContentControl()
        {
            InitializeComponent();
            _ = DesignModeHelper.IsDesignMode;
        }

        public override void DoUpdateUI(NorvoFen.ExtendedControls.Core.General.UIUpdating.UpdateUIInformation? information)
        {
            // The base update runs only when CanDoUpdateUI allows it for this control's
            // UuiController.
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
            }
        }

        public void Initialize(ProjectFolderEditForm owner)
        {
            _owner = owner;
        }

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();

            string[] folderNames = MainHost.Instance.Project.PageManager.GetDistinctEnteredFolderNames().ToArray();
            if (folderNames != null && folderNames.Length > 0)
            {
                folderNameComboBox.Properties.Items.AddRange(folderNames.Cast<object>().ToArray());
            }
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();

            // The picker accepts pages and external URLs only, shows the no-link button and has no
            // target entry; it starts from the folder's stored bad-URL values.
            badUrlEnterControl.Initialize(new UrlEnterInformation()
            {
                HasNoLinkButton = false,
                CanSelectPages = true,
                CanSelectArticles = false,
                CanSelectFileAssets = false,
                CanSelectImageAssets = false,
                CanSelectLinkAssets = false,
                CanEnterExternalUrl = true,
                CanEnterLinkTarget = false,
                Url = _elementToEdit!.BadUrlAddress!,
                Target = _elementToEdit!.BadUrlTarget!,
                NoFollow = _elementToEdit!.BadUrlNoFollow
            });
            // Setting Text can raise EditValueChanged, whose handler returns early while the owner
            // reports DuringFillItemToControls.
            folderNameComboBox.Text = _elementToEdit!.FolderName;
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            UrlEnterResult badUrlResult = badUrlEnterControl.GetResult();

            // A null result is stored as an empty string, and surrounding whitespace is removed.
            _elementToEdit!.BadUrlAddress = badUrlResult.Url?.Trim() ?? string.Empty;
            _elementToEdit!.BadUrlTarget = badUrlResult.Target?.Trim() ?? string.Empty;
            _elementToEdit!.BadUrlNoFollow = badUrlResult.NoFollow;

            // Leading slashes are dropped so the stored name is relative; for example, " /docs/a "
            // becomes "docs/a".
            _elementToEdit!.FolderName = folderNameComboBox.Text.Trim().TrimStart('/');
        }

        public void SetElementToEdit(WebProjectFolder value)
        {
            _elementToEdit = value;
        }

        private void folderNameComboBox_QueryPopUp(object? sender, System.ComponentModel.CancelEventArgs e)
        {
            // This early return does not clear the flag, so a later open still builds the list.
            if (_owner!.DuringFillItemToControls || DesignMode)
            {
                return;
            }

            if (!_needFillFolderNameDropDown)
            {
                return;
            }

            _needFillFolderNameDropDown = false;

            // Items added by InitiallyFillLists are discarded. The new list holds the distinct
            // names, the name slug, the parent path and the parent path joined with the slug,
            // without removing duplicates.
            folderNameComboBox.Properties.Items.Clear();

            if (_cacheForDistinctFolderNames == null)
            {
                _cacheForDistinctFolderNames = MainHost.Instance.Project.PageManager!.GetDistinctEnteredFolderNames().ToArray();
            }

            if (_cacheForDistinctFolderNames.Length > 0)
            {
                folderNameComboBox.Properties.Items.AddRange(_cacheForDistinctFolderNames.Cast<object>().ToArray());
            }

            // The owner's current name text is turned into a lower-case slug as one suggestion.
            string editFolderName = ProducerStringHelper.MakeValidObjectID(_owner.GetNameTextBoxText(), "-").ToLowerInvariant();
            if (!string.IsNullOrEmpty(editFolderName))
            {
                folderNameComboBox.Properties.Items.Add(editFolderName);
            }

            if (_cacheForParentFolderNameHierarchy == null)
            {
                var hierarchy = new List<string>();
                WebPage? currentParent = _elementToEdit?.ParentPage;
                // Walks up ParentPage until EmptyHelper reports none; a page whose slug is empty
                // is skipped instead of leaving an empty segment.
                while (!EmptyHelper.IsNullOrEmpty(currentParent))
                {
                    string parentFolderName = ProducerStringHelper.MakeValidObjectID(currentParent.Name, "-").ToLowerInvariant();
                    if (!string.IsNullOrEmpty(parentFolderName))
                    {
                        hierarchy.Add(parentFolderName);
                    }
                    currentParent = currentParent.ParentPage;
                }
                // Collected nearest-parent first, so reversing puts the root-most page first.
                hierarchy.Reverse();
                _cacheForParentFolderNameHierarchy = string.Join("/", hierarchy.ToArray());
                // With no named parents, Join yields "" and this turns it into "/".
                if (!_cacheForParentFolderNameHierarchy.StartsWith("/"))
                {
                    _cacheForParentFolderNameHierarchy = "/" + _cacheForParentFolderNameHierarchy;
                }
            }

            if (!string.IsNullOrEmpty(_cacheForParentFolderNameHierarchy))
            {
                folderNameComboBox.Properties.Items.Add(_cacheForParentFolderNameHierarchy);

                if (!string.IsNullOrEmpty(editFolderName))
                {
                    // The parent path and the name slug are combined as a virtual path to offer
                    // the nested location.
                    folderNameComboBox.Properties.Items.Add(ZspPathHelper.CombineVirtual(_cacheForParentFolderNameHierarchy, editFolderName));
                }
            }
        }

        private void updatePath()
        {
            // Uses the same normalisation as FillControlsToItem, so the preview matches what will
            // be stored.
            string enteredName = folderNameComboBox.Text.Trim().TrimStart('/');

            // The page manager builds the full virtual path from the folder, its root folder name
            // and the entered name.
            string p = MainHost.Instance.Project.PageManager.GetVirtualPageFolderPath(_elementToEdit!, _elementToEdit!.RootFolderName, enteredName);
            // Forces exactly one trailing slash; for example, "/a/b//" becomes "/a/b/" and ""
            // becomes "/".
            p = p.TrimEnd('/') + "/";

            completePathTextBox.Text = p;
        }

        private void folderNameComboBox_SelectedIndexChanged(object? sender, System.EventArgs e)
        {
            // Changes made during the owner's fill are ignored, so the path is computed explicitly
            // through NotifyLoad.
            if (DesignModeHelper.IsDesignMode || _owner!.DuringFillItemToControls)
            {
                return;
            }

            updatePath();
        }

        /// <summary>
        /// This handler is wired to EditValueChanged, so typed text as well as selections refresh
        /// the preview.
        /// </summary>
        private void folderNameComboBox_TextUpdate(object? sender, System.EventArgs e)
        {
            if (DesignModeHelper.IsDesignMode || _owner!.DuringFillItemToControls)
            {
                return;
            }

            updatePath();
        }

        public void NotifyLoad()
        {
            // Computes the initial preview, since the change events raised during filling skip
            // updatePath.
            updatePath();
        }





        private System.ComponentModel.IContainer components = null;

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.badUrlEnterControl = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link.UrlEnterUserControl();
            this.completePathTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.folderNameComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.labelControl4 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.labelControl23 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.labelControl14 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.labelControl21 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.completePathTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.completePathTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.folderNameComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // badUrlEnterControl
            // 
            this.badUrlEnterControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.badUrlEnterControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.badUrlEnterControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.badUrlEnterControl.Appearance.Options.UseBackColor = true;
            this.badUrlEnterControl.Appearance.Options.UseFont = true;
            this.badUrlEnterControl.Appearance.Options.UseForeColor = true;
            this.badUrlEnterControl.AutoScrollPositionX = 0;
            this.badUrlEnterControl.AutoScrollPositionY = 0;
            this.badUrlEnterControl.AutoSize = true;
            this.myNormalTablePanel1.SetColumn(this.badUrlEnterControl, 1);
            this.badUrlEnterControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.badUrlEnterControl.IsModified = true;
            this.badUrlEnterControl.Location = new System.Drawing.Point(65, 37);
            this.badUrlEnterControl.Margin = new System.Windows.Forms.Padding(0);
            this.badUrlEnterControl.Name = "badUrlEnterControl";
            this.badUrlEnterControl.NullValuePrompt = "Klick zum URL auswählen";
            this.myNormalTablePanel1.SetRow(this.badUrlEnterControl, 1);
            this.badUrlEnterControl.Size = new System.Drawing.Size(306, 30);
            this.badUrlEnterControl.TabIndex = 14;
            // 
            // completePathTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.completePathTextBox, 1);
            this.completePathTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.completePathTextBox.Location = new System.Drawing.Point(65, 109);
            this.completePathTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.completePathTextBox.Name = "completePathTextBox";
            this.completePathTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.completePathTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.completePathTextBox.Properties.Appearance.Options.UseFont = true;
            this.completePathTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.completePathTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.completePathTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.completePathTextBox.Properties.AutoHeight = false;
            this.completePathTextBox.Properties.NullValuePrompt = null;
            this.completePathTextBox.Properties.ReadOnly = true;
            this.completePathTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue;
            this.myNormalTablePanel1.SetRow(this.completePathTextBox, 4);
            this.completePathTextBox.Size = new System.Drawing.Size(306, 30);
            this.completePathTextBox.TabIndex = 21;
            // 
            // folderNameComboBox
            // 
            this.myNormalTablePanel1.SetColumn(this.folderNameComboBox, 1);
            this.folderNameComboBox.DisplayMember = null;
            this.folderNameComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.folderNameComboBox.Location = new System.Drawing.Point(65, 0);
            this.folderNameComboBox.MaxWidth = 0;
            this.folderNameComboBox.MinWidth = 0;
            this.folderNameComboBox.Name = "folderNameComboBox";
            this.folderNameComboBox.Properties.AllowFocused = false;
            this.folderNameComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.folderNameComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.folderNameComboBox.Properties.Appearance.Options.UseFont = true;
            this.folderNameComboBox.Properties.Appearance.Options.UseForeColor = true;
            this.folderNameComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.folderNameComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.folderNameComboBox.Properties.AutoHeight = false;
            this.folderNameComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.folderNameComboBox.Properties.CaseSensitiveSearch = true;
            this.folderNameComboBox.Properties.DropDownRows = 20;
            this.folderNameComboBox.Properties.NullValuePrompt = null;
            this.folderNameComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue;
            this.myNormalTablePanel1.SetRow(this.folderNameComboBox, 0);
            this.folderNameComboBox.Size = new System.Drawing.Size(306, 30);
            this.folderNameComboBox.TabIndex = 12;
            this.folderNameComboBox.SelectedIndexChanged += new System.EventHandler(this.folderNameComboBox_SelectedIndexChanged);
            this.folderNameComboBox.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.folderNameComboBox_QueryPopUp);
            this.folderNameComboBox.EditValueChanged += new System.EventHandler(this.folderNameComboBox_TextUpdate);
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl4, 0);
            this.labelControl4.IsGrayed = false;
            this.labelControl4.Location = new System.Drawing.Point(0, 40);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(0, 0, 8, 7);
            this.labelControl4.Name = "labelControl4";
            this.myNormalTablePanel1.SetRow(this.labelControl4, 1);
            this.labelControl4.Size = new System.Drawing.Size(57, 17);
            this.labelControl4.TabIndex = 13;
            this.labelControl4.Text = "404-Seite:";
            // 
            // labelControl23
            // 
            this.labelControl23.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl23.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.labelControl23.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelControl23.Appearance.Options.UseFont = true;
            this.labelControl23.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl23, 0);
            this.labelControl23.IsGrayed = false;
            this.labelControl23.Location = new System.Drawing.Point(0, 115);
            this.labelControl23.Name = "labelControl23";
            this.myNormalTablePanel1.SetRow(this.labelControl23, 4);
            this.labelControl23.Size = new System.Drawing.Size(29, 17);
            this.labelControl23.TabIndex = 20;
            this.labelControl23.Text = "Pfad:";
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.labelControl14.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelControl14.Appearance.Options.UseFont = true;
            this.labelControl14.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl14, 0);
            this.labelControl14.IsGrayed = false;
            this.labelControl14.Location = new System.Drawing.Point(0, 6);
            this.labelControl14.Name = "labelControl14";
            this.myNormalTablePanel1.SetRow(this.labelControl14, 0);
            this.labelControl14.Size = new System.Drawing.Size(45, 17);
            this.labelControl14.TabIndex = 11;
            this.labelControl14.Text = "Ordner:";
            // 
            // labelControl21
            // 
            this.labelControl21.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.labelControl21.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelControl21.Appearance.Options.UseFont = true;
            this.labelControl21.Appearance.Options.UseForeColor = true;
            this.labelControl21.Appearance.Options.UseTextOptions = true;
            this.labelControl21.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl21.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.myNormalTablePanel1.SetColumn(this.labelControl21, 1);
            this.labelControl21.IsGrayed = true;
            this.labelControl21.Location = new System.Drawing.Point(65, 67);
            this.labelControl21.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
            this.labelControl21.Name = "labelControl21";
            this.myNormalTablePanel1.SetRow(this.labelControl21, 2);
            this.labelControl21.Size = new System.Drawing.Size(241, 17);
            this.labelControl21.TabIndex = 15;
            this.labelControl21.Text = "Angezeigte Seite für fehlerhafte Adressen";
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.completePathTextBox);
            this.myNormalTablePanel1.Controls.Add(this.labelControl23);
            this.myNormalTablePanel1.Controls.Add(this.folderNameComboBox);
            this.myNormalTablePanel1.Controls.Add(this.labelControl4);
            this.myNormalTablePanel1.Controls.Add(this.badUrlEnterControl);
            this.myNormalTablePanel1.Controls.Add(this.labelControl14);
            this.myNormalTablePanel1.Controls.Add(this.labelControl21);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(371, 139);
            this.myNormalTablePanel1.TabIndex = 22;
            // 
            // ProjectFolderFileContentControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ProjectFolderFileContentControl";
            this.Size = new System.Drawing.Size(371, 139);
            ((System.ComponentModel.ISupportInitialize)(this.completePathTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.completePathTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.folderNameComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);

        }


        #endregion

        /// <summary>
        /// URL picker whose GetResult supplies the folder's bad-URL address, target and no-follow
        /// flag.
        /// </summary>
        private NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link.UrlEnterUserControl badUrlEnterControl;
        /// <summary>
        /// Read-only preview written only by updatePath.
        /// </summary>
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit completePathTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit folderNameComboBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl4;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl23;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl14;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl21;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
