/*
 * Writes the IPC registration file, creating its folder first. IO and access failures become an
 * IOException with a German user-facing message, and the original exception is kept as the inner
 * exception.
 */
using System;
using System.IO;

namespace NorvoFen.Main.AppHost;

internal static class IpcRegistrationFile
{
    public static void Write(FileInfo file, string content)
    {
        try
        {
            // Does nothing if the folder already exists.
            Directory.CreateDirectory(file.DirectoryName!);

            File.WriteAllText(file.FullName, content);
        }
        catch (Exception exception) when (exception is IOException or UnauthorizedAccessException)
        {
            throw new IOException(
                $"Die Startdatei „{file.FullName}“ konnte nicht geschrieben werden. " +
                $"Bitte prüfen Sie, ob der Einstellungsordner „{file.DirectoryName}“ verfügbar ist " +
                "und NorvoFen dort Schreibzugriff hat. Eine andere Anwendung kann die Datei " +
                "ebenfalls vorübergehend sperren.",
                exception);
        }
    }
}
