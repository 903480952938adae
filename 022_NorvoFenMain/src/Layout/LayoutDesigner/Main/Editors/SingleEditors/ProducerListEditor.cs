/*
 * Adds no behaviour to UITypeEditorBase beyond an explicit public parameterless constructor.
 */
using JetBrains.Annotations;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors
{
	public class ProducerListEditor : UITypeEditorBase
	{
		#region Constructors
		[UsedImplicitly]
		public ProducerListEditor()
		{
		}
		#endregion
	}
}
