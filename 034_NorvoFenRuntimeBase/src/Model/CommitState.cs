namespace NorvoFen.RuntimeBase.Model
{
    /// <summary>
    /// Whether an object that the user edits (e.g. an asset while its dialog is open) still has
    /// changes to be written. The callers name the states in several ways; each name below is one of
    /// the four states.
    /// </summary>
    public enum CommitState
    {
        /// <summary>Nothing known yet.</summary>
        Undefined = 0,

        /// <summary>Nothing to write (written already).</summary>
        Unchanged = 1,
        OK = Unchanged,

        /// <summary>Changed, to be written.</summary>
        Modified = 2,
        JustChanged = Modified,
        ToWrite = Modified,
        Commit = Modified,

        /// <summary>Changed, but the changes are dropped.</summary>
        DontCommit = 3,
    }
}
