namespace NorvoFen.RuntimeBusinessLogic.Rendering.Texturizing;

/// <summary>The texturizing (typographic text) settings of a website or one page.</summary>
public sealed class TexturizerValuesModel
{
    /// <summary>The texts are set typographically when built.</summary>
    public bool WantApply { get; set; }
}
