using log4net.Core;
using log4net.Filter;
using log4net.Plugin;
using log4net.Util;
using System.Threading;
using System.Runtime.CompilerServices;

namespace AlvoZo.Shared.Log
{
    /// <summary>
    /// If the logging event contains a <see cref="ThreadAbortException"/> 
    /// the event will be denied. 
    /// </summary>
    public class NoThreadAbortExceptionFilter : FilterSkeleton
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        override public FilterDecision Decide(LoggingEvent loggingEvent)
        {
            
            if(loggingEvent.ExceptionObject is ThreadAbortException)
            {
                return FilterDecision.Deny;
            }
            return FilterDecision.Neutral;
        }
    }
}
