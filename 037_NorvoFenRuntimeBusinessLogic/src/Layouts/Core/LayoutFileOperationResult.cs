namespace NorvoFen.RuntimeBusinessLogic.Layouts.Core;

/// <summary>What a change of a layout's files or values did.</summary>
public enum LayoutFileOperationResultType
{
    /// <summary>Something was written.</summary>
    CopySucceed,

    /// <summary>All was as asked already; nothing was written.</summary>
    NothingChanged,

    Failed,
}

/// <summary>The result of one of <see cref="LayoutController"/>'s high-level operations.</summary>
public sealed class LayoutFileOperationResult
{
    public LayoutFileOperationResultType ResultType { get; set; }

    public string? MessageText { get; set; }

    public Exception? Exception { get; set; }

    public bool DidSucceed => ResultType != LayoutFileOperationResultType.Failed;

    internal static LayoutFileOperationResult Of(bool changed) =>
        new() { ResultType = changed ? LayoutFileOperationResultType.CopySucceed : LayoutFileOperationResultType.NothingChanged };

    internal static LayoutFileOperationResult Failure(Exception exception, string message) =>
        new() { ResultType = LayoutFileOperationResultType.Failed, Exception = exception, MessageText = message + " " + exception.Message };
}
