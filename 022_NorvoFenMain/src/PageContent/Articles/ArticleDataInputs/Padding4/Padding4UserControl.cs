/*
 * Edits a padding value through a popup text editor: a content control inside the popup holds the
 * model, and the text box shows that model as one string. Edits made in the popup refresh the text
 * and raise the live-change event, while closing the popup or pressing Enter raises the committed
 * change event. Typing valid text parses it back into the model. The _insideRefreshGuiFields flag
 * stops the model-to-text and text-to-model paths from triggering each other. An optional reset
 * value controls the undo button, whose visibility DoUpdateUI recalculates.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPopupContainer;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;
using NorvoFen.RuntimeGui.MiscControls;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4
{
    public partial class Padding4UserControl : DevExpressXtraUserControlBase, ISimpleEditControl, IModifyAware
    {
        /// <summary>
        /// Stored by SetOwner; the same owner is also handed to the content control.
        /// </summary>
        private ISimpleEditControlOwner _owner;
        /// <summary>
        /// While true, refreshGuiFields returns at once and imageTextBox_EditValueChanged ignores
        /// text changes. Writing the model's text into the box therefore does not parse it back
        /// into the model.
        /// </summary>
        private bool _insideRefreshGuiFields;
        /// <summary>
        /// Built in the constructor rather than the designer, and attached as the editor's popup.
        /// </summary>
        private readonly PopupContainerControl popupContainerControl1;
        private readonly Padding4UserControlContentControl Padding4UserControlContentControl1;
        /// <summary>
        /// Set only by SetAllowReset. The text is compared to it to decide whether the undo button
        /// is shown.
        /// </summary>
        private object _resetValue;
        /// <summary>
        /// Stays false until SetAllowReset is called, so DoUpdateUI keeps the undo button hidden.
        /// </summary>
        private bool _allowReset;

        protected override System.Windows.Forms.Padding DefaultMargin
        {
            get
            {
                return MyTextEdit.DefMargin;
            }
        }

        public Padding4UserControl()
        {
            InitializeComponent();

            // The popup's size (490 x 186) matches the content control, which fills it.
            popupContainerControl1 = new PopupContainerControl();
            Padding4UserControlContentControl1 = new Padding4UserControlContentControl();
            popupContainerControl1.Controls.Add(Padding4UserControlContentControl1);
            popupContainerControl1.Size = new System.Drawing.Size(490, 186);
            popupContainerControl1.TabIndex = 1;
            // 
            // Padding4UserControlContentControl1
            // 
            Padding4UserControlContentControl1.AutoScrollPositionX = 0;
            Padding4UserControlContentControl1.AutoScrollPositionY = 0;
            Padding4UserControlContentControl1.Dock = DockStyle.Fill;
            Padding4UserControlContentControl1.Location = new System.Drawing.Point(0, 0);
            Padding4UserControlContentControl1.Padding = new Padding(16);
            Padding4UserControlContentControl1.Size = new System.Drawing.Size(490, 186);
            Padding4UserControlContentControl1.TabIndex = 0;

            // Linking the popup here makes the editor's combo button open the content control.
            imageTextBox.Properties.PopupControl = popupContainerControl1;

            Controls.Add(popupContainerControl1);

            if (!DesignModeHelper.IsDesignMode)
            {
                // At runtime the user control takes its size from the editor.
                imageTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                Width = imageTextBox.Width;
                Height = imageTextBox.Height;
            }

            if (!DesignModeHelper.IsDesignMode)
            {
                // The undo button starts hidden; it becomes visible only after SetAllowReset.
                imageTextBox.Properties.Buttons.First(b => b.Kind == ButtonPredefines.Undo).Visible = false;
                imageTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

                // Edits inside the popup update the text box and raise only the live event; the
                // committed event follows when the popup closes.
                Padding4UserControlContentControl1.EditControlValueChanged += simpleColorEditDropDownContentControl1_EditControlValueChanged;
                // Closing the popup raises Closed, which sends the committed change event.
                Padding4UserControlContentControl1.OKClicked += (a, b) =>
                {
                    imageTextBox.ClosePopup();
                };
                // Lets the content control ask for the popup to be reopened.
                Padding4UserControlContentControl1.NeedOpenDropDown +=
                    (a, b) =>
                    {
                        imageTextBox.ShowPopup();
                    };
            }
        }

        public event EventHandler<EditControlValueChangedEventArgs> EditControlValueChanged;
        public event EventHandler<EditControlValueChangedEventArgs> EditControlLiveValueChanged;

        private void notifyEditControlLiveValueChanged()
        {
            // Copying the delegate to a local first means an unsubscribe between the null check
            // and the call cannot leave it null.
            EventHandler<EditControlValueChangedEventArgs> handler = EditControlLiveValueChanged;
            if (handler != null)
            {
                handler(this, new EditControlValueChangedEventArgs());
            }
        }
        private void notifyEditControlValueChanged()
        {
            EventHandler<EditControlValueChangedEventArgs> handler = EditControlValueChanged;
            if (handler != null)
            {
                handler(this, new EditControlValueChangedEventArgs());
            }
        }

        /// <summary>
        /// The content control needs the owner too, because it does the actual editing.
        /// </summary>
        void ISimpleEditControl.SetOwner(ISimpleEditControlOwner owner)
        {
            _owner = owner;
            ((ISimpleEditControl)Padding4UserControlContentControl1).SetOwner(owner);
        }

        void ISimpleEditControl.SetItem(LayoutConfigurationItem item)
        {
            ((ISimpleEditControl)Padding4UserControlContentControl1).SetItem(item);
        }

        /// <summary>
        /// Refreshes the text first, so listeners to the live event see the text box already
        /// matching the model.
        /// </summary>
        private void simpleColorEditDropDownContentControl1_EditControlValueChanged(object sender, System.EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                refreshGuiFields();

                notifyEditControlLiveValueChanged();
            }
        }

        /// <summary>
        /// Modification state lives entirely in the content control; this control only forwards it.
        /// </summary>
        bool IModifyAware.IsModified
        {
            get
            {
                return ((IModifyAware)Padding4UserControlContentControl1).IsModified;
            }
            set
            {
                ((IModifyAware)Padding4UserControlContentControl1).IsModified = value;
            }
        }

        public void Initialize()
        {

        }

        public void GetInformation(CommonInterfaces.StringObjectDictionary values, string fieldName)
        {
            Padding4UserControlContentControl1.GetInformation(values, fieldName);
        }

        /// <summary>
        /// Order matters: the content control is loaded first, then the text is derived from its
        /// model, then the undo button is re-evaluated against that text.
        /// </summary>
        public void SetInformation(CommonInterfaces.StringObjectDictionary elementValues, string name, IArticleStyleLike articleStyle, bool isNew, ISimpleLiveNameValueStorage liveOtherValues)
        {
            Padding4UserControlContentControl1.SetInformation(elementValues, name, articleStyle, isNew, liveOtherValues);

            refreshGuiFields();

            PerformUpdateUI();
        }

        /// <summary>
        /// The undo button is shown only when a reset value was allowed and the trimmed text
        /// differs from it. Its visibility is changed only on an actual difference, followed by an
        /// explicit Refresh to repaint.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                bool oldValue = imageTextBox.Properties.Buttons.First(b => b.Kind == ButtonPredefines.Undo).Visible;
                bool newValue = _allowReset
                                && !DoValuesEqual(_resetValue, imageTextBox.Text.Trim());
                if (oldValue != newValue)
                {
                    imageTextBox.Properties.BeginUpdate();
                    imageTextBox.Properties.Buttons.First(b => b.Kind == ButtonPredefines.Undo).Visible = newValue;
                    imageTextBox.Properties.CancelUpdate();
                    imageTextBox.Refresh();
                }
            }
        }

        /// <summary>
        /// Null counts as equal to an empty string on either side. Otherwise both values must have
        /// the same runtime type and the same ToString. For example, (null, "") returns true, while
        /// (5, "5") returns false because Int32 and String differ.
        /// </summary>
        public static bool DoValuesEqual(object v1, object v2)
        {
            if (v1 == null)
            {
                string v2s = v2 as string;
                if (v2s != null
                    && string.IsNullOrEmpty(v2s))
                {
                    return true;
                }
            }
            if (v2 == null)
            {
                string v1s = v1 as string;
                if (v1s != null
                    && string.IsNullOrEmpty(v1s))
                {
                    return true;
                }
            }

            if (v1 == null
                && v2 == null)
            {
                return true;
            }
            if ((v1 == null) || (v2 == null))
            {
                return false;
            }
            if (v1.GetType() != v2.GetType())
            {
                return false;
            }
            return (v1.ToString() == v2.ToString());
        }

        /// <summary>
        /// Pulls the model from the content control, writes its single-string form into the text
        /// box and updates the UI. The flag is set before the text is assigned so the resulting
        /// EditValueChanged is ignored.
        /// </summary>
        private void refreshGuiFields()
        {
            if (_insideRefreshGuiFields)
            {
                return;
            }
            _insideRefreshGuiFields = true;

            Padding4SelectModel model = Padding4UserControlContentControl1.GetModel();

            string s = model.MakeSingle();
            imageTextBox.Text = s.Trim();

            PerformUpdateUI();

            _insideRefreshGuiFields = false;
        }

        /// <summary>
        /// Runs however the popup closes, whether by OK or otherwise, and raises the committed
        /// change event each time.
        /// </summary>
        private void popupContainerEdit1_Closed(object sender, ClosedEventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                notifyEditControlValueChanged();
            }
        }

        /// <summary>
        /// Only text that passes validation reaches the model; while the typed text is invalid, the
        /// model keeps its previous value.
        /// </summary>
        private void imageTextBox_EditValueChanged(object sender, System.EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode
                && !_insideRefreshGuiFields)
            {
                if (Padding4SelectHelper.IsValid(imageTextBox.Text.Trim(), 4))
                {
                    // Set around SetModel because the content control's change event would
                    // otherwise call refreshGuiFields and overwrite the text the user is typing.
                    _insideRefreshGuiFields = true;
                    Padding4SelectModel model = Padding4SelectHelper.ParseSingle(imageTextBox.Text.Trim());
                    // A null parse result leaves the model unchanged, but the committed event
                    // below is still raised.
                    if (model != null)
                    {
                        Padding4UserControlContentControl1.SetModel(model);
                    }

                    notifyEditControlValueChanged();

                    _insideRefreshGuiFields = false;

                    PerformUpdateUI();
                }
            }
        }

        private void imageTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // goes to imageTextBox_PreviewKeyDown
        }

        /// <summary>
        /// Enter commits the current value without closing the popup.
        /// </summary>
        private void imageTextBox_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
           if (e.KeyCode == Keys.Enter)
           {
                notifyEditControlValueChanged();
           }
        }

        /// <summary>
        /// Shows the undo button at once; the next DoUpdateUI hides it again if the text already
        /// equals the reset value.
        /// </summary>
        public void SetAllowReset(object resetValue)
        {
            _resetValue = resetValue;
            _allowReset = true;

            imageTextBox.Properties.Buttons.First(b => b.Kind == ButtonPredefines.Undo).Visible = true;
        }

        /// <summary>
        /// Writing the text goes through imageTextBox_EditValueChanged, so a valid reset value also
        /// updates the model and raises the committed event. A null reset value writes null text.
        /// </summary>
        private void imageTextBox_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Undo)
            {
                imageTextBox.Text = (_resetValue == null ? null : _resetValue.ToString());
            }
        }
    }


}
