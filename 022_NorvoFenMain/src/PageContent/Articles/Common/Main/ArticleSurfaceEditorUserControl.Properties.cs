/*
 * Hidden, runtime-only settings for the article surface editor. It holds a connection flag that
 * the main partial sets in Connect, a label-hiding switch and an optional info-text color mode
 * that control creation reads.
 */
using System.ComponentModel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.PageContent.Articles.Common.Main
{
    partial class ArticleSurfaceEditorUserControl
    {
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasEverConnected { get; private set; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HideLabels { private get; set; }

        /// <summary>
        /// Control creation can read the label-hiding switch only through this member, because the
        /// property's own getter is private.
        /// </summary>
        bool Creation.IControlsCreationHost.WantHideLabels => HideLabels;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MySimpleSvgPictureColorMode? InfoTextColorMode { get; set; }
    }
}
