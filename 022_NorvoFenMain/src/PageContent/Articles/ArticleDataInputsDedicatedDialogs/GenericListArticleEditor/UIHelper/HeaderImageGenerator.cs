/*
 * Renders the thumbnail bitmap for one list entry, sized by CombinedTopSelectionSelectionControl
 * for the owner control. The article style's configuration names a content field, and that field's
 * value is looked up in localValues. An image object ID is drawn as the image's medium file,
 * scaled to fill the bitmap. Plain text is drawn centred and shortened. Every other case, such as
 * no configured field, an empty value, a missing image or file path, or a non-image object ID,
 * falls back to drawing the 1-based entry number. The returned bitmap belongs to the caller.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.BaseImaging;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.Frontend;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.GenericListArticleEditor.BusinessLogic;
using NorvoFen.RuntimeBase.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using static NorvoFen.ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager;
using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.GenericListArticleEditor.UIHelper
{
    internal static class HeaderImageGenerator
    {
        /// <summary>
        /// Text is cut with First to this length before drawing, and
        /// StringTrimming.EllipsisCharacter also trims anything that still overflows the area.
        /// </summary>
        private const int MaxCharsInTitle = 30;

        public static Image CreateImage(Control owner, WebArticle article, int index, StringObjectDictionary localValues)
        {
            var config = ConfigurationSettingsController.Read(article.GetStyle());
            string contentFieldName =  config?.HeaderElementContentFieldName;

            var size = CombinedTopSelectionSelectionControl.GetContentImageDimensions(owner);

            // Only the Graphics object is disposed here; the bitmap itself is returned undisposed.
            Bitmap bitmap = new Bitmap(size.Width, size.Height);

            using (Graphics g = Graphics.FromImage(bitmap))
            {
                bool useDefault = false;

                if (string.IsNullOrEmpty(contentFieldName))
                {
                    useDefault = true;
                }
                else
                {
                    object data = localValues[contentFieldName];
                    // A null field value becomes null text and so leads to the default number.
                    string text = data?.ToString();

                    if (string.IsNullOrEmpty(text))
                    {
                        useDefault = true;
                    }
                    else
                    {
                        if (text.StartsWith("oid://image/"))
                        {
                            var img = MainHost.Instance.Project.AssetManager.GetImageAssetByObjectID(text);
  
                            if (img == null)
                            {
                                useDefault = true;
                            }
                            else
                            {
                                // False when the image has no project.
                                var useColorManagement = img.WebProject?.SettingsImages.LoadImagesWithColorProfile ?? false;
 
                                // The medium file version is loaded. If no path is returned, the
                                // default thumbnail is drawn.
                                var filePath = img.GetFilePath(NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.ImageFileVersion1.Medium);
                                if (string.IsNullOrEmpty(filePath))
                                {
                                    useDefault = true;
                                }
                                else
                                {
                                    // The loaded source image is disposed right after drawing, and
                                    // its pixels remain in the bitmap.
                                    using (var image = new ZetaImagingLoaderSaver().LoadImage(new FileInfo(filePath), useColorManagement))
                                    {
                                        ImageDrawHelper.DrawImageProportionallyCoverAll(g, size, image, useColorManagement);
                                    }
                                }
                            }
                        }
                        else if (text.StartsWith("oid://"))
                        {
                            // Object IDs that are not images have no preview, so the entry number
                            // is shown instead.
                            useDefault = true;
                        }
                        else
                        {
                            g.Clear(ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.TextBoxAppearanceInfos.DialogTextBoxBackgroundColor);

                            RectangleF area = new RectangleF(0, 0, size.Width, size.Height);
                            // For example, a 45-character title is shortened to 30 characters and
                            // then centred both horizontally and vertically.
                            g.DrawString(text.Trim().First(MaxCharsInTitle, true), ProducerSkinManager.Instance.Common.DialogNormalControlFont, ProducerSkinManager.Instance.GetUntranslatedBrush(ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor), area, new StringFormat() { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter });
                        }
                    }
                }

                // For example, index 0 draws "1." and index 4 draws "5.", in the large dialog font
                // on the text box background color.
                if (useDefault)
                {
                    g.Clear(ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.TextBoxAppearanceInfos.DialogTextBoxBackgroundColor);

                    RectangleF area = new RectangleF(0, 0, size.Width, size.Height);
                    g.DrawString($"{index+1}.", ProducerSkinManager.Instance.Common.DialogLargeControlFont, ProducerSkinManager.Instance.GetUntranslatedBrush(ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor), area, new StringFormat() { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Center });
                }

                // Returning inside the using block still disposes the Graphics before the caller
                // receives the bitmap.
                return bitmap;
            }
        }
    }
}
