/*
 * Holds where an SSH key comes from, either a file path or imported bytes, and provides extensions
 * that read it and switch between the two sources. CertificateStorage prefers a non-empty
 * KeyFilePath over KeyFileContent, and SetCertificateFromFile clears the other source so that only
 * one source is set.
 */
using System.IO;
using ZetaShortPaths;

namespace SyvaZa.Runtime.Protocols.SftpProtocol
{

public class SftpSshSettings
{
	// ----------------------------------------------------------------
	#region Storage

	public string? KeyFilePath { get; set; } = null;
	public virtual string? KeyFilePassphrase { get; set; } = null;

	public byte[]? KeyFileContent { get; set; } = null;
	public string? KeyFileContentName { get; set; } = null;

	#endregion
	// ----------------------------------------------------------------
	public DefaultHostKeyAlgorithm? DefaultHostKeyAlgorithm { get; set; } = null;
}

public static class SftpSshSettingsExtensions
{
	public static bool UseCertificate(this SftpSshSettings settings)
	{
		return settings.CertificateStorage() != SftpCertStorageKind.None;
	}

	public static SftpCertStorageKind CertificateStorage(this SftpSshSettings settings)
	{
		if (settings == null)
			return SftpCertStorageKind.None;

		if (!string.IsNullOrEmpty(settings.KeyFilePath))
			return SftpCertStorageKind.File;

		// An empty array counts as no key, and null settings count as None.
		if ((settings.KeyFileContent?.Length ?? 0) > 0)
			return SftpCertStorageKind.Imported;

		return SftpCertStorageKind.None;
	}

	/// <summary>
	/// Reads the key file when it exists on disk and otherwise falls back to the imported bytes; a
	/// missing file together with empty content yields null.
	/// </summary>
	public static byte[]? GetCertificate(this SftpSshSettings? settings)
	{
		if (settings == null)
			return null;

		if (ZspSafeFileOperations.SafeFileExists(settings.KeyFilePath))
		{
			if (settings.KeyFilePath == null)
				return null;
			else
				return File.ReadAllBytes(settings.KeyFilePath);
		}
		else
		{
			if ((settings?.KeyFileContent?.Length ?? 0) > 0)
				return settings?.KeyFileContent;
			else
				return null;
		}
	}

	public static void SetCertificateFromFile(this SftpSshSettings settings
		, FileInfo filePath
		, bool import
		)
	{
		// Importing copies the bytes now, so later edits to the file are not seen; linking stores
		// the full path, and GetCertificate reads the file on every call.
		if (import)
		{
			settings.KeyFilePath = null;
			settings.KeyFileContent = filePath.ReadAllBytes();
			settings.KeyFileContentName = filePath.Name;
		}
		else
		{
			settings.KeyFilePath = filePath.FullName;
			settings.KeyFileContent = null;
			settings.KeyFileContentName = null;
		}
	}
}

}
