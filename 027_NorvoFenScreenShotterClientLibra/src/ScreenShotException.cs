/*
 * Exception for a failed screenshot run that carries the external process's exit code and error
 * text.
 */
using System;

namespace NorvoFen.ScreenShotter.ClientLibrary;

public class ScreenShotException : Exception
	{
	public int ExitCode { get; }

	public string Error { get; }


	public ScreenShotException(int exitCode, string error)
		{
		this.ExitCode = exitCode;
		this.Error = error;
		}

	public ScreenShotException(string message)
		: base(message)
		{
		}

	public ScreenShotException(string message, Exception inner)
		: base(message, inner)
		{
		}


	#region Public methods.

	public override string Message
		{
		// The message is built from ExitCode and Error alone, even when a message-only constructor
		// was used.
		get { return $"{ExitCode}: {Error}."; }
		}

	#endregion Public methods.
	}
