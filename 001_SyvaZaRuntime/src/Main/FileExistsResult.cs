/*
 * Result of an existence check; Exists can be set only inside this assembly.
 */
namespace SyvaZa.Runtime.Main
{
    public class FileExistsResult : BaseResult
    {
        public bool Exists { get; internal set; }
    }
}
