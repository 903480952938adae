/*
 * Wraps a web style root category so a list shows its UI name, or a resource text when no category
 * is set.
 */
namespace NorvoFen.Main.PageContent.Articles.Styles.EditStyle
{
	internal sealed class RootCategoryWrapper
	{
		public NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories.WebStyleRootCategory Category { get; set; }

		public override string ToString()
		{
			return this.Category == null ? NorvoFen.Main.Properties.Resources.RootCategoryWrapper_None : this.Category.UIName;
		}
	}
}
