namespace NorvoFen.RuntimeBase.Sys
{
    /// <summary>How <see cref="ProducerStringHelper.MakeValidFileName(string, ValidFileOrFolderNameParameters)"/> makes a name.</summary>
    public sealed class ValidFileOrFolderNameParameters
    {
        /// <summary>White space at the ends and trailing dots are removed (as Windows ignores them).</summary>
        public bool AllowEndTrim { get; set; } = true;

        /// <summary>The name is made lower case.</summary>
        public bool ForceLowerCase { get; set; }

        /// <summary>Characters that stay although they are not valid in a file name.</summary>
        public char[] AdditionalValidChars { get; set; }
    }

    public static partial class ProducerStringHelper
    {
        /// <summary>
        /// The text as a file name as the parameters say: invalid characters become "_"; without
        /// end trimming the text keeps its ends (e.g. a prefix that a number follows).
        /// </summary>
        public static string MakeValidFileName(this string text, ValidFileOrFolderNameParameters parameters)
        {
            if (text == null) return null;

            parameters ??= new ValidFileOrFolderNameParameters();
            var invalid = System.IO.Path.GetInvalidFileNameChars();
            var result = new string(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(text,
                c => (parameters.AdditionalValidChars == null || System.Array.IndexOf(parameters.AdditionalValidChars, c) < 0) && (c < ' ' || System.Array.IndexOf(invalid, c) >= 0 || "<>:\"/\\|?*".IndexOf(c) >= 0 ) ? '_' : c)));

            if (parameters.AllowEndTrim) result = result.Trim().TrimEnd('.', ' ');
            return parameters.ForceLowerCase ? result.ToLowerInvariant() : result;
        }
    }
}
