namespace NorvoFen.RuntimeBusinessLogic.Publishing.Testing;

/// <summary>A web request that the program runs through its proxy handling.</summary>
public delegate void ProxyProtecteeDelegate();
