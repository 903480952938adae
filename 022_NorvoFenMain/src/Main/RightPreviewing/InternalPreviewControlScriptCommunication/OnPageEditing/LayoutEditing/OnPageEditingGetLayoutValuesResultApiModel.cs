using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Layouts.UiModels.LayoutUiModelValues;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication.OnPageEditing.LayoutEditing
{
	internal sealed class OnPageEditingGetLayoutValuesResultApiModel
	{
		/// <summary>
		/// Placeholder answer; it carries no layout values, only this integer.
		/// </summary>
		public int Todo
		{
			get;
			set;
		}
	}
}
