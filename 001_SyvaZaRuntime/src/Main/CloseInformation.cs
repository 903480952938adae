/*
 * Request data for closing, adding nothing beyond the inherited local root path.
 */
namespace SyvaZa.Runtime.Main
{
    public class CloseInformation : BaseInformation
    {
    }
}
