using System;
using NorvoFenUriSchemeHandler.Helper;

namespace NorvoFen.RuntimeBase.App
{
    /// <summary>
    /// A link of the program's own URL scheme that started the program ("scheme://action/value"): it
    /// stands on the command line as a free argument (or as "-url value") instead of a project.
    /// </summary>
    public sealed partial class ProducerCommandLineInfo
    {
        private string _url;

        /// <summary>
        /// The parts of the link the program was started with (empty when it was none or was cleared).
        /// </summary>
        public UriSchemaActionObjectInfo GetObjectViaUrlInfo()
        {
            return new UriSchemaActionObjectInfo(_url ?? GetValue(@"url"));
        }

        /// <summary>
        /// Forgets the link, so that it is handled only once.
        /// </summary>
        public void ClearUrl()
        {
            _url = null;
            _values.Remove(@"url");
        }

        private static bool isUrl(string arg)
        {
            return arg.IndexOf(@"://", StringComparison.Ordinal) > 1 &&
                   Uri.TryCreate(arg, UriKind.Absolute, out var uri) && !uri.IsFile && !uri.IsUnc;
        }
    }
}
