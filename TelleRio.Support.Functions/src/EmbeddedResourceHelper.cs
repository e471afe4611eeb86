/*
 * Loads manifest resources from an assembly, given as an object or by name, as a string, a stream
 * or an Image. Every public method goes through the two private loaders built on
 * GetManifestResourceStream, which needs the exact resource name and returns null when no resource
 * has it.
 */
using System;
using System.Drawing;
using System.Reflection;

namespace TelleRio.Support.Functions
{
    public class EmbeddedResourceHelper
    {
        private static String LoadEmbeddedResourceToString(Assembly assembly, String embeddedResourcePath)
        {
            // Debug.Assert is only checked in Debug builds; release builds pass nulls through.
            System.Diagnostics.Debug.Assert(assembly != null);
            System.Diagnostics.Debug.Assert(embeddedResourcePath != null);
            return StreamHelper.ReadText(assembly.GetManifestResourceStream(embeddedResourcePath));
        }

        private static System.IO.Stream LoadEmbeddedResourceToStream(Assembly assembly, String embeddedResourcePath)
        {
            System.Diagnostics.Debug.Assert(assembly != null);
            System.Diagnostics.Debug.Assert(embeddedResourcePath != null);
            return assembly.GetManifestResourceStream(embeddedResourcePath);
        }

        public static String GetStringEmbeddedResource(Assembly assembly, String embeddedResourcePath)
        {
            return LoadEmbeddedResourceToString(assembly, embeddedResourcePath);
        }

        public static String GetStringEmbeddedResource(String assemblyName, String embeddedResourcePath)
        {
            // Assembly.Load accepts a simple or full display name and throws FileNotFoundException
            // when it cannot resolve it.
            var asm = Assembly.Load(assemblyName);
            return GetStringEmbeddedResource(asm, embeddedResourcePath);
        }
        public static Image GetImageEmbeddedResource(String assemblyName, String embeddedResourcePath)
        {
            var asm = Assembly.Load(assemblyName);
            // Image.FromStream needs its stream open for the image's lifetime, so the stream is
            // not disposed here.
            return Image.FromStream(LoadEmbeddedResourceToStream(asm, embeddedResourcePath));
        }
        public static System.IO.Stream GetStreamEmbeddedResource(String assemblyName, String embeddedResourcePath)
        {
            var asm = Assembly.Load(assemblyName);
            // The caller owns the returned stream and must dispose it.
            return LoadEmbeddedResourceToStream(asm, embeddedResourcePath);
        }
    }
}
