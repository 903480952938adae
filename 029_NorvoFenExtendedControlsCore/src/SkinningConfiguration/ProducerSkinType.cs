/*
 * Skin enum whose Description attributes hold display texts.
 */
using System.ComponentModel;

namespace NorvoFen.ExtendedControls.Core.SkinningConfiguration
{
    public enum ProducerSkinType
    {
        /// <summary>
        /// Automatic has the value zero, so a default-initialized field reads as Automatic.
        /// </summary>
        [Description("Automatisch")]
        Automatic = 0,

        [Description("Helles Design")]
        Light = 1,

        [Description("Dunkles Design")]
        Dark = 2
    }
}
