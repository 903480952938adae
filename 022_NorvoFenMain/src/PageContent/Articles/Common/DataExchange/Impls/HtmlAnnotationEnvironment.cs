/*
 * Supplies HTML annotations with the dialog font, text colour and link colour of the current skin,
 * and builds online command URLs. Every getter reads the skin manager's singleton at the moment it
 * is called, so a skin switch shows on the next read. The URL is built by the runtime host and
 * then expanded with the main host's common parameters.
 */
using System.Drawing;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.RuntimeApp.AppHost;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls.HtmlAnnotations;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange.Impls
{
    public class HtmlAnnotationEnvironment : IHtmlAnnotationEnvironment
    {
        string IHtmlAnnotationEnvironment.FontFace
        {
            get
            {
                return ProducerSkinManager.Instance.Common.DialogNormalControlFont.Name;
            }
        }

        float IHtmlAnnotationEnvironment.FontSizeInPt
        {
            get
            {
                return ProducerSkinManager.Instance.Common.DialogNormalControlFont.SizeInPoints;
            }
        }

        Color IHtmlAnnotationEnvironment.TextColor
        {
            get
            {
                return ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
            }
        }

        Color IHtmlAnnotationEnvironment.LinkColor
        {
            get
            {
                return ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.LinkColor;
            }
        }

        /// <summary>
        /// The runtime host builds the command URL first, and the main host's
        /// ExpandCommonUrlParameters then adds its common parameters to that URL.
        /// </summary>
        string IHtmlAnnotationEnvironment.GetOnlineCommandUrl(string command)
        {
            var uri = RuntimeAppBaseHost.GetOnlineCommandUrl(command);
            uri = NorvoFen.Main.AppHost.MainHost.Instance.ExpandCommonUrlParameters(uri);

            return uri;
        }   
    }
}
