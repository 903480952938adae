// Stand-in for Zeta.VoyagerLibrary.Core.Tools.Storage.PersistentXmlFilePairStorage of the maker's
// library (written from its callers): named values kept in an XML file. Each change rewrites the
// file, at once or (AsyncStore) on a worker thread; Flush waits for that write. Values keep their
// type: simple values as invariant text, string arrays as items, anything else through the
// XmlSerializer.
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;

namespace Zeta.VoyagerLibrary.Core.Tools.Storage;

public class PersistentXmlFilePairStorage : PersistentInMemoryPairStorage
{
    /// <summary>
    /// Name of the file used when FilePath names an existing folder.
    /// </summary>
    public const string FileNameInFolder = @"PersistentPairStorage.xml";

    private readonly object _writeLock = new();
    private Task _pendingWrite = Task.CompletedTask;
    private string? _filePath;
    private bool _loaded;

    public string? FilePath
    {
        get => _filePath;
        set
        {
            _filePath = value;
            _loaded = false;
        }
    }

    /// <summary>
    /// Writes changes on a worker thread instead of in the caller's.
    /// </summary>
    public bool AsyncStore { get; set; }

    private string? effectiveFilePath
        => string.IsNullOrEmpty(_filePath) ? null : Directory.Exists(_filePath) ? Path.Combine(_filePath!, FileNameInFolder) : _filePath;

    public override void PersistValue(string name, object? value)
    {
        ensureLoaded();
        base.PersistValue(name, value);
        store();
    }

    public override object? RetrieveValue(string name, object? defaultValue)
    {
        ensureLoaded();
        return base.RetrieveValue(name, defaultValue);
    }

    public override void DeleteValue(string name)
    {
        ensureLoaded();
        base.DeleteValue(name);
        store();
    }

    public override void Clear()
    {
        _loaded = true;
        base.Clear();
        store();
    }

    public override void Flush()
    {
        Task pending;
        lock (_writeLock)
        {
            pending = _pendingWrite;
        }

        pending.Wait();
    }

    /// <summary>
    /// Drops the values in memory and reads the file again (another process may have written it).
    /// </summary>
    public void RefreshFromFile()
    {
        Flush();
        lock (SyncRoot)
        {
            Values.Clear();
            _loaded = false;
        }

        ensureLoaded();
    }

    private void ensureLoaded()
    {
        lock (SyncRoot)
        {
            if (_loaded) return;
            _loaded = true;

            var path = effectiveFilePath;
            if (path == null || !File.Exists(path)) return;

            var document = new XmlDocument();
            document.Load(path);
            foreach (XmlElement pair in document.SelectNodes(@"/pairs/pair")!)
            {
                Values[pair.GetAttribute(@"name")] = readValue(pair);
            }
        }
    }

    private void store()
    {
        if (effectiveFilePath == null) return;

        lock (_writeLock)
        {
            if (AsyncStore)
            {
                _pendingWrite = _pendingWrite.ContinueWith(_ => writeFile(), TaskScheduler.Default);
            }
            else
            {
                _pendingWrite.Wait();
                writeFile();
            }
        }
    }

    private void writeFile()
    {
        var path = effectiveFilePath;
        if (path == null) return;

        var document = new XmlDocument();
        var root = document.AppendChild(document.CreateElement(@"pairs"))!;
        lock (SyncRoot)
        {
            foreach (var entry in Values.OrderBy(v => v.Key, StringComparer.OrdinalIgnoreCase))
            {
                if (entry.Value == null) continue;

                var pair = (XmlElement)root.AppendChild(document.CreateElement(@"pair"))!;
                pair.SetAttribute(@"name", entry.Key);
                writeValue(pair, entry.Value);
            }
        }

        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path))!);
            var tempPath = path + @".tmp";
            document.Save(tempPath);
            if (File.Exists(path)) File.Delete(path);
            File.Move(tempPath, path);
        }
        catch (Exception x) when (x is IOException or UnauthorizedAccessException)
        {
            throw new PersistentPairStorageException($"The settings file '{path}' could not be written: {x.Message}", x);
        }
    }

    private static void writeValue(XmlElement pair, object value)
    {
        var type = value.GetType();
        switch (value)
        {
            case string[] items:
                pair.SetAttribute(@"type", @"string[]");
                foreach (var item in items)
                {
                    var element = pair.AppendChild(pair.OwnerDocument.CreateElement(@"item"))!;
                    element.InnerText = item ?? string.Empty;
                }
                break;
            case DateTime dateTime:
                pair.SetAttribute(@"type", typeof(DateTime).FullName);
                pair.InnerText = dateTime.ToString(@"o", CultureInfo.InvariantCulture);
                break;
            case Enum:
                pair.SetAttribute(@"type", type.AssemblyQualifiedName);
                pair.InnerText = value.ToString();
                break;
            case IConvertible convertible:
                pair.SetAttribute(@"type", type.FullName);
                pair.InnerText = convertible.ToString(CultureInfo.InvariantCulture);
                break;
            case Guid or TimeSpan:
                pair.SetAttribute(@"type", type.FullName);
                pair.InnerText = value.ToString()!;
                break;
            default:
                pair.SetAttribute(@"type", type.AssemblyQualifiedName);
                pair.SetAttribute(@"serialized", @"xml");
                using (var writer = new StringWriter(CultureInfo.InvariantCulture))
                {
                    new XmlSerializer(type).Serialize(writer, value);
                    pair.InnerText = writer.ToString();
                }
                break;
        }
    }

    private static object? readValue(XmlElement pair)
    {
        var typeName = pair.GetAttribute(@"type");
        if (typeName == @"string[]")
        {
            return pair.SelectNodes(@"item")!.Cast<XmlNode>().Select(n => n.InnerText).ToArray();
        }

        var type = string.IsNullOrEmpty(typeName) ? typeof(string) : Type.GetType(typeName, false);
        if (type == null) return pair.InnerText;

        var text = pair.InnerText;
        if (pair.GetAttribute(@"serialized") == @"xml")
        {
            using var reader = new StringReader(text);
            return new XmlSerializer(type).Deserialize(reader);
        }

        if (type == typeof(DateTime)) return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        if (type.IsEnum) return Enum.Parse(type, text);
        if (type == typeof(Guid)) return Guid.Parse(text);
        if (type == typeof(TimeSpan)) return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }
}
