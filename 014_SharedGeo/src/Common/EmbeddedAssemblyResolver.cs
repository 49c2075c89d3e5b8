/*
 * Hooks the current AppDomain's AssemblyResolve event so that assemblies the runtime cannot find
 * are supplied from this assembly's own manifest resources. Register attaches ResolveAssembly. On
 * each failed lookup, ResolveAssembly first reuses an already loaded assembly with the same short
 * name. Failing that, it finds a resource whose name comes from an MD5 hash of that short name and
 * loads its bytes, falling back to a temp file when loading from memory fails. Assemblies loaded
 * from resources are kept in a static table keyed by the requested name, and that table is also
 * the lock that serialises every resolve.
 */
namespace Shared.Geo.Common
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Text;

    internal class EmbeddedAssemblyResolver
    {
        /// <summary>
        /// Maps the trimmed full name the runtime asked for to the Assembly loaded for it. Only
        /// resource-loaded assemblies are stored here, and this same object is the lock in
        /// ResolveAssembly.
        /// </summary>
        private static Hashtable loadedAssemblies = new Hashtable();

        /// <summary>
        /// Set on the first Register call, so later calls return without attaching the handler
        /// again.
        /// </summary>
        private static bool isRegistered = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Register()
        {
            if (!isRegistered)
            {
                isRegistered = true;
                AppDomain domain = AppDomain.CurrentDomain;
                domain.AssemblyResolve += new ResolveEventHandler(ResolveAssembly);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetShortName(string fullName)
        {
            string str = fullName.Trim();
            int index = str.IndexOf(',');

            if (index < 0)
                return str;

            return str.Substring(0, index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
        {
            Assembly assembly;

            // Holding the lock for the whole lookup means the cache is read and filled by one
            // resolve at a time, so the Add calls below never meet an existing key.
            lock (loadedAssemblies)
            {
                string requestedName = args.Name.Trim();
                object cached = loadedAssemblies[requestedName];

                if (cached == null)
                {
                    try
                    {
                        string shortName = GetShortName(requestedName);
                        Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();

                        // Returns the first loaded assembly whose short name matches ignoring
                        // case, whatever its version. Such matches are not cached, so the scan
                        // repeats on each request, and any exception here is swallowed so the
                        // resource lookup still runs.
                        for (int i = 0; i < assemblies.Length; i++)
                        {
                            Assembly loaded = assemblies[i];

                            if (loaded.GetName().Name.ToUpper() == shortName.ToUpper())
                                return loaded;
                        }
                    }
                    catch
                    {
                    }
                }

                if (cached == null)
                {
                    try
                    {
                        RSACryptoServiceProvider.UseMachineKeyStore = true;
                        string name = GetShortName(requestedName);
                        byte[] bytes = Encoding.Unicode.GetBytes(name);
                        // The resource name is the fixed prefix plus the Base64 of the 16-byte MD5
                        // digest of the short name's UTF-16 bytes, always 24 characters ending in
                        // "==". The short name is not case-folded here, unlike in the scan above.
                        string manifestResourceName = "Shared.Geo.Common.GeoDLLs." + Convert.ToBase64String(MD5.Create().ComputeHash(bytes));
                        Stream manifestResourceStream = typeof(EmbeddedAssemblyResolver).Assembly.GetManifestResourceStream(manifestResourceName);

                        if (manifestResourceStream != null)
                        {
                            try
                            {
                                BinaryReader reader = new BinaryReader(manifestResourceStream);
                                reader.BaseStream.Position = 0L;
                                // The checked cast throws for a resource longer than int.MaxValue
                                // bytes; the enclosing catch then turns that into a null result.
                                byte[] buffer = new byte[checked((int)manifestResourceStream.Length)];
                                reader.Read(buffer, 0, buffer.Length);
                                reader.Close();
                                bool loadFromFile = false;
                                Assembly resolved = null;

                                // Loading from the byte array is tried first. Only
                                // FileLoadException and BadImageFormatException switch to the
                                // temp-file route; any other failure ends in a null result.
                                try
                                {
                                    resolved = Assembly.Load(buffer);
                                }
                                catch (FileLoadException)
                                {
                                    loadFromFile = true;
                                }
                                catch (BadImageFormatException)
                                {
                                    loadFromFile = true;
                                }

                                if (loadFromFile)
                                {
                                    // Each embedded assembly gets its own folder under the temp
                                    // directory, named after its resource name, holding the short
                                    // name plus ".dll". CreateDirectory below builds every missing
                                    // level of that path.
                                    string path = Path.Combine(Path.GetTempPath(), manifestResourceName);
                                    string fileName = Path.Combine(path, name + ".dll");

                                    // An existing file is reused only when it matches the embedded
                                    // bytes; otherwise it is overwritten.
                                    if (!File.Exists(fileName) || !File.ReadAllBytes(fileName).SequenceEqual(buffer))
                                    {
                                        Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                                        FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                                        fileStream.Write(buffer, 0, buffer.Length);
                                        fileStream.Close();
                                    }

                                    resolved = Assembly.LoadFile(fileName);
                                    loadedAssemblies.Add(requestedName, resolved);
                                }
                                else
                                {
                                    loadedAssemblies.Add(requestedName, resolved);
                                }

                                return resolved;
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    return (Assembly)cached;
                }

                // Null tells the runtime this handler could not supply the assembly, so the
                // original load failure stands.
                assembly = null;
            }
            return assembly;
        }
    }
}
