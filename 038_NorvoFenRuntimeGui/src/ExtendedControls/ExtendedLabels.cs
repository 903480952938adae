using System.Drawing;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.RuntimeGui.ExtendedControls;

/// <summary>
/// A label that shows HTML-formatted text (links raise HyperlinkClick); its value is its text. A
/// greyed label draws its text in the disabled colour while staying enabled, so its links work.
/// </summary>
public class ExtendedHtmlLabelAlternative : MyLabelControl, IGetSetValue
{
	private bool _isGrayed;

	public ExtendedHtmlLabelAlternative() => AllowHtmlString = true;

	public bool IsGrayed
	{
		get => _isGrayed;
		set
		{
			_isGrayed = value;
			Appearance.ForeColor = value ? SystemColors.GrayText : Color.Empty;
			Appearance.Options.UseForeColor = value;
			Invalidate();
		}
	}

	public object ControlValue
	{
		get => Text;
		set => Text = value?.ToString() ?? string.Empty;
	}
}

/// <summary>
/// A link whose value is its text; OpenLink tells the owner that the user followed it.
/// </summary>
public class ExtendedLinkLabel : MyHyperLinkEdit, IGetSetValue
{
	public object ControlValue
	{
		get => EditValue;
		set => EditValue = value;
	}
}
