/*
 * Exposes two fixed string pairs, each holding a lowercase name and that name followed by a dot.
 */
namespace DevExpress.UserSkins
{
    public class LorvoTro
    {
        public LorvoTro()
        {
        }

        public string[] SkinInfo1
        {
            // Each read builds a new array, so changes a caller makes never show up in later
            // reads.
            get
            { return new string[] { "lorvotrolight", "lorvotrolight." }; }
        }

        public string[] SkinInfo2
        {
            get
            { return new string[] { "lorvotrodark", "lorvotrodark." }; }
        }

    }


}
