using System;

namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{
  /// <summary>
  /// Request to edit the image with the given object id. Unique gets a fresh value for each
  /// instance.
  /// </summary>
  internal sealed class OnPageEditingEditImageApiModel
  {
    /// <summary>
    /// The object id to modify
    /// </summary>
    public string ImageOid { get; set; }

    /// <summary>
    /// A unique id to ensure the call from blazor happens exactly once and also the result callback is from the same origin
    /// This is needed when for some reason additional results are called, the viewer should pick up results for the intended call only and ignore all other arriving results...
    /// </summary>
    public string Unique { get; set; } = Guid.NewGuid().ToString( "N" );
  }
}
