/*
 * Unit tests that drive the example driver through a nested subclass that exposes its protected
 * helpers. They check events, the default timer interval, table schemas, error messages, ZK string
 * formats and file logging. Each test builds its own driver, so no driver state is shared between
 * tests. The logging test does read the log file of the "DeviceConnections" log4net repository,
 * through that repository's first appender.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using Example;
using log4net;
using log4net.Appender;
using Xunit;

namespace DeviceConnections.Tests
{
    public class DeviceConnectionTests
    {
        // The example's driver, opened up to the protected members that a driver uses.
        private class TestDriver : ExampleDriver
        {
            /// <summary>
            /// The test for OnConnect expects the device ID "7" given here.
            /// </summary>
            public TestDriver()
                : base("7", "Porta", "Porto", "127.0.0.1", 4370)
            {
            }

            public void RaiseVerifyUser(DeviceConnVerifyEventArgs args)
            {
                // Passes the driver itself as sender, which the event test checks with
                // Assert.Same.
                UserVerify(this, args);
            }

            public DataTable GeneralLogTable()
            {
                return GenerateGeneralLogTable();
            }

            public string MessageOfUnknownError()
            {
                // Sets an error code that the test expects to fall back to the unspecified-error
                // message.
                _lastError = (LastError)999;
                return GetStringFromLastError();
            }

            public string TimeString(DateTime time)
            {
                return ConvertTimeToString(time);
            }

            public string ListString(ArrayList list)
            {
                return GetZKListFormatedString(list);
            }

            public void Log(string message, Exception ex)
            {
                LogMessage(message, ex);
            }
        }

        /// <summary>
        /// Renders each column as name:TypeName, joined by commas in column order, so one string
        /// comparison checks names, types and order together; e.g. a String column "name" becomes
        /// "name:String".
        /// </summary>
        private static string Columns(DataTable table)
        {
            return string.Join(",", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName + ":" + c.DataType.Name));
        }

        [Fact]
        public void EventsReachTheirHandlersUntilRemoved()
        {
            TestDriver driver = new TestDriver();
            // Raising before any handler is attached must not throw.
            driver.RaiseVerifyUser(new DeviceConnVerifyEventArgs());

            object sender = null;
            DeviceConnVerifyEventArgs received = null;
            UserVerifyEventHandler handler = delegate(object s, DeviceConnVerifyEventArgs e)
            {
                sender = s;
                received = e;
            };
            driver.OnVerifyUser += handler;
            DeviceConnVerifyEventArgs raised = new DeviceConnVerifyEventArgs();
            driver.RaiseVerifyUser(raised);
            Assert.Same(driver, sender);
            Assert.Same(raised, received);

            driver.OnVerifyUser -= handler;
            // Cleared so that only a call made after removal could set it again; without this the
            // stale value would fail the null check.
            received = null;
            driver.RaiseVerifyUser(raised);
            Assert.Null(received);

            string connected = null;
            driver.OnConnect += delegate(object s, string deviceID)
            {
                connected = deviceID;
            };
            // ConnectEthernet is expected to raise OnConnect with the device ID given to the
            // constructor.
            driver.ConnectEthernet();
            Assert.Equal("7", connected);
        }

        [Fact]
        public void TimerBufferIntervalIs1000UntilSetAboveZero()
        {
            TestDriver driver = new TestDriver();
            Assert.Equal(1000, driver.TimerBufferInterval);
            // Zero is expected to be ignored, which leaves the 1000 default, while 250 is kept.
            driver.TimerBufferInterval = 0;
            Assert.Equal(1000, driver.TimerBufferInterval);
            driver.TimerBufferInterval = 250;
            Assert.Equal(250, driver.TimerBufferInterval);
        }

        [Fact]
        public void TablesHaveTheirNamedTypedColumns()
        {
            TestDriver driver = new TestDriver();
            Assert.Equal("dwEnrollNumber:String,name:String,password:String,privilege:Int32,enabled:Boolean,card:String,"
                + "fingers:DataTable,hasAccess:Boolean,customID:Int32,faces:DataTable,palm:DataTable",
                Columns(driver.GenerateUserInformationTable()));
            Assert.Equal("dwEnrollNumber:String,dwVerifyMode:Int32,dwInOUTMode:Int32,dwWorkCode:String,dwDate:DateTime,"
                + "doorID:String,tnaEvent:Int32,eventType:Int32",
                Columns(driver.GeneralLogTable()));
        }

        [Fact]
        public void LastErrorGivesItsMessage()
        {
            TestDriver driver = new TestDriver();
            // Restart is expected to fail and set the last error to the unsupported-feature
            // message.
            Assert.False(driver.Restart());
            Assert.Equal("Funcionalidade não suportada!", driver.LastErrorString);
            Assert.Equal("Ocorreu um erro não especificado", driver.MessageOfUnknownError());
        }

        [Fact]
        public void ZKFormatsPadTimeAndJoinLists()
        {
            TestDriver driver = new TestDriver();
            // Hours, minutes and seconds are each padded to two digits, with no date part: 8:05:03
            // gives "080503".
            Assert.Equal("080503", driver.TimeString(new DateTime(2026, 1, 2, 8, 5, 3)));
            Assert.Equal("1:2:3", driver.ListString(new ArrayList { 1, 2, 3 }));
            // An empty list yields an empty string rather than a lone separator.
            Assert.Equal("", driver.ListString(new ArrayList()));
        }

        [Fact]
        public void LogMessageWritesMessageAndExceptionToTheLogFile()
        {
            // A GUID makes the message unique, so lines from earlier runs in the same file can't
            // satisfy the checks.
            string message = "door " + Guid.NewGuid();
            new TestDriver().Log(message, new InvalidOperationException("relay stuck"));

            // Takes the repository's first appender as a FileAppender; the cast fails if the
            // configuration puts another appender first.
            FileAppender appender = (FileAppender)LogManager.GetRepository("DeviceConnections").GetAppenders()[0];
            // FileShare.ReadWrite lets the file be read while the appender may still hold it open
            // for writing.
            using (StreamReader reader = new StreamReader(new FileStream(appender.File, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                string log = reader.ReadToEnd();
                Assert.Contains(message, log);
                // Searching only from the message onward ties the exception text to this log entry
                // rather than to an earlier one.
                Assert.Contains("System.InvalidOperationException: relay stuck", log.Substring(log.IndexOf(message)));
            }
        }
    }
}
