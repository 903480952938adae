/*
 * A panel docked to the top that hosts a single MyAlbumListBoxControl, filling it beneath an
 * 18-pixel top padding in the skin's album-list back color. The child is created lazily, and only
 * when the panel has no controls yet. Creation happens either on handle creation outside design
 * mode or on the first read of EffectiveListBox. EffectiveListBox returns the first child control,
 * so that control must be the list box.
 */
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.AlbumList
{
    /// <summary>
    /// Album list box control with top padding
    /// </summary>
    public class MyAlbumListBoxWithPaddingControl: Panel, ISupportInitialize
    {
        /// <summary>
        /// Default ctor
        /// </summary>
        public MyAlbumListBoxWithPaddingControl()
        {
            var padding = new Padding(0, 18, 0, 0);
            // Padding is written through base because the hidden Padding setter below keeps the
            // current value and ignores the argument.
            base.Padding = padding;
            this.Padding =  padding;
            BackColor = ProducerSkinManager.Instance.CurrentSkin.AlbumListAppearanceInfo.BackColor;
            Dock = DockStyle.Top;
        }
        
        /// <inheritdoc />
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!DesignModeHelper.IsDesignMode)
            {
                checkCreateChild();

            }
        }

        private void checkCreateChild()
        {
            // The empty check keeps repeated calls from adding a second list box.
            if (Controls.Count <= 0)
            {
                this.SuspendLayout();
                var child = new MyAlbumListBoxControl();
                this.Controls.Add(child);
                child.Dock = DockStyle.Fill;
                // Passing false resumes layout without forcing an immediate layout pass; the
                // docked child is laid out on the next pass.
                this.ResumeLayout(false);
            }
        }

        /// <summary>
        /// Gets the effective listbox control instance
        /// </summary>
        public MyAlbumListBoxControl EffectiveListBox
        {
            get
            {
                // Reading this property creates the child on demand, even before the handle
                // exists.
                checkCreateChild();
                return (MyAlbumListBoxControl)(Controls.Count == 0 ? null : Controls[0]);
            }
        }

        /// <inheritdoc />
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            get => ProducerSkinManager.Instance.CurrentSkin.AlbumListAppearanceInfo.BackColor;
            set => base.BackColor = ProducerSkinManager.Instance.CurrentSkin.AlbumListAppearanceInfo.BackColor;
        }

        /// <inheritdoc />
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Padding Padding
        {
            get => base.Padding;
            // Assignments leave the padding unchanged, so the 18-pixel top padding set in the
            // constructor stays.
            set => base.Padding = base.Padding;
        }

        /// <inheritdoc />
        public void BeginInit()
        {
        }

        /// <inheritdoc />
        public void EndInit()
        {
        }
    }
}
