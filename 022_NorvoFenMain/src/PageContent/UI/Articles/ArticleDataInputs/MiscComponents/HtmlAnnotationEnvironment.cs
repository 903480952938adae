/*
 * Supplies the HTML annotation renderer with the current skin's dialog font face and point size,
 * its dialog text and link colors, and URLs for online commands. The members are explicit
 * interface implementations, reachable only through IHtmlAnnotationEnvironment, and each read
 * queries the skin manager anew.
 */
using System.Drawing;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.RuntimeApp.AppHost;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls.HtmlAnnotations;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MiscComponents;

public class HtmlAnnotationEnvironment: IHtmlAnnotationEnvironment
{
	string IHtmlAnnotationEnvironment.FontFace => ProducerSkinManager.Instance.Common.DialogNormalControlFont.Name;

	float IHtmlAnnotationEnvironment.FontSizeInPt => ProducerSkinManager.Instance.Common.DialogNormalControlFont.SizeInPoints;

	Color IHtmlAnnotationEnvironment.TextColor =>  ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;

	Color IHtmlAnnotationEnvironment.LinkColor => ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.LinkColor;

	string IHtmlAnnotationEnvironment.GetOnlineCommandUrl(string command)
	{
		// The runtime host builds the URL, then the main host expands its common parameters.
		var url = RuntimeAppBaseHost.GetOnlineCommandUrl(command);
		url = MainHost.Instance.ExpandCommonUrlParameters(url);
		return url;
	}
}
