namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;

/// <summary>
/// Mostly generated resource-class
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal class Padding4Resources {

  private static global::System.Resources.ResourceManager resourceMan;
  private static global::System.Globalization.CultureInfo resourceCulture;
  [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
  internal Padding4Resources() {}

  /// <summary>
  ///   Returns the cached ResourceManager instance used by this class.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
  internal static global::System.Resources.ResourceManager ResourceManager {
    get {
      if (object.ReferenceEquals(resourceMan, null)) {
        global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4.Padding4Resources", typeof(Padding4Resources).Assembly);
        resourceMan = temp;
      }
      return resourceMan;
    }
  }

  /// <summary>
  ///   Gets or sets the culture used for resource lookups of this class.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
  internal static global::System.Globalization.CultureInfo Culture {
    get {
      return resourceCulture;
    }
    set {
      resourceCulture = value;
    }
  }

  internal static System.Drawing.Bitmap arrow_collapsed_hover {
    get {
      object obj = ResourceManager.GetObject("arrow_collapsed_hover", resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
  }

  internal static System.Drawing.Bitmap arrow_collapsed_normal {
    get {
      object obj = ResourceManager.GetObject("arrow_collapsed_normal", resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
  }

  internal static System.Drawing.Bitmap arrow_expanded_hover {
    get {
      object obj = ResourceManager.GetObject("arrow_expanded_hover", resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
  }

  internal static System.Drawing.Bitmap arrow_expanded_normal {
    get {
      object obj = ResourceManager.GetObject("arrow_expanded_normal", resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
  }

  internal static System.Drawing.Bitmap delete_button_hover {
    get {
      object obj = ResourceManager.GetObject("delete_button_hover", resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
  }

  internal static System.Drawing.Bitmap delete_button_normal {
    get {
      object obj = ResourceManager.GetObject("delete_button_normal", resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
  }
}
