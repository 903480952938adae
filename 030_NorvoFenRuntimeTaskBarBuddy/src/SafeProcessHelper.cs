/*
 * Reports a null process as exited. If reading HasExited throws, the error is logged and the
 * process counts as still running.
 */
using System;
using System.Diagnostics;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.RuntimeTaskBarBuddy
{
    public static class SafeProcessHelper
    {
        public static bool SafeHasExited(this Process process)
        {
            if (process == null) return true;

            try
            {
                return process.HasExited;
            }
            catch (Exception exception)
            {
                LogAndTraceHelper.LogError(exception, "Error checking whether process has exited.");
                return false;
            }
        }
    }
}
