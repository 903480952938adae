/*
 * Pairs a command name with a string-to-string parameter dictionary; both are freely settable.
 */
using System.Collections.Generic;

namespace TordaLor.ClientRuntime;

public class HostingCommandInformation
{
   public string CommandName { get; set; }

   public Dictionary<string, string> Parameter { get; set; }
} //HostingCommandInformation
