/*
 * Shows one AreaArticleListUserControl per area of the selected page's template, laid out side by
 * side as equal-width columns. SetSelectionInfo is the entry point: while the control is hidden it
 * only stores the value, and OnVisibleChanged applies it later. Applying a Page selection adds or
 * refills one list per template area, removes lists whose area is gone, sorts them, and then
 * resizes the columns and raises AllFilled. A cached "selected" list, set lazily by selectedPanel
 * and cleared whenever that list is removed, is the target that command routing passes on to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

using MoreLinq;

using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core;

using Zeta.VoyagerLibrary.Core.Tools.Text;

using NorvoFen.Main.App;

using NorvoFen.Main.Main.RightAreaSection.General;

using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.RuntimeBase.Images;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.RuntimeBase.Collections;
using ZetaShortPaths;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.Main.PageContent.ColumnView.Implementation
{
    public class CombinedAreaListsUserControl : DevExpressXtraUserControlBase, IUICommandRoutingTarget, IElementInMainWindowTab
    {
        /// <summary>
        /// Emptied at the start of every selection that is actually applied, before the lists are
        /// rebuilt.
        /// </summary>
        internal MemoryStreamSvgImageHolderCollection ImageHolders { get; } = new MemoryStreamSvgImageHolderCollection();
        /// <summary>
        /// Holds the latest selection that arrived while the control was hidden; a newer call
        /// overwrites it, and a null value simply leaves nothing pending.
        /// </summary>
        private ExtendedPageTreeSelectionInformation _postPonedValue;
        private IContainer components;

        public CombinedAreaListsUserControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Returns null in design mode and throws when the control is not visible; otherwise it can
        /// still be null if no area list exists.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AreaArticleListUserControl AreaArticleList
        {
            get
            {
                if (DesignModeHelper.IsDesignMode) return null;
                if (!this.Visible)
                {
                    throw new ZpMainException("You are trying to access a main area page tab control, but no area page tab control is currently visible.");
                }
                return this.selectedPanel as AreaArticleListUserControl;
            }
        }

        /// <summary>
        /// Read from the current skin on every access, so a skin change shows up at the next read.
        /// </summary>
        private static Color myColor
        {
            get { return ProducerSkinManager.Instance.CurrentSkin.MainFormTreeListAppearanceInfos.F8ListHeaderBorderColor; }
        }

        public override Color BackColor
        {
            get
            {
                return myColor;
            }
            // The assigned value is ignored; the base colour is always set to the skin colour.
            set
            {
                base.BackColor = myColor;
            }
        }

        public bool IsVisible
        {
            get { return this.Visible && this.selectedPanel != null; }
        }

        /// <summary>
        /// Any stops at the first list whose SelectElementByID returns true; if no list finds the
        /// element, the exception message names the type and the ID.
        /// </summary>
        internal void SelectElementByID(GotoSelectInfo gotoSelectInfo)
        {
            if (!this.Controls.OfType<AreaArticleListUserControl>().Any(a => a.SelectElementByID(gotoSelectInfo)))
            {
                throw new Exception(gotoSelectInfo.Type.GetEnumDescription(true) + " mit ID " + gotoSelectInfo.ID + " wurde nicht gefunden.");
            }
        }

        /// <summary>
        /// The first read caches the list that holds focus, or else the first area list, and later
        /// reads return that cached list until it is removed.
        /// </summary>
        private Control selectedPanel
        {
            get
            {
                // The focus pass runs first, so a list holding focus wins over plain child order;
                // when there are no area lists, nothing is cached and the next read searches
                // again.
                if (_selectedPanel == null)
                {
                    // suche nach Fokus:
                    foreach (Control panel in this.Controls)
                    {
                        AreaArticleListUserControl area = panel as AreaArticleListUserControl;
                        if (area != null && panel.ContainsFocus)
                        {
                            _selectedPanel = area;
                            return area;
                        }
                    }
                    // ansonsten zeige das erste area an!
                    foreach (Control panel in this.Controls)
                    {
                        AreaArticleListUserControl area = panel as AreaArticleListUserControl;
                        if (area != null)
                        {
                            _selectedPanel = area;
                            return area;
                        }
                    }
                    return null;
                }
                return _selectedPanel;
            }
        }

        bool IUICommandRoutingTarget.IsCommandRoutingActive
        {
            get { return true; }
        }

        /// <summary>
        /// isEnabled is never changed; the result only keeps routing going and names the cached
        /// list as the next target. It reads the field, not selectedPanel, so no target is
        /// suggested until something has read selectedPanel.
        /// </summary>
        UICommandResultInformation IUICommandRoutingTarget.CheckCommandEnabled(
            ref bool isEnabled, UICommand command, UICommandArgs args)
        {
            var result = new UICommandResultInformation()
            {
                CommandResult = UICommandResult.ContinueRouting
            };
            if (_selectedPanel != null)
            {
                result.ContinueTargetSuggestion = (IUICommandRoutingTarget)_selectedPanel;
            }
            return result;
        }

        /// <summary>
        /// Executes nothing itself; like CheckCommandEnabled, it hands routing on to the cached
        /// list when one is set.
        /// </summary>
        UICommandResultInformation IUICommandRoutingTarget.ExecuteCommand(UICommand command, UICommandArgs args)
        {
            var result = new UICommandResultInformation()
            {
                CommandResult = UICommandResult.ContinueRouting
            };
            if (_selectedPanel != null)
            {
                result.ContinueTargetSuggestion = (IUICommandRoutingTarget)_selectedPanel;
            }
            return result;
        }

        Control IUICommandRoutingTarget.ObservableControl
        {
            get { return this; }
        }

        /// <summary>
        /// Returns -1 when the value was only stored because the control is hidden; otherwise it
        /// returns the resulting child control count.
        /// </summary>
        public int SetSelectionInfo(ExtendedPageTreeSelectionInformation value)
        {
            return this.doSetSelectionInfo(value, true);
        }

        /// <summary>
        /// Raised after every applied selection, including None and ProjectFolder, but not for
        /// stored selections or when the switch throws.
        /// </summary>
        public event EventHandler AllFilled;

        private int doSetSelectionInfo(ExtendedPageTreeSelectionInformation value, bool postPoneIfPossible)
        {
            if (postPoneIfPossible && !this.Visible)
            {
                _postPonedValue = value;
                return -1;
            }

            this.ImageHolders.Clear();

            // A null value gives a null mode, which matches no case and reaches the default
            // branch, so it throws ArgumentOutOfRangeException.
            switch (value?.SelectionMode)
            {
                case TreeSelectionMode.None:
                    break;
                case TreeSelectionMode.Page:
                    WebPage page = value.Page;
                    // The returned info can be null; checkEnsureAreaTabsVisible then leaves the
                    // existing lists unchanged.
                    var infos = PageTemplateFileManager.GetPageTemplateInfo(page);
                    this.checkEnsureAreaTabsVisible(page, infos);
                    break;
                case TreeSelectionMode.ProjectFolder:
                    this.removeAllAreaTabs();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            this.resizeControls();

            this.AllFilled?.Invoke(this, EventArgs.Empty);
            // Counts every child control, not only area lists.
            return this.Controls.Count;
        }

        /// <summary>
        /// The stored value is applied before the base handler runs, so listeners of VisibleChanged
        /// already see the rebuilt lists.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            this.checkDoApplyPostPoned();
            base.OnVisibleChanged(e);
        }

        private void checkDoApplyPostPoned()
        {
            if (_postPonedValue != null)
            {
                // The field is cleared before applying, so a visibility change raised during the
                // rebuild cannot apply the same value again. Postponing is turned off, so the
                // value is applied even if the control is still hidden.
                var p = _postPonedValue;
                _postPonedValue = null;
                this.doSetSelectionInfo(p, false);
            }
        }

        /// <summary>
        /// Only empties each list's content; the lists themselves stay in place.
        /// </summary>
        public void Clear()
        {
            this.Controls.OfType<AreaArticleListUserControl>().ForEach(
                delegate(AreaArticleListUserControl control)
                {
                    control.Clear();
                });
        }


        private void checkEnsureAreaTabsVisible(
            WebPage page, PageTemplateInfo infos)
        {
            // The pauser is disposed on every exit, including the early return for a template
            // without areas.
            using (var redrawPauser = new ControlRedrawPauser(this, true))
            {
                // Only an info with an empty area array removes everything. With AreaInfos null,
                // "null <= 0" is false, and the later removal test is also false, so existing
                // lists stay.
                if (infos != null && infos.AreaInfos?.Length <= 0)
                {
                    this.removeAllAreaTabs();
                    return;
                }

                if (infos?.AreaInfos != null)
                {
                    foreach (var areaInfo in infos.AreaInfos)
                    {
                        this.checkAddAreaList(page, areaInfo);
                    }
                }

                // remove ex the ones not in use anymore
                var removeList = new List<Control>();
                foreach (Control contr in this.Controls)
                {
                    var tag = contr.Tag;
                    var ai = tag as PageTemplateAreaInfo;
                    if (ai != null && infos != null)
                    {
                        if (infos.AreaInfos?.All(i => i.Name != ai.Name) == true)
                        {
                            removeList.Add(contr);
                        }
                    }
                }
                if (removeList.Count > 0)
                {
                    foreach (var control in removeList)
                    {
                        // Clearing the cache keeps selectedPanel from returning a disposed
                        // control; its next read chooses a list again.
                        if (control == this._selectedPanel)
                        {
                            this._selectedPanel = null;
                        }
                        this.Controls.Remove(control);
                        control.Dispose();
                    }
                }

                this.sortAreaTabs();
            }
            /* end pauser */
        }

        /// <summary>
        /// Sorts a copy and then moves children so that child order follows area order.
        /// resizeControls places columns left to right by child index, so this order is the visible
        /// column order.
        /// </summary>
        private void sortAreaTabs()
        {
            var list = new Control[this.Controls.Count];
            this.Controls.CopyTo(list, 0);

            var controlList = new List<Control>(list);
            // Controls tagged with area info come first, ordered by their CompareTo; untagged
            // controls go last. List.Sort is unstable, so untagged controls keep no fixed order
            // among themselves.
            controlList.Sort(delegate(Control x, Control y)
                {
                    var ax = x.Tag as PageTemplateAreaInfo;
                    var ay = y.Tag as PageTemplateAreaInfo;
                    if (ax == null)
                    {
                        if (ay == null) return 0;
                        else return 1;
                    }
                    else if (ay == null)
                    {
                        return -1;
                    }
                    else
                    {
                        return ax.CompareTo(ay);
                    }
                });

            for (var i = 0; i < controlList.Count; i++)
            {
                // SetChildIndex is only called when the index differs, which avoids needless
                // reordering.
                if (this.Controls.GetChildIndex(controlList[i]) != i)
                {
                    this.Controls.SetChildIndex(controlList[i], i);
                }
            }
        }

        /// <summary>
        /// The Tag holds the PageTemplateAreaInfo; the removal, sorting and clearing code uses it
        /// to recognise area lists. A matching list, found by name ignoring case, is refilled in
        /// place, and that path returns without resizing.
        /// </summary>
        private void checkAddAreaList(WebPage page, PageTemplateAreaInfo areaInfo)
        {
            foreach (Control control in this.Controls)
            {
                var areaInfoExists = control.Tag as PageTemplateAreaInfo;
                if (areaInfoExists != null)
                {
                    var uc = control as AreaArticleListUserControl;
                    if (uc != null && areaInfoExists.Name.EqualsNoCase(areaInfo.Name))
                    {
                        uc.Refill(areaInfo, page, null, false);
                        return;
                    }
                }
            }

            this.startUpdate();
            try
            {
                var areaUc = new AreaArticleListUserControl();
                areaUc.Tag = areaInfo;
                areaUc.SetHeaderText(areaInfo.UserReadableName);
                try
                {
                    areaUc.SuspendLayout();
                    // Docking is off because resizeControls positions and sizes every column by
                    // hand.
                    areaUc.Dock = DockStyle.None;
                    areaUc.TabIndex = 1;
                    this.Controls.Add(areaUc);
                    areaUc.Refill(areaInfo, page, null, false);
                }
                finally
                {
                    areaUc.ResumeLayout(false);
                }
            }
            finally
            {
                // Runs in finally, so a list already added is laid out even if Refill throws.
                this.resizeControls();
                this.endUpdate();
            }
        }

        private void startUpdate()
        {
            this.SuspendLayout();
        }

        private void endUpdate()
        {
            // true forces a layout pass for changes made while layout was suspended.
            this.ResumeLayout(true);
        }

        /// <summary>
        /// Only children tagged with PageTemplateAreaInfo are removed; other children stay. The
        /// list is materialised first, so Controls is not changed during enumeration.
        /// </summary>
        private void removeAllAreaTabs()
        {
            var removeList = this.Controls.Cast<Control>()
                .Where(c => c.Tag is PageTemplateAreaInfo).ToList();
            removeList.ForEach(r =>
            {
                if (r == this._selectedPanel)
                {
                    this._selectedPanel = null;
                }
                this.Controls.Remove(r);
                r.Dispose();
            });
        }

        /// <summary>
        /// Null means no list has been chosen yet, or the chosen one was removed.
        /// </summary>
        private Control _selectedPanel;

        private void combinedAreaListsUserControl_SizeChanged(object sender, EventArgs e)
        {
            this.resizeControls();
        }


        /// <summary>
        /// Splits the width into equal columns with a 1-pixel gap between neighbours and gives the
        /// rounding remainder to the last column. For example, with Width 156, no padding and 3
        /// children: (156-2)/3 = 51.33, truncated to 51. The lefts are 0, 52 and 104, and the last
        /// right edge is 155, so the last column widens to 52.
        /// </summary>
        private void resizeControls()
        {
            var count = this.Controls.Count;
            if (count > 0)
            {
                var childWidth = (int)((this.Width - this.Padding.Horizontal - (count - 1)) / (double)count);
                var loc = this.Padding.Left;

                for (int i = 0; i < count; i++)
                {
                    var control = this.Controls[i];
                    control.Left = loc;
                    control.Width = childWidth;
                    control.Top = this.Padding.Top;
                    control.Height = this.Height - this.Padding.Vertical;
                    loc += control.Width + 1;
                }

                var last = this.Controls[count - 1];
                if (last.Right < this.Width)
                {
                    var diff = this.Width - last.Right;
                    last.Width += diff;
                }
            }
        }
 
        #region Implementation of IElementInMainWindowTab

        /// <summary>
        /// Calls the two-argument Refill on every area list each time this tab becomes the active
        /// one.
        /// </summary>
        void IElementInMainWindowTab.NotifyAfterTabSwitchedToMe()
        {
            this.Controls.OfType<AreaArticleListUserControl>().ForEach(
                delegate(AreaArticleListUserControl control)
                {
                    control.Refill(null, true);
                });
        }

        #endregion

        /// <summary>
        /// One entry per area list, in the current child order, which after sorting matches the
        /// area order.
        /// </summary>
        public IList<object> GetStateJson()
        {
            var itemsJson = new List<object>();
            this.Controls.OfType<AreaArticleListUserControl>().ForEach(
                control => itemsJson.Add(control.GetStateJson()));
            return itemsJson;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Subscribing to SizeChanged here is what keeps the columns fitted when the control is
        /// resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Margin = new Padding(0);
            this.Name = "CombinedAreaListsUserControl";
            this.Size = new Size(156, 224);
            this.SizeChanged += new EventHandler(this.combinedAreaListsUserControl_SizeChanged);
            this.ResumeLayout(false);
        }
    }
}
