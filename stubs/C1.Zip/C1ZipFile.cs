// Stand-in for ComponentOne Zip (C1.Zip): opening a zip file and extracting its entries, over System.IO.Compression.
using System;
using System.IO;
using System.IO.Compression;

namespace C1.Zip
{
    public class C1ZipFile : IDisposable
    {
        private ZipArchive archive;

        public C1ZipFile()
        {
            Entries = new C1ZipEntryCollection(this);
        }

        public C1ZipEntryCollection Entries { get; private set; }

        internal ZipArchive Archive
        {
            get
            {
                if (archive == null)
                    throw new InvalidOperationException("No zip file is open.");
                return archive;
            }
        }

        public void Open(string fileName)
        {
            Close();
            // The archive is opened read-only, so entries can only be listed and extracted. C1
            // Zip's Open also lets entries be added to or removed from the file.
            archive = ZipFile.OpenRead(fileName);
        }

        public void Close()
        {
            if (archive != null)
                archive.Dispose();
            archive = null;
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class C1ZipEntryCollection
    {
        private readonly C1ZipFile zip;

        internal C1ZipEntryCollection(C1ZipFile zip)
        {
            this.zip = zip;
        }

        /// <summary>Extracts every entry below the folder, keeping the entries' paths and overwriting existing files.</summary>
        public void ExtractFolder(string destination)
        {
            string root = Path.GetFullPath(destination);
            foreach (ZipArchiveEntry entry in zip.Archive.Entries)
            {
                string target = Path.GetFullPath(Path.Combine(root, entry.FullName.Replace('\\', '/')));
                if (!target.StartsWith(root, StringComparison.Ordinal))
                    throw new IOException("Entry outside the target folder: " + entry.FullName);
                if (entry.FullName.EndsWith("/") || entry.FullName.EndsWith("\\"))
                {
                    Directory.CreateDirectory(target);
                    continue;
                }
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                entry.ExtractToFile(target, true);
            }
        }
    }
}
