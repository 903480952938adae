/*
 * Provides the advanced settings page of an article style editor: it copies values between its
 * controls and the owner form's `_styleWorkingCopy`, and shows an info icon with an HTML tooltip
 * for the selected editor type. `Initialize` must run before the fill methods, because they all
 * read `_owner`. `InitiallyFillLists` must fill the combo before `FillItemToControls` selects an
 * entry. Whenever the icon is hidden or shown, the memo above it grows or shrinks by the same
 * amount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.PageContent.Articles.Styles.EditStyleField;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;

namespace NorvoFen.Main.PageContent.Articles.Styles.EditStyle;

public partial class ArticleStyleEditAdvancedContentControl : DevExpressXtraUserControlBase
{
    /// <summary>
    /// Set only by `Initialize`; every fill method reads or writes the working copy through it.
    /// </summary>
    private ArticleStyleEditForm _owner;
    private MyToolTipController _toolTipController;

    /// <summary>
    /// Height the memo gains when the icon hides. With the designer layout, the icon bottom is
    /// 418+16=434 and the memo bottom is 232+181=413, so the value is 21.
    /// </summary>
    private int _delta;

    public ArticleStyleEditAdvancedContentControl()
    {
        InitializeComponent();

        if (!DesignModeHelper.IsDesignMode)
        {
            // `Tag` records whether the icon is currently shown; `checkSetInfoToolTip` unboxes it
            // as bool and resizes the memo only when this state flips.
            defaultsInfoPictureBox.Tag = true;
        }
    }

    public void Initialize(ArticleStyleEditForm owner)
    {
        _owner = owner;

        _toolTipController = ArticleStyleFieldEditForm.CreateToolTipController();

        // Measured here, once the designer layout is in place, before any hide or show changes
        // either control.
        _delta = defaultsInfoPictureBox.Bottom - defaultsMemoEdit.Bottom;

        string infos = _owner._styleWorkingCopy.PageItemMetaInfoInternalInformation;
        // Shows the working copy's stored information text until a combo selection replaces it.
        checkSetInfoToolTip(infos);
    }

    // ReSharper disable once RedundantOverriddenMember
    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);
        }
    }

    /// <summary>
    /// Empty or whitespace text hides the icon. Other text shows it and rebuilds the tooltip on
    /// every call. Because of the `Tag` check, repeated calls with the same emptiness never resize
    /// the memo twice.
    /// </summary>
    private void checkSetInfoToolTip(string infos)
    {
        if (string.IsNullOrWhiteSpace(infos))
        {
            if ((bool)defaultsInfoPictureBox.Tag)
            {
                defaultsInfoPictureBox.Visible = false;
                defaultsInfoPictureBox.Tag = false;
                defaultsMemoEdit.Height += _delta;
            }
        }
        else
        {
            if (!(bool)defaultsInfoPictureBox.Tag)
            {
                defaultsMemoEdit.Height -= _delta;
                defaultsInfoPictureBox.Visible = true;
                defaultsInfoPictureBox.Tag = true;
            }

            var superToolTip = new SuperToolTip { AllowHtmlText = DefaultBoolean.True };
            superToolTip.Items.Add(new ToolTipItem { AllowHtmlText = DefaultBoolean.True, Text = infos });
            // Before `Initialize` the controller is null, so only the visibility and size change.
            _toolTipController?.SetSuperTip(defaultsInfoPictureBox, superToolTip);
        }
    }

    public override void InitiallyFillLists()
    {
        base.InitiallyFillLists();

        // One wrapper per enum value, sorted ordinally by display text, so the list order follows
        // the text and not the enum order.
        List<MetaInfoWrapper> wrapperList = (from ArticleEditorType value in Enum.GetValues(typeof(ArticleEditorType)) select new MetaInfoWrapper(value)).ToList();
        wrapperList.Sort((x, y) => string.Compare(x.ToString(), y.ToString(), StringComparison.Ordinal));
        metaInfoComboBox.Properties.Items.AddRange(wrapperList);
    }

    public override void FillItemToControls()
    {
        base.FillItemToControls();

        includeInRssFeedByDefaultCheckBox.Checked = _owner._styleWorkingCopy.IncludeArticleInRssFeed;
        canEntailCheckBox.Checked = _owner._styleWorkingCopy.CanEntail;
        isInlineEditingStyleCheckEdit.Checked = _owner._styleWorkingCopy.IsExplicitInlineEditingStyle;
        defaultViewTextName.Text = _owner._styleWorkingCopy.DefaultItemTemplateName;
        defaultsMemoEdit.Text = _owner._styleWorkingCopy.RawDefaults;
        // Selecting the first entry first leaves a valid selection when no wrapper matches
        // `EditorType`. `FillControlsToItem` casts `SelectedItem` without a check.
        metaInfoComboBox.SelectedIndex = 0;

        foreach (MetaInfoWrapper wrapper in metaInfoComboBox.Properties.Items)
        {
            var val = wrapper.Value;

            if (val == _owner._styleWorkingCopy.EditorType)
            {
                metaInfoComboBox.SelectedItem = wrapper;
                break;
            }
        }

        includeInSiteSearchIndexCheckEdit.Checked = _owner._styleWorkingCopy.IncludeInSearchIndex;
        alwaysBuildPageCheckEdit.Checked = _owner._styleWorkingCopy.AlwaysBuildPage;
        showCssInputFieldsCheckEdit.Checked = _owner._styleWorkingCopy.ShowCssInputFields;
    }

    public override void FillControlsToItem()
    {
        base.FillControlsToItem();

        // Text fields are stored trimmed; checkboxes are copied as-is.
        _owner._styleWorkingCopy.RawDefaults = defaultsMemoEdit.Text.Trim();
        _owner._styleWorkingCopy.IncludeArticleInRssFeed = includeInRssFeedByDefaultCheckBox.Checked;
        _owner._styleWorkingCopy.CanEntail = canEntailCheckBox.Checked;
        _owner._styleWorkingCopy.IsExplicitInlineEditingStyle = isInlineEditingStyleCheckEdit.Checked;
        _owner._styleWorkingCopy.DefaultItemTemplateName = defaultViewTextName.Text.Trim();
        _owner._styleWorkingCopy.EditorType = ((MetaInfoWrapper)metaInfoComboBox.SelectedItem).Value;
        _owner._styleWorkingCopy.IncludeInSearchIndex = includeInSiteSearchIndexCheckEdit.Checked;
        _owner._styleWorkingCopy.AlwaysBuildPage = alwaysBuildPageCheckEdit.Checked;
        _owner._styleWorkingCopy.ShowCssInputFields = showCssInputFieldsCheckEdit.Checked;
    }


    private void metaInfoComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        // `SelectedIndex` is -1 when nothing is selected; the range check keeps the cast and
        // lookup from running then.
        if (metaInfoComboBox.SelectedIndex >= 0 &&
            metaInfoComboBox.SelectedIndex < metaInfoComboBox.Properties.Items.Count)
        {
            var attrs = ArticleEditorTypeDetailsAttribute.Get(((MetaInfoWrapper)metaInfoComboBox.SelectedItem).Value);
            checkSetInfoToolTip(attrs.InternalInformation);
        }
    }

    public void NotifyPostLoad()
    {
        // Re-syncs the icon and tooltip with the current selection after loading; the handler
        // ignores both arguments.
        metaInfoComboBox_SelectedIndexChanged(null, null);
    }
}
