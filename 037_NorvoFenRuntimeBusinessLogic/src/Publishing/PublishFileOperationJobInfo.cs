using System.Data;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

namespace NorvoFen.RuntimeBusinessLogic.Publishing;

/// <summary>
/// One file of the output to send: where it lies, where it goes (relative to the target folder) and its content's digest.
/// While a publish runs, its jobs wait as rows of [PublishFileOperationJob] (the publish queue); a sent job's row
/// goes, so the rows left after a failed publish are the files that were not sent.
/// </summary>
public sealed class PublishFileOperationJobInfo : WebEntityBase
{
    public const string RealTableName = @"PublishFileOperationJob";

    public PublishFileOperationJobInfo(WebProject webProject)
        : base(webProject)
    {
    }

    protected override string TableName => RealTableName;

    /// <summary>The row's ID (0 while the job is not queued), as the job lists count it.</summary>
    public new long ID => base.ID;

    public string LocalFilePath { get; set; } = string.Empty;

    /// <summary>With "/" separators, e.g. "layout/css/site.css".</summary>
    public string RemoteRelativeFilePath { get; set; } = string.Empty;

    public FileOperationOriginalType OriginalType { get; set; }

    public long FileSize { get; set; }

    public string? Digest { get; set; }

    public bool IsPage => OriginalType == FileOperationOriginalType.Page;

    public PublishFileOperationType OperationType { get; set; }

    /// <summary>The file in the output, relative to its folder (the remote relative path).</summary>
    public string? RelativePath => RemoteRelativeFilePath;

    /// <summary>The file on this machine.</summary>
    public string AbsolutePath => LocalFilePath;

    /// <summary>When the job was queued.</summary>
    public DateTime Date { get; set; } = DateTime.Now;

    /// <summary>The page (or asset) the file comes from; 0 when not known.</summary>
    public int OriginalID { get; set; }

    public int OriginalSubType { get; set; }

    public int ProjectFolderID { get; set; }

    public string? UserReadableName { get; set; }

    public ImageCompressionType ImageCompressionType { get; set; }

    public bool IsPublishingAsset { get; set; }

    public bool IsShopJob { get; set; }

    public bool IsServerBackendJob { get; set; }

    public bool IsWebFontJob { get; set; }

    /// <summary>Reads a row of [PublishFileOperationJob].</summary>
    public void Load(DataRow row) => LoadFrom(row);

    protected internal override void LoadFrom(DataRow row)
    {
        base.ID = GetInt(row, @"ID");
        OperationType = (PublishFileOperationType)GetInt(row, @"OperationType");
        RemoteRelativeFilePath = GetString(row, @"RelativePath") ?? string.Empty;
        LocalFilePath = GetString(row, @"AbsolutePath") ?? string.Empty;
        Date = GetDate(row, @"Date") ?? default;
        OriginalType = (FileOperationOriginalType)GetInt(row, @"OriginalType");
        OriginalID = GetInt(row, @"OriginalID");
        OriginalSubType = GetInt(row, @"OriginalSubType");
        ProjectFolderID = GetInt(row, @"ProjectFolderID");
        UserReadableName = GetString(row, @"UserReadableName");
        ImageCompressionType = (ImageCompressionType)GetInt(row, @"ImageCompressionType");
        IsPublishingAsset = GetBool(row, @"IsPublishingAsset");
        IsShopJob = GetBool(row, @"IsShopJob");
        IsServerBackendJob = GetBool(row, @"IsServerBackendJob");
        IsWebFontJob = GetBool(row, @"IsWebFontJob");
        Digest = GetString(row, @"Digest");
        FileSize = row.Table.Columns.Contains(@"FileSize") && row[@"FileSize"] != DBNull.Value ? Convert.ToInt64(row[@"FileSize"]) : 0;
    }

    protected override void WriteTo(DataRow row)
    {
        row[@"OperationType"] = (int)OperationType;
        row[@"RelativePath"] = ToDb(RemoteRelativeFilePath);
        row[@"AbsolutePath"] = ToDb(LocalFilePath);
        row[@"Date"] = Date;
        row[@"OriginalType"] = (int)OriginalType;
        row[@"OriginalID"] = OriginalID;
        row[@"OriginalSubType"] = OriginalSubType;
        row[@"ProjectFolderID"] = ProjectFolderID;
        row[@"UserReadableName"] = ToDb(UserReadableName);
        row[@"ImageCompressionType"] = (int)ImageCompressionType;
        row[@"IsPublishingAsset"] = IsPublishingAsset;
        row[@"IsShopJob"] = IsShopJob;
        row[@"IsServerBackendJob"] = IsServerBackendJob;
        row[@"IsWebFontJob"] = IsWebFontJob;
        row[@"Digest"] = ToDb(Digest);
        row[@"FileSize"] = FileSize;
    }

    public override void CopyFrom(WebObjectBase other, Rendering.Flavoring.StoreInformation storeInformation)
    {
        var o = (PublishFileOperationJobInfo)other;
        LocalFilePath = o.LocalFilePath;
        RemoteRelativeFilePath = o.RemoteRelativeFilePath;
        OriginalType = o.OriginalType;
        FileSize = o.FileSize;
        Digest = o.Digest;
        OperationType = o.OperationType;
        Date = o.Date;
        OriginalID = o.OriginalID;
        OriginalSubType = o.OriginalSubType;
        ProjectFolderID = o.ProjectFolderID;
        UserReadableName = o.UserReadableName;
        ImageCompressionType = o.ImageCompressionType;
        IsPublishingAsset = o.IsPublishingAsset;
        IsShopJob = o.IsShopJob;
        IsServerBackendJob = o.IsServerBackendJob;
        IsWebFontJob = o.IsWebFontJob;
    }

    public override string ToString() => RemoteRelativeFilePath;
}
