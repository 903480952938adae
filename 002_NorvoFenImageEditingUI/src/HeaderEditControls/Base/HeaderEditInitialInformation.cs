/*
 * Holds the operation being edited and its controller, passed to a panel's Initialize.
 */
using NorvoFen.ImageEditing.UI.UIImageOperations;

namespace NorvoFen.ImageEditing.UI.HeaderEditControls.Base;

public class HeaderEditInitialInformation
{
	#region Properties (2) 

	public BaseUIImageOperation UIImageOperation { get; set; }
	public UIControlsController UIController { get; set; }

	#endregion Properties 
}
