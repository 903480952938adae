using System.Text;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

/// <summary>
/// Writes the server package of the transfer through a script on the web server (the "satellite"): the script, its
/// settings file with the connection's two keys and the server folder, and a short guide. The user copies the package
/// once into the folder of the web space that the website's address shows; the program then sends the website's
/// files to the script. The package goes into its own folder per website host, made anew on every call.
/// </summary>
public sealed class SatelliteFileTransferPublishPackageCreator
{
    public const string ScriptFileName = @"zp-satellite.php";
    public const string ConfigFileName = @"zp-satellite-config.php";
    public const string ReadMeFileName = @"LIESMICH.txt";

    /// <summary>
    /// Every request posts both keys and an action; the path is relative to the script's folder plus the server
    /// folder of the settings. The script and its settings file can't be written or removed through it.
    /// </summary>
    internal const string Script = @"<?php
$config = require __DIR__ . '/zp-satellite-config.php';
header('Content-Type: application/json');

function answer($status, $data) { http_response_code($status); echo json_encode($data); exit; }

function removeFolder($folder) {
  $items = new RecursiveIteratorIterator(new RecursiveDirectoryIterator($folder, FilesystemIterator::SKIP_DOTS), RecursiveIteratorIterator::CHILD_FIRST);
  foreach ($items as $item) { $item->isDir() ? rmdir($item->getPathname()) : unlink($item->getPathname()); }
  return rmdir($folder);
}

$key1 = isset($_POST['key1']) ? (string)$_POST['key1'] : '';
$key2 = isset($_POST['key2']) ? (string)$_POST['key2'] : '';
if (!hash_equals((string)$config['key1'], $key1) || !hash_equals((string)$config['key2'], $key2)) {
  answer(403, array('success' => false, 'error' => 'forbidden'));
}

$base = rtrim(__DIR__ . '/' . trim((string)$config['folder'], '/'), '/');
$path = isset($_POST['path']) ? trim(str_replace('\\', '/', (string)$_POST['path']), '/') : '';
if (in_array('..', explode('/', $path), true)) {
  answer(400, array('success' => false, 'error' => 'invalid path'));
}
$full = $path === '' ? $base : $base . '/' . $path;
if ($full === __FILE__ || $full === __DIR__ . '/zp-satellite-config.php') {
  answer(403, array('success' => false, 'error' => 'protected file'));
}

switch (isset($_POST['action']) ? (string)$_POST['action'] : '') {
  case 'test':
    answer(200, array('success' => true, 'php' => PHP_VERSION, 'writable' => is_writable($base)));
  case 'upload':
    if (!isset($_FILES['file']) || $_FILES['file']['error'] !== UPLOAD_ERR_OK) answer(400, array('success' => false, 'error' => 'no file'));
    if (!is_dir(dirname($full)) && !mkdir(dirname($full), 0755, true)) answer(500, array('success' => false, 'error' => 'cannot create folder'));
    if (!move_uploaded_file($_FILES['file']['tmp_name'], $full)) answer(500, array('success' => false, 'error' => 'cannot write file'));
    answer(200, array('success' => true));
  case 'exists':
    answer(200, array('success' => true, 'exists' => is_file($full)));
  case 'download':
    if (!is_file($full)) answer(404, array('success' => false, 'error' => 'not found'));
    header('Content-Type: application/octet-stream');
    readfile($full);
    exit;
  case 'delete':
    answer(200, array('success' => !is_file($full) || unlink($full)));
  case 'folders':
    $folders = array();
    foreach (is_dir($full) ? scandir($full) : array() as $name) {
      if ($name !== '.' && $name !== '..' && is_dir($full . '/' . $name)) $folders[] = $name;
    }
    answer(200, array('success' => true, 'folders' => $folders));
  case 'deletefolder':
    if ($path === '') answer(400, array('success' => false, 'error' => 'invalid path'));
    answer(200, array('success' => !is_dir($full) || removeFolder($full)));
  default:
    answer(400, array('success' => false, 'error' => 'unknown action'));
}
";

    private readonly WebPublishingServer _server;
    private readonly IWwwAddressHolder _wwwAddressHolder;
    private readonly string _apiKey1;
    private readonly string _apiKey2;
    private readonly IGlobalFolderEnvironment _folders;

    public SatelliteFileTransferPublishPackageCreator(WebPublishingServer server, IWwwAddressHolder wwwAddressHolder, string apiKey1, string apiKey2, IGlobalFolderEnvironment folders)
    {
        _server = server ?? throw new ArgumentNullException(nameof(server));
        _wwwAddressHolder = wwwAddressHolder ?? throw new ArgumentNullException(nameof(wwwAddressHolder));
        _apiKey1 = apiKey1;
        _apiKey2 = apiKey2;
        _folders = folders ?? throw new ArgumentNullException(nameof(folders));
    }

    /// <summary>
    /// Writes the package and returns its folder. A package made before for the same host holds other keys, so its
    /// folder is removed first rather than merged. Without both keys the script would take files from anyone: no
    /// package is made then.
    /// </summary>
    public DirectoryInfo Create()
    {
        if (string.IsNullOrWhiteSpace(_apiKey1) || string.IsNullOrWhiteSpace(_apiKey2))
        {
            throw new InvalidOperationException("Für das Server-Paket fehlen die Schlüssel der Verbindung.");
        }

        var www = _wwwAddressHolder.WwwAddress?.Trim();
        if (string.IsNullOrEmpty(www) ||
            !Uri.TryCreate(www.Contains(@"://") ? www : @"http://" + www, UriKind.Absolute, out var address) ||
            string.IsNullOrEmpty(address.Host))
        {
            throw new InvalidOperationException($"Für das Server-Paket fehlt eine gültige Adresse der Website („{www}“).");
        }

        var folder = new DirectoryInfo(Path.Combine(_folders.FolderStorageManager.SatelliteFileTransferPackagesFolder.FullName, address.Host));
        if (folder.Exists)
        {
            folder.Delete(true);
        }

        folder.Create();

        // PHP files without a byte order mark: bytes before "<?php" would go out before the script's headers.
        File.WriteAllText(Path.Combine(folder.FullName, ScriptFileName), Script);
        File.WriteAllText(Path.Combine(folder.FullName, ConfigFileName),
            $"<?php\nreturn array('key1' => {phpString(_apiKey1.Trim())}, 'key2' => {phpString(_apiKey2.Trim())}, 'folder' => {phpString(_server.ServerFolder ?? string.Empty)});\n");

        var scriptUrl = address.GetLeftPart(UriPartial.Path).TrimEnd('/') + "/" + ScriptFileName;
        File.WriteAllText(Path.Combine(folder.FullName, ReadMeFileName),
            $"Server-Paket für die Übertragung über PHP zu {www}\r\n\r\n" +
            $"Kopieren Sie die Dateien „{ScriptFileName}“ und „{ConfigFileName}“ (per FTP oder mit dem Dateimanager Ihres Anbieters) " +
            $"in den Ordner Ihres Webspaces, den die Adresse {www} zeigt.\r\n" +
            $"Das Programm überträgt die Website danach über {scriptUrl}.\r\n\r\n" +
            $"„{ConfigFileName}“ enthält die beiden Schlüssel dieser Verbindung: geben Sie die Datei nicht weiter.\r\n",
            Encoding.UTF8);

        _server.SatelliteFileTransferSettings.DidCreateServerPackage = true;

        folder.Refresh();
        return folder;
    }

    private static string phpString(string value) => "'" + value.Replace(@"\", @"\\").Replace("'", @"\'") + "'";
}
