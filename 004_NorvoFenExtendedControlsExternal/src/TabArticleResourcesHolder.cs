/*
 * Supplies the four Rahmen images of the light set through the base holder's overrides, one for
 * each pairing of selected or unselected with normal or hover state. Each image is loaded from the
 * resource class on first read and cached in its own field, so later reads return the same
 * instance.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;
using NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles;

namespace NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesHolders;

public sealed class TabArticleResourcesHolder : TabArticleResourcesHolderBase
{
   /// <summary>
   /// Each of these fields stays null until its property is first read, and the attributes tell
   /// nullable analysis that this state is expected.
   /// </summary>
   [AllowNull, MaybeNull]
   private Image rahmenSelektiert;

   [AllowNull, MaybeNull]
   private Image rahmenSelektiertHover;

   [AllowNull, MaybeNull]
   private Image rahmenUnselektiert;

   [AllowNull, MaybeNull]
   private Image rahmenUnselektiertHover;

   public override System.Drawing.Image RahmenSelektiert => rahmenSelektiert ??= TabArticleResources.tab_article_selection_filter_rahmen_selektiert;
   public override System.Drawing.Image RahmenSelektiertHover => rahmenSelektiertHover ??= TabArticleResources.tab_article_selection_filter_rahmen_selektiert_hover;
   public override System.Drawing.Image RahmenUnselektiert => rahmenUnselektiert ??= TabArticleResources.tab_article_selection_filter_rahmen_unselektiert;
   public override System.Drawing.Image RahmenUnselektiertHover => rahmenUnselektiertHover ??= TabArticleResources.tab_article_selection_filter_rahmen_unselektiert_hover;
}
