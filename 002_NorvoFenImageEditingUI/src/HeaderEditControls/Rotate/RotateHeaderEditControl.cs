/*
 * Lets the user pick a rotation from a row of text tabs and previews it on the canvas, committing
 * it only on Apply. Initialize builds the tabs once, then selects the tab that matches the degrees
 * already stored for this operation type. Each selection change re-renders the image through
 * doChange with Replace. Apply re-renders with Store. Both paths replay the stored operations on
 * the original image and add this rotation at the end.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ImageEditing.Core.ImageOperations;
using NorvoFen.ImageEditing.Core.Store;
using NorvoFen.ImageEditing.UI.HeaderContainers;
using NorvoFen.ImageEditing.UI.HeaderEditControls.Base;

namespace NorvoFen.ImageEditing.UI.HeaderEditControls.Rotate
{
    public class RotateHeaderEditControl : ExtendedControls.Core.Specialized.ImageEditor.TextSelection.TextTabsImageEditingControl, IBaseHeaderEditControl
    {
        /// <summary>
        /// Created on the first ExecuteDelayedFunction call and reused for every call after that.
        /// </summary>
        private HeaderEditBaseProvider _baseProvider;
        /// <summary>
        /// Guards createControls so the tabs are built at most once, even if Initialize runs again.
        /// </summary>
        private bool _controlsCreated;
        /// <summary>
        /// While true, selection changes do not start a render; this is set only while the tabs are
        /// being built.
        /// </summary>
        private bool _ignoreChecked;

        private System.ComponentModel.IContainer components;

        public RotateHeaderEditControl()
        {
            InitializeComponent();
        }

        public void Initialize(HeaderEditInitialInformation information)
        {
            // Must be set before any selection change, because doChange reads the controller and
            // operation from it.
            InitialInformation = information;

            checkCreateControls();

            var information2 = information.UIController.StoreController.FindInformation(
                information.UIImageOperation.UnderlyingImageOperation.GetType());

            // With no stored information for this operation type the control falls back to 0
            // degrees, which checkControl then matches or turns into index 0.
            var value = information2 == null
                ? 0
                : RotateImageOperation.ReadDegrees(information2);
            checkControl(value);
        }

        public void Apply()
        {
            doChange(ImageOperationApplyStoreBehaviour.Store);
        }

        public Control MyselfControl
        {
            get { return this; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HeaderEditInitialInformation InitialInformation { get; private set; }

        public void Detach()
        {
        }

        public void ExecuteDelayedFunction(DelayedFunctionDelegate function)
        {
            if (_baseProvider == null)
            {
                _baseProvider = new HeaderEditBaseProvider();
            }
            _baseProvider.ExecuteDelayedFunction(function);
        }

        /// <summary>
        /// Reads the degrees and the original image before the work starts. The first delegate
        /// replays all stored operations on that original and appends this rotation, so the result
        /// never stacks on an earlier preview. The second delegate publishes the image only if the
        /// first produced one.
        /// </summary>
        private void doChange(ImageOperationApplyStoreBehaviour storeOperation)
        {
            Image newWorkingCopyImage = null;
            var degrees = getDegrees();
            var originalImage = InitialInformation.UIController.CanvasControl.GetOriginalImage();
            using (InitialInformation.UIController.HeaderControl.GetUIProgressDelay(
                       delegate
                       {
                           var operation = (RotateImageOperation)InitialInformation.UIImageOperation.UnderlyingImageOperation;
                           newWorkingCopyImage = InitialInformation.UIController.StoreController.ReplayStoredImageOperations(
                               originalImage,
                               InitialInformation.UIController.Parameters.UseEmbeddedColorManagement,
                               new AdditionalActionToPerform
                               {
                                   Operation = operation,
                                   Action = image => operation.Rotate(image, degrees, storeOperation)
                               });
                       },
                       delegate
                       {
                           if (newWorkingCopyImage != null)
                           {
                               InitialInformation.UIController.SetImages(newWorkingCopyImage, null);
                               InitialInformation.UIController.NotifySomethingChanged();
                               // Refits the view, because the rotated image can have different
                               // dimensions.
                               InitialInformation.UIController.ZoomToFitWindow();
                           }
                       }))
            {
            }
        }

        private void checkCreateControls()
        {
            if (!_controlsCreated)
            {
                _controlsCreated = true;
                createControls();
            }
        }
        
        private void createControls()
        {
            _ignoreChecked = true;
            // Each tab carries its RotateInfo in Tag; checkControl and getDegrees read it back
            // from there, and index 0 starts selected.
            base.Initialize((from ratio in RotateImageOperation.GetRotateInfos()
                select new ExtendedControls.Core.Specialized.TextTabs.TextTabElement
                {
                    Tag = ratio,
                    Text = ratio.Name
                }).ToArray(), 0);
            _ignoreChecked = false;
        }

        /// <summary>
        /// Selects the first tab whose Degrees equals the value. If none matches, for example a
        /// stored value with no tab of its own, it selects index 0.
        /// </summary>
        private void checkControl(int degrees)
        {
            for (var i = 0;i<ElementCount;i++)
            {
                if (((RotateImageOperation.RotateInfo) GetElementAt(i).Tag).Degrees==degrees)
                {
                    SelectedIndex = i;
                    return;
                }
            }
            SelectedIndex = 0;
        }

        private int getDegrees()
        {
            return ((RotateImageOperation.RotateInfo) GetSelectedElement().Tag).Degrees;
        }

        protected override void OnSelectedIndexChanged(EventArgs args)
        {
            base.OnSelectedIndexChanged(args);

            // An index below zero means nothing is selected, and getDegrees would have no element
            // to read.
            if (SelectedIndex >= 0)
            {
                handleChecked();
            }
        }

        private void handleChecked()
        {
            if (!_ignoreChecked)
            {
                doChange(ImageOperationApplyStoreBehaviour.Replace);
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

        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // RotateHeaderEditControl
            // 
            this.Name = "RotateHeaderEditControl";
            this.Size = new System.Drawing.Size(431, 149);
            this.ResumeLayout(false);

        }
    }
}
