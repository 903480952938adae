/*
 * A column settings panel that renders only DisplaySettingsCoreContent, handing on its Id, the
 * Column setting type and its key lists.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.MainMaui.Components.Display.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Styles.Interfaces;

namespace NorvoFen.Main.MainMaui.Components.Display.Types
{
	public class DisplaySettingsColumn : DisplaySettingsBaseComponent
	{
		#region Inject

		[Inject]
		private MainFormContext Context { get; set; } = default!;

		#endregion

		/// <summary>
		/// Passed on as AllowedSettingKeys. The forbidden list below is empty, so only this list
		/// limits the keys for a column.
		/// </summary>
		private string[] allowedSettingKeys = ["width-unit", "width", "bgcolor", "fontcolor", "linkcolor", "align-self", "clearLeft", "CssClass", "InlineCss", "animate"];
		private string[] forbiddenSettingKeys = [];

		/// <summary>
		/// The sidebar sets this from its columnId, which is nonzero whenever this panel is
		/// rendered.
		/// </summary>
		[Parameter]
		public int Id
		{
			get;
			set;
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<DisplaySettingsCoreContent>(0);
			builder.AddComponentParameter(1, "Id", Id);
			builder.AddComponentParameter(2, "DisplaySettingType", DisplaySettingType.Column);
			builder.AddComponentParameter(3, "AllowedSettingKeys", allowedSettingKeys);
			builder.AddComponentParameter(4, "ForbiddenSettingKeys", forbiddenSettingKeys);
			builder.CloseComponent();
		}
	}
}
