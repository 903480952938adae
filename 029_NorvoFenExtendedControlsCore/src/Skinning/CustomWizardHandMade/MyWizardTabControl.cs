/*
 * Turns an XtraTabControl into a page-by-page wizard body, with the tab strip and borders hidden
 * on creation. Once the host form loads, the control finds a sibling header panel and a sibling
 * footer panel in its parent. Footer button clicks are re-raised as this control's own events.
 * When a subscriber does not move the selection itself, Next and Previous step the page index by
 * one within the page range. The header text follows the selected page's title.
 */
using System;
using System.ComponentModel;

using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;

using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Properties;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade
{
    public class MyWizardTabControl : XtraTabControl
    {
        /// <summary>
        /// Set once a parent form was found and its Load handler attached; while it is false, each
        /// parent change tries again.
        /// </summary>
        private bool _autoConnected;
        /// <summary>
        /// Set when a page change was cancelled in OnSelectedPageChanging. It is cleared at the
        /// start of each Next click, so only cancels raised during that click stop the built-in
        /// advance.
        /// </summary>
        private bool _cancelNext;

        /// <summary>
        /// Assigned from the parent's controls in the form's Load handler; null until then.
        /// </summary>
        private MyWizardFooterPanelControl? _footer;
        private MyWizardTopHeaderPanelControl? _header;
        private bool _ignoreSelectionChange;

        public MyWizardTabControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the footer without a null check, so before a footer is connected this throws a
        /// NullReferenceException; the same holds for the other three button properties.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MyWizardFooterPanelSimpleButton PreviousButton => this._footer.PreviousButton;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MyWizardFooterPanelSimpleButton NextButton => this._footer.NextButton;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MyWizardFooterPanelSimpleButton FinishButton => this._footer.FinishButton;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MyWizardFooterPanelSimpleButton CancelButton => this._footer.CancelButton;

        /// <summary>
        /// FindForm returns null until the parent chain reaches a form, so connecting is retried on
        /// each parent change; design-time instances are never connected.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (!DesignModeHelper.IsDesignMode && !this._autoConnected)
            {
                this.autoConnect();
            }
        }

        /// <summary>
        /// Ctrl+Tab is marked suppressed both before and after the base handling, so the flag stays
        /// set even if base processing changed it.
        /// </summary>
        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs? e)
        {
            if (e is not null && e.Control && e.KeyCode == System.Windows.Forms.Keys.Tab)
            {
                e.SuppressKeyPress = true;
            }

            base.OnKeyDown(e);

            if (e is not null && e.Control && e.KeyCode == System.Windows.Forms.Keys.Tab)
            {
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Wiring is deferred to the form's Load event. If no form is found yet, _autoConnected
        /// stays false and the next parent change retries.
        /// </summary>
        private void autoConnect()
        {
            var parentForm = this.FindForm();
            if (parentForm is not null)
            {
                this._autoConnected = true;
                parentForm.Load += delegate
                                   {
                                       if (this.Parent is not null)
                                       {
                                           // Only direct siblings are searched, and if several
                                           // headers exist the last one wins. Each footer found
                                           // gets the click handlers and becomes the form's
                                           // AcceptButton and CancelButton, so Enter acts as Next
                                           // and Escape as Cancel.
                                           foreach (var subControl in this.Parent.Controls)
                                           {
                                               if (subControl is MyWizardTopHeaderPanelControl header)
                                               {
                                                   this._header = header;
                                               }
                                               else if (subControl is MyWizardFooterPanelControl footer)
                                               {
                                                   this._footer = footer;
                                                   footer.PreviousButton.Click += this.PreviousButton_Click;
                                                   footer.NextButton.Click += this.NextButton_Click;
                                                   footer.FinishButton.Click += this.FinishButton_Click;
                                                   footer.CancelButton.Click += this.CancelButton_Click;

                                                   parentForm.AcceptButton = footer.NextButton;
                                                   parentForm.CancelButton = footer.CancelButton;
                                               }
                                           }
                                       }

                                       // Selects the first page and writes its title into the
                                       // header directly, without relying on the page-changed
                                       // event.
                                       if (this.TabPages.Count > 0)
                                       {
                                           this._ignoreSelectionChange = true;
                                           this.SelectedTabPageIndex = 0;
                                           if (this._header is not null)
                                           {
                                               this._header.Text = this.TabPages[0].Text;
                                           }

                                           this._ignoreSelectionChange = false;
                                       }

                                       // Runs only when a footer was found, because the button
                                       // properties read the footer directly.
                                       if (this._footer is not null)
                                       {
                                           this.ResetButtons();
                                       }
                                   };
            }
        }

        /// <summary>
        /// Forces the wizard look: no tab strip, no borders, a flat style that ignores the
        /// application default, padding and margin of 9, and zero margin on every page. It also
        /// moves the selection back to the first page.
        /// </summary>
        private static void makeTabControlInvisible(XtraTabControl tabControl)
        {
            tabControl.SelectedTabPageIndex = 0;
            tabControl.ShowTabHeader = DefaultBoolean.False;
            tabControl.BorderStyle = BorderStyles.NoBorder;
            tabControl.BorderStylePage = BorderStyles.NoBorder;
            tabControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            tabControl.LookAndFeel.UseDefaultLookAndFeel = false;
            tabControl.Padding = new System.Windows.Forms.Padding(9);
            tabControl.Margin = new System.Windows.Forms.Padding(9);
            foreach (XtraTabPage tabPage in tabControl.TabPages)
            {
                tabPage.Margin = new System.Windows.Forms.Padding(0);
            }
        }

        /// <summary>
        /// Pages created through this collection are MyWizardTabPage instances.
        /// </summary>
        protected override XtraTabPageCollection CreateTabCollection()
        {
            return new MyWizardTabPageCollection(this);
        }

        /// <summary>
        /// The wizard look is applied after the base creation work, overwriting any earlier values
        /// for these properties.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            makeTabControlInvisible(this);
        }

        private void InitializeComponent()
        {
            ((ISupportInitialize) this).BeginInit();
            this.SuspendLayout();
            // 
            // MyWizardTabControl
            // 
            this.SelectedPageChanged += this.MyWizardTabControl_SelectedPageChanged;
            this.SelectedPageChanging += this.MyWizardTabControl_SelectedPageChanging;
            ((ISupportInitialize) this).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Restores captions from resources and enables and shows all four buttons. The exception
        /// is Finish, which is shown only when the footer's WantShowFinishButton is true. Every
        /// line reads the footer through the button properties, so one must be connected.
        /// </summary>
        public void ResetButtons()
        {
            this.PreviousButton.Enabled = true;
            this.PreviousButton.Visible = true;
            this.PreviousButton.Text = Resources.MyWizardTabControl_ResetButtons_Back;
            this.NextButton.Enabled = true;
            this.NextButton.Visible = true;
            this.NextButton.Text = Resources.MyWizardTabControl_ResetButtons_Next;
            this.FinishButton.Enabled = true;
            this.FinishButton.Visible = this._footer?.WantShowFinishButton == true;
            this.FinishButton.Text = Resources.MyWizardTabControl_ResetButtons_Finish;
            this.CancelButton.Enabled = true;
            this.CancelButton.Visible = true;
            this.CancelButton.Text = Resources.MyWizardTabControl_ResetButtons_Cancel;
        }

        /// <summary>
        /// Keeps the header title in step with the newly selected page; does nothing in design mode
        /// or when no header was found.
        /// </summary>
        private void MyWizardTabControl_SelectedPageChanged(object? sender, TabPageChangedEventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                if (this._header is not null)
                {
                    this._header.Text = e.Page.Text;
                }
            }
        }

        private void MyWizardTabControl_SelectedPageChanging(object? sender, TabPageChangingEventArgs e)
        {
        }

        /// <summary>
        /// The footer events are re-raised with this tab control as sender and empty arguments, not
        /// with the clicked button.
        /// </summary>
        private void CancelButton_Click(object? sender, EventArgs e)
        {
            var handler = this.CancelButtonClick;
            handler?.Invoke(this, EventArgs.Empty);
        }

        private void FinishButton_Click(object? sender, EventArgs e)
        {
            var handler = this.FinishButtonClick;
            handler?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Subscribers get the first chance to move the page, and the control only advances when
        /// they did not. Example with three pages at index 1: with no subscriber, or one that
        /// leaves the index at 1, the index becomes 2. A subscriber that jumps to 0 sets
        /// eventForwarded and nothing more happens. At index 2 the range check stops any advance. A
        /// page change cancelled during the handler sets _cancelNext and also stops it.
        /// </summary>
        private void NextButton_Click(object? sender, EventArgs e)
        {
            this._cancelNext = false;

            // if the events really changed index, we do not want to go over the actual change
            bool eventForwarded = false;

            var handler = this.NextButtonClick;
            if (handler is not null)
            {
                int oldTabPageIndex = this.SelectedTabPageIndex;
                handler(this, EventArgs.Empty);
                int newTabPageIndex = this.SelectedTabPageIndex;
                eventForwarded = oldTabPageIndex != newTabPageIndex;
            }

            if (!this._cancelNext && !eventForwarded && (this.SelectedTabPageIndex < (this.TabPages.Count - 1)))
            {
                ++this.SelectedTabPageIndex;
            }
        }

        /// <summary>
        /// e.Cancel is read after the base call so a cancel made there is seen, and it is recorded
        /// for NextButton_Click; this method never clears the flag.
        /// </summary>
        protected override void OnSelectedPageChanging(object? sender, ViewInfoTabPageChangingEventArgs e)
        {
            base.OnSelectedPageChanging(sender, e);
            if (e.Cancel)
            {
                this._cancelNext = true;
            }
        }

        /// <summary>
        /// Same scheme as NextButton_Click but stepping back and stopping at index 0; _cancelNext
        /// is not consulted.
        /// </summary>
        private void PreviousButton_Click(object? sender, EventArgs e)
        {
            // if the events really changed index, we do not want to go over the actual change
            bool eventForwarded = false;

            var handler = this.PreviousButtonClick;
            if (handler is not null)
            {
                int oldTabPageIndex = this.SelectedTabPageIndex;
                handler(this, EventArgs.Empty);
                int newTabPageIndex = this.SelectedTabPageIndex;
                eventForwarded = oldTabPageIndex != newTabPageIndex;
            }

            if (!eventForwarded && (this.SelectedTabPageIndex > 0))
            {
                --this.SelectedTabPageIndex;
            }
        }

        /// <summary>
        /// Each event is raised for the matching footer button. For Next and Previous, a handler
        /// may change SelectedTabPageIndex itself to take over navigation.
        /// </summary>
        public event EventHandler? CancelButtonClick;

        public event EventHandler? NextButtonClick;

        public event EventHandler? FinishButtonClick;

        public event EventHandler? PreviousButtonClick;

        /// <summary>
        /// This and the following overrides keep the base behaviour but are hidden from the
        /// designer, the editor and serialization. The values forced by makeTabControlInvisible are
        /// therefore neither exposed nor saved in designer code.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override DefaultBoolean ShowTabHeader
        {
            get => base.ShowTabHeader;
            set => base.ShowTabHeader = value;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override BorderStyles BorderStyle
        {
            get => base.BorderStyle;
            set => base.BorderStyle = value;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override BorderStyles BorderStylePage
        {
            get => base.BorderStylePage;
            set => base.BorderStylePage = value;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel => base.LookAndFeel;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new System.Windows.Forms.Padding Padding
        {
            get => base.Padding;
            set => base.Padding = value;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new System.Windows.Forms.Padding Margin
        {
            get => base.Margin;
            set => base.Margin = value;
        }
    }
}
