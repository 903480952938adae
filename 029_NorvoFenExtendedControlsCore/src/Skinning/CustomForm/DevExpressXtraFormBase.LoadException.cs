using System;
using System.ComponentModel;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomForm;

public partial class DevExpressXtraFormBase
{
    /// <summary>True (the default): an exception while the form loads closes the form before it is passed on.</summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool WantAutoCloseOnLoadException { get; set; } = true;
}
