/*
 * Request data for opening, adding nothing beyond the inherited local root path.
 */
namespace SyvaZa.Runtime.Main
{
    public class OpenInformation : BaseInformation
    {
    }
}
