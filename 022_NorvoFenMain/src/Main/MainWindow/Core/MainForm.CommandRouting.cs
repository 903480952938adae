using NorvoFen.Main.CommandRouting.Core;

namespace NorvoFen.Main.Main.MainWindow.Core
{
	public partial class MainForm
	{
		bool IUICommandRoutingTarget.IsCommandRoutingActive => true;
	}
}
