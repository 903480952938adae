/*
 * Request data holding an ordered, initially empty list of command strings to run.
 */
using System.Collections.Generic;

namespace SyvaZa.Runtime.Main
{
    public class ExecuteCommandInformation : BaseInformation
    {
        public IList<string> Commands => _commands;

        private readonly List<string> _commands = new();
    }
}
