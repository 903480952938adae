/*
 * Declares a parameterless void callback type for the UI suspending helpers.
 */
namespace NorvoFen.ImageEditing.UI.Helper.RealUISuspending;

public delegate void UISuspenderFinalDelegate();
