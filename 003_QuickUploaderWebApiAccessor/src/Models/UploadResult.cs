using QuickUploader.RuntimeWebApiModels;

namespace QuickUploader.WebApiAccessor.Models
{
    /// <summary>
    /// The server's answer to the last chunk of a finished upload.
    /// </summary>
    public sealed class UploadResult
    {
        public UploadResult(UploadResponseApiModel response)
        {
            Response = response;
        }

        public UploadResponseApiModel Response { get; }

        public string Url => Response?.Url;
    }
}
