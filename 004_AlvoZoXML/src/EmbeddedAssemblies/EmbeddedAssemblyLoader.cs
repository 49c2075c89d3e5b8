/*
 * Resolves assemblies the runtime cannot find by loading them from resources embedded in this
 * assembly. Register attaches OnAssemblyResolve to the current AppDomain's AssemblyResolve event
 * once. Each request is handled under a lock on loadedAssemblies. A cached result for the same
 * full name comes first, then an already loaded assembly with the same simple name. Otherwise a
 * manifest resource whose name is built from the simple name is read into memory and loaded; if
 * that fails with FileLoadException or BadImageFormatException, the bytes are written to a temp
 * file, which is loaded instead.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Collections;
using System.Text;
using System.Security.Cryptography;


#pragma warning disable CS0169  // unused field
#pragma warning disable CS0649  // never assigned, always default value
namespace EmbeddedAssemblies
{
    /// <summary>
    /// diese Klasse lädt Dlls aus der Ressource-Dll.
    /// </summary>
    internal class EmbeddedAssemblyLoader
    {
        /// <summary>
        /// richtet einen AssemblyResolveHandler ein, der, wenn die Dll nicht im Pfad gefunden wird, die Dlls in den angehängten Ressourcen sucht.
        /// Szenarios mit gemischtem Mode werden beachtet.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Register()
        {
            // The flag keeps the handler from being attached twice; each extra attachment would
            // run the whole resolve logic again for the same request.
            if (!registered)
            {
                registered = true;
                AppDomain domain = AppDomain.CurrentDomain;
                domain.AssemblyResolve += new ResolveEventHandler(OnAssemblyResolve);
            }
        }
        /// <summary>
        /// wird von Register eingerichtet.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Serialises concurrent resolve calls, so two threads cannot both load the same
            // resource and both Add the same key; Hashtable.Add throws on a duplicate key.
            lock (loadedAssemblies)
            {
                #region Deklarationen
                string requestedName;
                object cached;
                string simpleName;
                Assembly[] domainAssemblies;
                string resourceAssemblyName;
                byte[] nameBytes;
                string resourceName;
                Stream resourceStream;
                BinaryReader reader;
                byte[] data;
                bool mixedMode;
                Assembly assembly;
                string tempDirectory, tempFile;
                FileStream fileStream;
                #endregion
                // The trimmed full name, version and culture included, is the cache key.
                requestedName = args.Name.Trim();
                // The Hashtable indexer yields null for a missing key rather than throwing, so
                // null means not yet resolved here.
                cached = loadedAssemblies[requestedName];
                if (cached == null)
                {
                    /* GIBt es die Dll im Pfad? */
                    try
                    {
                        simpleName = GetSimpleName(requestedName);
                        domainAssemblies = AppDomain.CurrentDomain.GetAssemblies();
                        foreach (var loaded in domainAssemblies)
                        {
                            if (loaded.GetName().Name.ToUpper() == simpleName.ToUpper())
                            {
                                return loaded;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                // Still true here whenever the scan above found no match.
                if (cached == null)
                {
                    try
                    {
                        /* GIb die dll in deeinen ressource? */
                        System.Security.Cryptography.RSACryptoServiceProvider.UseMachineKeyStore = true;
                        resourceAssemblyName = GetSimpleName(requestedName);
                        nameBytes = Encoding.Unicode.GetBytes(resourceAssemblyName);
                        // The lookup name is the e8Z2cyNK3(1356) result followed by the Base64
                        // text of egf0s7Q7M applied to the simple name's UTF-16 bytes, so version
                        // and culture play no part in choosing the resource.
                        resourceName = e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(1356) + Convert.ToBase64String(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.egf0s7Q7M(nameBytes));
                        // A null stream, meaning no resource by that name, leads to the null
                        // return below.
                        resourceStream = typeof(EmbeddedAssemblyLoader).Assembly.GetManifestResourceStream(resourceName);
                        if (resourceStream != null)
                        {
                            try
                            {
                                reader = new BinaryReader(resourceStream);
                                reader.BaseStream.Position = 0L;
                                // The buffer is sized from the stream length and filled from
                                // position zero.
                                data = new byte[resourceStream.Length];
                                reader.Read(data, 0, data.Length);
                                // Closing the reader also closes the resource stream.
                                reader.Close();
                                mixedMode = false;
                                assembly = null;
                                try
                                {
                                    // An image that cannot load from memory ends up in one of the
                                    // two catches, which switch to the file route; any other
                                    // exception falls to the outer catch.
                                    assembly = Assembly.Load(data);
                                }
                                catch (FileLoadException)
                                {
                                    mixedMode = true;
                                }
                                catch (BadImageFormatException)
                                {
                                    mixedMode = true;
                                }
                                if (mixedMode)
                                /* Problem mit Mixed-Mode? (wenn ja, das mach mal) */
                                {
                                    // Naming the folder after the resource name gives each
                                    // embedded assembly its own folder under the user's temp path.
                                    tempDirectory = Path.Combine(Path.GetTempPath(), resourceName);
                                    tempFile = Path.Combine(tempDirectory, resourceAssemblyName + e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(1388));
                                    // An existing file is reused only when its content matches the
                                    // embedded resource; otherwise it is rewritten.
                                    if (!File.Exists(tempFile) || !File.ReadAllBytes(tempFile).SequenceEqual(data))
                                    {
                                        // CreateDirectory does nothing when the folder already
                                        // exists.
                                        Directory.CreateDirectory(Path.GetDirectoryName(tempFile));
                                        // FileMode.Create truncates an existing file, so a stale
                                        // copy is fully replaced.
                                        fileStream = new FileStream(tempFile, FileMode.Create, FileAccess.Write);
                                        fileStream.Write(data, 0, data.Length);
                                        fileStream.Close();
                                    }
                                    assembly = Assembly.LoadFile(tempFile);
                                    // This Add cannot meet a duplicate key, because cached was
                                    // null and the lock is still held; later requests for the same
                                    // full name return at the final line without reading the
                                    // resource again.
                                    loadedAssemblies.Add(requestedName, assembly);
                                }
                                else
                                /* bei nicht Mixed-Mode gehts normal */
                                {
                                    loadedAssemblies.Add(requestedName, assembly);
                                }
                                // assembly is set on both routes; a failure while writing the file
                                // or inside LoadFile is caught and ends in the null return.
                                return assembly;
                            }
                            catch
                            {
                            }
                        }
                        // Null tells the runtime this handler could not resolve the name, so its
                        // normal load failure follows.
                        return null;
                    }
                    catch
                    {
                        // Errors while building the name or opening the resource also end in null.
                        return null;
                    }
                }
                // Only reached on a cache hit, because every other route returns earlier.
                return (Assembly)cached;
            }
        }

        #region Benötigte Daten
        /// <summary>
        /// Maps the trimmed full requested name to its loaded Assembly; read and written only
        /// inside the handler's lock.
        /// </summary>
        private static Hashtable loadedAssemblies = new Hashtable();
        /// <summary>
        /// Set once by Register and never cleared.
        /// </summary>
        private static bool registered = false;
        #endregion
        /// <summary>
        /// liefert einen vergleichbaren Assemblynamen
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetSimpleName(string fullName)
        {
            string result;
            int commaIndex;
            result = fullName.Trim();
            commaIndex = result.IndexOf(',');
            if (commaIndex >= 0)
            {
                result = result.Substring(0, commaIndex);
            }
            return result;
        }
    }
}
#pragma warning restore CS0169  // unused field
#pragma warning restore CS0649  // never assigned, always default value
