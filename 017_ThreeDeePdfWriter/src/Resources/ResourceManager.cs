/*
 * Loads files embedded in the assembly, either as text or as an iTextSharp image. Each resource
 * name is built from U3DCityPage's namespace, so the name "a.js" is looked up as
 * "ThreeDeePdfWriter.Resources.a.js". A missing resource makes either method throw rather than
 * return null.
 */
using System;
using System.IO;
using System.Reflection;

using iTextSharp.text;


namespace ThreeDeePdfWriter.Resources
{
    internal static class ResourceManager
    {
        internal static string GetScriptResource(string strName)
        {
            // The lookup is case-sensitive and must match the embedded path exactly. The using
            // block closes the stream once the text has been read to the end.
            var strResourceName = typeof(U3DCityPage).Namespace + ".Resources." + strName;
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(strResourceName))
            {
                if (stream == null)
                {
                    throw new Exception("Resource not found");
                }
                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        internal static Image GetImageResource(string strName)
        {
            var strResourceName = typeof(U3DCityPage).Namespace + ".Resources." + strName;
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(strResourceName))
            {
                if (stream == null)
                {
                    throw new Exception("Resource not found");
                }
                return Image.GetInstance(stream);
            }
        }
    }
}
