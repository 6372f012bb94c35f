using System;
using System.Configuration;
using log4net;

namespace Common
{
    /// <summary>
    /// Writes through log4net, configured from the log4net section of the host's config file; a
    /// host without one logs nothing.
    /// </summary>
    public static class Log4netHelper
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Log4netHelper));

        static Log4netHelper()
        {
            if (ConfigurationManager.GetSection("log4net") != null)
            {
                log4net.Config.XmlConfigurator.Configure();
            }
        }

        public static void Info(string message)
        {
            log.Info(message);
        }

        public static void Error(string message, Exception exception)
        {
            log.Error(message, exception);
        }
    }
}
