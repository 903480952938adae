/*
 * Gives other layout editors the hosting designer form, the current web project, and a persistent
 * pair storage for web font usage.
 */
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors {

	public interface IAnotherLayoutEditor {

		System.Windows.Forms.Form LayoutDesignerForm { get; }

		WebProject Project { get; }

		IPersistentPairStorage WebFontUsageStorage { get; }

	}

}
