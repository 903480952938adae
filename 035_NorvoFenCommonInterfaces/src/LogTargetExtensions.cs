namespace NorvoFen.CommonInterfaces
{
    public static class LogTargetExtensions
    {
        /// <summary>
        /// Sets whether the target wraps long lines (ILogTarget.AutoBreak).
        /// </summary>
        public static void SetAutoBreak(this ILogTarget target, bool value)
        {
            if (target != null) target.AutoBreak = value;
        }
    }
}
