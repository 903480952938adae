/*
 * A named entry with both a text and a binary value slot.
 */
namespace NorvoFen.TaskBarBuddy.WebAccess.Models
{

    internal sealed class NorvoFenBuddyPair
    {

        public string Name { get; set; }

        public string Value { get; set; }

        public byte[] ValueBinary { get; set; }

    }
}
