namespace NorvoFen.RuntimeBusinessLogic.Shop.Rendering;

/// <summary>A part of the shop's output that must be written again after a change (kept per output flavour in the dynamic settings as <c>ShopDirty.IsDirty.&lt;flavour&gt;.&lt;item&gt;</c>).</summary>
public enum ShopDirtyItem
{
    /// <summary>The website's pages that show shop widgets.</summary>
    Website,

    /// <summary>The shop's own files on the server (scripts, settings, texts).</summary>
    Shop,

    Categories,

    Articles,
}
