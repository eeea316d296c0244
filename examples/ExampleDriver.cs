/*
 * Implements the DeviceConnection contract with no device behind it, so a server's calls can be
 * run end to end without hardware. ConnectEthernet and Disconnect flip the inherited _connected
 * flag, call the base's ConnectedDevice or DisconnectedDevice with this driver and its id, and log
 * a line. GetAllUserInfo fills the base's user table with one fixed row. Each other override goes
 * through NotSupported, which records an error code and its text in the inherited last-error
 * fields and returns the default of the method's return type. Callers therefore have to read
 * LastErrorString, not just the return value, to tell a refusal from a real result.
 */
using System;
using System.Collections;
using System.Data;
using DeviceConnections;

namespace Example
{
    // A caller's driver, as the server writes one for each device family: it connects and
    // disconnects in memory, has one user, and reports every other operation as not supported.
    public class ExampleDriver : DeviceConnection
    {
        public ExampleDriver(string idDevice, string name, string location, string ip, int port)
            : base(idDevice, name, location, 0, ip, port, true, 1, true, true, false, string.Empty, false)
        {
        }

        /// <summary>
        /// Shared body of every unsupported override. default(T) gives false for bool, 0 for int
        /// and null for string, byte[] and DataTable. A 0 from GetDeviceInfo or GetDeviceStatus
        /// therefore looks like a real value. Both error fields are overwritten on each call, and
        /// neither ConnectEthernet nor Disconnect clears them, so after a failed Restart they still
        /// describe that failure.
        /// </summary>
        private T NotSupported<T>()
        {
            _lastError = LastError.Error_Method_Not_Suported;
            _lastErrorString = GetStringFromLastError();
            return default(T);
        }

        /// <summary>
        /// No socket is opened and the connection is only the _connected flag. This returns true
        /// for any IP and port, even an unreachable one, and calling it twice repeats the
        /// notification and the log line.
        /// </summary>
        public override bool ConnectEthernet()
        {
            _connected = true;
            // Passes this driver as sender plus the device id, the same pair that the
            // ConnectDevice delegate and Program's OnConnect handler take.
            ConnectedDevice(this, _idDevice);
            LogMessage("Device " + _idDevice + " connected to " + _ip + ":" + _port);
            return true;
        }

        /// <summary>
        /// Reports unsupported even while _connected is true, so the state set by ConnectEthernet
        /// cannot be checked through this method.
        /// </summary>
        public override bool CheckConnection()
        {
            return NotSupported<bool>();
        }

        public override bool ConnectCOM()
        {
            return NotSupported<bool>();
        }

        /// <summary>
        /// Like ConnectEthernet, this only touches the flag. It succeeds whether or not a connect
        /// came first, and it repeats the notification and log line on every call.
        /// </summary>
        public override bool Disconnect()
        {
            _connected = false;
            DisconnectedDevice(this, _idDevice);
            LogMessage("Device " + _idDevice + " disconnected");
            return true;
        }

        public override bool EnableDevice(bool enable)
        {
            return NotSupported<bool>();
        }

        public override bool Restart()
        {
            return NotSupported<bool>();
        }

        public override bool ClearAdministrators()
        {
            return NotSupported<bool>();
        }

        public override bool ClearLog(bool byPeriod, DateTime startDate, DateTime endDate)
        {
            return NotSupported<bool>();
        }

        public override bool ClearAllData()
        {
            return NotSupported<bool>();
        }

        public override bool SetDeviceTime(int timeZoneGMT)
        {
            return NotSupported<bool>();
        }

        public override bool CancelOperation()
        {
            return NotSupported<bool>();
        }

        public override bool StartEnroll(int userId, int fingerID)
        {
            return NotSupported<bool>();
        }

        /// <summary>
        /// Yields a null array, not an empty one, so reading its Length without a check throws
        /// NullReferenceException.
        /// </summary>
        public override byte[] StartEnrollWithReturn(int userId, int fingerID)
        {
            return NotSupported<byte[]>();
        }

        public override bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword)
        {
            return NotSupported<bool>();
        }

