/*
 * Creates one ProducerSkinManagerImpl on the first read of Instance and returns that same object
 * on every later read.
 */
namespace NorvoFen.ExtendedControls.Core.SkinningConfiguration;

public static partial class ProducerSkinManager
{
    private static ProducerSkinManagerImpl coreInstance;

    public static ProducerSkinManagerImpl Instance => coreInstance ?? (coreInstance = new ProducerSkinManagerImpl());
}
