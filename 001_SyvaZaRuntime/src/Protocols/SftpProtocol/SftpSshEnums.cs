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
        Imported
    }
}
