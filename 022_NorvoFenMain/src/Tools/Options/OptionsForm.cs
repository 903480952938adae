using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.Logging;
using NorvoFen.Main.Main.MainWindow.Core;

namespace NorvoFen.Main.Tools.Options
{
    /// <summary>
    /// The program's options dialog of the main window, one page per content control: general
    /// options, design, caches and, with the extended options (Ctrl held when it is opened), the
    /// maintenance actions. OK stores the pages' values; a changed design asks for a restart.
    /// </summary>
    public class OptionsForm : DevExpressXtraFormBase
    {
        private readonly XtraTabControl _tabControl = new XtraTabControl();
        private readonly OptionsOptionsContentControl _optionsContent = new OptionsOptionsContentControl();
        private readonly OptionsSkinContentControl _skinContent = new OptionsSkinContentControl();
        private readonly OptionsCacheContentControl _cacheContent = new OptionsCacheContentControl();
        private readonly OptionsActionsContentControl _actionsContent = new OptionsActionsContentControl();
        private readonly SimpleButton _buttonOK = new SimpleButton();
        private readonly SimpleButton _buttonCancel = new SimpleButton();
        private XtraTabPage _actionsPage;
        private bool _actionsTabInitialized;

        public OptionsForm()
        {
            Text = "Optionen";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(640, 480);

            _buttonOK.Text = "OK";
            _buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _buttonOK.Bounds = new Rectangle(ClientSize.Width - 180, ClientSize.Height - 36, 80, 26);
            _buttonOK.Click += buttonOK_Click;

            _buttonCancel.Text = "Abbrechen";
            _buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _buttonCancel.Bounds = new Rectangle(ClientSize.Width - 92, ClientSize.Height - 36, 80, 26);
            _buttonCancel.DialogResult = DialogResult.Cancel;

            _tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _tabControl.Bounds = new Rectangle(8, 8, ClientSize.Width - 16, ClientSize.Height - 52);
            _tabControl.SelectedPageChanged += tabControl_SelectedPageChanged;

            Controls.Add(_tabControl);
            Controls.Add(_buttonOK);
            Controls.Add(_buttonCancel);
            AcceptButton = _buttonOK;
            CancelButton = _buttonCancel;
        }

        /// <summary>
        /// Run by the main window after the dialog has closed (and before it is disposed), e.g. a
        /// wizard that an action starts against the main window.
        /// </summary>
        public Action<MainForm> DialogCloseAction { get; set; }

        /// <summary>Set by a page whose change takes effect only after a restart.</summary>
        public bool NeedAskRestart { get; set; }

        public void Initialize(bool extendedOptions)
        {
            addPage("Allgemein", _optionsContent);
            addPage("Design", _skinContent);
            addPage("Cache", _cacheContent);
            if (extendedOptions)
            {
                _actionsPage = addPage("Aktionen", _actionsContent);
            }

            _optionsContent.Initialize(this);
            _skinContent.Initialize(this);
            _cacheContent.Initialize(this);
            _actionsContent.Initialize(this);

            foreach (var content in contents)
            {
                content.InitiallyFillLists();
                content.FillItemToControls();
            }
        }

        private DevExpressXtraUserControlBase[] contents => [_optionsContent, _skinContent, _cacheContent, _actionsContent];

        private XtraTabPage addPage(string text, Control content)
        {
            var page = _tabControl.TabPages.Add(text);
            content.Dock = DockStyle.Fill;
            page.Controls.Add(content);
            return page;
        }

        /// <summary>The actions are listed when their page is shown first (listing them takes a moment).</summary>
        private void tabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (e.Page != null && e.Page == _actionsPage && !_actionsTabInitialized)
            {
                _actionsTabInitialized = true;
                _actionsContent.NotifyInitializeTab();
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            foreach (var content in contents)
            {
                content.ValidateItem();
            }

            foreach (var content in contents)
            {
                content.FillControlsToItem();
            }

            DialogResult = DialogResult.OK;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);

            if (DialogResult == DialogResult.OK && NeedAskRestart)
            {
                MainFormLoggingHelper.AskRestart(Owner);
            }
        }
    }
}
