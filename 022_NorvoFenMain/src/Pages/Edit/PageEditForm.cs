/*
 * Edits one WebPage in a dialog by passing every lifecycle step on to six tab content controls
 * (page, SEO, Open Graph, visibility, areas, attributes) plus a permissions editor. On load it
 * fills the lists, copies the page into the controls, binds the side selector list to the tab
 * control, refreshes the UI and picks the starting tab. OK copies the controls back onto the page
 * and validates it; a ValidationException keeps the dialog open. The content controls call back
 * through the Notify methods and raise NeedUpdateUI, which goes through PerformUpdateUI, and
 * DoUpdateUI then refreshes all six. The visibility, permissions and areas tabs can be removed,
 * depending on license features, user rights or a callback.
 */
#nullable enable

using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraTab;
using ZetaAsync;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.LicensingV16;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using LicenseManager = NorvoFen.LicensingV16.LicenseManager;

namespace NorvoFen.Main.Pages.Edit
{
    public partial class PageEditForm : DevExpressXtraFormBase
    {
        /// <summary>
        /// Chooses the tab the load handler selects last; any value other than these three makes
        /// the load handler throw ArgumentOutOfRangeException.
        /// </summary>
        public enum StartAtPage
        {
            Default,
            Seo,
            OpenGraph,
        }

        /// <summary>
        /// Set once FillItemToControls has run. Until then FillControlsToItem returns at once, so
        /// controls that were never filled cannot overwrite the page with their empty values.
        /// </summary>
        private bool _everFilledItemToControl;

        public PageEditForm()
        {
            InitializeComponent();

            // Skipped in design mode, where the designer builds the form without a page or license
            // checks.
            if ( !DesignModeHelper.IsDesignMode )
            {
                // A content control that requests an update re-runs the form's update, and
                // DoUpdateUI then refreshes all six controls.
                pageContent.NeedUpdateUI += ( _, _ ) => PerformUpdateUI();
                seoContent.NeedUpdateUI += ( _, _ ) => PerformUpdateUI();
                openGraphContent.NeedUpdateUI += ( _, _ ) => PerformUpdateUI();
                visibilityContent.NeedUpdateUI += ( _, _ ) => PerformUpdateUI();
                areasContent.NeedUpdateUI += ( _, _ ) => PerformUpdateUI();
                attributesContent.NeedUpdateUI += ( _, _ ) => PerformUpdateUI();

                // Each control gets the form so it can call the Notify methods and
                // GetSelectedTemplateHtmlFileInfo below.
                pageContent.Initialize( this );
                seoContent.Initialize( this );
                openGraphContent.Initialize( this );
                visibilityContent.Initialize( this );
                areasContent.Initialize( this );
                attributesContent.Initialize( this );

                // Unlicensed tabs are dropped here. InitiallyFillLists checks the permissions tab
                // again, this time together with the user's rights.
                if ( !LicenseManager.Instance.HasFeature( FeatureTypes.SitesAndRights_Visibility ) )
                {
                    tabControl.TabPages.Remove( visibilitySettingsTabPage );
                }

                if ( !LicenseManager.Instance.HasFeature( FeatureTypes.SitesAndRights_PagePermissions ) )
                {
                    tabControl.TabPages.Remove( permissionsTabPage );
                }
            }
        }

        public bool DuringFillItemToControls { get; private set; }

        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public WebPage? PageToEdit { internal get; set; }

        public StartAtPage WantStartAtPage { get; set; }

        /// <summary>
        /// Runs before FillItemToControls in the load handler, so the controls' lists exist before
        /// values are selected in them.
        /// </summary>
        protected override async Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();

            pageContent.InitiallyFillLists();
            seoContent.InitiallyFillLists();
            openGraphContent.InitiallyFillLists();
            visibilityContent.InitiallyFillLists();
            areasContent.InitiallyFillLists();
            attributesContent.InitiallyFillLists();

            if ( PageToEdit is not null )
            {
                // The permissions tab is also removed for non-administrators and when user
                // management is disabled. This check runs only when a page is set.
                if ( !PageToEdit.WebProject.SettingsGeneral.CurrentUser.IsAdministrator
                     || PageToEdit.WebProject.SettingsGeneral.UserManagementDisabled
                     || !LicenseManager.Instance.HasFeature( FeatureTypes.SitesAndRights_PagePermissions ) )
                {
                    tabControl.TabPages.Remove( permissionsTabPage );
                }
            }

            // Assigned even when PageToEdit is null.
            permissionsEditControl.ElementToEdit = PageToEdit;

            // Bound after the tab removals above. The load handler binds it again after connecting
            // the tab initializing events.
            pageConfigurationTabPageSelectorControl.EffectiveListBox?.BindToTabControl( tabControl );
        }

        public override void DoUpdateUI( UpdateUIInformation information )
        {
            // When the controller refuses the update, neither the base update nor any content
            // control runs.
            if ( information.CanDoUpdateUI( UuiController ) )
            {
                base.DoUpdateUI( information );

                pageContent.PerformUpdateUI();
                seoContent.PerformUpdateUI();
                openGraphContent.PerformUpdateUI();
                visibilityContent.PerformUpdateUI();
                areasContent.PerformUpdateUI();
                attributesContent.PerformUpdateUI();
            }
        }

        protected override async Task FillItemToControls()
        {
            await base.FillItemToControls();

            pageContent.FillItemToControls();
            seoContent.FillItemToControls();
            openGraphContent.FillItemToControls();
            visibilityContent.FillItemToControls();
            areasContent.FillItemToControls();
            attributesContent.FillItemToControls();

            _everFilledItemToControl = true;
        }

