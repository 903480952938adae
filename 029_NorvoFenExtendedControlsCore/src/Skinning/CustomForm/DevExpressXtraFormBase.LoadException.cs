using System;
using System.ComponentModel;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomForm;

public partial class DevExpressXtraFormBase
{
    /// <summary>True (the default): an exception while the form loads is passed on and ends the form; false: the form stays open.</summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool WantAutoCloseOnLoadException { get; set; } = true;
}
