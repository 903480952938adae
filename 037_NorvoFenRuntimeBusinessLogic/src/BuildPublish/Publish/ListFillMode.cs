namespace NorvoFen.RuntimeBusinessLogic.BuildPublish.Publish;

/// <summary>
/// How the publish job lists are filled. Every mode compares the output with what the last publish
/// to the same target sent (<see cref="Publishing.PublishFileOperationManager"/>); the modes differ
/// only in how the programs show the lists.
/// </summary>
public enum ListFillMode
{
    ListOnly,
    AutoComplete,
    Fast,
    AddInternalLists,
    InitialFillFromState,
    ContentsOfRenderStamp,
    IfDefaultHasNotBeenModifiedOrIsEmpty,
}
