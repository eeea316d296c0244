/*
 * Runs the example driver once from start to finish. Handlers are attached to OnConnect and
 * OnDisconnect before the driver connects. It then lists the users and disconnects. Restart shows
 * the not-supported text through LastErrorString, and the log file path is printed last.
 */
using System;
using System.Data;
using log4net;
using log4net.Appender;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            ExampleDriver driver = new ExampleDriver("1", "Entrada", "Lisboa", "127.0.0.1", 4370);
            driver.OnConnect += delegate(object sender, string deviceID)
            {
                Console.WriteLine("Connected: device " + deviceID);
            };
            driver.OnDisconnect += delegate(object sender, string deviceID)
            {
                Console.WriteLine("Disconnected: device " + deviceID);
            };

            driver.ConnectEthernet();
            foreach (DataRow user in driver.GetAllUserInfo().Rows)
            {
                Console.WriteLine("User " + user["dwEnrollNumber"] + ": " + user["name"] + ", card " + user["card"]);
            }
            driver.Disconnect();

            driver.Restart();
            Console.WriteLine("Restart: " + driver.LastErrorString);

            // Throws if Logger has not yet created the DeviceConnections repository, if that
            // repository has no appenders, or if its first appender is not a FileAppender.
            FileAppender log = (FileAppender)LogManager.GetRepository("DeviceConnections").GetAppenders()[0];
            Console.WriteLine("Log file: " + log.File);
        }
    }
}
