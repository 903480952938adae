using System.Globalization;
using System.Xml;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches;

/// <summary>
/// A branch content package: the content of a website (its page tree with containers, paragraphs,
/// columns and articles, its global attributes, image categories, images, files and the logo) as
/// one XML document with the root <c>branch</c> (attributes <c>name</c>, <c>version</c>).
/// <list type="bullet">
/// <item>As a folder: <c>branch.xml</c> and beside it <c>media/</c> with the files the document
/// names in its <c>mediaFile</c> attributes (paths relative to <c>media/</c>).</item>
/// <item>As a single file: the XML document alone (<c>&lt;name&gt;.xml</c>); each file's content
/// lies base64-encoded in a <c>data</c> element of its node.</item>
/// </list>
/// Root children: <c>imageCategory</c>, <c>image</c>, <c>file</c>, <c>attribute</c> (the global
/// attributes), <c>page</c> (a project folder, <c>type="ProjectFolder"</c>, with its pages nested as
/// <c>page</c> elements; each page holds its <c>attribute</c>s and <c>container</c> &gt;
/// <c>paragraph</c> &gt; <c>column</c> &gt; <c>pageItem</c> (an article, its values as
/// <c>field</c> elements)), <c>logo</c>, <c>listImage</c>.
/// </summary>
internal static class BranchPackage
{
    public const string RootElementName = @"branch";
    public const string FolderXmlFileName = @"branch.xml";
    public const string MediaFolderName = @"media";
    public const string FileContentElementName = @"data";
    public const string MediaFileAttributeName = @"mediaFile";
    public const string CurrentVersion = @"1.0";
    public const string ProjectFolderType = @"ProjectFolder";
    public const string PageType = @"Page";

    /// <summary>
    /// The XML document of a package: a folder's <c>branch.xml</c> (else its only .xml file), or the
    /// file itself.
    /// </summary>
    public static FileInfo ResolveXmlFile(string? sourcePath)
    {
        if (string.IsNullOrWhiteSpace(sourcePath)) throw new ArgumentException("Es ist kein Branchen-Paket angegeben.", nameof(sourcePath));
        if (Directory.Exists(sourcePath))
        {
            var folder = new DirectoryInfo(sourcePath);
            var xml = new FileInfo(Path.Combine(folder.FullName, FolderXmlFileName));
            if (xml.Exists) return xml;
            var candidates = folder.GetFiles(@"*.xml");
            if (candidates.Length == 1) return candidates[0];
            throw new FileNotFoundException($"Der Ordner „{folder.FullName}“ enthält kein Branchen-Paket ({FolderXmlFileName}).", xml.FullName);
        }

        if (File.Exists(sourcePath)) return new FileInfo(sourcePath);
        throw new FileNotFoundException($"Das Branchen-Paket „{sourcePath}“ ist nicht vorhanden.", sourcePath);
    }

