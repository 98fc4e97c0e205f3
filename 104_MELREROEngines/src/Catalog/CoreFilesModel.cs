using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace MELRERO.Engines.Catalog
{
    /// <summary>A named link the catalog manifest publishes (help, support, news...).</summary>
    public sealed class CoreResource
    {
        public CoreResource(string key, Uri uri)
        {
            Key = key ?? throw new ArgumentNullException(nameof(key));
            Uri = uri;
        }

        public string Key { get; }

        public Uri Uri { get; }
    }

    /// <summary>A delta that turns one version of a core file into the next.</summary>
    public sealed class DeltaEntity
    {
        public DeltaEntity(string name, Uri uri, string fromVersion, string toVersion, long size)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
            Uri = uri;
            FromVersion = fromVersion;
            ToVersion = toVersion;
            Size = size;
        }

        public string Name { get; }

        public Uri Uri { get; }

        public Uri DownloadUri => Uri;

        public string FromVersion { get; }

        public string ToVersion { get; }

        public long Size { get; }
    }

    /// <summary>A data or tool file the console keeps current from the catalog manifest.</summary>
    public sealed class CoreFile
    {
        private readonly DeltaEntity[] _deltas;

        public CoreFile(string key, string name, Uri uri, string version, long size, IEnumerable<DeltaEntity> deltas, string deltaClientRelativePath)
        {
            Key = key ?? throw new ArgumentNullException(nameof(key));
            Name = name ?? throw new ArgumentNullException(nameof(name));
            Uri = uri;
            Version = System.Version.TryParse(version ?? string.Empty, out Version parsed) ? parsed : null;
            Size = size;
            _deltas = deltas?.ToArray() ?? Array.Empty<DeltaEntity>();
            DeltaClientRelativePath = deltaClientRelativePath;
        }

        public string Key { get; }

        public string Name { get; }

        public Uri Uri { get; }

        public Version Version { get; }

        public long Size { get; }

        public IReadOnlyList<DeltaEntity> Deltas => _deltas;

        /// <summary>Where deltas of this file are kept, relative to the data folder.</summary>
        public string DeltaClientRelativePath { get; }
    }

    /// <summary>A bundle of files published under one key.</summary>
    public sealed class CorePackage
    {
        public CorePackage(string key, string name, Uri uri, string version)
        {
            Key = key ?? throw new ArgumentNullException(nameof(key));
            Name = name;
            Uri = uri;
            Version = version;
        }

        public string Key { get; }

        public string Name { get; }

        public Uri Uri { get; }

        public string Version { get; }
    }

    /// <summary>
    /// The catalog manifest: the core files, packages and links the console downloads, keyed by
    /// name. Read from XML of the form
    /// <c>&lt;Manifest&gt;&lt;File key name uri version size deltaPath&gt;&lt;Delta .../&gt;&lt;/File&gt;&lt;Package .../&gt;&lt;Resource key uri/&gt;&lt;Section name&gt;...&lt;/Section&gt;&lt;/Manifest&gt;</c>.
    /// </summary>
    public sealed class CoreFilesModel
    {
        private readonly Dictionary<string, CoreFile> _files;
        private readonly Dictionary<string, CorePackage> _packages;
        private readonly Dictionary<string, CoreResource> _resources;
        private readonly Dictionary<string, XElement> _sections;
        private readonly Dictionary<string, object> _readSections = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        private CoreFilesModel(IEnumerable<CoreFile> files, IEnumerable<CorePackage> packages, IEnumerable<CoreResource> resources, IEnumerable<XElement> sections)
        {
            _files = files.GroupBy(f => f.Key, StringComparer.OrdinalIgnoreCase).ToDictionary(g => g.Key, g => g.Last(), StringComparer.OrdinalIgnoreCase);
            _packages = packages.GroupBy(p => p.Key, StringComparer.OrdinalIgnoreCase).ToDictionary(g => g.Key, g => g.Last(), StringComparer.OrdinalIgnoreCase);
            _resources = resources.GroupBy(r => r.Key, StringComparer.OrdinalIgnoreCase).ToDictionary(g => g.Key, g => g.Last(), StringComparer.OrdinalIgnoreCase);
            _sections = sections.GroupBy(s => (string)s.Attribute("name") ?? string.Empty, StringComparer.OrdinalIgnoreCase)
                .ToDictionary(g => g.Key, g => g.Last(), StringComparer.OrdinalIgnoreCase);
        }

        public static CoreFilesModel Empty { get; } = new CoreFilesModel(Enumerable.Empty<CoreFile>(), Enumerable.Empty<CorePackage>(), Enumerable.Empty<CoreResource>(), Enumerable.Empty<XElement>());

        public IReadOnlyCollection<CoreFile> CoreFiles => _files.Values;

        public IReadOnlyCollection<CorePackage> CorePackages => _packages.Values;

        public int Count => _files.Count;

        public static CoreFilesModel Create(string path)
        {
            if (path == null)
                throw new ArgumentNullException(nameof(path));
            if (!File.Exists(path))
                return Empty;
            using (var stream = File.OpenRead(path))
                return Create(stream);
        }

        public static CoreFilesModel Create(Stream stream) => Create(XDocument.Load(stream ?? throw new ArgumentNullException(nameof(stream))));

        public static CoreFilesModel Create(XDocument document)
        {
            if (document?.Root == null)
                return Empty;
            var root = document.Root;
            var files = root.Descendants("File").Select(f => new CoreFile(
                (string)f.Attribute("key") ?? (string)f.Attribute("name"),
                (string)f.Attribute("name") ?? (string)f.Attribute("key"),
                ToUri((string)f.Attribute("uri")),
                (string)f.Attribute("version"),
                ParseLong((string)f.Attribute("size")),
                f.Elements("Delta").Select(d => new DeltaEntity((string)d.Attribute("name") ?? string.Empty, ToUri((string)d.Attribute("uri")),
                    (string)d.Attribute("from"), (string)d.Attribute("to"), ParseLong((string)d.Attribute("size")))),
                (string)f.Attribute("deltaPath")));
            var packages = root.Descendants("Package").Select(p => new CorePackage((string)p.Attribute("key") ?? (string)p.Attribute("name"),
                (string)p.Attribute("name"), ToUri((string)p.Attribute("uri")), (string)p.Attribute("version")));
            var resources = root.Descendants("Resource").Select(r => new CoreResource((string)r.Attribute("key"), ToUri((string)r.Attribute("uri"))));
            var model = new CoreFilesModel(files.Where(f => f.Key != null), packages.Where(p => p.Key != null), resources.Where(r => r.Key != null), root.Descendants("Section"));
            if (DateTime.TryParse((string)root.Attribute("timestamp"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime timestamp))
                model.Timestamp = timestamp;
            return model;
        }

        /// <summary>
        /// Reads the manifest, and each section that a reader is given for (the first element of
        /// that name) with its reader; <see cref="TryGetSectionAs{T}(string, out T)"/> gives what it read.
        /// </summary>
        public static CoreFilesModel Create(Stream stream, string dataDirectory, IEnumerable<ManifestSectionReader> sectionReaders)
        {
            XDocument document = XDocument.Load(stream ?? throw new ArgumentNullException(nameof(stream)));
            CoreFilesModel model = Create(document);
            if (model == Empty)
                model = new CoreFilesModel(Enumerable.Empty<CoreFile>(), Enumerable.Empty<CorePackage>(), Enumerable.Empty<CoreResource>(), Enumerable.Empty<XElement>());
            model.DataDirectory = dataDirectory;
            foreach (ManifestSectionReader sectionReader in sectionReaders ?? Enumerable.Empty<ManifestSectionReader>())
            {
                XElement section = document.Root?.DescendantsAndSelf().FirstOrDefault(e => string.Equals(e.Name.LocalName, sectionReader.SectionName, StringComparison.Ordinal));
                if (section == null)
                    continue;
                using (XmlReader reader = section.CreateReader())
                {
                    reader.MoveToContent();
                    model._readSections[sectionReader.SectionName] = sectionReader.Read(reader);
                }
            }
            return model;
        }

        /// <summary>When the manifest was published (its root's timestamp attribute); null when it gives none.</summary>
        public DateTime? Timestamp { get; private set; }

        /// <summary>The folder the catalog's data files are kept in, as given to Create.</summary>
        public string DataDirectory { get; private set; }

        /// <summary>What the reader given to Create read from the section; false when the manifest has no such section.</summary>
        public bool TryGetSectionAs<T>(string name, out T value)
        {
            value = default(T);
            if (name == null || !_readSections.TryGetValue(name, out object read) || !(read is T))
                return false;
            value = (T)read;
            return true;
        }

        /// <summary>The core file with the key; throws <see cref="KeyNotFoundException"/> when the manifest has none.</summary>
        public CoreFile GetCoreFile(string key)
        {
            if (!TryGetCoreFile(key, out CoreFile file))
                throw new KeyNotFoundException(string.Format(CultureInfo.CurrentCulture, "The catalog manifest has no file '{0}'.", key));
            return file;
        }

        public bool TryGetCoreFile(string key, out CoreFile coreFile)
        {
            coreFile = null;
            return key != null && _files.TryGetValue(key, out coreFile);
        }

        public bool TryGetCoreResource(string key, out CoreResource resource)
        {
            resource = null;
            return key != null && _resources.TryGetValue(key, out resource);
        }

        /// <summary>A manifest section converted by <paramref name="convert"/>; false when there is no such section.</summary>
        public bool TryGetSectionAs<T>(string name, Func<XElement, T> convert, out T value)
        {
            value = default(T);
            if (name == null || convert == null || !_sections.TryGetValue(name, out XElement section))
                return false;
            value = convert(section);
            return true;
        }

        private static Uri ToUri(string text) => Uri.TryCreate(text, UriKind.RelativeOrAbsolute, out Uri uri) ? uri : null;

        private static long ParseLong(string text) => long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long value) ? value : 0;
    }

    /// <summary>Reads one named section of the catalog manifest into the caller's own model.</summary>
    public sealed class ManifestSectionReader
    {
        private readonly Func<XmlReader, object> _read;

        public ManifestSectionReader(string sectionName, Func<XmlReader, object> read)
        {
            if (string.IsNullOrEmpty(sectionName))
                throw new ArgumentNullException(nameof(sectionName));
            SectionName = sectionName;
            _read = read ?? throw new ArgumentNullException(nameof(read));
        }

        public string SectionName { get; }

        /// <summary>Reads the section; the reader is on its element.</summary>
        internal object Read(XmlReader reader) => _read(reader);
    }
}
