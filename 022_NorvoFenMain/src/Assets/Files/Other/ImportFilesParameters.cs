/*
 * Carries the allowed file types as one settable string.
 */
using System;

namespace NorvoFen.Main.Assets.Files.Other
{
    sealed class ImportFilesParameters
    {
        #region Eigenschaften

        public String AllowedFileTypes { get; set; }

        #endregion
    }
}
