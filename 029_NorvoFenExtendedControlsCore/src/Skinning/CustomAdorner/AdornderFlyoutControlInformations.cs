/*
 * Describes one set of guide flyouts for MyAdornerUIManager: the owner form, an optional
 * container, the persisted key and limits for automatic showing, and one entry per guide target.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomAdorner
{
    public sealed class AdornderFlyoutControlSetInformation
    {
        public Form OwnerForm { get; set; }
        public IContainer Container { get; set; }
        public bool AutoShowOnFirstAppearance { get; set; } = true;
        public int FirstShowCount { get; set; } = 2;
        public string UniqueKey { get; set; }
        public bool AlwayShow { get; set; }

        public AdornderFlyoutControlOneItemInformation[] Items { get; set; }
    }

    public sealed class AdornderFlyoutControlOneItemInformation
    {
        public Control AssociatedControl { get; set; }
        /// <summary>
        /// Used only when AssociatedControl is null, and then both location and size must have
        /// values.
        /// </summary>
        public Point? AssociatedLocation { get; set; }
        public Size? AssociatedSize { get; set; }
        public Func<MyAdornderGuidFlyoutUserControlBase> FlyoutContentControlCreator { get; set; }
        /// <summary>
        /// Filled lazily from FlyoutContentControlCreator and reused on later selections.
        /// </summary>
        internal MyAdornderGuidFlyoutUserControlBase FlyoutContentControl { get; set; }
    }
}
