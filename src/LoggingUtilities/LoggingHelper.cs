using log4net;
using log4net.Config;

// The log4net settings are read from the application's config file (Web.config, section log4net).
[assembly: XmlConfigurator]

namespace LoggingUtilities
{
    public static class LoggingHelper
    {
        public static readonly ILog log = LogManager.GetLogger(typeof(LoggingHelper));
    }
}
