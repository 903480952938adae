/*
 * Deletes paragraph columns by copying the sequence to an array. When the array has items, it
 * awaits a new ParagraphColumnDeleteController with them and the optional info. The class declares
 * no constructor of its own, so it is created without arguments.
 */
using System.Threading.Tasks;
using NorvoFen.Main.ContentOperations.ParagraphColumn.Delete;
using NorvoFen.Main.PageContent.UI.ColumnView.Content;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Operations.ParagraphColumn
{

  internal sealed class ColumnViewDeleteParagraphColumnController
  {
    public async Task DeleteParagraphColumns(IEnumerable<RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core.WebParagraphColumn> paragraphColumns, ParagraphColumnDeleteInformation info = null)
    {
      var sarray = paragraphColumns.ToArray();
      if (sarray.Any())
      {
        await new ParagraphColumnDeleteController().DeleteParagraphColumnsAsync(sarray, info);
      }
    }

  }

}
