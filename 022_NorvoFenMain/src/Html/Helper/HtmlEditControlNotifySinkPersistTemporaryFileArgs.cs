/*
 * Carries the temporary and persistent file paths and the related web image asset for an event
 * raised when a temporary file is persisted.
 */
namespace NorvoFen.Main.Html.Helper
{
    using System;
    using System.IO;

    using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

    public class HtmlEditControlNotifySinkPersistTemporaryFileArgs : EventArgs
    {
        #region Public Properties

        public FileInfo TemporaryFilePath { get; set; }

        public FileInfo PersistentFilePath { get; set; }

        public WebImageAsset ImageAsset { get; set; }

        #endregion
    }
}
