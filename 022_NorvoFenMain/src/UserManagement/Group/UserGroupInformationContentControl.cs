/*
 * Shows a user group's ID and import source GUID in two read-only labels. Initialize must supply
 * the owning edit form before FillItemToControls runs, because the labels are read from the
 * owner's UserGroup.
 */
using System.Drawing.Text;
using System.Windows.Forms;
using DevExpress.Utils.Layout;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.Tools;

namespace NorvoFen.Main.UserManagement.Group
{
    public partial class UserGroupInformationContentControl : ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase
    {
        private UserGroupEditForm _owner;

        public UserGroupInformationContentControl()
        {
            InitializeComponent();
            if (!DesignModeHelper.IsDesignMode)
            {
                // The grid setting is read only at run time, so the designer never calls into
                // configuration.
                myNormalTablePanel1.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
            }
        }

        public void Initialize(UserGroupEditForm owner)
        {
            _owner = owner;
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // The base update runs only when UuiController allows it.
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
            }
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();
            // The invariant culture keeps the ID text independent of regional settings.
            idLabel.Text = _owner.UserGroup.ID.ToString(System.Globalization.CultureInfo.InvariantCulture);
            adGuidLabel.Text = _owner.UserGroup.ImportSourceGuid.ToString();
        }
    }
}
