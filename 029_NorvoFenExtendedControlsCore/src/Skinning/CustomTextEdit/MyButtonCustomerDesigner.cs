/*
 * Designer that adds one medium-priority baseline snap line at offset 20 to the base snap lines,
 * first creating an empty list if the base returns none.
 */
using System.Collections;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;

public class MyButtonCustomerDesigner : ControlDesigner
{
    public override IList SnapLines
	{
		get
		{
			IList snapLines = base.SnapLines;
			if (snapLines == null)
			{
				snapLines = new ArrayList();
			}
			snapLines.Add(new SnapLine(SnapLineType.Baseline, 20, SnapLinePriority.Medium));
			return snapLines;
		}
	}
}
