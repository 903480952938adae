/*
 * Holds shared upload constants: both chunk sizes are 1024 * 1024 = 1,048,576 bytes. It also fixes
 * the zip file name, a default authentication e-mail, and the compress and upload stage labels.
 */
namespace QuickUploader.RuntimeWebApiModels
{
    public static class Definitions
    {
        public const int ChunkSizeWebFormsBytes = 1024 * 1024;

        public const int ChunkSizeRestApiBytes = 1024 * 1024;

        public const string ZipFileName = "data.zip";

        public const string DefaultEMailForAuthentication = "quick-uploader-console-client@mail.example";

        public const string StageZip = "Compressing";

        public const string StageUpload = "Uploading";
    }
}
