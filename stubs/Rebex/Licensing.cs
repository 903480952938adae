// Stand-in for Rebex's licensing holder: keeps the key the engines apply. The stand-in itself
// needs no licence, so the key is only stored.
namespace Rebex
{
    public static class Licensing
    {
        public static string Key { get; set; }
    }
}
