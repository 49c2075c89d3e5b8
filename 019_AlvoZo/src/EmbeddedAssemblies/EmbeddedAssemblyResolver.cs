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
    /// <summary>
    /// Loads referenced assemblies that are not found on disk from this assembly's embedded
    /// resources.
    /// </summary>
    internal class EmbeddedAssemblyResolver
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Register()
        {
            // Only the first call adds the handler, so repeated calls do not subscribe it twice.
            if (!EmbeddedAssemblyResolver.registered)
            {
                EmbeddedAssemblyResolver.registered = true;
                AppDomain currentDomain = AppDomain.CurrentDomain;
                currentDomain.AssemblyResolve += EmbeddedAssemblyResolver.OnAssemblyResolve;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Assembly OnAssemblyResolve(object o, ResolveEventArgs @as)
        {
            Hashtable hashtable;
            // One lock over the cache serializes concurrent resolve requests, so the same name is
            // never added twice.
            Hashtable obj = hashtable = EmbeddedAssemblyResolver.loadedAssemblies;
            bool flag = false;
            try
            {
                Monitor.Enter(hashtable, ref flag);
                string text = @as.Name.Trim();
                // The full requested name is the cache key, so two versions of one simple name are
                // cached separately.
                object obj2 = EmbeddedAssemblyResolver.loadedAssemblies[text];
                if (obj2 == null)
                {
                    try
                    {
                        // An assembly already loaded under the same simple name is returned
                        // whatever its version, and the comparison ignores case.
                        string text2 = EmbeddedAssemblyResolver.GetSimpleName(text);
                        Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
                        foreach (Assembly assembly in assemblies)
                        {
                            if (assembly.GetName().Name.ToUpper() == text2.ToUpper())
                            {
                                return assembly;
                            }
                        }
                    }
                    catch { }
                }
                if (obj2 == null)
                {
                    try
                    {
                        RSACryptoServiceProvider.UseMachineKeyStore = true;
                        string text3 = EmbeddedAssemblyResolver.GetSimpleName(text);
                        byte[] bytes = Encoding.Unicode.GetBytes(text3);
                        // The resource name is a fixed prefix plus the Base64 hash of the UTF-16
                        // simple name, so it must match how the resources were named when
                        // embedded.
                        string name = "ac3fa73f-cb46-473c-b6a2-3ca7b90b1cfb" + Convert.ToBase64String(ResourceNaming.NameHasher.ComputeHash(bytes));
                        // A null stream means no such resource, and the method returns null so the
                        // runtime keeps looking.
                        Stream manifestResourceStream = typeof(EmbeddedAssemblyResolver).Assembly.GetManifestResourceStream(name);
                        if (manifestResourceStream != null)
                        {
                            try
                            {
                                BinaryReader binaryReader = new BinaryReader(manifestResourceStream);
                                binaryReader.BaseStream.Position = 0L;
                                byte[] array = new byte[manifestResourceStream.Length];
                                binaryReader.Read(array, 0, array.Length);
                                binaryReader.Close();
                                bool flag2 = false;
                                Assembly assembly2 = null;
                                try
                                {
                                    // Loading from a byte array is tried first; the catch blocks
                                    // below switch to a temp file when the image cannot be loaded
                                    // from memory.
                                    assembly2 = Assembly.Load(array);
                                }
                                catch (FileLoadException)
                                {
                                    flag2 = true;
                                }
                                catch (BadImageFormatException)
                                {
                                    flag2 = true;
                                }
                                if (flag2)
                                {
                                    string path = Path.Combine(Path.GetTempPath(), name);
                                    string text4 = Path.Combine(path, text3 + "fb9a8633-e116-4902-a6e1-aaeecdb5e5c9");
                                    // An existing temp file is reused only when it matches the
                                    // embedded bytes; otherwise it is rewritten.
                                    if (!File.Exists(text4) || !File.ReadAllBytes(text4).SequenceEqual(array))
                                    {
                                        Directory.CreateDirectory(Path.GetDirectoryName(text4));
                                        FileStream fileStream = new FileStream(text4, FileMode.Create, FileAccess.Write);
                                        fileStream.Write(array, 0, array.Length);
                                        fileStream.Close();
                                    }
                                    assembly2 = Assembly.LoadFile(text4);
                                    EmbeddedAssemblyResolver.loadedAssemblies.Add(text, assembly2);
                                }
                                else
                                {
                                    EmbeddedAssemblyResolver.loadedAssemblies.Add(text, assembly2);
                                }
                                return assembly2;
                            }
                            catch { }
                        }
                    }
                    catch { }
                }
                else
                {
                    Assembly assembly3 = (Assembly)obj2;
                    return assembly3;
                }
            }
            finally { if (flag) Monitor.Exit(hashtable); }
            // Reached when nothing matched or any step failed, since each failure is swallowed and
            // the runtime gets null.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetSimpleName(string o)
        {
            // Everything after the first comma is dropped, so the version, culture and token parts
            // never affect lookup.
            string text = o.Trim();
            int num = text.IndexOf(',');
            if (num >= 0)
            {
                text = text.Substring(0, num);
            }
            return text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EmbeddedAssemblyResolver()
        {
        }

        private static Hashtable loadedAssemblies = new Hashtable();

        private static bool registered = false;
    }
}
