/*
 * Holds what every row calculator shares: line metrics derived from the skin's regular font,
 * background and text colours from the current skin, and the first-child excerpt text. Subclasses
 * call CalculateDrawingValuesCore at the start of drawing to fill focus, selection, background,
 * text colours and pens into their result object. They then override what they need and lay out
 * text using LineHeight, Distance and the padding values. Metrics are cached per instance on first
 * use, and the even background colour is cached once in a static field for all calculators.
 */
namespace NorvoFen.Main.PageContent.ColumnView.Implementation.CoreList
{
    using System.Drawing;

    using DevExpress.XtraTreeList;

    using NorvoFen.ExtendedControls.Core.Skinning;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;
    using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
    using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
    using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

    internal abstract class ActualBaseCalculator
    {
        /// <summary>
        /// Padding, in pixels, around the symlink or target icon placed after a row title.
        /// </summary>
        protected const int GhostImagePaddingLeftOfImage = 2;
        protected const int GhostImagePaddingRightOfImage = 3;
        protected const int GhostImagePaddingTopOfImage = 2;

        private int _lineHeight;
        private int _distance;
        
        private int _paddingLeft;
        private int _paddingTop;

        protected ActualBaseCalculator(IActualCalculatorOwner owner)
        {
            Owner = owner;
        }

        protected IActualCalculatorOwner Owner { get; }

        public abstract int RowHeight { get; }

        public abstract bool Draw(CustomDrawNodeCellEventArgs e, AreaSingleListItem item);

        /// <summary>
        /// When item is null nothing is set, and the result keeps its default values. With
        /// alternating rows off, every row gets the odd background; otherwise odd indexes get the
        /// odd colour and even indexes the blended even colour. A focused selection then replaces
        /// the text and background with the skin's selected-item colours. The frame and separator
        /// pens are set for every item.
        /// </summary>
        protected void CalculateDrawingValuesCore(CalculatedArticleDrawingValuesCoreSimple result, AreaSingleListItem item, bool allowAlternatingRows)
        {
            if (item != null)
            {
                result.IsFocused = Owner.Tree.Focused;
                result.IsSelected = item.OwningNode.Selected;

                if (!allowAlternatingRows || item.OwningNode.GetIndex() % 2 != 0)
                {
                    result.BackgroundColor = OddBackgroundColor;
                    result.BackgroundBrush = OddBackgroundBrush;
                }
                else
                {
                    result.BackgroundColor = EvenBackgroundColor;
                    result.BackgroundBrush = EvenBackgroundBrush;
                }

                var mda = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos;
                if (result != null && result.IsFocused && result.IsSelected)
                {
                    result.TextColor = mda.SelectedItemTextColor;
                    result.SecondaryTextColor = mda.SelectedItemTextColor;
                    result.BackgroundColor = mda.SelectedItemBackgroundColor;
                    result.BackgroundBrush = ProducerSkinManager.Instance.GetUntranslatedBrush(mda.SelectedItemBackgroundColor);
                }
                else
                {
                    result.TextColor = mda.DialogElementTextColor;
                    result.SecondaryTextColor = mda.DisabledTextColor;
                }

                result.FramePen = ProducerSkinManager.Instance.GetUntranslatedPen(mda.SelectedItemBackgroundColor, 1F);
                result.SeparatorLinePen = ProducerSkinManager.Instance.GetUntranslatedPen(mda.DialogBackgroundColor, 1F);
            }
        }

        protected static Color OddBackgroundColor => ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogInputElementBackgroundColor;
        protected static Brush OddBackgroundBrush => ProducerSkinManager.Instance.GetUntranslatedBrush(ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogInputElementBackgroundColor);

        private static Color _evenBackgroundColor = Color.Empty;
        protected static Color EvenBackgroundColor
        {
            get
            {
                // Computed on first access and kept in a static field, so every calculator uses
                // the colour from the skin that was current at that moment.
                if (_evenBackgroundColor == Color.Empty)
                {
                    var par = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos;
                    var startColor = par.DialogBackgroundColor;
                    var destinationColor = par.DialogInputElementBackgroundColor;
                    // Moves two thirds of the way from the dialog background toward the input
                    // background, in either direction; e.g. R from 30 toward 60 gives 50, and
                    // from 60 toward 30 gives about 40.
                    var red = startColor.R + (int)((destinationColor.R - startColor.R) * (2D / 3D));
                    var green = startColor.G + (int)((destinationColor.G - startColor.G) * (2D / 3D));
                    var blue = startColor.B + (int)((destinationColor.B - startColor.B) * (2D / 3D));

                    _evenBackgroundColor = Color.FromArgb(red, green, blue);
                }

                return _evenBackgroundColor;
            }
        }

        protected static Brush EvenBackgroundBrush => ProducerSkinManager.Instance.GetUntranslatedBrush(EvenBackgroundColor);

        protected Font RegularFont => ProducerSkinManager.Instance.Common.DialogNormalControlFont;
        protected Font BoldFont => ProducerSkinManager.Instance.Common.DialogNormalControlBoldFont;
        protected Font ItalicFont => ProducerSkinManager.Instance.Common.DialogNormalControlItalicFont;

        /// <summary>
        /// Each metric is computed on first use and cached per instance. With a font height of 16,
        /// Distance is 8 and each padding is 4.
        /// </summary>
        protected int LineHeight => _lineHeight > 0 ? _lineHeight : (_lineHeight = RegularFont.Height);
        protected int Distance => _distance > 0 ? _distance : (_distance = LineHeight / 2);
        
        protected int ContentPaddingLeft => _paddingLeft > 0 ? _paddingLeft : (_paddingLeft = LineHeight / 4);
        protected int ContentPaddingTop => _paddingTop > 0 ? _paddingTop : (_paddingTop = LineHeight / 4);

        protected int ContentPaddingRight => ContentPaddingLeft;
        protected int ContentPaddingBottom => ContentPaddingTop;

        /// <summary>
        /// Returns null when there is no first child article. Otherwise it returns the child's
        /// trimmed name, or its trimmed excerpt when the name is blank. When both are blank it
        /// falls back to the item's entity ID.
        /// </summary>
        protected static string CalculateExcerpt(AreaSingleListItem item)
        {
            if (item.FirstChildArticle == null)
            {
                return null;
            }

            var name = item.FirstChildArticle.Name?.Trim();
            if (!string.IsNullOrEmpty(name))
            {
                return name;
            }

            var excerpt = item.FirstChildArticle.Excerpt?.Trim();
            if (!string.IsNullOrEmpty(excerpt))
            {
                return excerpt;
            }

            return item.Entity.ID.ToString();
        }
    }
}
