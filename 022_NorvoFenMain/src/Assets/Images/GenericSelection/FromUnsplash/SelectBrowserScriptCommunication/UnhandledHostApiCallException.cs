using System;
using NorvoFen.Main.Properties;

namespace NorvoFen.Main.Assets.Images.GenericSelection.FromUnsplash.SelectBrowserScriptCommunication;

/// <summary>
///     Raised when the JavaScript helper invokes a host-API function this
///     C# counterpart doesn't know.
/// </summary>
[Serializable]
internal class UnhandledHostApiCallException : Exception
{
	private readonly string _key;

	/// <summary>
	/// The unknown function name is passed in and shown in the formatted message.
	/// </summary>
	public UnhandledHostApiCallException(string key)
	{
		_key = key;
	}

	/// <summary>
	/// Only ToString is overridden, so Message stays the default text.
	/// </summary>
	public override string ToString()
	{
		return string.Format(Resources.SR_UnhandledHostApiCall, _key);
	}
}
