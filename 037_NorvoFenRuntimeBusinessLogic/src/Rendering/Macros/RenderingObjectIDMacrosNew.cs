namespace NorvoFen.RuntimeBusinessLogic.Rendering.Macros;

/// <summary>Patterns for the editors' internal addresses (<c>oid://image/&lt;ObjectID&gt;</c> and the like), as the renderer reads them.</summary>
public static class RenderingObjectIDMacrosNew
{
    /// <summary>
    /// The pattern to put after an escaped object ID in an <c>oid://</c> pattern: the ID ends there (the next
    /// character is none the renderer takes as part of an ID), so "oid://image/12" does not match in "oid://image/123".
    /// </summary>
    public static string CheckAddGeneratedOidRX(string? objectID) => @"(?![^""'\s<>#?&])";
}
