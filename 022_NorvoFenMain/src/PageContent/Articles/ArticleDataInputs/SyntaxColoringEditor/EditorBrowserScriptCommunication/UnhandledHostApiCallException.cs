/*
 * Raised for a script-to-host call with an unknown function name; ToString puts that name into a
 * resource message, while Message keeps the base default.
 */
using NorvoFen.Main.Properties;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.SyntaxColoringEditor.EditorBrowserScriptCommunication
{
    [System.Serializable]
    internal class UnhandledHostApiCallException : System.Exception
    {
        private readonly string _key;

        #region Constructors and Destructors

        public UnhandledHostApiCallException(string key)
        {
            this._key = key;
        }

        #endregion

        public override string ToString()
        {
            return string.Format( Resources.SR_UnhandledHostApiCall, this._key);
        }
    }
}
