/*
 * Wraps a web style child category so a list shows its UI name, or a resource text when no
 * category is set.
 */
namespace NorvoFen.Main.PageContent.Articles.Styles.EditStyle
{
	internal sealed class ChildCategoryWrapper
	{
		public NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories.WebStyleChildCategory Category { get; set; }

		public override string ToString()
		{
			return this.Category == null ? NorvoFen.Main.Properties.Resources.RootCategoryWrapper_None : this.Category.UIName;
		}
	}
}
