/*
 * Sealed BehaviorManager that only forwards its parameterless and container constructors to the
 * base and adds no behavior.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils.Behaviors;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomBehaviors
{
    public sealed class MyBehaviorManager : DevExpress.Utils.Behaviors.BehaviorManager
  {
    public MyBehaviorManager()
    {
    }

    public MyBehaviorManager(IContainer container) : base(container)
    {
    }
  }
}
