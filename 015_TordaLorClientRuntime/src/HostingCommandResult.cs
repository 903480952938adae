/*
 * Wraps a result as a string-to-string dictionary that stays null until set.
 */
using System.Collections.Generic;

namespace TordaLor.ClientRuntime;

public sealed class HostingCommandResult
{
   public Dictionary<string, string> Result { get; set; }
} //HostingCommandResult
