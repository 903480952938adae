/*
 * Shows a small dialog where the user picks one FolderScope from a caller-supplied allowed set.
 * Initialize fills the combo box and preselects a scope, and GetSelectedScope reads the choice
 * back after the dialog closes. Each selection change requests a UI update, and DoUpdateUI enables
 * OK only while a wrapped scope is selected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors.Repository;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using Zeta.VoyagerLibrary.Core.Tools.Text;


namespace NorvoFen.Main.PageContent.Articles.Styles.Storing
{
    /// <summary>
    /// Lets the combo box show a scope as the text that StringHelper.GetEnumDescription returns,
    /// not its raw enum name.
    /// </summary>
    internal sealed class FolderScopeWrapper
    {
        public FolderScopeWrapper(FolderScope value)
        {
            Value = value;
        }

        public FolderScope Value { get; }

        public override string ToString()
        {
            return StringHelper.GetEnumDescription(Value, true);
        }
    }


    public partial class SelectStoreLocationForm : ExtendedControls.Core.Skinning.CustomForm.DevExpressXtraFormBase
    {
        public SelectStoreLocationForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Entries follow the enum's declaration order, not the order of allowedScopes, and a scope
        /// listed twice in allowedScopes is added only once.
        /// </summary>
        public void Initialize(FolderScope initialScope, IEnumerable<FolderScope> allowedScopes)
        {
            var allowed = allowedScopes.ToArray();

            foreach (FolderScope value in Enum.GetValues(typeof(FolderScope)))
            {
                if (allowed.Any(s => s == value))
                {
                    folderScopeComboBox.Properties.Items.Add(new FolderScopeWrapper(value));
                }
            }

            // With no allowed scopes, nothing is selected.
            if (folderScopeComboBox.Properties.Items.Count > 0)
            {
                // Choosing the first entry first means a valid scope is still selected when
                // initialScope is not in the allowed set.
                folderScopeComboBox.SelectedIndex = 0;

                foreach (FolderScopeWrapper item in folderScopeComboBox.Properties.Items)
                {
                    if (item.Value == initialScope)
                    {
                        folderScopeComboBox.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        public FolderScope GetSelectedScope()
        {
            var wrapper = folderScopeComboBox.SelectedItem as FolderScopeWrapper;
            // Falls back to Account when nothing is selected, for example when the allowed set was
            // empty.
            return wrapper?.Value ?? FolderScope.Account;
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
                CmdOK.Enabled = folderScopeComboBox.SelectedItem is FolderScopeWrapper;
            }
        }

        void SelectStoreLocationForm_Load(object sender, EventArgs e)
        {
            CenterToParent();
        }

        void folderScopeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }
    }
}
