/*
 * Creates one log4net logger for the process and hands it out through an instance property, so
 * every Logger object shares the same logger.
 */
using System.IO;
using System.Reflection;
using log4net;
using log4net.Config;

namespace Logger
{
    public class Logger
    {
        // log4net is configured once, from the log4net.config that ships beside this assembly.
        private static readonly ILog _log = CreateLog();

        public ILog Log
        {
            get { return _log; }
        }

        private static ILog CreateLog()
        {
            Assembly assembly = typeof(Logger).Assembly;
            string configFile = Path.Combine(Path.GetDirectoryName(assembly.Location), "log4net.config");
            // CreateRepository throws if a repository with this name already exists. The static
            // field initializer runs it only once per application domain.
            XmlConfigurator.Configure(LogManager.CreateRepository("DeviceConnections"), new FileInfo(configFile));
            return LogManager.GetLogger("DeviceConnections", "DeviceConnections");
        }
    }
}
