/*
 * Request options for a shop activation or deactivation. Owner takes
 * MainHost.GetIntelligentActiveForm's result each time an instance is constructed.
 */
using System.Windows.Forms;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.Shop.Filling
{
    public sealed class ShopHighLevelActivatorOrDeactivatorInformation
    {
		public bool WantActivate { get; set; } = false;

		public bool Force { get; set; } = false;

		public IWin32Window Owner { get; set; } = MainHost.GetIntelligentActiveForm();
    }
}
