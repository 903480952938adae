using System.ComponentModel;
using System.Windows.Forms.Design;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.ScrollableGroupForArrowDialogs
{
    /// <summary>
    /// Lets the designer drop controls into the working area of
    /// <see cref="MyScrollableGroupControlForArrowDialogs"/>.
    /// </summary>
    public class TestControlDesigner : ParentControlDesigner
    {
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);

            if (component is MyScrollableGroupControlForArrowDialogs group)
            {
                EnableDesignMode(group.WorkingArea, "WorkingArea");
            }
        }
    }
}
