/*
 * Edits an image asset's output file name and its per-language description and alt text. The
 * language combo lists each project folder's Language2. Switching the language first saves the
 * editors' text under the previously shown language, then loads the newly selected one. The owner
 * is set through Initialize, and the combo must be filled by InitiallyFillLists before either fill
 * method indexes its items. Changes found by checkSetMod are recorded in DidChangeSomething.
 */
using System;
using System.Threading.Tasks;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.Main.Tools;

namespace NorvoFen.Main.Assets.Images.Edit
{
    public partial class EditImagePropertiesNameContentControl : DevExpressXtraUserControlBase
    {
        public EditImagePropertiesNameContentControl()
        {
            InitializeComponent();

            // The grid setting comes from FieldCreationImplTablePanel only at runtime, not inside
            // the designer.
            if (!DesignModeHelper.IsDesignMode)
		    {
                myNormalTablePanel1.ShowGrid = NorvoFen.Main.PageContent.Articles.Common.Creation.Impls.FieldCreationImplTablePanel.ConfigShowGridTyped();
		    }
        }

        /// <summary>
        /// Set while InitiallyFillLists clears and refills the combo, so that SelectedIndexChanged
        /// does not store or load text mid-rebuild.
        /// </summary>
        private bool _ignoreLanguageComboBoxEditChange;
        /// <summary>
        /// Index of the language whose values the editors currently show;
        /// storeDescriptionAndAltText writes to this language, not to the new selection.
        /// </summary>
        private int _prevLangIndex;
        private EditImagePropertiesForm _owner;

        public bool DidChangeSomething
        {
            get;
            private set;
        }

        /// <summary>
        /// Always returns nev and only updates the flag. Cur "a" and nev "b" set it true, and so do
        /// null and "". Equal non-null values leave it unchanged, while two nulls set it false.
        /// </summary>
        T checkSetMod<T>(T cur, T nev)
        {
            if ((cur == null) && (nev == null))
            {
                DidChangeSomething = false;
                return nev;
            }
            if ((cur == null) || (nev == null))
            {
                DidChangeSomething = true;
                return nev;
            }
            if (!cur.Equals(nev))
            {
                DidChangeSomething = true;
            }
            return nev;
        }

        public void Initialize(EditImagePropertiesForm owner)
        {
            _owner = owner;
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (!information.CanDoUpdateUI(UuiController))
            {
                return;
            }
            base.DoUpdateUI(information);
        }

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();

            _ignoreLanguageComboBoxEditChange = true;

            var allProjectFolders = MainHost.Instance.Project.PageManager.GetAllProjectFolders();
            // With one folder or fewer the combo is hidden but still filled, so the item lookups
            // keep working.
            if (allProjectFolders.Count <= 1)
            {
                languageComboBoxEdit.Visible = false;
            }

            languageComboBoxEdit.Properties.Items.Clear();
            foreach (var webProjectFolder in allProjectFolders)
            {
                languageComboBoxEdit.Properties.Items.Add(webProjectFolder.Language2);
            }

            // Both are reset to the first language so the next store and load stay aligned.
            languageComboBoxEdit.SelectedIndex = 0;
            _prevLangIndex = 0;

            _ignoreLanguageComboBoxEditChange = false;
        }

        public async Task FillItemToControlsAsync()
        {
            await loadDescriptionAndAltText();

            outputFileNameTextBox.Text = _owner.ImageAsset.GetVisualOutputFileNameWithoutPrefix(ImageFileVersion3.Working);
        }

        public async Task FillControlsToItemAsync()
        {
            // Runs the leave logic directly, so a name typed without the editor ever losing focus
            // is still normalized.
            outputFileNameTextBox_Leave(null, EventArgs.Empty);

            await storeDescriptionAndAltText();

            WebImageAssetFileNameController.SetContentCopyAndWorkingCopyOutputFileNames(_owner.ImageAsset, outputFileNameTextBox.Text.Trim(), false);

            // An asset without an ObjectID gets a generated one, and this counts as a change.
            if (string.IsNullOrEmpty(_owner.ImageAsset.ObjectID))
            {
                DidChangeSomething = true;
                _owner.ImageAsset.ObjectID = MainHost.Instance.Project.AssetManager.GenerateAssetObjectID(_owner.ImageAsset);
            }
        }

        private async void languageComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Store must run before load, because load moves _prevLangIndex to the new
                // selection.
                if (!_ignoreLanguageComboBoxEditChange)
                {
                    await storeDescriptionAndAltText();
                    await loadDescriptionAndAltText();
                }
            }
            catch (Exception ex)
            {
                // This handler is async void, so exceptions cannot reach a caller and are reported
                // here instead.
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private async Task storeDescriptionAndAltText()
        {
            // By this point the combo already shows the new language, so the old one is read
            // through _prevLangIndex.
            string l2Old = languageComboBoxEdit.Properties.Items[_prevLangIndex] as string;
            if (_owner?.ImageAsset != null)
                {
                    _owner.ImageAsset.SetDynamicDescription(l2Old,
                        checkSetMod(_owner.ImageAsset.GetDynamicDescription(l2Old),
                        (await descriptionTextBox.GetControlValueAsync()).Trim()));
                    _owner.ImageAsset.SetDynamicAltText(l2Old,
                        checkSetMod(_owner.ImageAsset.GetDynamicAltText(l2Old),
                                    altTextTextEdit.Text.Trim()));
                }
        }

        private async Task loadDescriptionAndAltText()
        {
            _prevLangIndex = languageComboBoxEdit.SelectedIndex;
            string l2New = languageComboBoxEdit.Properties.Items[_prevLangIndex] as string;
            if (_owner?.ImageAsset != null)
            {
                await descriptionTextBox.SetControlValueAsync(_owner.ImageAsset.GetDynamicDescription(l2New));
                // A missing alt text is shown as an empty string.
                altTextTextEdit.Text = _owner.ImageAsset.GetDynamicAltText(l2New) ?? string.Empty;
            }
        }

        private void outputFileNameTextBox_Leave(object sender, EventArgs e)
        {
            // Returns early while the owner is filling controls or while this handler writes the
            // name back.
            if (_owner._isDuringFill)
            {
                return;
            }

            WebImageAssetFileNameController.SetContentCopyAndWorkingCopyOutputFileNames(_owner.ImageAsset, outputFileNameTextBox.Text.Trim(), false);

            // The shared flag is raised around the write-back, so the normalized name set here
            // does not re-run this handler.
            _owner._isDuringFill = true;
            outputFileNameTextBox.Text = _owner.ImageAsset.GetVisualOutputFileNameWithoutPrefix(ImageFileVersion3.Working);
            _owner._isDuringFill = false;

            // The owner is notified only after the text shows the normalized name.
            _owner.NotifyOutputFileNameChanged();
        }
    }
}
