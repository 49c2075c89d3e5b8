using System;
using System.Collections.Generic;
using System.Diagnostics;
using log4net;

namespace Shared.Core
{
    public static partial class CoreTools
    {
        #region Error handling

        /// <summary>
        /// The central exception sink: depending on the mode the exception is swallowed, written to the sender's log,
        /// breaks into an attached debugger or is raised through HandleException for the UI. It never rethrows.
        /// </summary>
        public static void Handle(this Exception ex, object sender = null, ErrorHandling errorHandling = ErrorHandling.Log)
        {
            if (ex == null)
                return;
            switch (errorHandling)
            {
                case ErrorHandling.Ignore:
                case ErrorHandling.Silent:
                    return;
                case ErrorHandling.LogDebug:
                    GetSenderLogger(sender).Debug(ex.Message, ex);
                    return;
                case ErrorHandling.LogAndDebug:
                    GetSenderLogger(sender).Error(ex.Message, ex);
                    DebuggerBreak(ex);
                    return;
                case ErrorHandling.MessageBox:
                case ErrorHandling.ExceptionBox:
                    GetSenderLogger(sender).Error(ex.Message, ex);
                    Action<Exception> handler = HandleException;
                    if (handler != null)
                        handler(ex);
                    return;
                default:
                    GetSenderLogger(sender).Error(ex.Message, ex);
                    return;
            }
        }

        /// <summary>
        /// Breaks into the debugger if one is attached.
        /// </summary>
        public static void DebuggerBreak(Exception ex = null)
        {
            if (Debugger.IsAttached)
                Debugger.Break();
        }

        /// <summary>
        /// Runs the action; an exception goes to onError (if given) and then to Handle with the sender and mode.
        /// </summary>
        public static void Safely(this object sender, Action action, Action<Exception> onError = null, ErrorHandling errorHandling = ErrorHandling.Log)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                onError.Fire(ex);
                ex.Handle(sender, errorHandling);
            }
        }

        /// <summary>
        /// Disposes the object, hands an exception to Handle, and sets the reference to null.
        /// </summary>
        public static void SaveDispose<T>(ref T obj, ErrorHandling errorHandling = ErrorHandling.Log) where T : class, IDisposable
        {
            T objOld = obj;
            obj = null;
            objOld.DisposeSafely(errorHandling);
        }

        /// <summary>
        /// Disposes the object if it is not null and hands an exception to Handle.
        /// </summary>
        public static void DisposeSafely(this IDisposable obj, ErrorHandling errorHandling = ErrorHandling.Log)
        {
            if (obj == null)
                return;
            try
            {
                obj.Dispose();
            }
            catch (Exception ex)
            {
                ex.Handle(obj, errorHandling);
            }
        }

        /// <summary>
        /// Disposes every item of the list (null-safe), each one safely.
        /// </summary>
        public static void DisposeAllSafely<T>(this IEnumerable<T> items, ErrorHandling errorHandling = ErrorHandling.Log) where T : IDisposable
        {
            if (items == null)
                return;
            foreach (T item in items)
                item.DisposeSafely(errorHandling);
        }

        /// <summary>
        /// The log4net logger of the object's type.
        /// </summary>
        public static ILog GetLogger(this object obj)
        {
            return LogManager.GetLogger(obj == null ? typeof(CoreTools) : obj.GetType());
        }

        private static ILog GetSenderLogger(object sender)
        {
            Type type = sender as Type;
            return type != null ? LogManager.GetLogger(type) : GetLogger(sender);
        }

        #endregion
    }
}
