using log4net.Appender;

namespace AlvoZo.Shared.log_.log_files
{
    /// <summary>
    /// The rolling log file appender that the log4net configuration names; log4netConfigurator
    /// points the appenders of this type at the program's log file before configuring.
    /// </summary>
    public class LogFileAppender : RollingFileAppender
    {
    }
}
