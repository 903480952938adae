/*
 * Gives color scheme code the current web project, layout and layout variant it works against.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.ColorSelection.Environment;

public interface IColorSchemeEnvironment
{
	WebProject WebProject { get; }
	RuntimeBusinessLogic.Layouts.Core.Layout Layout { get; }
	LayoutVariant Variant { get; }
}
