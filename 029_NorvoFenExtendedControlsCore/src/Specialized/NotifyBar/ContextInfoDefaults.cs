/*
 * Reads notify bar context information from the current skin of the producer skin manager: either
 * the whole set, or the discrete entry for one icon, looked up in its DiscreteInfos map.
 */
using NorvoFen.ExtendedControls.Core.Specialized.NotifyBar.Internals;

namespace NorvoFen.ExtendedControls.Core.Specialized.NotifyBar
{
  static class ContextInfoDefaults
  {
    public static MyNotifyBarOverallContextInfo GetOverallContextInfo()
    {
      return SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.NotifyBarOverallContextInfo;
    }

    public static NotifyBarDiscreteContextInfo GetContextInfo(NotifyBarIcon icon)
    {
      return SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.NotifyBarOverallContextInfo.DiscreteInfos[icon];
    }
  }
}
