/*
 * Resolves assembly loads the runtime cannot satisfy by itself, using assemblies stored as
 * manifest resources of this assembly. Register hooks OnAssemblyResolve into the current
 * AppDomain. Each request is answered first from a cache keyed by name, then from assemblies
 * already loaded in the domain, and then from the matching embedded resource. Bytes that fail to
 * load from memory are written to a temp file and loaded from there. All of these lookups run
 * under a lock on the shared cache.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace EmbeddedAssemblies
{
    internal class EmbeddedAssemblyResolver
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Register()
        {
            // The registered flag stops repeated calls from attaching the handler more than once.
            if (!EmbeddedAssemblyResolver.registered)
            {
                EmbeddedAssemblyResolver.registered = true;
                AppDomain currentDomain = AppDomain.CurrentDomain;
                currentDomain.AssemblyResolve += EmbeddedAssemblyResolver.OnAssemblyResolve;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            Hashtable hashtable;
            Hashtable cache = hashtable = EmbeddedAssemblyResolver.loadedAssemblies;
            bool lockTaken = false;
            try
            {
                // Locking the cache makes concurrent resolve requests wait for one another, so two
                // threads cannot both load the same name and call Hashtable.Add, which throws on a
                // duplicate key.
                Monitor.Enter(hashtable, ref lockTaken);
                string strRequestedName = args.Name.Trim();
                // The cache key is the full trimmed display name, so requests that differ only in
                // version or culture get separate entries.
                object cachedAssembly = EmbeddedAssemblyResolver.loadedAssemblies[strRequestedName];
                if (cachedAssembly == null)
                {
                    try
                    {
                        string strSimpleName = EmbeddedAssemblyResolver.GetSimpleName(strRequestedName);
                        Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
                        foreach (Assembly assembly in assemblies)
                        {
                            if (assembly.GetName().Name.ToUpper() == strSimpleName.ToUpper())
                            {
                                return assembly;
                            }
                        }
                    }
                    catch { }
                }
                if (cachedAssembly == null)
                {
                    try
                    {
                        RSACryptoServiceProvider.UseMachineKeyStore = true;
                        string strSimpleName = EmbeddedAssemblyResolver.GetSimpleName(strRequestedName);
                        byte[] bytes = Encoding.Unicode.GetBytes(strSimpleName);
                        // The resource name is a fixed prefix plus the Base64 hash of the simple
                        // name's UTF-16 bytes, so the lookup depends only on the simple name.
                        string name = "ac3fa73f-cb46-473c-b6a2-3ca7b90b1cfb" + Convert.ToBase64String(ResourceNaming.NameHasher.ComputeHash(bytes));
                        Stream manifestResourceStream = typeof(EmbeddedAssemblyResolver).Assembly.GetManifestResourceStream(name);
                        if (manifestResourceStream != null)
                        {
                            try
                            {
                                BinaryReader binaryReader = new BinaryReader(manifestResourceStream);
                                binaryReader.BaseStream.Position = 0L;
                                byte[] assemblyBytes = new byte[manifestResourceStream.Length];
                                binaryReader.Read(assemblyBytes, 0, assemblyBytes.Length);
                                binaryReader.Close();
                                bool bLoadFromFile = false;
                                Assembly loadedAssembly = null;
                                try
                                {
                                    // Loading from bytes is tried first. A FileLoadException or
                                    // BadImageFormatException switches to loading from a file,
                                    // while any other exception reaches the outer catch and the
                                    // method ends with null.
                                    loadedAssembly = Assembly.Load(assemblyBytes);
                                }
                                catch (FileLoadException)
                                {
                                    bLoadFromFile = true;
                                }
                                catch (BadImageFormatException)
                                {
                                    bLoadFromFile = true;
                                }
                                if (bLoadFromFile)
                                {
                                    // The directory is named after the resource and the file after
                                    // the simple name plus a fixed suffix, so the same assembly
                                    // maps to the same path on every run.
                                    string strTempDir = Path.Combine(Path.GetTempPath(), name);
                                    string strTempFile = Path.Combine(strTempDir, strSimpleName + "fb9a8633-e116-4902-a6e1-aaeecdb5e5c9");
                                    // An existing temp file is reused only when it matches the
                                    // embedded bytes; otherwise it is rewritten.
                                    if (!File.Exists(strTempFile) || !File.ReadAllBytes(strTempFile).SequenceEqual(assemblyBytes))
                                    {
                                        Directory.CreateDirectory(Path.GetDirectoryName(strTempFile));
                                        FileStream fileStream = new FileStream(strTempFile, FileMode.Create, FileAccess.Write);
                                        fileStream.Write(assemblyBytes, 0, assemblyBytes.Length);
                                        fileStream.Close();
                                    }
                                    loadedAssembly = Assembly.LoadFile(strTempFile);
                                    // Both branches cache the assembly under the full requested
                                    // name, so later requests for that name skip the resource
                                    // read.
                                    EmbeddedAssemblyResolver.loadedAssemblies.Add(strRequestedName, loadedAssembly);
                                }
                                else
                                {
                                    EmbeddedAssemblyResolver.loadedAssemblies.Add(strRequestedName, loadedAssembly);
                                }
                                return loadedAssembly;
                            }
                            catch { }
                        }
                    }
                    catch { }
                }
                else
                {
                    return (Assembly)cachedAssembly;
                }
            }
            finally { if (lockTaken) Monitor.Exit(hashtable); }
            // Null tells the runtime that this handler could not resolve the name, so the original
            // load failure stands.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetSimpleName(string strFullName)
        {
            string strName = strFullName.Trim();
            int iComma = strName.IndexOf(',');
            if (iComma >= 0)
            {
                strName = strName.Substring(0, iComma);
            }
            return strName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EmbeddedAssemblyResolver()
        {
        }

        /// <summary>
        /// Maps trimmed full requested names to loaded assemblies and also serves as the lock
        /// object in OnAssemblyResolve.
        /// </summary>
        private static Hashtable loadedAssemblies = new Hashtable();

        private static bool registered = false;
    }
}
