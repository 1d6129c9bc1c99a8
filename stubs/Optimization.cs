// Stand-in for System.Web.Optimization (not served by any registry here): named script and style
// bundles, each a list of directories with a file pattern, kept in the application's bundle table.
using System.Collections.Generic;

namespace System.Web.Optimization
{
    public class Bundle
    {
        readonly List<Tuple<string, string, bool>> directories = new List<Tuple<string, string, bool>>();

        public Bundle(string virtualPath)
        {
            Path = virtualPath;
        }

        public string Path { get; private set; }

        /// <summary>Adds the files of a directory that match the pattern, searching subdirectories when asked.</summary>
        public virtual Bundle IncludeDirectory(string directoryVirtualPath, string searchPattern, bool searchSubdirectories)
        {
            directories.Add(Tuple.Create(directoryVirtualPath, searchPattern, searchSubdirectories));
            return this;
        }
    }

    public class ScriptBundle : Bundle
    {
        public ScriptBundle(string virtualPath) : base(virtualPath) { }
    }

    public class StyleBundle : Bundle
    {
        public StyleBundle(string virtualPath) : base(virtualPath) { }
    }

    public class BundleCollection
    {
        readonly Dictionary<string, Bundle> bundles = new Dictionary<string, Bundle>(StringComparer.OrdinalIgnoreCase);

        /// <summary>A bundle added under a path already in the table replaces the earlier one.</summary>
        public void Add(Bundle bundle)
        {
            bundles[bundle.Path] = bundle;
        }
    }

    public static class BundleTable
    {
        static readonly BundleCollection bundles = new BundleCollection();

        public static BundleCollection Bundles { get { return bundles; } }
    }
}
