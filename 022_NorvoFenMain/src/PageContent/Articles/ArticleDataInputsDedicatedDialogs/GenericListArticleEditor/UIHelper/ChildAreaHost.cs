/*
 * Acts as the dialog-part owner, provider and live value storage for one article being edited in a
 * GenericListArticleEditForm. The constructor derives a sub style from the article's style, and
 * dynamic dialog parts are built against that sub style. SetIndex selects which list entry's value
 * dictionary the parts see through Values. Value changes are forwarded to
 * ControlValueLiveChangingController under the article's ID. If the owner form closes without
 * DialogResult.OK, the same controller is asked to reset those live changes.
 */
using System.Windows.Forms;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.GenericListArticleEditor.BusinessLogic;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.PageContent.Articles.Common.LiveChanging;
using NorvoFen.Main.PageContent.Articles.Common.Main;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBase.Images;
using NorvoFen.BaseImaging;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.GenericListArticleEditor.UIHelper
{
    internal class ChildAreaHost : IDynamicDialogPartOwner, ISimpleLiveNameValueStorage, IDynamicDialogPartProvider
    {
        private readonly GenericListArticleEditForm _ownerForm;
        private readonly WebArticle _article;
        private readonly ArticleSurfaceEditorUserControl _localTempControl;
        /// <summary>
        /// Position of the list entry currently bound, as last passed to SetIndex; it starts at 0.
        /// </summary>
        private int _index;

        private readonly WebArticleStyle _subArticleStyle;
        private readonly WebArticleStyle _initialSubArticleStyle;

        /// <summary>
        /// Stays null until SetIndex is first called, so Values returns null before then.
        /// </summary>
        private StringObjectDictionary _localValues;

        public ChildAreaHost(GenericListArticleEditForm ownerForm, WebArticle article, ArticleSurfaceEditorUserControl localTempControl)
        {
            _ownerForm = ownerForm;
            _article = article;
            _localTempControl = localTempControl;
            // The parts edit this derived sub style rather than the article's own style object.
            _subArticleStyle = SubArticleStyleController.CreateSubStyle((WebArticleStyle)_article?.ArticleStyle);
            // The clone keeps a snapshot of the sub style as it was at construction.
            _initialSubArticleStyle = _subArticleStyle.Clone();
            this.adjustArticleStyleFields(0);

            // Any result other than OK, including closing the window or Cancel, triggers a reset
            // of live changes for this article.
            _ownerForm.FormClosing += (a, b) =>
            {
                if (_ownerForm.DialogResult != DialogResult.OK)
                {
                    new ControlValueLiveChangingController().HandleWantReset(new LiveChangingContext()
                    {
                        ContextID = _article.ID,
                        ContextType = LiveChangingContextType.Article,
                    });
                }
            };
        }

        /// <summary>
        /// Callers switch entries here; both the index and the dictionary are replaced together, so
        /// Values and the index always refer to the same entry.
        /// </summary>
        public void SetIndex(int index, StringObjectDictionary localValues)
        {
            _index = index;
            _localValues = localValues;
            this.adjustArticleStyleFields(index);
        }

        private void adjustArticleStyleFields(int index)
        {
        }

        #region IDynamicDialogPartOwner members

        /// <summary>
        /// Returns a new, empty configuration on every access.
        /// </summary>
        DynamicDialogPartConfigurationInformation IDynamicDialogPartOwner.AdditionalConfigurationInformation => new DynamicDialogPartConfigurationInformation()
        {
        };

        /// <summary>
        /// These fixed answers keep the host control's height unchanged, show labels, request no
        /// focus and report no drop-down button.
        /// </summary>
        bool IDynamicDialogPartOwner.AllowChangeHeightOfHostControl => false;

        int IDynamicDialogPartOwner.AdditionalHeightDeltaAdd => 0;

        WebArticle IDynamicDialogPartOwner.ArticleToEdit => _article;

        /// <summary>
        /// Children here and Parent below are both null, so this storage stands alone with no
        /// hierarchy to walk.
        /// </summary>
        ISimpleLiveNameValueStorage[] ISimpleLiveNameValueStorage.Children => null;

        /// <summary>
        /// Parts reading live values reach GetValueForKey on this same instance.
        /// </summary>
        ISimpleLiveNameValueStorage IDynamicDialogPartOwner.LiveStorage => this;

        bool IDynamicDialogPartOwner.NoLabels => false;

        IDynamicDialogPartOwnerForm IDynamicDialogPartOwner.OwningForm => _ownerForm;

        Control IDynamicDialogPartOwner.OwningControl => _ownerForm;

        MyDropDownButton IDynamicDialogPartOwner.DropDownButton => null;

        WebPage IDynamicDialogPartOwner.Page => _article?.Page;

        ISimpleLiveNameValueStorage ISimpleLiveNameValueStorage.Parent => null;

        bool IDynamicDialogPartOwner.WantSetFocus => false;

        WebProject IDynamicDialogPartOwner.WebProject => _article?.WebProject;

        /// <summary>
        /// The setter discards assignments, so the width always reads back as 0.
        /// </summary>
        int IDynamicDialogPartOwner.WidestLabelWidth { get { return 0; } set { } }

        /// <summary>
        /// Every change is reported with an Article context carrying this article's ID, which is
        /// the same context the FormClosing reset uses.
        /// </summary>
        void IDynamicDialogPartOwner.NotifyControlValueChanged(WebStyleFieldDefinitionBase fieldDefinition, object control, object newControlValue, bool isLive)
        {
            new ControlValueLiveChangingController().HandleControlValueChanged(new LiveChangingContext()
            {
                ContextID = _article.ID,
                ContextType = LiveChangingContextType.Article,
            }, fieldDefinition, newControlValue, 
            null);
        }

        #endregion


        #region IDynamicDialogPartProvider members

        IArticleStyleLike IDynamicDialogPartProvider.ArticleStyle => _subArticleStyle;

        /// <summary>
        /// Reports true when there is no article, because the null-conditional yields null and the
        /// fallback applies.
        /// </summary>
        bool IDynamicDialogPartProvider.IsNew => ((IDynamicDialogPartProvider)_article)?.IsNew ?? true;

        StringObjectDictionary IDynamicDialogPartProvider.Values => _localValues;

        WebArticle IDynamicDialogPartProvider.Article => _article;

        #endregion

        /// <summary>
        /// Values are read from the temporary surface control rather than from _localValues; the
        /// value comes back through ReadControlData's out parameter.
        /// </summary>
        string ISimpleLiveNameValueStorage.GetValueForKey(string key, string fallBack)
        {
            _localTempControl.ReadControlData(key, out string value, false, false, new AdditionalExchangeOptions());
            return value;
        }
    }
}
