/*
 * Options for the overlay holder: owner form, and whether to show immediately.
 */
using System.Windows.Forms;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomMisc
{
	public sealed class MyOverlayFormHolderConfiguration
	{
		public Form Owner { get; set; }
		public bool Use { get; set; } = true;
	}
}
