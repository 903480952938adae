// Stand-in for the maker's library (Zeta.VoyagerLibrary.Core.Tools.Storage, written from its
// callers): the callback through which a pair storage asks elsewhere (the command line, the
// application settings) for a value it does not hold.
namespace Zeta.VoyagerLibrary.Core.Tools.Storage;

public delegate bool ExternalValueRetriever(string key, out object? value);
