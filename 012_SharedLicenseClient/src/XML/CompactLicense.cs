/*
 * Holds one license record (product, fingerprint, expiration, timestamp and a feature string) and
 * reads and writes it through an XmlAuthenticater built with the inherited Password. GetInstance
 * caches one shared license in a static field, loaded from a custom directory, from beside the
 * entry executable, or from a per-product folder under common application data. Save writes the
 * license back to the matching place and replaces the cached instance. Features is kept as one
 * delimited string and parsed lazily into a lowercase-keyed dictionary shared by HasFeature,
 * FeatureList and GetFeatures. Failures other than NotAuthenticException are swallowed, breaking
 * into an attached debugger.
 */
using Shared.Assembly;
using Shared.Auth.Exceptions;
using Shared.Auth.XML;
using Shared.Generator;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Shared.LicenseClient.XML
{
    using Assembly = System.Reflection.Assembly;

    [Serializable()]
    public class CompactLicense : Authenticable
    {
        public const string MasterFingerprint = "9999-9999-9999-9999-9999-9999-9999-9999";

        /// <summary>
        /// When non-empty, GetInstance looks for the key file only in this directory and not beside
        /// the entry executable, then still falls back to the user settings folder.
        /// </summary>
        static string CustomSearchPath = string.Empty;
        #region singleton content

        /// <summary>
        /// Shared by GetInstance and Save; it is dropped when a different product is asked for and
        /// replaced whenever a license is saved.
        /// </summary>
        static CompactLicense _instance;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetCustomSearchPath(string strPath)
        {
            CustomSearchPath = strPath;
        }

        /// <summary>
        /// Builds a temp subdirectory of the form company\title\ or, when a product id is given,
        /// company\productId\. The company and title are read first from the entry assembly, then
        /// from the calling assembly, then from the executing assembly, each tried only if the
        /// previous attempt throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetProductTempPath(string strProductId)
        {
            string strDirectory;

            try
            {
                if (string.IsNullOrEmpty(strProductId))
                {
                    strDirectory = Paths.GetAssemblyCompany(Assembly.GetEntryAssembly()) + @"\" + Paths.GetAssemblyTitle(Assembly.GetEntryAssembly()) + @"\";
                }
                else
                {
                    strDirectory = Paths.GetAssemblyCompany(Assembly.GetEntryAssembly()) + @"\" + strProductId + @"\";
                }
            }
            catch (Exception)
            {
                try
                {
                    if (string.IsNullOrEmpty(strProductId))
                    {
                        strDirectory = Paths.GetAssemblyCompany(Assembly.GetCallingAssembly()) + @"\" + Paths.GetAssemblyTitle(Assembly.GetCallingAssembly()) + @"\";
                    }
                    else
                    {
                        strDirectory = Paths.GetAssemblyCompany(Assembly.GetCallingAssembly()) + @"\" + strProductId + @"\";
                    }
                }
                catch (Exception)
                {
                    if (string.IsNullOrEmpty(strProductId))
                    {
                        strDirectory = Paths.GetAssemblyCompany(Assembly.GetExecutingAssembly()) + @"\" + Paths.GetAssemblyTitle(Assembly.GetExecutingAssembly()) + @"\";
                    }
                    else
                    {
                        strDirectory = Paths.GetAssemblyCompany(Assembly.GetExecutingAssembly()) + @"\" + strProductId + @"\";
                    }
                }
            }

            // For example, product id "P1" and company "Acme" give Path.GetTempPath() combined
            // with "Acme\P1\".
            return Path.Combine(Path.GetTempPath(), strDirectory);
        }

        /// <summary>
        /// Returns the key file path under common application data in a company\title or
        /// company\productId folder. The folder is created on first use, and the file name is a
        /// generated word plus ".key".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetUserSettingsFilename(string strProductId)
        {
            string strFile = string.Empty;

            string strCommonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            Uri uriLongFilename = new Uri(strCommonAppData);

            // If the common application data path is not absolute, the product temp directory from
            // GetProductTempPath is used as the base instead.
            if (!uriLongFilename.IsAbsoluteUri)
            {
                strCommonAppData = GetProductTempPath(strProductId);
            }

            // The entry assembly can be null, for example when the code is hosted by unmanaged
            // code, so the next assemblies are tried as fallbacks.
            Assembly assemblyToUse = Assembly.GetEntryAssembly();

            if (assemblyToUse == null)
            {
                assemblyToUse = Assembly.GetCallingAssembly();
            }

            if (assemblyToUse == null)
            {
                assemblyToUse = Assembly.GetExecutingAssembly();
            }

            try
            {
                if (string.IsNullOrEmpty(strProductId))
                {
                    strFile = Path.Combine(strCommonAppData, Paths.GetAssemblyCompany(assemblyToUse) + @"\" + Paths.GetAssemblyTitle(assemblyToUse)) + @"\";
                }
                else
                {
                    strFile = Path.Combine(strCommonAppData, Paths.GetAssemblyCompany(assemblyToUse) + @"\" + strProductId) + @"\";
                }

                // The path is validated only by building a Uri; an exception here is swallowed and
                // the method goes on with strFile as it stands.
                new Uri(strFile); // check if path is valid
            }
            catch (Exception)
            {
            }

            try
            {
                // Full directory permissions are applied only when the folder is first created,
                // and any failure to create it or set them is ignored.
                if (!Directory.Exists(strFile))
                {
                    Directory.CreateDirectory(strFile);
                    Paths.SetFullDirectoryPermissions(strFile);
                }
            }
            catch (Exception)
            {
            }

            return strFile + AnyGenerator.GenerateWord() + ".key";
        }

        /// <summary>
        /// Returns the cached license, or loads one when none is cached or the cached one belongs
        /// to another product. Returns null if no file is found or loading fails for a reason other
        /// than authentication.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CompactLicense GetInstance(string strProductId)
        {
            if (_instance != null)
            {
                // string.Equals treats two nulls as equal, so a cached license without a product
                // still satisfies a call that passes no product id.
                if (!string.Equals(_instance.Product, strProductId))
                {
                    _instance = null; // this is for the case where a license belong to Product A but Product B is called, it will look again for a license in the default path
                }
            }

            if (_instance == null)
            {
                try
                {
                    XmlAuthenticater xmlAuthenticater = new XmlAuthenticater(Password);

                    if (!string.IsNullOrEmpty(CustomSearchPath))
                    {
                        // With a custom path set, only this one file name is tried before the user
                        // settings fallback.
                        string strFileName = Path.Combine(CustomSearchPath, AnyGenerator.GenerateWord() + ".key");

                        if (File.Exists(strFileName))
                        {
                            _instance = (CompactLicense) xmlAuthenticater.LoadFile(strFileName, typeof(CompactLicense));
                            _instance.IsLocal = true;
                            _instance.FileName = strFileName;
                        }
                    }
                    else
                    {
                        // The entry executable's directory is searched only when no product id is
                        // given; with a product id, the search goes straight to the user settings
                        // folder.
                        if (string.IsNullOrEmpty(strProductId))
                        {
                            try
                            {
                                // If there is no entry assembly, this throws, and the catch below
                                // simply moves on to the user settings fallback.
                                Uri uriLongFilename = new Uri(Assembly.GetEntryAssembly().Location);

                                string strFileName = Path.Combine
                                (
                                    Path.GetDirectoryName(uriLongFilename.LocalPath),
                                    AnyGenerator.GenerateWord() + ".key"
                                );

                                if (File.Exists(strFileName))
                                {
                                    _instance = (CompactLicense) xmlAuthenticater.LoadFile(strFileName, typeof(CompactLicense));
                                    _instance.IsLocal = true;
                                    _instance.FileName = strFileName;
                                }
                            }
                            catch (Exception)
                            {
                                if (Debugger.IsAttached)
                                {
                                    Debugger.Break();
                                }
                            }
                        }
                    }

                    // Runs whenever the earlier locations found nothing, and marks the result as
                    // non-local, so Save writes it back to the same folder.
                    if (_instance == null)
                    {
                        string strFileName = GetUserSettingsFilename(strProductId);

                        if (File.Exists(strFileName))
                        {
                            _instance = (CompactLicense) xmlAuthenticater.LoadFile(strFileName, typeof(CompactLicense));
                            _instance.IsLocal = false;
                            _instance.FileName = strFileName;
                        }
                    }
                }
                catch (NotAuthenticException)
                {
                    // An authentication failure reaches the caller, while any other error is
                    // swallowed and leaves _instance null if nothing had loaded.
                    throw;
                }
                catch (Exception)
                {
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                }
            }

            return _instance;
        }

        /// <summary>
        /// Authenticates and parses a license from a string under the same error rules as
        /// GetInstance. It neither caches the result nor sets IsLocal or FileName.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CompactLicense Deserialize(string strLicense)
        {
            CompactLicense compactLicense = null;

            try
            {
                XmlAuthenticater xmlAuthenticater = new XmlAuthenticater(Password);

                compactLicense = (CompactLicense) xmlAuthenticater.LoadString(strLicense, typeof(CompactLicense));
            }
            catch (NotAuthenticException)
            {
                throw;
            }
            catch (Exception)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }

            return compactLicense;
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CompactLicense() : base()
        {
            // DateTime.MaxValue has year 9999, so a new license counts as non-evaluation until a
            // serialized Expiration overwrites it.
            Expiration = DateTime.MaxValue; // perpetual license until expiration is serialized
        }

        bool bolIsLocal;

        /// <summary>
        /// Not serialized; the loader sets it, and Save uses it to choose between the executable's
        /// directory and the user settings folder.
        /// </summary>
        [XmlIgnore]
        public bool IsLocal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => bolIsLocal;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => bolIsLocal = value;
        }

        string strFileName;

        /// <summary>
        /// Path the license was loaded from, not serialized; Revoke deletes this file first.
        /// </summary>
        [XmlIgnore]
        public string FileName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => strFileName;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => strFileName = value;
        }

        [XmlIgnore]
        public bool IsEvaluationLicense
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Expiration.Year != 9999;
        }

        string strProduct;

        public string Product
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => strProduct;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => strProduct = value;
        }

        string strFingerprint;

        public string Fingerprint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => strFingerprint;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => strFingerprint = value;
        }

        public DateTime Expiration { get; set; }

        public DateTime Timestamp { get; set; }

        string _strFeatures;

        /// <summary>
        /// Setting this clears the parsed cache and re-parses at once, so HasFeature never sees an
        /// out-of-date dictionary.
        /// </summary>
        public string Features
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _strFeatures;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _strFeatures = value;
                _dicFeaturesSplit = null; // for refresing dictionary of features

                AnalyzeFeatures();
            }
        }

        /// <summary>
        /// The order follows the dictionary's values, so unlike GetFeatures it is not sorted.
        /// </summary>
        public IList<string> FeatureList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                AnalyzeFeatures();

                return _dicFeaturesSplit?.Values.ToList() ?? new List<string>();
            }
        }

        /// <summary>
        /// Deletes the loaded file, the copy beside the entry executable and the user settings
        /// copy, and returns how many were removed (0 to 3). A path already deleted is not counted
        /// twice, and an exception stops the remaining deletions but still returns the count so
        /// far.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Revoke(string strProductId)
        {
            int iFiles = 0;

            try
            {
                if (File.Exists(FileName))
                {
                    File.Delete(FileName);
                    iFiles++;
                }

                Uri uriLongFilename = new Uri(Assembly.GetEntryAssembly().Location);

                string strFileName = Path.Combine
                (
                    Path.GetDirectoryName(uriLongFilename.LocalPath),
                    AnyGenerator.GenerateWord() + ".key"
                );

                if (File.Exists(strFileName))
                {
                    File.Delete(strFileName);
                    iFiles++;
                }

                if (File.Exists(GetUserSettingsFilename(strProductId)))
                {
                    File.Delete(GetUserSettingsFilename(strProductId));
                    iFiles++;
                }
            }
            catch (Exception)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }

            return iFiles;
        }

        /// <summary>
        /// An explicit file name wins. Otherwise a local license goes beside the entry executable
        /// and any other goes to the user settings folder. With no entry assembly, a local license
        /// gets no path and nothing is written, but it still becomes the cached instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(string strProductId, string strFilename = null)
        {
            try
            {
                XmlAuthenticater xmlAuthenticater = new XmlAuthenticater(Password);

                if (string.IsNullOrEmpty(strFilename))
                {
                    if (IsLocal)
                    {
                        if (Assembly.GetEntryAssembly() != null)
                        {
                            Uri uriLongFilename = new Uri(Assembly.GetEntryAssembly().Location);

                            strFilename = Path.Combine
                            (
                                Path.GetDirectoryName(uriLongFilename.LocalPath),
                                AnyGenerator.GenerateWord() + ".key"
                            );
                        }
                    }
                    else
                    {
                        strFilename = GetUserSettingsFilename(strProductId);
                    }
                }

                if (!string.IsNullOrEmpty(strFilename))
                {
                    xmlAuthenticater.SaveAndAuthenticate(strFilename, this);
                    // Full permissions are set after writing, so other users on the machine can
                    // read and replace the shared file.
                    Paths.SetFullFilePermissions(strFilename);
                }

                _instance = this;
            }
            catch (Exception)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddFeature(string strFeature)
        {
            // A null or empty feature is rejected, and the separator is disallowed because it
            // would split into several features on the next parse.
            if (string.IsNullOrEmpty(strFeature))
            {
                throw new ArgumentNullException("strFeature");
            }

            if (strFeature.Contains(";"))
            {
                throw new Exception("Feature list separator symbol not allowed as feature");
            }

            // HasFeature compares in lowercase, so adding "PRO" when "pro" exists leaves Features
            // unchanged.
            if (HasFeature(strFeature))
            {
                return;
            }

            if (string.IsNullOrEmpty(Features))
            {
                Features = strFeature;
            }
            else
            {
                // Goes through the Features setter, which rebuilds the parsed dictionary.
                Features += ";" + strFeature;
            }
        }

        Dictionary<string, string> _dicFeaturesSplit; // the purpose of this member is to evaluate once feature list instead per each call

        /// <summary>
        /// Parses Features once into a dictionary keyed by the lowercased name. If Features is
        /// blank, the dictionary stays null, and parsing is attempted again on the next call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AnalyzeFeatures()
        {
            if (_dicFeaturesSplit != null)
            {
                return;
            }

            if (!string.IsNullOrWhiteSpace(Features))
            {
                if (Features.Contains(";"))
                {
                    // Semicolons take priority: items are trimmed and blanks dropped, so "Pro;
                    // Export" yields keys "pro" and "export", and spaces inside an item such as
                    // "Pro Plus" stay part of it. Two items differing only in case make
                    // ToDictionary throw.
                    _dicFeaturesSplit = Features.Split(';')
                        .Select(f => f.Trim())
                        .Where(f => !string.IsNullOrWhiteSpace(f))
                        .ToDictionary(f => f.ToLower(), f => f);
                }
                else
                {
                    // Without a semicolon, spaces are the separator, so "Pro Export" gives the
                    // same two keys.
                    _dicFeaturesSplit = Features.Split(' ')
                        .Where(f => !string.IsNullOrWhiteSpace(f))
                        .ToDictionary(f => f.ToLower(), f => f);
                }
            }
        }

        /// <summary>
        /// Returns true if any one of the given features is present, compared case-insensitively,
        /// so HasFeature("x", "Pro") is true when only "pro" is licensed. A null or empty argument
        /// list throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HasFeature(params string[] arrFeatures)
        {
            if (arrFeatures == null || arrFeatures.Length == 0)
            {
                throw new ArgumentNullException("arrFeatures");
            }

            if (string.IsNullOrEmpty(Features))
            {
                return false; // if license does not have features, there is no chance at all for a feature
            }

            AnalyzeFeatures();

            // then return if some of feature exists
            return _dicFeaturesSplit != null && arrFeatures.Any(feature => _dicFeaturesSplit.ContainsKey(feature.ToLower()));
        }

        /// <summary>
        /// Returns the original-case names sorted with the default string comparer, or an empty
        /// list when there are no features.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> GetFeatures()
        {
            AnalyzeFeatures();

            return _dicFeaturesSplit?.Values.OrderBy(f => f).ToList() ?? new List<string>();
        }
    }
}
