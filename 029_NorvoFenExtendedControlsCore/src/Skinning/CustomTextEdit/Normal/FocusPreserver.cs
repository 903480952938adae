/*
 * Disposable type that accepts a control; its constructor and its explicit Dispose both have empty
 * bodies.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;

internal sealed class FocusPreserver : IDisposable
{
    public FocusPreserver(Control c)
	{
	}

	void IDisposable.Dispose()
	{
	}
}