        public override bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword, byte[] templateBytes)
        {
            return NotSupported<bool>();
        }

        public override bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword, byte[] templateBytes, int versionFingerPrint)
        {
            return NotSupported<bool>();
        }

        public override bool SetFace(int machineNumber, int dwEnrollNumber, int faceIndex, string strFaceData, int length)
        {
            return NotSupported<bool>();
        }

        public override bool SetUserInfo(int dwEnrollNumber, string name, string password, int privilege, bool enabled, string RFIDCardnumber, string startTime, string endTime)
        {
            return NotSupported<bool>();
        }

        public override bool SetUserInfo(int dwEnrollNumber, string name,
            string password, int privilege, bool enabled, string RFIDCardnumber, bool hasAccess, string group, string startTime, string endTime)
        {
            return NotSupported<bool>();
        }

        public override bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege,
           uint RFIDCardnumber, int numberOfFingers, byte[] templates, int cardCustomID, byte[] faceTemplates)
        {
            return NotSupported<bool>();
        }

        public override bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege,
           uint RFIDCardnumber, int numberOfFingers, byte[] templates, int cardCustomID, int scheduleGroup, byte[] faceTemplates)
        {
            return NotSupported<bool>();
        }

        public override bool StartIdentifyMode()
        {
            return NotSupported<bool>();
        }

        public override DataTable GetUserInfo(int dwEnrollNumber)
        {
            // Returns null even for the one user that GetAllUserInfo lists, so a per-user lookup
            // cannot be used to confirm that row.
            return NotSupported<DataTable>();
        }

        public override DataTable GetAllUserInfo()
        {
            // Each call builds a new table from the base's layout, so rows a caller adds are not
            // kept between calls.
            DataTable users = GenerateUserInformationTable();
            // The eleven values are positional and must follow the column order of
            // GenerateUserInformationTable. DataRowCollection.Add throws ArgumentException when
            // given more values than the table has columns. Program reads the dwEnrollNumber, name
            // and card columns, so the table must have columns with those names.
            users.Rows.Add("1", "Maria Silva", "", 0, true, "12345678", null, true, 1, null, null);
            return users;
        }

        /// <summary>
        /// Unlike the parameterless overload, this returns null. A caller that asks for
        /// fingerprints, faces or palms gets no table at all, not even the fixed user.
        /// </summary>
        public override DataTable GetAllUserInfo(bool getFingerPrints, bool getFaces, bool getPalm)
        {
            return NotSupported<DataTable>();
        }

        public override DataTable GetAllUserInfoInbioDoors(bool getFingerPrints, int doorsInBio)
        {
            return NotSupported<DataTable>();
        }

        public override int GetDeviceInfo(int dwInfo)
        {
            return NotSupported<int>();
        }

        public override string FirmwareVersion()
        {
            return NotSupported<string>();
        }

        public override string ProductCode()
        {
            return NotSupported<string>();
        }

        public override bool Beep(int delayMS)
        {
            return NotSupported<bool>();
        }

        public override bool PlaySound(int index)
        {
            return NotSupported<bool>();
        }

        public override bool ClearLCD()
        {
            return NotSupported<bool>();
        }

        public override bool WriteToLCD(int row, int col, string text)
        {
            return NotSupported<bool>();
        }

        public override int GetDeviceStatus(int dwInfo)
        {
            return NotSupported<int>();
        }

        public override DataTable GetGeneralLogData(bool byPeriod, DateTime startDate, DateTime endDate)
        {
            return NotSupported<DataTable>();
        }

        public override bool DeleteEnrollData(int dwEnrollnumber, int dwBackupNumber)
        {
            return NotSupported<bool>();
        }

        public override DataTable GetEnrollDataStr(int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber)
        {
            return NotSupported<DataTable>();
        }

        public override void SetCardNumber(int index, uint cardNumber)
        {
            // The method returns void, so the result is discarded here. The last-error fields are
            // the only trace of the refusal.
            NotSupported<bool>();
        }

        public override bool RefreshData()
        {
            return NotSupported<bool>();
        }

        public override bool ReleaseMovimentsOnBuffer()
        {
            return NotSupported<bool>();
        }

        public override bool StartRealTimeReads()
        {
            return NotSupported<bool>();
        }

        public override bool StopRealTimeReads()
        {
            return NotSupported<bool>();
        }

        public override bool RemoveIDFromHashTable(string key)
        {
            return NotSupported<bool>();
        }

        public override bool UnlockDoor(int delay, int doorNumber)
        {
            return NotSupported<bool>();
        }

        public override bool SetAccessPeriodOfTime(DateTime startTime1, DateTime stopTime1, DateTime startTime2, DateTime stopTime2, DateTime startTime3, DateTime stopTime3)
        {
            return NotSupported<bool>();
        }

        public override bool SetUserTZ(int enrollNumber, ArrayList timeZoneIds)
        {
            return NotSupported<bool>();
        }

        public override bool EnableUser(int enrollNumber, bool enable)
        {
            return NotSupported<bool>();
        }

        public override bool SetUserGroup(int enrollNumber, string idGroup, int userGroup)
        {
            return NotSupported<bool>();
        }

        public override bool SetGroupTZ(int groupId, ArrayList timeZoneIds)
        {
            return NotSupported<bool>();
        }

        public override bool SetTZInfo(int timeZoneNumber, Hashtable weekTimeZone)
        {
            return NotSupported<bool>();
        }

        public override DataTable GetNewRecords()
        {
            return NotSupported<DataTable>();
        }

        /// <summary>
        /// Takes a device id but behaves exactly like the parameterless Restart. Program calls that
        /// one.
        /// </summary>
        public override bool Restart(string idDevice)
        {
            return NotSupported<bool>();
        }

        public override bool UnlockDoor(string idDevice, int delay, int doorNumber, bool manualClosing)
        {
            return NotSupported<bool>();
        }

        public override bool InitSDK()
        {
            return NotSupported<bool>();
        }

        public override bool SwitchRelay(string idDevice, int doorNumber, bool activate)
        {
            return NotSupported<bool>();
        }

        public override bool ReadCard()
        {
            return NotSupported<bool>();
        }

        /// <summary>
        /// Returns null, not an empty string, so callers that compare or measure the result must
        /// check for null first.
        /// </summary>
        public override string ReadCardWithReturn()
        {
            return NotSupported<string>();
        }

        public override string ReadFingerPrint()
        {
            return NotSupported<string>();
        }

        public override DataTable ReadFingerPrintZKUSBv10()
        {
            return NotSupported<DataTable>();
        }

        public override bool SetTimeZone(string idTimeZone, int Sun1, int Sun2, int Sun3, int
            Mon1, int Mon2, int Mon3, int Tue1, int Tue2, int Tue3, int Wed1, int Wed2, int Wed3,
            int Thu1, int Thu2, int Thu3, int Fri1, int Fri2, int Fri3, int Sat1, int Sat2,
            int Sat3, int Hol1Time1, int Hol1Time2, int Hol1Time3, int Hol2Time1, int Hol2Time2,
            int Hol2Time3, int Hol3Time1, int Hol3Time2, int Hol3Time3)
        {
            return NotSupported<bool>();
        }

        public override bool SetUserAuthorize(string idEmployee, string idTimeZone, int AuthorizeDoorId)
        {
            return NotSupported<bool>();
        }

        public override bool SetInBioConfigurations(string door1Name, string door2Name, string door3Name, string door4Name,
            int door1LockDuration, int door2LockDuration, int door3LockDuration, int door4LockDuration, int door1PunchTime,
            int door2PunchTime, int door3PunchTime, int door4PunchTime, string door1Sensor, string door2Sensor, string door3Sensor,
            string door4Sensor, int door1StatusDelay, int door2StatusDelay, int door3StatusDelay, int door4StatusDelay,
            bool door1Lock, bool door2Lock, bool door3Lock, bool door4Lock)
        {
            return NotSupported<bool>();
        }

        public override string getDoorName()
        {
            return NotSupported<string>();
        }

        public override bool setInbioParameters(string value)
        {
            return NotSupported<bool>();
        }

        public override bool setInbioEvents(string value)
        {
            return NotSupported<bool>();
        }

        public override bool deleteInbioEvents(string value)
        {
            return NotSupported<bool>();
        }

        public override string getWorkCode(string workCodeId)
        {
            return NotSupported<string>();
        }

        public override string setWorkCode(string workCodeId, string workCodeName)
        {
            return NotSupported<string>();
        }

        public override string deleteWorkCode(string workCodeId)
        {
            return NotSupported<string>();
        }

        public override string ReadTag()
        {
            return NotSupported<string>();
        }

        public override bool WriteTag(string tagNumber)
        {
            return NotSupported<bool>();
        }

        public override string ReadSystemInfo()
        {
            return NotSupported<string>();
        }

        public override string ReadConfig()
        {
            return NotSupported<string>();
        }

        public override bool SetConfigurations(bool dhcp, bool useServer, bool syncTime, string ipAddress, string gateway, string subnetMask, string serverIP, string port)
        {
            return NotSupported<bool>();
        }

        public override bool setInbioMultiCard(string index, string doorId, string group1, string group2, string group3, string group4, string group5)
        {
            return NotSupported<bool>();
        }

        public override bool deleteInbioMultiCard(string index, string group)
        {
            return NotSupported<bool>();
        }

        public override bool SetPalm(int machineNumber, int dwEnrollNumber, int index, string template)
        {
            return NotSupported<bool>();
        }

        public override bool InbioData(int type, string tableName, string data, string filter, string options, out string strResult)
        {
            // An out parameter must be assigned before the method returns, so strResult is set to
            // null ahead of the not-supported result.
            strResult = null;
            return NotSupported<bool>();
        }
    }
}
