namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

/// <summary>
/// How a website project is opened. The callers name the writable and the read-only mode under
/// several names; those are one value each.
/// </summary>
public enum ReadOnlyMode
{
    /// <summary>Opened for changing: everything is read and written.</summary>
    Off = 0,
    None = Off,
    False = Off,
    No = Off,
    Writable = Off,
    Writeable = Off,
    ReadWrite = Off,
    AllowWrite = Off,
    OpenForChanging = Off,
    OpenForWrite = Off,
    NO = Off,
    Normal = Off,
    NotReadOnly = Off,
    Disabled = Off,
    /// <summary>The scheduler's SimpleLoadWebProject: a full, writable Load.</summary>
    LoadAndForgetDirectory = Off,
    /// <summary>The automation server's names of a writing tool's opening.</summary>
    Write = Off, WriteEnabled = Off, NoReadonly = Off, ForceWritable = Off, ForceOpen = Off, Full = Off, Editing = Off,
    ExclusiveEditMode = Off, Opened = Off, Production = Off, SaveChanges = Off, ReadWriteWithBackup = Off,
    ReadOnlyIndexWrite = Off, DemultiplexPageLens = Off, Open = Off,

    /// <summary>Only read; every Store and Delete is refused.</summary>
    ReadOnly = 1,
    Readable = ReadOnly,
    Yes = ReadOnly,
    Enabled = ReadOnly,
    YESasAdmin = ReadOnly,
    On = ReadOnly,
    Readonly = ReadOnly,
    /// <summary>The main program's name of a read-only QuickLoad.</summary>
    QuickLoad = ReadOnly,
    /// <summary>The scheduler's SimpleLoadWebProject: a read-only QuickLoad.</summary>
    QuickLoadAndForgetDirectory = ReadOnly,
    /// <summary>The automation server's names of a reading tool's opening.</summary>
    Read = ReadOnly, ForceReadOnly = ReadOnly, Inspection = ReadOnly, ReadGlobals = ReadOnly,
    NoMergeIfPossible = ReadOnly, ReadOnlyExceptPageInstances = ReadOnly, SubstitutePlaceholders = ReadOnly,
    /// <summary>The taskbar buddy's scans: read-only; a project that needs an upgrade is left to the main program.</summary>
    ReadOnlyWithRequiredUpgrades = ReadOnly,

    /// <summary>
    /// Read-only for the content; only the settings, the digest files and the build states of the
    /// pages are written (a loading for an upgrade or a background build).
    /// </summary>
    WRITE_SETTINGS_DIGEST_FILES_AND_PAGESTATES_ONLY = 2,

    /// <summary>Read-only, and files are read from disk each time instead of being cached.</summary>
    READ_SINGLE_FILES_FROM_DISK = 3,
}
