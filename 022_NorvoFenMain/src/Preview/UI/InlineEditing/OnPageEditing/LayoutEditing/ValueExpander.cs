using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Rendering.Macros;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.LayoutEditing
{
  public static class ValueExpander
  {
    public static string ExpandImageOidsAndTheLike( this string? text )
    {
      // Null comes back as an empty string, and empty text comes back as itself.
      if ( string.IsNullOrEmpty( text ) )
        return text ?? string.Empty;
      if ( !text.Contains( "oid://image/" ) )
        return text;
      WebProject project = MainHost.Instance.Project;
      // Matches are taken from the text as it was before any replacement, so rewriting text inside
      // the loop does not change which IDs are visited.
      MatchCollection matches = Regex.Matches( text, @"\boid://image/([\w/$ÖÄÜöäüß\.\{\}\-]+)", RegexOptions.IgnoreCase );
      foreach ( Match match in matches )
      {
        List<Group> groups = match.GetEffectiveMatchGroups().ToList();

        string imageOid = groups[1].Value;
        var imageAsset = project.AssetManager.GetImageAssetByObjectID( imageOid );
        if ( imageAsset is not null )
        {
          string imagePath = imageAsset.GetFilePath( NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.ImageFileVersion1.WorkingCopyVisualOutput );
          // Falls back to the workspace output when the working copy is missing; if neither
          // exists, this reference is left untouched.
          if ( !File.Exists( imagePath ) )
          {
            imagePath = imageAsset.GetFilePath( NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.ImageFileVersion1.WorkspaceVisualOutput );
          }

          if ( File.Exists( imagePath ) )
          {
            string imageUrl = MainHost.Instance.PreviewWebServer.MakeGetFileUrl( imagePath );

            // Replace that actual image oid with the new url
            string patternReplacements = "oid://image/" + imageOid.EscapeRXPattern() + RenderingObjectIDMacrosNew.CheckAddGeneratedOidRX( imageOid );
            // Replaces every occurrence of this ID, plus whatever CheckAddGeneratedOidRX adds to
            // the pattern, case-insensitively.
            text = Regex.Replace( text, patternReplacements, imageUrl, RegexOptions.IgnoreCase );
          }
        }
      }
      return text;
    }
  }
}
