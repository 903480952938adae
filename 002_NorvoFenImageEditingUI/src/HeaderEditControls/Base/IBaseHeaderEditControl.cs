/*
 * Contract for header edit controls driven by a controller, which initializes them with their
 * starting information, applies or detaches them, and can run work later through a parameterless
 * delegate.
 */
using System.Drawing.Imaging;
using NorvoFen.ImageEditing.Core.Helper;
using NorvoFen.ImageEditing.UI.Helper.RealUISuspending;

namespace NorvoFen.ImageEditing.UI.HeaderEditControls.Base;


public delegate void DelayedFunctionDelegate();

public interface IBaseHeaderEditControl
{
	
	Control MyselfControl{ get; }
	HeaderEditInitialInformation InitialInformation{ get; }	

	// called by controller
	void Initialize(HeaderEditInitialInformation information);
	void Apply();
	void Detach();

	void ExecuteDelayedFunction(DelayedFunctionDelegate function);
}
