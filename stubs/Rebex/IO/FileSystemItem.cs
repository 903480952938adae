// Stand-in for Rebex.IO: the traversal and transfer options of the batch operations and the item
// type the listings return.
using System;
using System.Collections.Generic;

namespace Rebex.IO
{
    public enum TraversalMode
    {
        /// <summary>Only the items directly matched by the path or mask.</summary>
        NonRecursive,
        /// <summary>The matched items and everything below matched folders.</summary>
        Recursive,
    }

    public enum TransferMethod
    {
        Copy,
    }

    public enum ActionOnExistingFiles
    {
        /// <summary>An existing target file is an error.</summary>
        ThrowException,
        OverwriteAll,
        SkipAll,
    }

    /// <summary>
    /// One file or folder of a listing. Path is the full remote path, Name the last part of it.
    /// </summary>
    public class FileSystemItem
    {
        public FileSystemItem(string path, string name, bool isDirectory, long length, DateTime? lastWriteTime)
        {
            Path = path;
            Name = name;
            IsDirectory = isDirectory;
            Length = length;
            LastWriteTime = lastWriteTime;
        }

        public string Name { get; }

        public string Path { get; }

        public bool IsDirectory { get; }

        public bool IsFile => !IsDirectory;

        public long Length { get; }

        public DateTime? LastWriteTime { get; }

        public override string ToString() => Path;
    }

    public class FileSystemItemCollection : List<FileSystemItem>
    {
        public FileSystemItemCollection()
        {
        }

        public FileSystemItemCollection(IEnumerable<FileSystemItem> items) : base(items)
        {
        }

        /// <summary>The item with the given name, or null.</summary>
        public FileSystemItem this[string name] => Find(i => string.Equals(i.Name, name, StringComparison.Ordinal));
    }
}
