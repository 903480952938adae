// Stand-in for ZetaAsync.AsynchronousMode of the maker's async library (written from its callers):
// whether a piece of work (a queued work item, storing an order position) runs right away on the
// calling thread or later on a worker thread. The callers name the two cases in many ways; each
// name below is one of the two values. The default value is synchronous.
namespace ZetaAsync;

public enum AsynchronousMode
{
    Synchronous = 0,
    None = Synchronous,
    Unknown = Synchronous,
    Direct = Synchronous,
    One = Synchronous,
    StoreToDatabase = Synchronous,

    Asynchronous = 1,
    Async = Asynchronous,
    Asynchronously = Asynchronous,
    ForceAsync = Asynchronous,
    Threaded = Asynchronous,
    ThreadQueue = Asynchronous,
    Background = Asynchronous,
    PagedReportAsync = Asynchronous,
    FireAndForgetQueued = Asynchronous,
    WaitAndForget = Asynchronous,
    AllowAsynchronousExecutionButLimitDatabaseAccessToOriginalContextWebProject = Asynchronous,
}
