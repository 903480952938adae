using System;
using System.Runtime.InteropServices;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomForm;

public partial class MyXtraForm
{
    /// <summary>
    /// True while an exception is on its way up through the form's code (the form is being closed or
    /// disposed during the unwinding): what the form does on closing for the user (store its size,
    /// notify the preview) is left out then.
    /// </summary>
    protected bool IsThrowing
    {
        get
        {
            try
            {
                return Marshal.GetExceptionPointers() != IntPtr.Zero;
            }
            catch (Exception x) when (x is PlatformNotSupportedException or NotSupportedException or NotImplementedException)
            {
                return false;
            }
        }
    }
}
