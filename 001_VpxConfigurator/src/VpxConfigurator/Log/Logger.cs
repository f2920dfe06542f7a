/*
 * Wraps one static log4net logger. Initialize builds a log file path under the user's local
 * application data folder, publishes it as the LogFileName global property, loads the XML
 * configuration and fetches the logger. Log then forwards each message at its level.
 */
using System;
using log4net;
using log4net.Config;
using System.Reflection;

using VpxConfigurator.UserInterface;

namespace VpxConfigurator.Log
{
    public class Logger
    {
        private static ILog log;

        public static void Initialize()
        {
            string appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            appData += "\\BraneRia";

            // This must be set before XmlConfigurator.Configure so the loaded configuration can
            // refer to LogFileName when it builds its appenders.
            log4net.GlobalContext.Properties["LogFileName"] = appData + "\\configurator.log";

            XmlConfigurator.Configure();
            log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        }

        public static void Log( LogLevel logLevel, string message )
        {
            // Messages logged before Initialize are silently dropped.
            if( null == log )
            {
                return;
            }

            switch( logLevel )
            {
            case LogLevel.DEBUG:
                // Each level is checked before writing, so disabled levels cost no logging call.
                if( log.IsDebugEnabled ) log.Debug( message );
                break;

            case LogLevel.ERROR:
                if( log.IsErrorEnabled ) log.Error( message );
                break;

            case LogLevel.FATAL:
                if( log.IsFatalEnabled ) log.Fatal( message );
                break;

            case LogLevel.INFO:
                if( log.IsInfoEnabled ) log.Info( message );
                break;

            case LogLevel.WARN:
                if( log.IsWarnEnabled ) log.Warn( message );
                break;

            default:
                // Levels with no case are dropped.
                break;
            }
        }

    }
}
