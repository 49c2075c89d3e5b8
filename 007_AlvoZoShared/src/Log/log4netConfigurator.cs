/*
 * Sets up log4net for a given log file path. It loads log4net.config from the log folder, or else
 * the copy embedded in the assembly, points the file settings of matching appenders at the
 * requested path, and passes the edited XML to XmlConfigurator. The path is kept in static state
 * that IsConfigured and LogFile read, and a call with unchanged arguments returns at once.
 * FlushBuffers writes out events still held by buffering appenders.
 */
using System;
using System.IO;
using System.Xml;

using log4net.Config;
using System.Security.Principal;
using Microsoft.Win32.SafeHandles;
using System.Diagnostics;
using AlvoZo.Shared.Interfaces;
using log4net;
using log4net.Appender;
using AlvoZo.Shared.Log;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection;
using AlvoZo.Shared.Classes;

namespace AlvoZo.Shared.Log
{
    public static class log4netConfigurator
    {
        /// <summary>
        /// Full log path as passed to Configure, before SetOutPath strips its extension.
        /// </summary>
        private static string _strLogFile;

        /// <summary>
        /// Win32 console calls; Configure invokes them only on Windows NT platforms.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        private static extern bool AttachConsole(int dwProcessId);
        [DllImport("kernel32", SetLastError = true)]
        public static extern bool FreeConsole();
        [DllImport("kernel32", SetLastError = true)]
        public static extern bool AllocConsole();

        /// <summary>
        /// The log output file's full name.
        /// </summary>
        public static string LogFilePhysical
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return LogFile;
            }
        }

        /// <summary>
        /// The log output file's full name.
        /// </summary>
        public static string LogFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _strLogFile;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                _strLogFile = value;
            }
        }

        /// <summary>
        /// Tests _outPath, which stays null until Configure is first called.
        /// </summary>
        public static bool IsConfigured
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _outPath != null;
            }
        }

        private static string _outPath;
        private static bool _bUseConsole;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Configure(string outPath, bool bUseConsole = false)
        {
			try
            {
                // Same path and console flag as the previous call means log4net is left as it is;
                // changing either reloads the whole configuration.
                if (outPath == _outPath && bUseConsole == _bUseConsole)
                    return;
                _outPath = outPath;
                _bUseConsole = bUseConsole;

                // The config file is looked up beside the log file, e.g. logs/app.log searches
                // logs/log4net.config.
                string directoryName = Path.GetDirectoryName(outPath);
                if (!Directory.Exists(directoryName))
                    Directory.CreateDirectory(directoryName);

                XmlDocument xmldoc;
                string configFile = Path.Combine(directoryName, "log4net.config");
                Stream config;
                if (File.Exists(configFile))
                {
                    config = new FileStream(configFile, FileMode.Open, FileAccess.Read, FileShare.Read);
                }
                else
                {
                    // Fallback to the config compiled into this assembly as a manifest resource;
                    // without it the method throws.
                    config = Assembly.GetExecutingAssembly().GetManifestResourceStream("AlvoZo.Shared.Log.log4net.config");
                    if (config == null)
                        throw new Exception("The log4net configuration could not be found.");
                }
                // Disposing here closes whichever stream was opened as soon as the XML is loaded.
                using (config)
                {
                    xmldoc = new XmlDocument();
                    xmldoc.Load(config);
                }
                // Only the in-memory document is edited; the config file on disk stays unchanged.
                SetOutPath(xmldoc, outPath);

                // Rewinding to position 0 lets XmlConfigurator read the saved XML from the start.
                MemoryStream ms = new MemoryStream();
                xmldoc.Save(ms);
                ms.Position = 0;

                {
                    // -1 attaches to the parent process's console when one exists. A new console
                    // is only allocated when bUseConsole is set. Only Windows has these calls;
                    // elsewhere the process keeps the terminal it was started from.
                    if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    {
                        AttachConsole(-1);
                        if (bUseConsole)
                        {
                            AllocConsole();
                        }
                    }

                    log4net.Config.XmlConfigurator.Configure(ms);
                }

                ms.Close();

            }
			catch (Exception)
			{
				// With a debugger attached the failure breaks first; it is rethrown to the caller
				// in every case.
				if (Debugger.IsAttached) Debugger.Break();
                throw;
			}
        }

        /// <summary>
        /// A Microsoft.Extensions.Logging logger that writes to the log4net logger of the type, for
        /// components that log through that interface (the licence client).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Microsoft.Extensions.Logging.ILogger GetLogger(Type type)
        {
            return new Log4netLogger(LogManager.GetLogger(type));
        }

        /// <summary>
        /// Flushes each appender derived from BufferingAppenderSkeleton, skips all others, and
        /// swallows any exception so a flush never fails the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FlushBuffers()
        {
            try
            {
                foreach (IAppender ap in LogManager.GetRepository().GetAppenders())
                {
                    BufferingAppenderSkeleton b = ap as BufferingAppenderSkeleton;
                    if (b != null)
                        b.Flush();
                }
            }
            catch (Exception)
            {
                // nothing to do here...
            }
        }

        /// <summary>
        /// Stores the full path as LogFile, then removes the extension text and writes the
        /// remainder into the file setting of matching appenders, moving the extension into
        /// datePattern. Example: logs/app.log sets file to logs/app and replaces %date in
        /// datePattern with .log.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetOutPath(XmlDocument xmldoc, string outPath)
        {
            LogFile = outPath;

            string ext = Path.GetExtension(outPath);
            if (!string.IsNullOrEmpty(ext))
            {
                outPath = outPath.Replace(ext, "");
            }

            foreach (XmlNode appNode in FindAppender(xmldoc))
            {
                if (IsRollingFileAppender(appNode))
                {
                    // Child elements are matched by local name; file and datePattern must each
                    // carry a value attribute, otherwise the indexer yields null and the
                    // assignment throws.
                    foreach (XmlNode attribute in appNode.ChildNodes)
                    {
                        switch (attribute.LocalName)
                        {
                            case "file":
                                attribute.Attributes["value"].Value = outPath;
                                break;
                            case "datePattern":
                                if (!string.IsNullOrEmpty(ext))
                                {
                                    var attr = attribute.Attributes["value"];
                                    attr.Value = attr.Value.Replace("%date", ext);
                                }
                                break;
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static XmlNodeList FindAppender(XmlDocument node)
        {
            return node.GetElementsByTagName("appender");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsRollingFileAppender(XmlNode node)
        {
            // Only an exact match on the type attribute counts; an appender with no type, or any
            // other type, is left untouched.
            var attr = node.Attributes["type"];
            if (attr == null)
                return false;

            if (attr.Value == "AlvoZo.Shared.log_.log_files.LogFileAppender")
                return true;

            return false;
        }
    }
}
