/*
 * Holds a read-only reference to the area article list passed in at construction.
 */
using NorvoFen.Main.Main.RightAreaSection.Combined;

namespace NorvoFen.Main.Main.RightAreaSection.Operations.Article
{
	internal sealed class AreaListMoveArticleUpDownController
	{
		private readonly AreaArticleListUserControl _owner;

		public AreaListMoveArticleUpDownController(AreaArticleListUserControl owner)
		{
			_owner = owner;
		}

		public void MoveSelectedItemBy(int by)
		{
			
		}
	}
}
