using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;

namespace Core.Commons {
    /// <summary>
    /// Opens a file built into an assembly as a WPF Resource, by its "/Assembly;component/path"
    /// URI. WPF reads it (Application.GetResourceStream); where WPF is missing (Mono) the file is
    /// read from the assembly's "Assembly.g.resources", where the build keeps it under its
    /// lower-cased path.
    /// </summary>
    public static class ComponentResource {
        /// <summary>
        /// The file's stream, or null when the assembly holds no such file.
        /// </summary>
        public static Stream Open(Uri uri) {
            try {
                return OpenWithWpf(uri);
            }
            catch (FileNotFoundException) { }
            catch (TypeLoadException) { }
            return OpenFromAssembly(uri.OriginalString);
        }

        static Stream OpenWithWpf(Uri uri) {
            var info = System.Windows.Application.GetResourceStream(uri);
            return info != null ? info.Stream : null;
        }

        static Stream OpenFromAssembly(string path) {
            // "/Core.Document;component/Configure/Config.xml" names the assembly and the path.
            var parts = path.TrimStart('/').Split(new[] { ";component/" }, 2, StringSplitOptions.None);
            if (parts.Length != 2) return null;
            var assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(o_ => o_.GetName().Name == parts[0])
                ?? Assembly.Load(parts[0]);
            var resources = assembly.GetManifestResourceStream(parts[0] + ".g.resources");
            if (resources == null) return null;
            using (var set = new ResourceSet(resources)) {
                var file = set.GetObject(parts[1].ToLowerInvariant()) as Stream;
                if (file == null) return null;
                // Copied, so the stream outlives the resource set.
                var copy = new MemoryStream();
                file.CopyTo(copy);
                copy.Position = 0;
                return copy;
            }
        }
    }
}