        protected override async Task FillControlsToItem()
        {
            // See _everFilledItemToControl: skipping here leaves the page untouched if OK comes
            // before a successful fill.
            if ( !_everFilledItemToControl )
            {
                return;
            }

            await base.FillControlsToItem();

            pageContent.FillControlsToItem();
            seoContent.FillControlsToItem();
            openGraphContent.FillControlsToItem();
            visibilityContent.FillControlsToItem();
            areasContent.FillControlsToItem();
            attributesContent.FillControlsToItem();
        }

        /// <summary>
        /// Blocks the caller until the async copy finishes, for callers that cannot await.
        /// </summary>
        public void DoFillControlsToItem()
        {
            AsyncHelper.RunSync( async () => await FillControlsToItem() );
        }

        private async void PageEditFormNew_Load( object? sender, EventArgs e )
        {
            if ( !DesignModeHelper.IsDesignMode )
            {
                CenterToParent();

                // Stays true while lists and values are loaded, so code that reads it can tell
                // loading from user edits. The finally block clears it even if loading throws.
                DuringFillItemToControls = true;

                try
                {
                    await InitiallyFillLists();
                    await FillItemToControls();
                }
                finally
                {
                    DuringFillItemToControls = false;
                }

                ConnectTabControlInitializingEvents( tabControl );
                pageConfigurationTabPageSelectorControl.EffectiveListBox?.BindToTabControl( tabControl );

                // Both the queued update and a direct DoUpdateUI run, so the tab contents reflect
                // the loaded values before the controls are notified.
                PerformUpdateUI();
                DoUpdateUI( new UpdateUIInformation() );

                // A new, empty page opens on the first tab. The switch below runs afterwards, so
                // for example Seo on an empty page still ends on the SEO tab.
                if ( PageToEdit is { IsEmpty: true } )
                {
                    tabControl.SelectedTabPage = pageSettingsTabPage;
                }

                // Called only after values and UI state are in place.
                pageContent.NotifyLoad();
                seoContent.NotifyLoad();
                openGraphContent.NotifyLoad();
                visibilityContent.NotifyLoad();
                areasContent.NotifyLoad();
                attributesContent.NotifyLoad();

                switch ( WantStartAtPage )
                {
                    case StartAtPage.Default:
                        break;

                    case StartAtPage.Seo:
                        tabControl.SelectedTabPage = seoSettingsTabPage;

                        break;

                    case StartAtPage.OpenGraph:
                        tabControl.SelectedTabPage = openGraphTabPage;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException( nameof( WantStartAtPage ), WantStartAtPage, null );
                }
            }
        }

        private async void buttonOK_Click( object? sender, EventArgs e )
        {
            // The OK button carries DialogResult.OK, so the form's result is already OK here. It
            // is set to None during the await so the dialog does not close before validation
            // finishes, and restored only if validation succeeds.
            var before = DialogResult;
            DialogResult = DialogResult.None;

            try
            {
                await checkCanDoSave();
                DialogResult = before;
            }
            catch ( ValidationException )
            {
                // On a validation failure the result stays None, so the dialog stays open, and the
                // exception is rethrown.
                DialogResult = DialogResult.None;

                throw;
            }

            // The SEO control reports whether matching content exists, and the Open Graph control
            // is told that result.
            bool matchingContentExists = seoContent.NotifyAfterOKClick();

            openGraphContent.NotifyAfterOKClick( matchingContentExists );
        }

        private async Task checkCanDoSave()
        {
            // The control values are copied onto the page first so that Validate checks the edited
            // values. Without a page, nothing is validated.
            await FillControlsToItem();

            PageToEdit?.Validate( true );
        }

        private void PageEditForm_Shown( object? sender, EventArgs e )
        {
            if ( !DesignModeHelper.IsDesignMode )
            {
                pageContent.NotifyShown();
            }
        }

        private void tabControl_SelectedPageChanged( object? sender, TabPageChangedEventArgs e )
        {
            if ( !DesignModeHelper.IsDesignMode )
            {
                PerformUpdateUI();
            }
        }

        public void NotifyTemplateSelected( bool visible )
        {
        }

        public void NotifyOKWanted()
        {
            // Refreshes first so buttonOK.Enabled reflects the current input before the click is
            // simulated; a disabled OK does nothing.
            PerformUpdateUI();

            if ( buttonOK.Enabled )
            {
                buttonOK.PerformClick();
            }
        }

        public void NotifyNeedFillGooglePreview()
        {
            // Rebuilds the search result preview, then refreshes the UI for the new state.
            seoContent.fillSearchEngineResultItemPreview();
            PerformUpdateUI();
        }

        /// <summary>
        /// A name change is passed to both the SEO and the Open Graph controls.
        /// </summary>
        public void NotifyNameChanged( string name )
        {
            seoContent.NotifyNameChanged( name );
            openGraphContent.NotifyNameChanged( name );
        }

        public void NotifyShowHideAreaCssControls()
        {
            areasContent.ShowHideAreaCssControls();
        }

        public PageTemplateInfo? GetSelectedTemplateHtmlFileInfo()
        {
            return pageContent.GetSelectedTemplateHtmlFileInfo();
        }

        /// <summary>
        /// Lets a content control take the areas tab away at run time.
        /// </summary>
        public void NotifyHideAreasTab()
        {
            tabControl.TabPages.Remove( areasTabPage );
        }
    }
}
