/*
 * Lets the user pick a font family inside a drop-down editor run through an
 * IWindowsFormsEditorService. Initialize must run first: it stores the layout, project, editor
 * service and web-font history storage that fillList and the button handler read, then preselects
 * the incoming value without closing the drop-down. The list shows the layout's preset font names,
 * followed by web fonts from the stored history when the layout allows web fonts. Picking an entry
 * closes the drop-down, while the more-fonts button opens a web font dialog whose choice is
 * recorded in the history and the project before the list is rebuilt and that font selected.
 */
using DevExpress.XtraEditors;
using MoreLinq;
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.Layout.Fonts.Selection;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Google;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors
{
	public partial class FontFamilySelectionControl : DevExpressXtraUserControlBase
	{
		RuntimeBusinessLogic.Layouts.Core.Layout _layout = null;
        WebProject _project = null;
        IWindowsFormsEditorService _editorService = null;
		/// <summary>
		/// True only while Initialize applies the incoming value, so that the preselection does not
		/// close the drop-down.
		/// </summary>
		bool _ignoreValueChanged = false;
        IPersistentPairStorage _webFontUsageStorage = null;
        IWin32Window _layoutDesignerForm = null;

		public FontFamilySelectionControl()
		{
			InitializeComponent();
		}

        internal void Initialize(System.Windows.Forms.Form layoutDesignerForm, IWindowsFormsEditorService editorService, RuntimeBusinessLogic.Layouts.Core.Layout layout, WebProject project, string value, IPersistentPairStorage webFontUsageStorage)
        {
            _layoutDesignerForm = layoutDesignerForm;
            _editorService = editorService;
            _layout = layout;
            _project = project;
            _webFontUsageStorage = webFontUsageStorage;
            fillList();

            _ignoreValueChanged = true;
			Value = value;
            _ignoreValueChanged = false;
        }

        private void fillList()
        {
            // Clearing first lets the button handler call this again after adding a font without
            // listing entries twice; with no layout the list stays empty.
            fontsListBox.Items.Clear();

            if (_layout != null)
            {
                _layout.Configuration.PresetFontNames.ForEach(font =>
                {
                    // Presets are stored quoted, the same form the Value setter selects by.
                    fontsListBox.Items.Add(font.EnsureQuotes());
                });

                if (_layout.Configuration.CanWebFonts && _webFontUsageStorage != null)
                {
                    WebProjectWebFontsHistoryController webProjectWebFontsHistoryController =
                        new WebProjectWebFontsHistoryController(_webFontUsageStorage);

                    var storedWebFonts = webProjectWebFontsHistoryController.GetUsedFontFamilies();
                    // A null history ends the fill here, leaving only the presets listed.
                    if (storedWebFonts == null)
                    {
                        return;
                    }

                    storedWebFonts.ForEach(font =>
                    {
                        fontsListBox.Items.Add(font);
                    });
                }
                else
                {
                    // Once hidden here, no code in this class shows the button again.
                    buttonMoreFonts.Visible = false;
                    fontsListBox.Dock = DockStyle.Fill;
                }
            }
        }

        public string Value
		{
			get
			{
				// Runs the selected text through EnsureQuotes, so callers get the same quoted form
				// the presets are stored in.
				return (fontsListBox.SelectedItem?.ToString()).EnsureQuotes();
			}
			private set
			{
				fontsListBox.SelectedItem = value.EnsureQuotes();
			}
		}

        private void buttonMoreFonts_Click(object sender, EventArgs e)
        {
            using (var webFontDialog = new WebFontsSelectForm())
            {
                // With no storage the exception below is thrown before the dialog is shown.
                if (_webFontUsageStorage != null)
                {
                    webFontDialog.Initialize(null);
                    if (webFontDialog.ShowDialog(_layoutDesignerForm ?? this) == DialogResult.OK)
                    {
                        if (_project != null)
                        {
                            var fontName = webFontDialog.SelectedFont?.GetFamilyPlusFallbacks(_project);

                            WebProjectWebFontsHistoryController webProjectWebFontsHistoryController =
                                new WebProjectWebFontsHistoryController(_webFontUsageStorage);

                            const int limit = 10;
                            // The font goes into the history before fillList runs, so the rebuilt
                            // list reads it back from storage and the Value assignment below can
                            // select it.
                            webProjectWebFontsHistoryController.AddUsedFontFamily(fontName.EnsureQuotes(), limit);

                            // Besides the history, the font is registered on the project as
                            // web-font usage with element ID 0, and the usage controller then
                            // checks whether the possible web fonts changed.
                            TemporaryUsedFontsController temporaryUsedFontsController = new TemporaryUsedFontsController(_project);
                            temporaryUsedFontsController.AddFont(new FontUsage()
                            {
                                Family = fontName,
                                Kind = FontUsageKind.WebFontsUsed,
                                UsingElementID = 0
                            });

                            FontsUsageController fontsUsageController = new FontsUsageController(_project);
                            fontsUsageController.CheckNotifyPossibleWebFontsChanged();

                            fillList();
                            // _ignoreValueChanged is false here, so a selection change caused by
                            // this assignment reaches the handler and closes the drop-down.
                            Value = fontName;
                        }
                        else
                        {
                            throw new Exception("Kein Webprojekt zugewiesen.");
                        }
                        PerformUpdateUI();
                    }
                }
                else
                {
                    throw new Exception("Kein Webfonts-Speicherobjekt zugewiesen.");
                }
            }
        }

		private void fontsListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_ignoreValueChanged)
				return;

            // Any user selection ends the edit; without an editor service nothing happens.
            _editorService?.CloseDropDown();
		}
	}
}
