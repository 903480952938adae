/*
 * Renders a status note saying that the element being edited is linked, so changes affect all
 * elements linked to it. The message depends on AttachedType (container, row, column or article),
 * and nothing is rendered when IsSymlinkOrTargetArticle is false.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.PageContent.UI.Symlink;

public sealed class SymlinkInfoComponent : RalvenorComponentBase
{
	[Parameter]
	public SymlinkInfoElementType AttachedType { get; set; } = SymlinkInfoElementType.Article;

	[Parameter]
	public bool IsSymlinkOrTargetArticle { get; set; }

	private string InfoText
	{
		get
		{
			string text;

			switch (AttachedType)
			{
				case SymlinkInfoElementType.Container:

					text = "Verknüpfter Container. Änderungen wirken sich auf alle anderen damit verknüpften Container aus";

					break;

				case SymlinkInfoElementType.Paragraph:

					text = "Verknüpfte Reihe. Änderungen wirken sich auf alle anderen damit verknüpften Reihen aus";

					break;

				case SymlinkInfoElementType.Column:

					text = "Verknüpfte Spalte. Änderungen wirken sich auf alle anderen damit verknüpften Spalten aus";

					break;

				case SymlinkInfoElementType.Article:

					text = "Verknüpfter Artikel. Änderungen wirken sich auf alle anderen damit verknüpften Artikel aus";

					break;

				default:
					// Any enum value other than the four handled ones throws here, during
					// rendering.
					throw new ArgumentOutOfRangeException();
			}

			return text;
		}
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// InfoText is read only inside this branch, so an unhandled AttachedType throws only when
		// this flag is true.
		if (IsSymlinkOrTargetArticle)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "zp-symlink-info");
			builder.AddAttribute(2, "role", "status");
			builder.AddAttribute(3, "b-0lcvwmyvmf");
			builder.AddContent(4, InfoText);
			builder.CloseElement();
		}
	}
}
