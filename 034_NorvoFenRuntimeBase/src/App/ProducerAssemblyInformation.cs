using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace NorvoFen.RuntimeBase.App
{
    /// <summary>
    /// The version and build of the running program, read from its entry assembly.
    /// </summary>
    public static class ProducerAssemblyInformation
    {
        private static Assembly entryAssembly => Assembly.GetEntryAssembly() ?? typeof(ProducerAssemblyInformation).Assembly;

        /// <summary>
        /// The version of the program (the entry assembly's file version, else its version).
        /// </summary>
        public static Version ApplicationBuildVersion
        {
            get
            {
                var fileVersion = entryAssembly.GetCustomAttribute<AssemblyFileVersionAttribute>()?.Version;
                return Version.TryParse(fileVersion, out var version) ? version : EntryAssemblyVersion;
            }
        }

        /// <summary>
        /// Major and minor version, as shown to the user (e.g. "17.2").
        /// </summary>
        public static string ApplicationBuildVersionShort => ApplicationBuildVersion.ToString(2);

        /// <summary>
        /// When the program was built: the time its entry assembly file was written.
        /// </summary>
        public static DateTime ApplicationBuildDate
        {
            get
            {
                var location = EntryAssemblyLocation;
                return !string.IsNullOrEmpty(location) && File.Exists(location)
                    ? File.GetLastWriteTime(location)
                    : DateTime.MinValue;
            }
        }

        /// <summary>
        /// The build's configuration ("Debug" or "Release"), as the entry assembly states it.
        /// </summary>
        public static string ApplicationBuildFlavour =>
            entryAssembly.GetCustomAttribute<AssemblyConfigurationAttribute>()?.Configuration ?? string.Empty;

        public static string EntryAssemblyLocation => entryAssembly.Location;

        public static Version EntryAssemblyVersion => entryAssembly.GetName().Version ?? new Version(1, 0);
    }
}
