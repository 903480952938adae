namespace SyvaZa.Runtime.Protocols.Base
{
    /// <summary>
    /// FTP data connection mode. Unknown lets the engine find out which one works; Automatic starts
    /// passive.
    /// </summary>
    public enum PassiveMode
    {
        Unknown,
        Active,
        Passive,
        Automatic
    }
}
