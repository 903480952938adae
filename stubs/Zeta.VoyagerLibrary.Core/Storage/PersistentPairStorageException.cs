// Stand-in for Zeta.VoyagerLibrary.Core.Tools.Storage.PersistentPairStorageException of the maker's
// library (written from its callers): a pair storage file could not be written; the cause (e.g.
// UnauthorizedAccessException) is the inner exception.
namespace Zeta.VoyagerLibrary.Core.Tools.Storage;

public sealed class PersistentPairStorageException : Exception
{
    public PersistentPairStorageException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
