// Stand-in for members of the DevExpress WinForms utilities that 022 (the main program) uses:
// link clicks of HTML-formatted labels, an image collection's stored images, key shortcuts of editor buttons, the appearances the designer writes, and the collection base
// of the table panel's rows and columns.

using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>A key combination that triggers a button.</summary>
    public class KeyShortcut
    {
        public static readonly KeyShortcut Empty = new();

        public KeyShortcut() : this(Keys.None) { }
        public KeyShortcut(Keys key) { Key = key; }

        public Keys Key { get; }
        public bool IsExist => Key != Keys.None;

        public override string ToString() => IsExist ? new KeysConverter().ConvertToString(Key) : string.Empty;
    }

    /// <summary>The images of an image collection as the forms designer stores them in its resources.</summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
        public ImageCollectionStreamer(IEnumerable<System.Drawing.Image> images) => Images = images.ToList();
        public List<System.Drawing.Image> Images { get; }
    }

    public partial class ImageCollection
    {
        /// <summary>The collection's images, read from and written to the designer's resources.</summary>
        public ImageCollectionStreamer ImageStream
        {
            get => new(Images);
            set
            {
                Images.Clear();
                if (value != null) Images.AddRange(value.Images);
            }
        }
    }

    /// <summary>A click on a link of HTML-formatted text.</summary>
    public class HyperlinkClickEventArgs : EventArgs
    {
        public string Link { get; set; }
        public string Text { get; set; }
        public MouseEventArgs MouseArgs { get; set; }
    }

    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);

    /// <summary>Where a tooltip points.</summary>
    public enum ToolTipAnchor { Default, Object, Cursor }

    /// <summary>An appearance the forms designer writes into its code.</summary>
    public class SerializableAppearanceObject : AppearanceObject
    {
    }
}

namespace DevExpress.Utils.Base
{
    /// <summary>A collection that takes several items at once.</summary>
    public class XtraCollection<T> : Collection<T>
    {
        public void AddRange(T[] items)
        {
            foreach (var item in items) Add(item);
        }
    }
}
