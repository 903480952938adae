/*
 * Shows a drop-down of shop legal entities and keeps one or more bound editor controls in step
 * with it, so each control edits the text stored for whichever entity is selected. ConnectWith
 * supplies the bindings and fills the list, and OnLoad picks the starting entity and hooks each
 * control's value changes to per-entity modified flags. On each selection change, the text typed
 * for the previous entity is written back into its slot, and the newly selected entity's text is
 * loaded into the control. Every other switch control in the same walled-garden container is then
 * moved to the same entity. The Get…TextGroup methods flush the current control text before
 * returning the stored texts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MoreLinq;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm.Traversing;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor.Helper;
using NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor.UsageBinding;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.MultiLanguage;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;
using ZetaShortPaths;

#nullable enable
namespace NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor
{
    [System.ComponentModel.Designer(typeof(MyButtonCustomerDesigner))]
    public class LegalEntitySwitchControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Set once the list has been filled and never reset; until then, selection changes are
        /// ignored by the event handler.
        /// </summary>
        private bool _filled;
        /// <summary>
        /// Set at the end of OnLoad; before that, the Update… flush methods copy nothing.
        /// </summary>
        private bool _wasLoaded;
        /// <summary>
        /// True only while doFillList adds items, so OnSelectedIndexChanged skips any selection
        /// change raised meanwhile.
        /// </summary>
        private bool _inLoad;
        private bool _ignoreChange = false;
        /// <summary>
        /// Entity whose text slot receives the control's content on the next switch; compared
        /// against the new selection to detect a real change.
        /// </summary>
        ShopLegalEntityViewModel? _previouslySelectedLegalEntity;
        /// <summary>
        /// Static, so it is shared by every instance: a control loaded later starts on the entity
        /// last chosen in any instance. Zero means nothing has been chosen yet, and OnLoad then
        /// falls back to the default entity.
        /// </summary>
        static int _previousLegalEntityId;
        /// <summary>
        /// One entry per ConnectBindingInformation, added in ConnectWith.
        /// </summary>
        private readonly List<UsageBinderInfo> _usageBinders = new ();

        public LegalEntitySwitchControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the fill, load and selection logic directly on every switch in the group, this one
        /// included, so their controls are populated without user interaction. A combo with items
        /// but no selection is first set to item 0.
        /// </summary>
        public void SimulateSelectedIndexChanged()
        {
            foreach (var ctrl in InternalDropDowns)
            {
                ctrl.EnsureFilled();
                ctrl.OnLoad(EventArgs.Empty);
                // Falls noch kein Element selektiert ist, erstes Element auswählen
                if (ctrl._comboBox.SelectedIndex < 0 && ctrl._comboBox.Properties.Items.Count > 0)
                {
                    ctrl._comboBox.SelectedIndex = 0;
                }
                ctrl.SwitchBaseControl_SelectedIndexChanged(ctrl, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The handler is async void, so exceptions cannot reach the caller; they are caught here
        /// and passed to MainHost. Changes raised before the list is filled are dropped.
        /// </summary>
        private async void SwitchBaseControl_SelectedIndexChanged(object? sender, EventArgs e)
        {
            try
            {
                if (!_filled)
                {
                    return;
                }
                
                await OnSelectedIndexChanged();
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        /// <summary>
        /// Creates a binder for each binding, fills the list and returns this so the call can be
        /// chained after construction.
        /// </summary>
        public LegalEntitySwitchControl ConnectWith(ConnectInformation info)
        {
            Info = info;
            Info.BindingInformation.ForEach(i =>
            {
                _usageBinders.Add(new UsageBinderInfo { Binder = UsageBinderFactory.Create(i.BindedControl), Info = i });
            });

            EnsureFilled();
            return this;
        }

        /// <summary>
        /// In the designer the list stays empty because no ShopContext is used there.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (!DesignModeHelper.IsDesignMode)
            {
                EnsureFilled();
            }
        }

        private ConnectInformation? Info { get; set; }

        /// <summary>
        /// Fills only once and only after ConnectWith has set Info. If called from OnCreateControl
        /// earlier, it does nothing, and OnLoad or ConnectWith fills later.
        /// </summary>
        private void EnsureFilled()
        {
            if (!_filled && Info != null)
            {
                _filled = true;
                _inLoad = true;
                doFillList();
                _inLoad = false;
            }
        }

        /// <summary>
        /// Info! holds because EnsureFilled calls this only when Info is set. Each view model is
        /// wrapped with Info.DisplayKind, and SelectedLegalEntity later unwraps it.
        /// </summary>
        private void doFillList()
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                var entities = new ShopLegalEntityController(MainHost.Instance.ShopContext).GetAll()
                    .Select(l => l.ToViewModel(MainHost.Instance.ShopContext))
                    .Select(l => new EntityWrapper(l, Info!.DisplayKind));

                _comboBox.Properties.Items.AddRange(entities.Cast<object>().ToArray());
            }
        }

        /// <summary>
        /// Returns true when any binding has an empty text for the default entity. If the default
        /// is selected, its live text is in the controls, so they are read directly; otherwise the
        /// stored default slot is read. Example: two binders with "abc" and "" give true. With no
        /// binders, the result is false.
        /// </summary>
        public async Task<bool> GetIsDefaultEmpty()
        {
            var ctx = MainHost.Instance.ShopContext;
            var def = new ShopLegalEntityController(ctx).GetDefaultEntity();

            if (SelectedLegalEntity?.Model != null && SelectedLegalEntity.Model.ToViewModel(ctx).Equals(def.ToViewModel(ctx)))
            {
                foreach (var binder in _usageBinders)
                {
                    // WantAsync-Griff: benutze GetTextAsync
                    if (binder.Binder?.WantAsync == true)
                    {
                        var text = await binder.Binder.GetTextAsync();
                        if (!string.IsNullOrWhiteSpace(text))
                        {
                            continue;
                        }

                        return true; // leer
                    }

                    // Controls use IsNullOrWhiteSpace, so "  " counts as empty here, while the
                    // stored-slot branch below uses IsNullOrEmpty and treats "  " as filled.
                    if (string.IsNullOrWhiteSpace(binder.Binder?.GetText()))
                    {
                        return true; // leer
                    }
                }

                return false; // nicht leer
            }
            else
            {
                return _usageBinders.Any(b => string.IsNullOrEmpty(b.Info?.BindedText?[b.Info.Code(def)]?.Text));
            }
        }

        /// <summary>
        /// Works like GetIsDefaultEmpty but only checks bindings whose Key matches key via
        /// EqualsNoCase. If no binding matches, it returns false.
        /// </summary>
        public async Task<bool> IsEmptyForKey(string key)
        {
            var ctx = MainHost.Instance.ShopContext;
            var def = new ShopLegalEntityController(ctx).GetDefaultEntity();

            if (SelectedLegalEntity?.Model != null && SelectedLegalEntity.Model.ToViewModel(ctx).Equals(def.ToViewModel(ctx)))
            {
                foreach (var binder in _usageBinders)
                {
                    if (binder.Binder?.WantAsync == true)
                    {
                        if (binder.Info.Key.EqualsNoCase(key) && string.IsNullOrWhiteSpace(await binder.Binder.GetTextAsync()))
                        {
                            return true; // leer
                        }

                        continue;
                    }

                    if (binder.Info.Key.EqualsNoCase(key))
                    {
                        if (string.IsNullOrWhiteSpace(binder.Binder?.GetText()))
                        {
                            return true; // leer
                        }
                    }
                }
                return false; // nicht leer
            }
            else
            {
                return _usageBinders.Any(b => b.Info.Key.EqualsNoCase(key) && string.IsNullOrEmpty(b.Info?.BindedText?[b.Info.Code(def)]?.Text));
            }
        }

        /// <summary>
        /// Order matters: the control text must be saved into the previous entity's slot before
        /// SetText overwrites it with the new entity's text. _previouslySelectedLegalEntity is
        /// updated only after all binders are done.
        /// </summary>
        private async Task OnSelectedIndexChanged()
        {
            if (!_inLoad && !DesignModeHelper.IsDesignMode)
            {
                foreach (var ub in _usageBinders)
                {
                    var info = ub.Info;
                    if (info != null && info.BindedControl != null && info.BindedText != null)
                    {
                        // Example: after editing under entity A and switching to B, flag[A] is
                        // true, so the control text goes into A's slot and flag[A] is reset.
                        // Without the edit, A's stored text stays untouched.
                        if (_previouslySelectedLegalEntity != null && !_previouslySelectedLegalEntity.Equals(SelectedLegalEntity))
                        {
                            if (wantIgnoreModifyCheck(ub) || (ub.ModifiedFlag[_previouslySelectedLegalEntity] != null && (bool)ub.ModifiedFlag[_previouslySelectedLegalEntity]!))
                            {
                                var b = ub.Info.BindedText[ub.Info.Code(_previouslySelectedLegalEntity)];
                                string? txt = ub.Binder.WantAsync ? await ub.Binder.GetTextAsync() : ub.Binder.GetText();
                                b.Text = txt;
                            }
                            ub.ModifiedFlag[_previouslySelectedLegalEntity] = false;
                        }

                        _ignoreChange = true;
                        try
                        {
                                // The null-forgiving operator assumes an item is selected whenever
                                // this runs.
                                var newBindedText = ub.Info.BindedText[ub.Info.Code(SelectedLegalEntity!)].Text;
                            if (ub.Binder?.WantAsync == true)
                            {
                                    await ub.Binder.SetTextAsync(newBindedText);
                            }
                            else
                            {
                                ub.Binder?.SetText(newBindedText);
                            }
                        }
                        finally
                        {
                            _ignoreChange = false;
                        }
                    }
                }

                // Moving the other switches raises their own SelectedIndexChanged, so each of them
                // also saves and reloads its own controls.
                NotifyOthersSelectedIndexChanged();

                _previouslySelectedLegalEntity = SelectedLegalEntity;
                // Remembered statically so the next control to load opens on this entity.
                _previousLegalEntityId = SelectedLegalEntity?.Model?.Id ?? 0;

                Info?.OnSelectedLegalEntityChanged?.Invoke();

                RealSelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Either the connection-wide flag or the binder's own flag forces a write-back even when
        /// no edit was recorded.
        /// </summary>
        bool wantIgnoreModifyCheck(UsageBinderInfo b)
        {
            return Info!.IgnoreModifyCheck || b.Binder.IgnoreModifyCheck;
        }

        public event EventHandler? RealSelectedIndexChanged;

        /// <summary>
        /// With allControls, texts are gathered from every switch in the group, this one included.
        /// Each switch flushes its current control text first.
        /// </summary>
        public async Task<MultiLanguageTextGroup> GetBindedTextGroupAsync(bool allControls = true)
        {
            if (allControls)
            {
                var texts = await InternalDropDowns.SelectManyAsync(async d =>
                {
                    var result = await d.GetBindedTextAsync();
                    return result;
                });
                return MultiLanguageTextGroup.Create(texts);
            }

            return MultiLanguageTextGroup.Create(await GetBindedTextAsync());
        }

        public MultiLanguageTextGroup GetBindedTextGroup(bool allControls = true)
        {
            if (!allControls)
            {
                return MultiLanguageTextGroup.Create(GetBindedText());
            }

            return MultiLanguageTextGroup.Create(InternalDropDowns.SelectMany(d => d.GetBindedText()));
        }

        /// <summary>
        /// The synchronous flush only calls GetText, so binders that want async reading trigger a
        /// warning.
        /// </summary>
        private IEnumerable<MultiLanguageText> GetBindedText()
        {
            if (_usageBinders.Any(b => b.Binder?.WantAsync == true))
            {
                LogAndTraceHelper.LogWarn("Anstatt methode 'GetBindedText' sollte 'GetBindedTextAsync' async aufgerufen werden.");
            }

            UpdateBindedTextSynchronously();
            return _usageBinders.Select(b => b.Info.BindedText);
        }

        /// <summary>
        /// Copies the visible text into the selected entity's slot when it was modified or the
        /// check is ignored, then clears that entity's flag. Texts already stored for other
        /// entities are left unchanged.
        /// </summary>
        private void UpdateBindedTextSynchronously()
        {
            if (!DesignModeHelper.IsDesignMode && _wasLoaded)
            {
                foreach (var ub in _usageBinders)
                {
                    var info = ub.Info;
                    if (info != null && info.BindedControl != null && info.BindedText != null && SelectedLegalEntity != null)
                    {
                        if (wantIgnoreModifyCheck(ub) || (ub.ModifiedFlag[SelectedLegalEntity] != null && (bool)ub.ModifiedFlag[SelectedLegalEntity]!))
                        {
                            ub.Info.BindedText[ub.Info.Code(SelectedLegalEntity)].Text = ub.Binder.GetText();
                        }

                        ub.ModifiedFlag[SelectedLegalEntity] = false;
                    }
                }
            }
        }

        private async Task<IEnumerable<MultiLanguageText>> GetBindedTextAsync()
        {
            await UpdateBindedText();
            return _usageBinders.Select(b => b.Info.BindedText);
        }

        /// <summary>
        /// Async counterpart of UpdateBindedTextSynchronously; it uses GetTextAsync for binders
        /// that want it.
        /// </summary>
        private async Task UpdateBindedText()
        {
            if (!DesignModeHelper.IsDesignMode && _wasLoaded)
            {
                foreach (var ub in _usageBinders)
                {
                    var info = ub.Info;
                    if (info != null && info.BindedControl != null && info.BindedText != null && SelectedLegalEntity != null)
                    {
                        if (wantIgnoreModifyCheck(ub) || (ub.ModifiedFlag[SelectedLegalEntity] != null && (bool)ub.ModifiedFlag[SelectedLegalEntity]!))
                        {
                            var b = ub.Info.BindedText[ub.Info.Code(SelectedLegalEntity)];
                            string? txt = ub.Binder.WantAsync ? await ub.Binder.GetTextAsync() : ub.Binder.GetText();
                            b.Text = txt;
                        }

                        ub.ModifiedFlag[SelectedLegalEntity] = false;
                    }
                }
            }
        }

        /// <summary>
        /// Null in the designer or when no item is selected.
        /// </summary>
        public ShopLegalEntityViewModel? SelectedLegalEntity
        {
            get
            {
                if (!DesignModeHelper.IsDesignMode)
                {
                    return (_comboBox.SelectedItem as EntityWrapper)?.Model;
                }

                return null;
            }
        }

        /// <summary>
        /// Climbs from Parent to the nearest ILegalEntityCumulationWalledGarden, or to the topmost
        /// parent, then walks down collecting every switch. Nested walled gardens are skipped as
        /// whole subtrees. Example: in garden A holding switch1, switch2 and garden B with switch3,
        /// switch1 gets switch1 and switch2. Without a Parent, the result is empty.
        /// </summary>
        private IEnumerable<LegalEntitySwitchControl> InternalDropDowns
        {
            get
            {
                Control? outerMostContainer = Parent;
                while (outerMostContainer?.Parent != null && outerMostContainer is not ILegalEntityCumulationWalledGarden)
                {
                    outerMostContainer = outerMostContainer.Parent;
                }
                var result = new List<LegalEntitySwitchControl>();
                outerMostContainer?.Traverse(info =>
                {
                    // The root itself may be a walled garden, so it is exempted from the skip
                    // rule.
                    if (info.Control == outerMostContainer || info.Control is not ILegalEntityCumulationWalledGarden)
                    {
                        if (info.Control is LegalEntitySwitchControl ctrl)
                        {
                            result.Add(ctrl);
                        }
                    }
                    else
                    {
                        // Skips the nested garden's children and continues with its next sibling.
                        info.TreeTraversalContinueType = ControlTraversalContinueType.TraverseNextSilbling;
                    }
                });
                return result;
            }
        }

        /// <summary>
        /// Only other switches are moved, and only when this control has a selection.
        /// </summary>
        private void NotifyOthersSelectedIndexChanged()
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                foreach (var ctrl in InternalDropDowns)
                {
                    if (ctrl != this)
                    {
                        if (SelectedLegalEntity != null)
                            ctrl!.switchToLegalEntity(SelectedLegalEntity);
                    }
                }
            }
        }

        /// <summary>
        /// Selects the item whose wrapped Model equals lang, using the view model's Equals rather
        /// than reference identity.
        /// </summary>
        private void switchToLegalEntity(ShopLegalEntityViewModel lang)
        {
            _comboBox.SelectedIndex = _comboBox.Properties.Items.IndexOf(_comboBox.Properties.Items.Cast<EntityWrapper>().FirstOrDefault(wrapper => lang.Equals(wrapper.Model))!);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!DesignModeHelper.IsDesignMode)
            {
                EnsureFilled();
                // The starting entity is the default one, unless an earlier selection left a
                // nonzero static id.
                var defaultEntity = new ShopLegalEntityController(MainHost.Instance.ShopContext).GetDefaultEntity().ToViewModel(MainHost.Instance.ShopContext);
                if (_previousLegalEntityId > 0)
                {
                    defaultEntity = new ShopLegalEntityController(MainHost.Instance.ShopContext).GetLegalEntityById(_previousLegalEntityId).ToViewModel(MainHost.Instance.ShopContext);
                }
                _comboBox.SelectedIndex = _comboBox.Properties.Items.IndexOf(_comboBox.Properties.Items.Cast<EntityWrapper>().FirstOrDefault(v => defaultEntity.Equals(v.Model))!);
                // IndexOf gives -1 when no wrapper matches, so the first item is used instead.
                if (_comboBox.SelectedIndex < 0)
                {
                    _comboBox.SelectedIndex = 0;
                }

                // Recorded so the first user switch writes the control text back into this
                // entity's slot.
                _previouslySelectedLegalEntity = SelectedLegalEntity;

                _usageBinders.ForEach(b =>
                {
                    if (b.Info?.BindedControl != null)
                    {
                        // Every edit marks the currently selected entity as modified, so only
                        // edited entities are written back on switch or flush.
                        b.Binder?.BindToValueChanges((a, c) =>
                        {
                            if (SelectedLegalEntity != null)
                            {
                                b.ModifiedFlag[SelectedLegalEntity] = true;
                            }

                            Info?.OnEditValueChanged?.Invoke();
                            TextHasChanged?.Invoke(this, EventArgs.Empty);
                        });
                    }
                });
                _wasLoaded = true;
            }
        }

        public event EventHandler? TextHasChanged;

        /// <summary>
        /// Empties each bound control and also clears the stored text for every entity, not just
        /// the selected one.
        /// </summary>
        public async Task ClearAll()
        {
            foreach (var ub in _usageBinders)
            {
                if (ub.Binder?.WantAsync ?? false)
                {
                    await ub.Binder.SetTextAsync(null);
                }
                else
                {
                    ub.Binder?.SetText(null);
                }
                ub.Info?.BindedText?.Items.ForEach(i => i.Text = null);
            }
        }

     protected override void Dispose(bool disposing)
      {
          if (disposing && components != null)
          {
              components.Dispose();
          }
          base.Dispose(disposing);
      }

      #region Component Designer generated code
      private System.ComponentModel.IContainer components;
      private MyComboBoxEdit _comboBox;
      /// <summary>
      /// Holds one binding with its binder. ModifiedFlag maps entity view models to bool via
      /// Equals; its indexer returns null for an entity never flagged, and the callers treat that
      /// as unmodified.
      /// </summary>
      private sealed class UsageBinderInfo
      {
          public ConnectBindingInformation? Info { get; init; }
          public IUsageBinder? Binder { get; init; }
          public readonly ListDictionary ModifiedFlag = new ();
      }

      /// <summary>
      /// Builds the combo box with a non-editable text field, docks it at the top and wires its
      /// SelectedIndexChanged to the handler that drives all text switching.
      /// </summary>
      private void InitializeComponent()
      {
            _comboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(_comboBox.Properties)).BeginInit();
            SuspendLayout();
            // 
            // _comboBox
            // 
            _comboBox.DisplayMember = null;
            _comboBox.Dock = System.Windows.Forms.DockStyle.Top;
            _comboBox.Location = new System.Drawing.Point(0, 0);
            _comboBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            _comboBox.MaxWidth = 0;
            _comboBox.MinWidth = 0;
            _comboBox.Name = "_comboBox";
            _comboBox.Properties.AllowFocused = false;
            _comboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            _comboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            _comboBox.Properties.Appearance.Options.UseFont = true;
            _comboBox.Properties.Appearance.Options.UseForeColor = true;
            _comboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            _comboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            _comboBox.Properties.AutoHeight = false;
            _comboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            _comboBox.Properties.DropDownRows = 20;
            _comboBox.Properties.NullValuePrompt = null;
            _comboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValuePrompt | DevExpress.XtraEditors.ShowNullValuePromptOptions.OnEmptyEditor | DevExpress.XtraEditors.ShowNullValuePromptOptions.OnFocus;
            _comboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            _comboBox.Size = new System.Drawing.Size(45, 30);
            _comboBox.TabIndex = 0;
            _comboBox.SelectedIndexChanged += SwitchBaseControl_SelectedIndexChanged;
            // 
            // LegalEntitySwitchControl
            // 
            Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(_comboBox);
            Margin = new System.Windows.Forms.Padding(0);
            MaximumSize = new System.Drawing.Size(3584, 26);
            MinimumSize = new System.Drawing.Size(26, 26);
            Name = "LegalEntitySwitchControl";
            Size = new System.Drawing.Size(45, 26);
            ((System.ComponentModel.ISupportInitialize)(_comboBox.Properties)).EndInit();
            ResumeLayout(false);
      }
      #endregion
    }
}
