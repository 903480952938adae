/*
 * Runs a modal dialog in which the user browses the folders of a publishing server and picks one.
 * When the dialog is shown, it starts a background browse of the root. The worker calls doFill
 * and, on that first pass, walks the configured server folder segment by segment, loading missing
 * levels so the tree can open at that folder. The completion callback runs afterwards: it fills
 * the tree, expands and selects the matching path, and switches among four UI modes through
 * adjustUI and resizeDialog. Expanding a node that holds a dummy child starts another browse whose
 * items are added under that node. Initialize must be called before the dialog is shown, because
 * every browse reads _publishingServer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using MoreLinq;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.TextMeasurement;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ErrorHandling;
using NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.BackgroundThreading;
using NorvoFen.RuntimeBusinessLogic.Publishing.FolderBrowsing;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using ZetaShortPaths;

namespace NorvoFen.Main.Project.PublishingSettings
{
    public class LookupFtpFolderForm : DevExpressXtraFormBase
    {
        /// <summary>
        /// Parent under which the next browse result is added; it stays null until a node is
        /// expanded, so the root browse passes null to fillTree.
        /// </summary>
        private TreeListNode _currentExpandParentNode;
        /// <summary>
        /// Set only by adjustUI; the completion callback reads it to decide whether an error
        /// replaces the dialog content or is only reported, and DoUpdateUI reads it to enable OK.
        /// </summary>
        private UIMode _currentUIMode;
        /// <summary>
        /// Last browse error; while it is non-null, doRunAsync starts nothing, and the details link
        /// prints its trace.
        /// </summary>
        private Exception _effectiveError;
        private WebPublishingServer _publishingServer;
        /// <summary>
        /// FolderPath of the selected node's item, refreshed by captureSelectedFolder and exposed
        /// only through SelectedFolder.
        /// </summary>
        private string _selectedFolder;
        /// <summary>
        /// One queuing worker shared by every browse; its cancelable is passed into Browse, so
        /// Cancel and form closing can stop a running browse.
        /// </summary>
        private readonly QueuingBackgroundWorkerController _previewGenerationBackgroundWorker;
        /// <summary>
        /// Captured in the constructor, before adjustUI docks the panels to fill, so these stay the
        /// designed sizes that resizeDialog uses as client-size targets.
        /// </summary>
        private readonly Size _testingPanelInitialSize;
        private readonly Size _successPanelInitialSize;

        private IContainer components;
        private FormBottomPanel formBottomPanel1;
        private MySimpleButton CmdCancel;
        private MySimpleButton CmdOK;
        private MyPanelControl testingPanel;
        private MyLabelControl labelControl1;
        private MarqueeProgressBarControl marqueeProgressBarControl1;
        private MyPanelControl successPanel;
        private MyPanelControl errorPanel;
        private MyLabelControl errorLabelControl;
        private MyColoredHyperLinkEdit buttonErrorDetails;
        private MyTreeList foldersTreeView;
        private TreeListColumn treeListColumn1;
        private ImageList treeImageList;
        private MyLoadingLightSmallPictureBox progressSpinnerPictureBox;
        private FormTopHorizontalLine formTopHorizontalLine;
        private MySimpleSvgPictureControl mySimpleSvgPictureControl1;
        private MyFooterTablePanel tablePanel1;
        private MyNormalTablePanel myNormalTablePanel1;
        private MyNormalTablePanel myNormalTablePanel2;

        public LookupFtpFolderForm()
        {
            InitializeComponent();
            // In design mode no worker is created and both sizes stay empty.
            if (!DesignModeHelper.IsDesignMode)
            {
                _previewGenerationBackgroundWorker =
                    new QueuingBackgroundWorkerController(MainHost.Instance);
                _testingPanelInitialSize = testingPanel.Size;
                _successPanelInitialSize = successPanel.Size;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IWwwAddressHolder WwwAddressHolder { get; set; }

        /// <summary>
        /// Returns null unless the dialog ended with OK; for example, pressing Cancel yields null
        /// even when a node was selected.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SelectedFolder => DialogResult != DialogResult.OK ? null : _selectedFolder;

        /// <summary>
        /// Must run before the dialog is shown, since doFill and getPublishingFolderParts
        /// dereference _publishingServer.
        /// </summary>
        public void Initialize(WebPublishingServer publishingServer, IWwwAddressHolder wwwAddressHolder)
        {
            _publishingServer = publishingServer;
            WwwAddressHolder = wwwAddressHolder;
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
                // Runs on every UI update, so it overrides the unconditional CmdOK.Enabled = true
                // that adjustUI sets in Success mode.
                CmdOK.Enabled = _currentUIMode == UIMode.Success && foldersTreeView.Visible && foldersTreeView.SelectedNode != null;
            }
        }

        /// <summary>
        /// Computes a target client size for the mode, adds the bottom panel and the window border,
        /// and applies it. The exception is Failed with a message, where the form only grows by
        /// however much the measured text exceeds the current label, and then returns without
        /// centering.
        /// </summary>
        private void resizeDialog(bool firstTime, UIMode mode)
        {
            int width, height;
            switch (mode)
            {
                case UIMode.RootFilling:
                    width = _testingPanelInitialSize.Width;
                    height = _testingPanelInitialSize.Height;
                    break;
                case UIMode.Failed:
                {
                    if (!string.IsNullOrEmpty(errorLabelControl.Text))
                    {
                        // GetMaximumFormWidthScaled gives a form width; subtracting the space the
                        // form uses around the label leaves the widest label allowed, e.g. 600 −
                        // (346 − 213) = 467.
                        int maxPossibleLabelWidth =
                            MyMessageBoxTemplateForm.GetMaximumFormWidthScaled(this);
                        int maxPossibleFormWidth =
                            maxPossibleLabelWidth - (Width - errorLabelControl.Width);

                        int maxPossibleLabelHeight =
                            MyMessageBoxTemplateForm.GetMaximumFormHeightScaled(this);
                        int maxPossibleFormHeight =
                            maxPossibleLabelHeight - (Height - errorLabelControl.Height);

                        Size neededLabelSize =
                            TextMeasuringController.MeasureText(new MeasureTextInformation
                                {
                                    Text = errorLabelControl.Text,
                                    Control = this,
                                    Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont,
                                    MaxWidth = maxPossibleFormWidth,
                                    MaxHeight = maxPossibleFormHeight
                                })
                               .Size;

                        // The form only grows, never shrinks: a label 213 wide whose text measures
                        // 400 adds 187 to Width, while text measuring 150 leaves Width unchanged.
                        int neededWidthDiff = neededLabelSize.Width - errorLabelControl.Width;
                        if (neededWidthDiff > 0)
                        {
                            Width += neededWidthDiff;
                        }

                        int neededHeightDiff = neededLabelSize.Height - errorLabelControl.Height;
                        if (neededHeightDiff > 0)
                        {
                            Height += neededHeightDiff;
                        }

                        return;
                    }
                    // With an empty message, the error panel's current size is the target.
                    width = errorPanel.Width;
                    height = errorPanel.Height;
                    break;
                }
                case UIMode.Success:
                case UIMode.ChildFilling:
                    width = _successPanelInitialSize.Width;
                    height = _successPanelInitialSize.Height;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode));
            }

            // Panel sizes exclude the bottom button strip, so its height is added.
            height += formBottomPanel1.Height;
            // The difference between the outer and client sizes is the border and caption. On
            // first use it is always applied, for example Width 362 with client 346 adds 16; on
            // later calls it is applied only when both differences are positive.
            int clientWidthDiff = Width - ClientRectangle.Width;
            int clientHeightDiff = Height - ClientRectangle.Height;
            if (firstTime || clientWidthDiff > 0 && clientHeightDiff > 0)
            {
                width += clientWidthDiff;
                height += clientHeightDiff;
                Width = width;
                Height = height;
                // Only reached by Failed without a message; the error case keeps the dialog where
                // it is.
                if (mode != UIMode.Failed)
                {
                    CenterToParent();
                }
            }
        }

        /// <summary>
        /// All three panels are docked to fill and only one is made visible, so the visible one
        /// takes the whole area between the top line and the bottom panel.
        /// </summary>
        private void adjustUI(UIMode testing)
        {
            _currentUIMode = testing;
            testingPanel.Dock = DockStyle.Fill;
            errorPanel.Dock = DockStyle.Fill;
            successPanel.Dock = DockStyle.Fill;

            switch (testing)
            {
                case UIMode.RootFilling:
                    testingPanel.Visible = true;
                    successPanel.Visible = false;
                    errorPanel.Visible = false;
                    buttonErrorDetails.Visible = false;
                    CmdOK.Visible = false;
                    CmdCancel.Enabled = true;
                    break;
                case UIMode.Failed:
                    testingPanel.Visible = false;
                    successPanel.Visible = false;
                    errorPanel.Visible = true;
                    progressSpinnerPictureBox.Visible = false;
                    buttonErrorDetails.Visible = true;
                    CmdOK.Visible = false;
                    CmdCancel.Enabled = true;
                    // In error mode the only action left is dismissing, so the cancel button gets
                    // the OK caption.
                    CmdCancel.Text = Resources.Str_UIAssets_OK;
                    break;
                case UIMode.Success:
                    testingPanel.Visible = false;
                    successPanel.Visible = true;
                    errorPanel.Visible = false;
                    buttonErrorDetails.Visible = false;
                    CmdOK.Visible = true;
                    CmdOK.Enabled = true;
                    CmdCancel.Enabled = true;
                    progressSpinnerPictureBox.Visible = false;
                    foldersTreeView.Enabled = true;
                    foldersTreeView.Cursor = Cursors.Default;
                    // AcceptButton and CancelButton are reassigned here so Enter and Escape act on
                    // the tree view's buttons.
                    AcceptButton = CmdOK;
                    CancelButton = CmdCancel;
                    break;
                case UIMode.ChildFilling:
                    testingPanel.Visible = false;
                    successPanel.Visible = true;
                    errorPanel.Visible = false;
                    buttonErrorDetails.Visible = false;
                    CmdOK.Enabled = false;
                    CmdCancel.Enabled = true;
                    progressSpinnerPictureBox.Visible = true;
                    // The tree stays visible but disabled with a wait cursor and the spinner
                    // shown, so no second expansion can start while a child browse runs.
                    foldersTreeView.Enabled = false;
                    foldersTreeView.Cursor = Cursors.WaitCursor;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(testing));
            }
        }

        protected override async Task FillItemToControls()
        {
            await base.FillItemToControls();
            // Sets the testing-panel size before the first browse begins; firstTime forces the
            // border to be added.
            resizeDialog(true, UIMode.RootFilling);
            adjustUI(UIMode.RootFilling);
            CmdOK.Visible = false;
        }

        /// <summary>
        /// Being async void, any exception would otherwise escape to the message loop, so it is
        /// caught here and passed to the host.
        /// </summary>
        private async void LookupFtpFolderForm_Load(object sender, EventArgs e)
        {
            try
            {
                CenterToParent();
                await InitiallyFillLists();
                await FillItemToControls();
                PerformUpdateUI();
            }
            catch (Exception exception)
            {
                MainHost.Instance.NotifyAboutException(exception);
            }
        }

        private async void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The click has already put OK into DialogResult; setting None keeps the modal
                // form open while FillControlsToItem is awaited, and the result is restored
                // afterwards. If it throws, the result stays None and the form stays open.
                var result = DialogResult;
                DialogResult = DialogResult.None;
                await FillControlsToItem();
                DialogResult = result;
            }
            catch (Exception exception)
            {
                MainHost.Instance.NotifyAboutException(exception);
            }
        }

        /// <summary>
        /// Splits the server folder on '/', dropping empty pieces: " /www/site/ " gives
        /// ["www","site"], and a null or "/" folder gives an empty array.
        /// </summary>
        private string[] getPublishingFolderParts()
        {
            string fullPath = (_publishingServer.ServerFolder ?? string.Empty).Trim();
            string[] splitted = fullPath.Split(new[] {'/'}, StringSplitOptions.RemoveEmptyEntries);
            return splitted;
        }

        /// <summary>
        /// Runs on the worker thread with a new controller each time; the controller's FailedError
        /// is returned alongside any items so the completion callback can tell failure apart from
        /// an empty folder.
        /// </summary>
        private ResultInfo doFill(string root, bool allowRoot)
        {
            var controller = new ConnectionFolderBrowseController(MainHost.Instance,
                                                                  _publishingServer, WwwAddressHolder,
                                                                  new WebRequestAbstractor(this));
            FolderBrowseResultItem[] result =
                controller.Browse(root, _previewGenerationBackgroundWorker.GetCancelable(), allowRoot);

            return new ResultInfo {ResultItems = result, FailedError = controller.FailedError};
        }

        /// <summary>
        /// Carries a browse result from the worker body to the completion callback through
        /// args.Result.
        /// </summary>
        private sealed class ResultInfo
        {
            public FolderBrowseResultItem[] ResultItems { get; set; }
            public Exception FailedError { get; set; }
        }

        private void fillTree(TreeListNode parentNode, IEnumerable<FolderBrowseResultItem> result)
        {
            // A null result, such as after a failure, adds nothing.
            if (result == null)
            {
                return;
            }

            result.ForEach(item => { addItemToNode(parentNode, item); });
        }

        /// <summary>
        /// Recursively adds an item and any preloaded children.
        /// </summary>
        private void addItemToNode(TreeListNode parentNode, FolderBrowseResultItem item)
        {
            TreeListNode node = foldersTreeView.CreateNewNode(parentNode, item.FolderName,
                                                              treeImageList.Images.IndexOfKey("folder"),
                                                              item);
            // When the server reports child folders but none are loaded, a dummy child makes the
            // node expandable, and expanding it raises RefreshDynamicChildren; children preloaded
            // by the path walk get no dummy.
            if (item?.HasChildFolders == true && !(item.ChildItems?.Length > 0))
            {
                ExtendedTreeListControl.AddDynamicChildDummyNode(node);
            }
            FolderBrowseResultItem[] resultChildItems = item.ChildItems;
            if (resultChildItems == null)
            {
                return;
            }
            resultChildItems.ForEach(childItem => { addItemToNode(node, childItem); });
        }


        private void LookupFtpFolderForm_Shown(object sender, EventArgs e)
        {
            // A null argument marks the root browse, which is the only browse that walks the
            // configured folder path; allowRoot is passed only here.
            doRunAsync(null, true);
            PerformUpdateUI();
        }

        private void doRunAsync(object param, bool allowRoot)
        {
            // After an unhandled root failure nothing more is browsed.
            if (_effectiveError != null) return;

            _previewGenerationBackgroundWorker.RunWorkerAsync(
                (_, args) =>
                {
                    MainHost.Instance.ApplyCulture();
                    // The argument is null for the root browse and the expanded node's FolderPath
                    // for a child browse; null is turned into an empty root path.
                    var resultInfo = doFill((args.Argument as string) ?? string.Empty, allowRoot);
                    if (resultInfo.FailedError != null)
                    {
                        args.Result = resultInfo;
                        return;
                    }

                    bool noArgument = args.Argument == null;
                    if (noArgument)
                    {
                        // Walks the configured path from the root item, whose FolderPath is empty
                        // or "/". Each segment is matched case-insensitively among the current
                        // node's children. If no child matches, the node's FolderPath is browsed
                        // and the result stored as its ChildItems before retrying the match. For
                        // "/www/site", the walk loads the children of "/", finds "www", loads its
                        // children, then finds "site".
                        string[] parts = getPublishingFolderParts();
                        if (parts.Length > 0)
                        {
                            FolderBrowseResultItem foundRootNode = resultInfo.ResultItems
                               .FirstOrDefault(x => string.IsNullOrEmpty(x.FolderPath) || x.FolderPath == "/");
                            if (foundRootNode != null)
                            {
                                foreach (string part in parts)
                                {
                                    FolderBrowseResultItem subItem = 
                                        foundRootNode.ChildItems?.FirstOrDefault(x => x.FolderName.EqualsNoCase(part));
                                    if (subItem == null)
                                    {
                                        var subResultInfo = doFill(foundRootNode.FolderPath, false);
                                        // ChildItems is replaced before the error check, and a
                                        // failure ends the work with only the error, so no tree is
                                        // built.
                                        foundRootNode.ChildItems = subResultInfo.ResultItems;
                                        if (subResultInfo.FailedError != null)
                                        {
                                            args.Result = new ResultInfo { FailedError = subResultInfo.FailedError };
                                            return;
                                        }
                                        subItem = foundRootNode.ChildItems?.FirstOrDefault(x => x.FolderName.EqualsNoCase(part));
                                    }
                                    if (subItem == null)
                                    {
                                        // An unmatched segment stops the walk; the levels found so
                                        // far stay loaded.
                                        break;
                                    }

                                    foundRootNode = subItem;
                                }
                            }
                        }
                    }
                    args.Result = resultInfo;
                },
                (_, __) => { },
                (_, __) => { },
                (_, __) => { },
                (_, __) => { }, (_, e) =>
                {
                    // Result is read only when neither an error nor a cancellation occurred; a
                    // worker error takes precedence over the controller's FailedError.
                    ResultInfo resultInfo = e.Error != null || e.Cancelled ? null : (ResultInfo) e.Result;
                    Exception effectiveError = e.Error ?? resultInfo?.FailedError;
                    _effectiveError = effectiveError;
                    // Cancellation, whether flagged or surfacing as an exception, closes the
                    // dialog with Cancel; this is how a Cancel click during a browse finally
                    // closes it.
                    if (e.Cancelled || effectiveError.IsOperationCanceledException())
                    {
                        DialogResult = DialogResult.Cancel;
                        Close();
                    }
                    else if (effectiveError != null)
                    {
                        LogAndTraceHelper.LogError(effectiveError, "Error during publishing folder browse.");
                        // A failure during the first root browse swaps the dialog to the error
                        // panel, sized to the message. A failure while expanding a node is only
                        // reported: the error is cleared so later expansions still run, and the
                        // tree is re-enabled.
                        switch (_currentUIMode)
                        {
                            case UIMode.RootFilling:
                                errorLabelControl.Text = effectiveError.Message;
                                resizeDialog(false, UIMode.Failed);
                                adjustUI(UIMode.Failed);
                                break;
                            default:
                                MainHost.Instance.NotifyAboutException(effectiveError);
                                _effectiveError = null;
                                adjustUI(UIMode.Success);
                                PerformUpdateUI();
                                break;
                        }
                    }
                    else
                    {
                        // Items go under the node being expanded, or become top-level nodes on the
                        // root browse.
                        fillTree(_currentExpandParentNode, resultInfo.ResultItems);
                        captureSelectedFolder();

                        // Only the first fill selects, expands and follows the configured path;
                        // child fills just add nodes.
                        if (_currentUIMode == UIMode.RootFilling)
                        {
                            if (foldersTreeView.SelectedNode == null && foldersTreeView.Nodes.Count > 0)
                            {
                                foldersTreeView.SelectedNode = foldersTreeView.Nodes[0];
                            }

                            foreach (TreeListNode node in foldersTreeView.Nodes)
                            {
                                node.Expanded = true;
                            }

                            // Repeats the worker's walk over the built nodes, expanding each level
                            // and selecting the deepest match. For ["www","site"] with no "site"
                            // node, the "www" node ends selected.
                            string[] parts = getPublishingFolderParts();
                            if (parts.Length > 0)
                            {
                                TreeListNode foundRootNode = foldersTreeView.Nodes.FirstOrDefault(x =>
                                {
                                    var xx = x.Tag as FolderBrowseResultItem;
                                    return xx != null && (string.IsNullOrEmpty(xx.FolderPath) || xx.FolderPath == "/");
                                });
                                if (foundRootNode != null)
                                {
                                    foreach (string part in parts)
                                    {
                                        foundRootNode.Expanded = true;
                                        TreeListNode subNode = foundRootNode.Nodes.FirstOrDefault(x =>
                                        {
                                            var xx = x.Tag as FolderBrowseResultItem;
                                            return xx != null && xx.FolderName.EqualsNoCase(part);
                                        });
                                        if (subNode == null)
                                        {
                                            break;
                                        }
                                        foundRootNode = subNode;
                                    }
                                }
                                if (foundRootNode != null)
                                {
                                    foldersTreeView.SelectedNode = foundRootNode;
                                }
                            }
                        }

                        // Later calls add the border only when both differences are positive.
                        resizeDialog(false, UIMode.Success);
                        adjustUI(UIMode.Success);
                        foldersTreeView.Focus();
                        foldersTreeView.Select();
                        PerformUpdateUI();
                    }
                },
                param
                , false
               );
        }

        private void LookupFtpFolderForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While a browse runs, user attempts to close are refused, so Cancel must be used to
            // stop the browse first; any other close waits for the worker.
            if (e.CloseReason == CloseReason.UserClosing && _previewGenerationBackgroundWorker.IsBusy)
            {
                e.Cancel = true;
                return;
            }

            checkStopCreateBackupBackgroundWorker();
        }

        /// <summary>
        /// Requests cancellation, then sleeps 200 ms at a time and pumps messages until the worker
        /// is no longer busy, keeping the UI thread responsive while waiting.
        /// </summary>
        private void checkStopCreateBackupBackgroundWorker()
        {
            if (_previewGenerationBackgroundWorker.IsBusy)
            {
                _previewGenerationBackgroundWorker.CancelAsync();
                while (_previewGenerationBackgroundWorker.IsBusy)
                {
                    Thread.Sleep(200);
                    Application.DoEvents();
                }
            }
        }


        private void CmdCancel_Click(object sender, EventArgs e)
        {
            // While busy, the button's Cancel result is cleared so the form stays open, and the
            // button is disabled against repeat clicks; the completion callback then sees the
            // cancellation and closes with Cancel.
            if (_previewGenerationBackgroundWorker.IsBusy)
            {
                _previewGenerationBackgroundWorker.CancelAsync();
                DialogResult = DialogResult.None;
                CmdCancel.Enabled = false;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        private void buttonErrorDetails_OpenLink(object sender, OpenLinkEventArgs e)
        {
            e.Handled = true;

            // The link is visible only in Failed mode, where _effectiveError holds the error that
            // is shown.
            string exceptionText = Zeta.VoyagerLibrary.Core.Logging.Logger.MakeTraceMessage(_effectiveError);
            using (var form = new TextBoxForm(exceptionText, Resources.SR_ErrorMessage, 0, null))
            {
                form.ShowDialog(this);
            }
        }

        private void foldersTreeView_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            captureSelectedFolder();
            PerformUpdateUI();
        }

        private void captureSelectedFolder()
        {
            // No selected node yields a null folder.
            _selectedFolder = ((FolderBrowseResultItem) foldersTreeView.SelectedNode?.Tag)?.FolderPath;
        }

        private void foldersTreeView_SelectionChanged(object sender, EventArgs e)
        {
            captureSelectedFolder();
            PerformUpdateUI();
        }

        private void foldersTreeView_NeedUpdateUI(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        private void foldersTreeView_DoubleClick(object sender, EventArgs e)
        {
            captureSelectedFolder();
            PerformUpdateUI();
            // Double-click accepts only when DoUpdateUI left OK enabled; AllowExpandOnDblClick is
            // off, so the double-click does not also toggle the node.
            if (CmdOK.Enabled)
            {
                CmdOK.PerformClick();
            }
        }

        private void foldersTreeView_WantRefreshDynamicChildren(object sender, RefreshExtendedTreeDynamicChildrenEventArgs e)
        {
            // The expanded node is remembered so the completion callback can attach the loaded
            // children to it; its Tag holds the FolderBrowseResultItem set in addItemToNode.
            _currentExpandParentNode = e.Node;
            var item = (FolderBrowseResultItem)e.Node.Tag;
            adjustUI(UIMode.ChildFilling);
            doRunAsync(item.FolderPath, false);
            PerformUpdateUI();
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
        /// The three content panels are laid out at separate designed positions; adjustUI later
        /// docks them to fill and shows only one at a time.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(LookupFtpFolderForm));
            formBottomPanel1 = new FormBottomPanel();
            tablePanel1 = new MyFooterTablePanel();
            progressSpinnerPictureBox = new MyLoadingLightSmallPictureBox();
            buttonErrorDetails = new MyColoredHyperLinkEdit();
            CmdCancel = new MySimpleButton();
            CmdOK = new MySimpleButton();
            testingPanel = new MyPanelControl();
            labelControl1 = new MyLabelControl();
            marqueeProgressBarControl1 = new MarqueeProgressBarControl();
            successPanel = new MyPanelControl();
            foldersTreeView = new MyTreeList();
            treeListColumn1 = new TreeListColumn();
            treeImageList = new ImageList(components);
            errorPanel = new MyPanelControl();
            mySimpleSvgPictureControl1 = new MySimpleSvgPictureControl();
            errorLabelControl = new MyLabelControl();
            formTopHorizontalLine = new FormTopHorizontalLine();
            myNormalTablePanel1 = new MyNormalTablePanel();
            myNormalTablePanel2 = new MyNormalTablePanel();
            formBottomPanel1.SuspendLayout();
            ((ISupportInitialize)tablePanel1).BeginInit();
            tablePanel1.SuspendLayout();
            ((ISupportInitialize)progressSpinnerPictureBox).BeginInit();
            ((ISupportInitialize)buttonErrorDetails.Properties).BeginInit();
            ((ISupportInitialize)testingPanel).BeginInit();
            testingPanel.SuspendLayout();
            ((ISupportInitialize)marqueeProgressBarControl1.Properties).BeginInit();
            ((ISupportInitialize)successPanel).BeginInit();
            successPanel.SuspendLayout();
            ((ISupportInitialize)foldersTreeView).BeginInit();
            ((ISupportInitialize)errorPanel).BeginInit();
            errorPanel.SuspendLayout();
            ((ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            ((ISupportInitialize)myNormalTablePanel2).BeginInit();
            myNormalTablePanel2.SuspendLayout();
            SuspendLayout();
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel1);
            formBottomPanel1.Dock = DockStyle.Bottom;
            formBottomPanel1.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Point);
            formBottomPanel1.Location = new Point(0, 489);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new Size(346, 44);
            formBottomPanel1.TabIndex = 3;
            // 
            // tablePanel1
            // 
            tablePanel1.Appearance.BackColor = Color.Transparent;
            tablePanel1.Appearance.Options.UseBackColor = true;
            tablePanel1.AutoSize = false;
            tablePanel1.Columns.AddRange(new[]
            {
                new TablePanelColumn(TablePanelEntityStyle.AutoSize, 50F),
                new TablePanelColumn(TablePanelEntityStyle.AutoSize, 50F),
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 98F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 93F)
            });
            tablePanel1.Controls.Add(CmdOK);
            tablePanel1.Controls.Add(buttonErrorDetails);
            tablePanel1.Controls.Add(progressSpinnerPictureBox);
            tablePanel1.Controls.Add(CmdCancel);
            tablePanel1.Dock = DockStyle.Fill;
            tablePanel1.Location = new Point(15, 9);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Rows.AddRange(new[]
            {
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
            });
            tablePanel1.Size = new Size(316, 26);
            tablePanel1.TabIndex = 0;
            // 
            // progressSpinnerPictureBox
            // 
            tablePanel1.SetColumn(progressSpinnerPictureBox, 0);
            progressSpinnerPictureBox.Dock = DockStyle.Left;
            progressSpinnerPictureBox.ImeMode = ImeMode.NoControl;
            progressSpinnerPictureBox.Location = new Point(0, 1);
            progressSpinnerPictureBox.Margin = new System.Windows.Forms.Padding(0, 1, 5, 1);
            progressSpinnerPictureBox.Name = "progressSpinnerPictureBox";
            tablePanel1.SetRow(progressSpinnerPictureBox, 0);
            progressSpinnerPictureBox.Size = new Size(24, 24);
            progressSpinnerPictureBox.TabIndex = 54;
            progressSpinnerPictureBox.TabStop = false;
            progressSpinnerPictureBox.Visible = false;
            // 
            // buttonErrorDetails
            // 
            buttonErrorDetails.AllowAutoWidth = true;
            buttonErrorDetails.CausesValidation = false;
            tablePanel1.SetColumn(buttonErrorDetails, 1);
            buttonErrorDetails.Dock = DockStyle.Left;
            buttonErrorDetails.EditValue = "Details";
            buttonErrorDetails.HoverColor = Color.Empty;
            buttonErrorDetails.Location = new Point(29, 2);
            buttonErrorDetails.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            buttonErrorDetails.Name = "buttonErrorDetails";
            buttonErrorDetails.Properties.AllowFocused = false;
            buttonErrorDetails.Properties.Appearance.BackColor = Color.Transparent;
            buttonErrorDetails.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            buttonErrorDetails.Properties.Appearance.ForeColor = Color.FromArgb(0, 145, 230);
            buttonErrorDetails.Properties.Appearance.Options.UseBackColor = true;
            buttonErrorDetails.Properties.Appearance.Options.UseFont = true;
            buttonErrorDetails.Properties.Appearance.Options.UseForeColor = true;
            buttonErrorDetails.Properties.BorderStyle = BorderStyles.NoBorder;
            buttonErrorDetails.Properties.ReadOnly = true;
            tablePanel1.SetRow(buttonErrorDetails, 0);
            buttonErrorDetails.Size = new Size(63, 22);
            buttonErrorDetails.TabIndex = 2;
            buttonErrorDetails.OpenLink += buttonErrorDetails_OpenLink;
            // 
            // CmdCancel
            // 
            CmdCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            CmdCancel.Appearance.Options.UseFont = true;
            CmdCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(CmdCancel, 4);
            CmdCancel.DialogResult = DialogResult.Cancel;
            CmdCancel.Dock = DockStyle.Fill;
            CmdCancel.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            CmdCancel.ImeMode = ImeMode.NoControl;
            CmdCancel.InternalCaptionOffset = new Point(0, 0);
            CmdCancel.InternalImageOffset = new Point(0, 0);
            CmdCancel.Location = new Point(223, 0);
            CmdCancel.Margin = new System.Windows.Forms.Padding(0);
            CmdCancel.Name = "CmdCancel";
            tablePanel1.SetRow(CmdCancel, 0);
            CmdCancel.Size = new Size(93, 26);
            CmdCancel.TabIndex = 1;
            CmdCancel.Text = "ABBRECHEN";
            CmdCancel.WantDrawFocusRectangle = true;
            CmdCancel.Click += CmdCancel_Click;
            // 
            // CmdOK
            // 
            CmdOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            CmdOK.Appearance.Options.UseFont = true;
            CmdOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            CmdOK.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(CmdOK, 3);
            CmdOK.DialogResult = DialogResult.OK;
            CmdOK.Dock = DockStyle.Fill;
            CmdOK.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            CmdOK.ImeMode = ImeMode.NoControl;
            CmdOK.InternalCaptionOffset = new Point(0, 0);
            CmdOK.InternalImageOffset = new Point(0, 0);
            CmdOK.Location = new Point(125, 0);
            CmdOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            CmdOK.Name = "CmdOK";
            tablePanel1.SetRow(CmdOK, 0);
            CmdOK.Size = new Size(93, 26);
            CmdOK.TabIndex = 0;
            CmdOK.Text = "AUSWÄHLEN";
            CmdOK.WantDrawFocusRectangle = true;
            CmdOK.Click += buttonOK_Click;
            // 
            // testingPanel
            // 
            testingPanel.Appearance.BackColor = Color.Transparent;
            testingPanel.Appearance.Options.UseBackColor = true;
            testingPanel.BorderStyle = BorderStyles.NoBorder;
            testingPanel.Controls.Add(myNormalTablePanel2);
            testingPanel.Location = new Point(24, 23);
            testingPanel.Name = "testingPanel";
            testingPanel.Padding = new System.Windows.Forms.Padding(16);
            testingPanel.Size = new Size(302, 77);
            testingPanel.TabIndex = 0;
            // 
            // labelControl1
            // 
            labelControl1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelControl1.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            labelControl1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            labelControl1.Appearance.Options.UseFont = true;
            labelControl1.Appearance.Options.UseForeColor = true;
            myNormalTablePanel2.SetColumn(labelControl1, 0);
            labelControl1.IsGrayed = false;
            labelControl1.Location = new Point(0, 26);
            labelControl1.Margin = new System.Windows.Forms.Padding(0);
            labelControl1.Name = "labelControl1";
            myNormalTablePanel2.SetRow(labelControl1, 1);
            labelControl1.Size = new Size(183, 17);
            labelControl1.TabIndex = 1;
            labelControl1.Text = "Ordner-Informationen ermitteln";
            // 
            // marqueeProgressBarControl1
            // 
            myNormalTablePanel2.SetColumn(marqueeProgressBarControl1, 0);
            marqueeProgressBarControl1.Dock = DockStyle.Fill;
            marqueeProgressBarControl1.EditValue = 0;
            marqueeProgressBarControl1.Location = new Point(0, 0);
            marqueeProgressBarControl1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
            marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
            myNormalTablePanel2.SetRow(marqueeProgressBarControl1, 0);
            marqueeProgressBarControl1.Size = new Size(270, 19);
            marqueeProgressBarControl1.TabIndex = 0;
            // 
            // successPanel
            // 
            successPanel.Appearance.BackColor = Color.Transparent;
            successPanel.Appearance.Options.UseBackColor = true;
            successPanel.BorderStyle = BorderStyles.NoBorder;
            successPanel.Controls.Add(foldersTreeView);
            successPanel.Location = new Point(24, 191);
            successPanel.Name = "successPanel";
            successPanel.Padding = new System.Windows.Forms.Padding(16);
            successPanel.Size = new Size(302, 280);
            successPanel.TabIndex = 2;
            successPanel.Visible = false;
            // 
            // foldersTreeView
            // 
            foldersTreeView.AutoCheckChilds = false;
            foldersTreeView.AutoCheckParents = false;
            foldersTreeView.Columns.AddRange(new[] { treeListColumn1 });
            foldersTreeView.Dock = DockStyle.Fill;
            foldersTreeView.EnableNavigationList = false;
            foldersTreeView.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            foldersTreeView.LeftPadding = 0;
            foldersTreeView.Location = new Point(16, 16);
            foldersTreeView.Name = "foldersTreeView";
            foldersTreeView.NoItemsMessage = "Keine Elemente";
            foldersTreeView.OptionsBehavior.AllowExpandOnDblClick = false;
            foldersTreeView.OptionsBehavior.Editable = false;
            foldersTreeView.OptionsBehavior.EditorShowMode = TreeListEditorShowMode.MouseDownFocused;
            foldersTreeView.OptionsFind.AllowIncrementalSearch = true;
            foldersTreeView.OptionsSelection.EnableAppearanceFocusedCell = false;
            foldersTreeView.OptionsView.AllowGlyphSkinning = true;
            foldersTreeView.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
            foldersTreeView.OptionsView.ShowColumns = false;
            foldersTreeView.OptionsView.ShowHorzLines = false;
            foldersTreeView.OptionsView.ShowIndentAsRowStyle = true;
            foldersTreeView.OptionsView.ShowIndicator = false;
            foldersTreeView.OptionsView.ShowVertLines = false;
            foldersTreeView.SelectImageList = treeImageList;
            foldersTreeView.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
            foldersTreeView.ShowNoItemsMessage = false;
            foldersTreeView.Size = new Size(270, 248);
            foldersTreeView.TabIndex = 0;
            foldersTreeView.NeedUpdateUI += foldersTreeView_NeedUpdateUI;
            foldersTreeView.RefreshDynamicChildren += foldersTreeView_WantRefreshDynamicChildren;
            foldersTreeView.FocusedNodeChanged += foldersTreeView_FocusedNodeChanged;
            foldersTreeView.SelectionChanged += foldersTreeView_SelectionChanged;
            foldersTreeView.DoubleClick += foldersTreeView_DoubleClick;
            // 
            // treeListColumn1
            // 
            treeListColumn1.Caption = "treeListColumn1";
            treeListColumn1.FieldName = "treeListColumn1";
            treeListColumn1.MinWidth = 34;
            treeListColumn1.Name = "treeListColumn1";
            treeListColumn1.Visible = true;
            treeListColumn1.VisibleIndex = 0;
            treeListColumn1.Width = 92;
            // 
            // treeImageList
            // 
            treeImageList.ColorDepth = ColorDepth.Depth32Bit;
            treeImageList.ImageStream = (ImageListStreamer)resources.GetObject("treeImageList.ImageStream");
            treeImageList.TransparentColor = Color.Transparent;
            treeImageList.Images.SetKeyName(0, "folder");
            // 
            // errorPanel
            // 
            errorPanel.Appearance.BackColor = Color.Transparent;
            errorPanel.Appearance.Options.UseBackColor = true;
            errorPanel.BorderStyle = BorderStyles.NoBorder;
            errorPanel.Controls.Add(myNormalTablePanel1);
            errorPanel.Location = new Point(24, 102);
            errorPanel.Name = "errorPanel";
            errorPanel.Padding = new System.Windows.Forms.Padding(16);
            errorPanel.Size = new Size(302, 87);
            errorPanel.TabIndex = 1;
            errorPanel.Visible = false;
            // 
            // mySimpleSvgPictureControl1
            // 
            myNormalTablePanel1.SetColumn(mySimpleSvgPictureControl1, 0);
            mySimpleSvgPictureControl1.Dock = DockStyle.Top;
            mySimpleSvgPictureControl1.ImageBackColor = Color.FromArgb(250, 250, 250);
            mySimpleSvgPictureControl1.ImageForeColor = Color.FromArgb(106, 106, 106);
            mySimpleSvgPictureControl1.Location = new Point(0, 0);
            mySimpleSvgPictureControl1.Margin = new System.Windows.Forms.Padding(0, 0, 9, 0);
            mySimpleSvgPictureControl1.Name = "mySimpleSvgPictureControl1";
            myNormalTablePanel1.SetRow(mySimpleSvgPictureControl1, 0);
            mySimpleSvgPictureControl1.Size = new Size(48, 48);
            mySimpleSvgPictureControl1.SvgImage = (SvgImage)resources.GetObject("mySimpleSvgPictureControl1.SvgImage");
            mySimpleSvgPictureControl1.TabIndex = 7;
            mySimpleSvgPictureControl1.Text = "mySimpleSvgPictureControl1";
            // 
            // errorLabelControl
            // 
            errorLabelControl.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            errorLabelControl.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            errorLabelControl.Appearance.Options.UseFont = true;
            errorLabelControl.Appearance.Options.UseForeColor = true;
            errorLabelControl.Appearance.Options.UseTextOptions = true;
            errorLabelControl.Appearance.TextOptions.Trimming = Trimming.EllipsisWord;
            errorLabelControl.Appearance.TextOptions.VAlignment = VertAlignment.Top;
            errorLabelControl.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            errorLabelControl.AutoSizeMode = LabelAutoSizeMode.None;
            myNormalTablePanel1.SetColumn(errorLabelControl, 1);
            errorLabelControl.Dock = DockStyle.Fill;
            errorLabelControl.IsGrayed = false;
            errorLabelControl.Location = new Point(57, 0);
            errorLabelControl.Margin = new System.Windows.Forms.Padding(0);
            errorLabelControl.Name = "errorLabelControl";
            myNormalTablePanel1.SetRow(errorLabelControl, 0);
            errorLabelControl.Size = new Size(213, 55);
            errorLabelControl.TabIndex = 0;
            errorLabelControl.Tag = "bold";
            errorLabelControl.Text = "<ERROR MESSAGE 1>\r\n<ERROR MESSAGE 2>\r\n<ERROR MESSAGE 3>";
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = DockStyle.Top;
            formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
            formTopHorizontalLine.Location = new Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new Size(346, 1);
            formTopHorizontalLine.TabIndex = 4;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSize = false;
            myNormalTablePanel1.Columns.AddRange(new[]
            {
                new TablePanelColumn(TablePanelEntityStyle.AutoSize, 5F),
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)
            });
            myNormalTablePanel1.Controls.Add(errorLabelControl);
            myNormalTablePanel1.Controls.Add(mySimpleSvgPictureControl1);
            myNormalTablePanel1.Dock = DockStyle.Fill;
            myNormalTablePanel1.Location = new Point(16, 16);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new[]
            {
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
            });
            myNormalTablePanel1.Size = new Size(270, 55);
            myNormalTablePanel1.TabIndex = 12;
            // 
            // myNormalTablePanel2
            // 
            myNormalTablePanel2.AutoSize = false;
            myNormalTablePanel2.Columns.AddRange(new[]
            {
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)
            });
            myNormalTablePanel2.Controls.Add(labelControl1);
            myNormalTablePanel2.Controls.Add(marqueeProgressBarControl1);
            myNormalTablePanel2.Dock = DockStyle.Fill;
            myNormalTablePanel2.Location = new Point(16, 16);
            myNormalTablePanel2.Name = "myNormalTablePanel2";
            myNormalTablePanel2.Rows.AddRange(new[]
            {
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
            });
            myNormalTablePanel2.Size = new Size(270, 45);
            myNormalTablePanel2.TabIndex = 12;
            // 
            // LookupFtpFolderForm
            // 
            AcceptButton = CmdOK;
            Appearance.BackColor = Color.FromArgb(250, 250, 250);
            Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = CmdCancel;
            ClientSize = new Size(346, 533);
            Controls.Add(errorPanel);
            Controls.Add(successPanel);
            Controls.Add(testingPanel);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LookupFtpFolderForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Ordner auswählen";
            FormClosing += LookupFtpFolderForm_FormClosing;
            Load += LookupFtpFolderForm_Load;
            Shown += LookupFtpFolderForm_Shown;
            formBottomPanel1.ResumeLayout(false);
            formBottomPanel1.PerformLayout();
            ((ISupportInitialize)tablePanel1).EndInit();
            tablePanel1.ResumeLayout(false);
            tablePanel1.PerformLayout();
            ((ISupportInitialize)progressSpinnerPictureBox).EndInit();
            ((ISupportInitialize)buttonErrorDetails.Properties).EndInit();
            ((ISupportInitialize)testingPanel).EndInit();
            testingPanel.ResumeLayout(false);
            testingPanel.PerformLayout();
            ((ISupportInitialize)marqueeProgressBarControl1.Properties).EndInit();
            ((ISupportInitialize)successPanel).EndInit();
            successPanel.ResumeLayout(false);
            ((ISupportInitialize)foldersTreeView).EndInit();
            ((ISupportInitialize)errorPanel).EndInit();
            errorPanel.ResumeLayout(false);
            errorPanel.PerformLayout();
            ((ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ((ISupportInitialize)myNormalTablePanel2).EndInit();
            myNormalTablePanel2.ResumeLayout(false);
            myNormalTablePanel2.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// RootFilling shows the progress panel, Failed the error panel, Success the tree, and
        /// ChildFilling the tree disabled while a folder's children load.
        /// </summary>
        private enum UIMode
        {
            RootFilling,
            Failed,
            Success,
            ChildFilling
        }
    }
}
