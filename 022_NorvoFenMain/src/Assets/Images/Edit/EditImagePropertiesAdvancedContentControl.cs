/*
 * Edits four advanced properties of the owner form's image asset: object ID, category, protection
 * flag and compression type. Initialize must run first, because FillItemToControls and
 * FillControlsToItem both go through _owner.ImageAsset. InitiallyFillLists loads the compression
 * and category choices, and FillItemToControls copies the asset's values into the controls.
 * FillControlsToItem writes the edited values back through checkSetMod, which sets
 * DidChangeSomething when a value differs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.Images;
using NorvoFen.Main.Assets.Images.AssetImages;
using NorvoFen.Main.Captions.CaptionEdit;
using NorvoFen.Main.Net.MyAppNet.CustomNetRequests;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.PageManagement;
using NorvoFen.Main.PageUpdate;
using NorvoFen.Main.Shop.PaymentMethods;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
#nullable enable

namespace NorvoFen.Main.Assets.Images.Edit
{
    public partial class EditImagePropertiesAdvancedContentControl : ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase
    {
        /// <summary>
        /// This stays null until Initialize runs, and each fill method dereferences it.
        /// </summary>
        private EditImagePropertiesForm _owner = null!;

        public EditImagePropertiesAdvancedContentControl()
        {
            this.InitializeComponent();

            // The grid setting is taken from FieldCreationImplTablePanel only at runtime, so the
            // designer view is not affected.
            if (!DesignModeHelper.IsDesignMode)
            {
                ((DevExpress.Utils.Layout.TablePanel)this.myNormalTablePanel1).ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
            }
        }

        public bool DidChangeSomething { get; private set; }

        /// <summary>
        /// This always returns nev, so callers assign the new value whatever the comparison gives;
        /// only the flag depends on it. Equal non-null values leave the flag as it was, so a single
        /// changed field keeps it true across the other calls in FillControlsToItem.
        /// </summary>
        private T checkSetMod<T>(T cur, T nev)
        {
            if (cur == null && nev == null)
            {
                this.DidChangeSomething = false;
                return nev;
            }
            else if (cur == null || nev == null)
            {
                this.DidChangeSomething = true;
                return nev;
            }
            else
            {
                if (!cur.Equals(nev))
                {
                    this.DidChangeSomething = true;
                }

                return nev;
            }
        }

        public void Initialize(EditImagePropertiesForm owner)
        {
            this._owner = owner;
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // The base update is skipped whenever the information says this control's
            // UuiController may not update now.
            if (information.CanDoUpdateUI(this.UuiController))
            {
                base.DoUpdateUI(information);
            }
        }

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();

            this.compressionTypeComboBox.FillList<ImageCompressionType>(false);
            
            // The category list holds every distinct UI category name that the project's image
            // assets use.
            this.categoryComboBox.Properties.Items.AddRange(AppHost.MainHost.Instance.Project.AssetManager.GetAllDistinctUICategoryNames(AssetType.Image).Cast<object>().ToArray());
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();

            this.objectIDTextBox.Text = this._owner.ImageAsset.ObjectID;
            this.categoryComboBox.Text = this._owner.ImageAsset.UICategoryName;
            this.protectFileCheckBox.Checked = this._owner.ImageAsset.IsNotDeletable;

            this.compressionTypeComboBox.SetValue(this._owner.ImageAsset.Compression);
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            // Trim never yields null here, so a stored null ObjectID and an empty box count as a
            // change: cur is null and nev is "", which sets DidChangeSomething.
            this._owner.ImageAsset.ObjectID = this.checkSetMod(this._owner.ImageAsset.ObjectID, this.objectIDTextBox.Text.Trim());
            this._owner.ImageAsset.UICategoryName = this.checkSetMod(this._owner.ImageAsset.UICategoryName, this.categoryComboBox.Text.Trim());
            this._owner.ImageAsset.IsNotDeletable = this.checkSetMod(this._owner.ImageAsset.IsNotDeletable, this.protectFileCheckBox.Checked);

            // When no compression is selected, GetValueOrDefault writes the enum's default value.
            this._owner.ImageAsset.Compression = this.checkSetMod(this._owner.ImageAsset.Compression, this.compressionTypeComboBox.GetValue<ImageCompressionType>().GetValueOrDefault());
        }
    }
}
