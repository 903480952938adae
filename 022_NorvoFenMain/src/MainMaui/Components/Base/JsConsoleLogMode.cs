/*
 * JavaScript console severity levels: log, info, warn, error and debug.
 */
namespace NorvoFen.Main.UI.Base {

	public enum JsConsoleLogMode {
		Log,
		Info,
		Warn,
		Error,
		Debug
	}

}
