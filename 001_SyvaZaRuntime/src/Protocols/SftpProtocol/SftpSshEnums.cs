namespace SyvaZa.Runtime.Protocols.SftpProtocol
{
    /// <summary>
    /// Host key algorithm the SFTP client asks for first; Default keeps the library's order.
    /// </summary>
    public enum DefaultHostKeyAlgorithm
    {
        Default,
        Rsa,
        Dss
    }

    /// <summary>
    /// Where the SSH key of an SFTP connection comes from.
    /// </summary>
    public enum SftpCertStorageKind
    {
        None,
        File,
        Imported,

        // The names the main program's publishing settings use: password only, a key file's path,
        // a key imported into the settings.
        UsePassword = None,
        UseCertificateFilePath = File,
        FromFile = File,
        UseCertificateFileContent = Imported,
        Embedded = Imported
    }
}