    /// <summary>Reads the package's document (no DTDs, no outside resources) and returns its root.</summary>
    public static XmlElement LoadRoot(FileInfo xmlFile)
    {
        var document = new XmlDocument { XmlResolver = null };
        using (var reader = XmlReader.Create(xmlFile.FullName, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
        {
            document.Load(reader);
        }

        return document.DocumentElement is { Name: RootElementName } root
            ? root
            : throw new InvalidOperationException($"Die Datei „{xmlFile.FullName}“ ist kein Branchen-Paket (kein {RootElementName}-Element).");
    }

    /// <summary>The media folder beside a folder package's document; null for a single file.</summary>
    public static DirectoryInfo? GetMediaFolder(FileInfo xmlFile)
    {
        var folder = new DirectoryInfo(Path.Combine(xmlFile.DirectoryName!, MediaFolderName));
        return folder.Exists ? folder : null;
    }

    public static string? Attribute(XmlNode node, string name) => node.Attributes?[name]?.Value;

    public static string? NonEmptyAttribute(XmlNode node, string name) => Attribute(node, name) is { Length: > 0 } value ? value : null;

    public static int IntAttribute(XmlNode node, string name, int defaultValue = 0) =>
        int.TryParse(Attribute(node, name), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;

    public static bool BoolAttribute(XmlNode node, string name, bool defaultValue) =>
        bool.TryParse(Attribute(node, name), out var value) ? value : defaultValue;

    /// <summary>A date written as ISO "o"; DateTime.MinValue (no limit) when missing.</summary>
    public static DateTime DateAttribute(XmlNode node, string name) =>
        DateTime.TryParse(Attribute(node, name), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var value) ? value : DateTime.MinValue;

    public static void SetAttribute(XmlElement element, string name, string? value)
    {
        if (!string.IsNullOrEmpty(value)) element.SetAttribute(name, value);
    }

    public static void SetAttribute(XmlElement element, string name, int value) => element.SetAttribute(name, value.ToString(CultureInfo.InvariantCulture));

    public static void SetAttribute(XmlElement element, string name, bool value) => element.SetAttribute(name, value ? @"true" : @"false");

    public static void SetAttribute(XmlElement element, string name, DateTime value)
    {
        if (value > DateTime.MinValue) element.SetAttribute(name, value.ToString(@"o", CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// The file a node names in <c>mediaFile</c> below <paramref name="mediaFolder"/>; null when
    /// there is no media folder or the node names none (its content is embedded then).
    /// </summary>
    public static FileInfo? GetMediaFile(XmlNode node, DirectoryInfo? mediaFolder)
    {
        var mediaFile = NonEmptyAttribute(node, MediaFileAttributeName);
        if (mediaFolder == null || mediaFile == null) return null;
        var file = new FileInfo(Path.Combine(mediaFolder.FullName, mediaFile.Replace('/', Path.DirectorySeparatorChar)));
        if (!file.FullName.StartsWith(mediaFolder.FullName, StringComparison.OrdinalIgnoreCase))
        {
            throw new InvalidOperationException($"Die Datei „{mediaFile}“ liegt nicht im Medienordner des Pakets.");
        }

        return file.Exists ? file : throw new FileNotFoundException($"Die Datei „{mediaFile}“ fehlt im Medienordner des Pakets.", file.FullName);
    }

    /// <summary>The base64 <c>data</c> of a node; null when it has none.</summary>
    public static byte[]? GetEmbeddedContent(XmlNode node) =>
        node.SelectSingleNode(FileContentElementName) is { } content ? Convert.FromBase64String(content.InnerText) : null;

    /// <summary>
    /// Hands <paramref name="use"/> a file with the content: <paramref name="file"/> itself, or a
    /// temporary file named <paramref name="fileName"/> holding <paramref name="content"/>, removed afterwards.
    /// </summary>
    public static T WithFile<T>(FileInfo? file, byte[]? content, string fileName, Func<FileInfo, T> use)
    {
        if (file != null) return use(file);
        if (content == null) throw new InvalidOperationException($"Das Paket enthält die Datei „{fileName}“ nicht.");
        var folder = new DirectoryInfo(Path.Combine(Path.GetTempPath(), @"norvofen-branch-" + Guid.NewGuid().ToString("N")));
        folder.Create();
        try
        {
            var name = string.Concat(fileName.Split(Path.GetInvalidFileNameChars()));
            var temporary = new FileInfo(Path.Combine(folder.FullName, name.Length > 0 ? name : @"file"));
            File.WriteAllBytes(temporary.FullName, content);
            return use(temporary);
        }
        finally
        {
            try { folder.Delete(true); } catch (IOException) { }
        }
    }

    /// <summary>Writes a file into the package: into the media folder (folder package) or as base64 into the node.</summary>
    public static void EmbedFile(XmlElement node, string sourceFilePath, DirectoryInfo? mediaFolder, string relativeMediaPath)
    {
        if (mediaFolder != null)
        {
            var target = new FileInfo(Path.Combine(mediaFolder.FullName, relativeMediaPath.Replace('/', Path.DirectorySeparatorChar)));
            target.Directory!.Create();
            File.Copy(sourceFilePath, target.FullName, true);
            node.SetAttribute(MediaFileAttributeName, relativeMediaPath);
            return;
        }

        var content = node.OwnerDocument!.CreateElement(FileContentElementName);
        content.InnerText = Convert.ToBase64String(File.ReadAllBytes(sourceFilePath));
        node.AppendChild(content);
    }
}
