/*
 * Log checks IsEnabled before calling the formatter, so messages for disabled levels are never
 * built. Both methods share one level mapping, in which None and unknown values count as disabled.
 */
using System;
using System.Runtime.CompilerServices;
using log4net;
using Microsoft.Extensions.Logging;

namespace AlvoZo.Shared.Log
{
    /// <summary>
    /// Hands Microsoft.Extensions.Logging calls on to a log4net logger: Trace and Debug go to
    /// Debug, Information to Info, Warning to Warn, Error to Error and Critical to Fatal.
    /// </summary>
    public class Log4netLogger : ILogger
    {
        /// <summary>
        /// Set once by the constructor and not checked for null, so a null log fails on first use.
        /// </summary>
        private readonly ILog _log;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Log4netLogger(ILog log)
        {
            _log = log;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsEnabled(LogLevel logLevel)
        {
            switch (logLevel)
            {
                case LogLevel.Trace:
                case LogLevel.Debug:
                    return _log.IsDebugEnabled;
                case LogLevel.Information:
                    return _log.IsInfoEnabled;
                case LogLevel.Warning:
                    return _log.IsWarnEnabled;
                case LogLevel.Error:
                    return _log.IsErrorEnabled;
                case LogLevel.Critical:
                    return _log.IsFatalEnabled;
                default:
                    // LogLevel.None lands here, which also makes Log return without writing.
                    return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            // The check runs first, so a costly formatter is skipped for levels log4net would drop
            // anyway.
            if (!IsEnabled(logLevel))
                return;

            // Without a formatter the state's string form is used; a null state gives an empty
            // string.
            string strMessage = formatter != null ? formatter(state, exception) : Convert.ToString(state);
            switch (logLevel)
            {
                case LogLevel.Trace:
                case LogLevel.Debug:
                    // The exception is handed on as is and may be null.
                    _log.Debug(strMessage, exception);
                    break;
                case LogLevel.Information:
                    _log.Info(strMessage, exception);
                    break;
                case LogLevel.Warning:
                    _log.Warn(strMessage, exception);
                    break;
                case LogLevel.Error:
                    _log.Error(strMessage, exception);
                    break;
                case LogLevel.Critical:
                    _log.Fatal(strMessage, exception);
                    break;
            }
        }

        /// <summary>
        /// log4net keeps no scopes here; the returned object does nothing when disposed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IDisposable BeginScope<TState>(TState state)
        {
            return NoScope.Instance;
        }

        private sealed class NoScope : IDisposable
        {
            /// <summary>
            /// One shared instance serves every BeginScope call, so no scope allocates.
            /// </summary>
            public static readonly NoScope Instance = new NoScope();

            public void Dispose()
            {
            }
        }
    }
}
