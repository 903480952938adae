namespace NorvoFen.RuntimeBase.Configuration
{
    public static class RuntimeBaseConfigurationExtensions
    {
        /// <summary>
        /// The text with the product's title in place of its title placeholder (see
        /// RuntimeBaseConfiguration.ReplaceApplicationTitle).
        /// </summary>
        public static string ReplaceApplicationTitle(this string text)
        {
            return RuntimeBaseConfiguration.ReplaceApplicationTitle(text);
        }
    }
}
