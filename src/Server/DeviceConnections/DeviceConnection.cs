/*
 * Defines the abstract base shared by every device connection: the connect, enrolment, user, log,
 * door, tag and configuration operations that each concrete connection must implement, plus the
 * fields, events and table helpers those implementations share. Consumers subscribe through public
 * events whose add/remove accessors store handlers in private delegate fields. Because those
 * fields are private, derived classes can only fire them through the protected raise methods in
 * the Event Handlers region, and each raise method does nothing when no handler is attached. The
 * many constructor overloads each fill a different subset of the protected fields, so which fields
 * hold meaningful values depends on the overload a subclass chains to. Errors are kept as a
 * LastError value that GetStringFromLastError turns into Portuguese text, and a few static fields
 * hold SDK state that every instance in the process shares.
 */
using System;
using System.Data;
using System.Collections;
using System.Text;
using System.Security.Cryptography;

namespace DeviceConnections
{
    /// <summary>
    /// Abstract, so it is only ever used through a subclass. A subclass supplies all the abstract
    /// members, chains to one of the constructors below and uses the protected raise methods to
    /// report device activity to subscribers. Instance fields are per connection, but the static
    /// fields declared further down are one copy for every connection of every subclass.
    /// </summary>
    public abstract class DeviceConnection
    {

        //Events
        private UserVerifyEventHandler OnUserVerify;
        /// <summary>
        /// Uses the same argument type as OnUserVerify but keeps a separate handler list. A
        /// subscriber to OnVerifyUser is not called when UserVerifyAnviz is raised, and the reverse
        /// also holds.
        /// </summary>
        private UserVerifyAnvizEventHandler OnUserVerifyAnviz;
        private UserNotVerifyEventHandler OnUserNotVerify;
        /// <summary>
        /// Despite its name, this field backs the public event OnErrorConnectingDevice and is
        /// raised by ErrorConnectingDevice. It is not related to OnConnect, which is backed by
        /// OnConnectDeviceEvent further down.
        /// </summary>
        private ConnectDeviceEventHandler OnConnectDevice;
        private EnrollFingerEventHandler OnEnrollFinger;
        private EnrollFingerEventUSBHandler OnEnrollFingerUSBHandler;
        private FingerEventHandler OnFinger;
        private RFIDCardVerifyEventHandler OnRFIDCardVerifyEvent;
        private ReceiveFingerImageEventHandler OnReceiveFingerImageEvent;
        private ActiveTagReceivedEventHandler OnActiveTagReceivedEvent;
        private ActiveTagCumulativeListReceivedEventHandler OnActiveTagCumulativeListReceivedEvent;
        private ActiveTagRealTimeListReceivedEventHandler OnActiveTagRealTimeListReceivedEvent;
        private ActiveCumulativeListNewRecievedEventHandler OnActiveCumulativeListNewRecievedEvent;
        private ActiveCumulativeListUpdateRecievedEventHandler OnActiveCumulativeListUpdateRecievedEvent;
        private CardVerifyKimaldiEventHandler OnCardVerifyKimaldiEvent;
        private CardVerifyKimaldiButtonClickEventHandler OnCardVerifyKimaldiButtonClickEvent;
        /// <summary>
        /// Backs the public OnConnect event. ConnectedDevice raises it with a plain device id
        /// string rather than an EventArgs object. OnDisconnectDeviceEvent below follows the same
        /// shape for DisconnectedDevice.
        /// </summary>
        private ConnectDevice OnConnectDeviceEvent;
        private DisconnectDevice OnDisconnectDeviceEvent;
        private KimaldiOnKeyEventHandler OnKimaldiKeyEvent;
        private KimaldiOnDigitalInputEventHandler OnKimaldiDigitalInputEvent;
        private DoorStatusHandler OnDoorStatusChangedEvent;
        private TagUHFReceivedHandler OnTagUHFReceivedEvent;
        private UHFReaderScheduleHandler OnUHFReaderScheduledEvent;
        private InbioEventTriggerHandler OnInbioEventTriggerEvent;

        /// <summary>
        /// The explicit add/remove accessors combine handlers into the private field with the usual
        /// delegate rules. Adding the same handler twice makes it run twice per raise. Removing a
        /// handler that was never added leaves the list unchanged. Removing the last handler sets
        /// the field back to null.
        /// </summary>
        public event UserVerifyEventHandler OnVerifyUser
        {
            add { OnUserVerify += value; }
            remove { OnUserVerify -= value; }
        }

        public event UserVerifyAnvizEventHandler OnVerifyUserAnviz
        {
            add { OnUserVerifyAnviz += value; }
            remove { OnUserVerifyAnviz -= value; }
        }
        public event UserNotVerifyEventHandler OnNotVerifyUser
        {
            add { OnUserNotVerify += value; }
            remove { OnUserNotVerify -= value; }
        }
        /// <summary>
        /// The public name describes connection errors, while the backing field is called
        /// OnConnectDevice. Subscribe here to hear about failures reported through
        /// ErrorConnectingDevice, not successful connections; those go to OnConnect.
        /// </summary>
        public event ConnectDeviceEventHandler OnErrorConnectingDevice
        {
            add { OnConnectDevice += value; }
            remove { OnConnectDevice -= value; }
        }
        public event EnrollFingerEventHandler OnEnrollFingerDevice
        {
            add { OnEnrollFinger += value; }
            remove { OnEnrollFinger -= value; }
        }
        public event EnrollFingerEventUSBHandler OnEnrollFingerUSB
        {
            add { OnEnrollFingerUSBHandler += value; }
            remove { OnEnrollFingerUSBHandler -= value; }
        }
        public event FingerEventHandler OnFingerDevice
        {
            add { OnFinger += value; }
            remove { OnFinger -= value; }
        }

        public event RFIDCardVerifyEventHandler OnVerifyRFIDCard
        {
            add { OnRFIDCardVerifyEvent += value; }
            remove { OnRFIDCardVerifyEvent -= value; }
        }

        /// <summary>
        /// This event and the four that follow start with a lower-case "on" in their public names.
        /// Callers must use that exact spelling, and the backing fields still start with "On".
        /// </summary>
        public event ReceiveFingerImageEventHandler onReceiveFingerImage
        {
            add { OnReceiveFingerImageEvent += value; }
            remove { OnReceiveFingerImageEvent -= value; }
        }

        public event ActiveTagReceivedEventHandler onReceiveNewActiveTag
        {
            add { OnActiveTagReceivedEvent += value; }
            remove { OnActiveTagReceivedEvent -= value; }
        }

        public event ActiveTagCumulativeListReceivedEventHandler onReceiveNewCumulativeListActiveTag
        {
            add { OnActiveTagCumulativeListReceivedEvent += value; }
            remove { OnActiveTagCumulativeListReceivedEvent -= value; }
        }

        public event ActiveTagRealTimeListReceivedEventHandler onReceiveNewRealTimeListActiveTag
        {
            add { OnActiveTagRealTimeListReceivedEvent += value; }
            remove { OnActiveTagRealTimeListReceivedEvent -= value; }
        }

        public event ActiveCumulativeListNewRecievedEventHandler onReceiveNewMembersCumulativeListActiveTag
        {
            add { OnActiveCumulativeListNewRecievedEvent += value; }
            remove { OnActiveCumulativeListNewRecievedEvent -= value; }
        }

        public event ActiveCumulativeListUpdateRecievedEventHandler onReceiveUpdatesMembersCumulativeListActiveTag
        {
            add { OnActiveCumulativeListUpdateRecievedEvent += value; }
            remove { OnActiveCumulativeListUpdateRecievedEvent -= value; }
        }

        public event CardVerifyKimaldiEventHandler OnVerifyCardKimaldi
        {
            add { OnCardVerifyKimaldiEvent += value; }
            remove { OnCardVerifyKimaldiEvent -= value; }
        }

        public event CardVerifyKimaldiButtonClickEventHandler OnKimaldiButtonClick
        {
            add { OnCardVerifyKimaldiButtonClickEvent += value; }
            remove { OnCardVerifyKimaldiButtonClickEvent -= value; }
        }

        /// <summary>
        /// Raised only through ConnectedDevice, with the sender and a device id string. It is
        /// distinct from OnErrorConnectingDevice despite the similar backing field names.
        /// </summary>
        public event ConnectDevice OnConnect
        {
            add { OnConnectDeviceEvent += value; }
            remove { OnConnectDeviceEvent -= value; }
        }

        public event DisconnectDevice OnDisconnect
        {
            add { OnDisconnectDeviceEvent += value; }
            remove { OnDisconnectDeviceEvent -= value; }
        }

        public event KimaldiOnKeyEventHandler OnKimaldiKey
        {
            add { OnKimaldiKeyEvent += value; }
            remove { OnKimaldiKeyEvent -= value; }
        }

        public event KimaldiOnDigitalInputEventHandler OnKimaldiDigitalInput
        {
            add { OnKimaldiDigitalInputEvent += value; }
            remove { OnKimaldiDigitalInputEvent -= value; }
        }

        public event DoorStatusHandler OnDoorStatusChanged
        {
            add { OnDoorStatusChangedEvent += value; }
            remove { OnDoorStatusChangedEvent -= value; }
        }

        public event TagUHFReceivedHandler OnTagUHFReceived
        {
            add { OnTagUHFReceivedEvent += value; }
            remove { OnTagUHFReceivedEvent -= value; }
        }

        public event UHFReaderScheduleHandler OnUHFReaderSchedule
        {
            add { OnUHFReaderScheduledEvent += value; }
            remove { OnUHFReaderScheduledEvent -= value; }
        }

        public event InbioEventTriggerHandler OnInbioEventTrigger
        {
            add { OnInbioEventTriggerEvent += value; }
            remove { OnInbioEventTriggerEvent -= value; }
        }

        /// <summary>
        /// No field initializer, so until a subclass assigns it this holds enum value 0, which is
        /// Error_Connecting_Device. GetStringFromLastError called on a fresh instance therefore
        /// returns the connection-error message, not the unspecified one.
        /// </summary>
        protected LastError _lastError;
        /// <summary>
        /// Returned as-is by LastErrorString. Most constructors set it to an empty string; the
        /// door-devices constructor and the last constructor leave it null.
        /// </summary>
        protected string _lastErrorString;

        /// <summary>
        /// Public and null by default. _supremaServer is set only by the constructor that takes a
        /// serial number and supremaMode, and _virdiServer only by the constructor that takes a
        /// VirdiServer; every other overload leaves both null.
        /// </summary>
        public SupremaServer.SupremaServer _supremaServer = null;
        public VirdiServer.VirdiServer _virdiServer = null;

        //Common atributes
        protected bool _connected;
        protected string _idDevice;
        protected string _name;
        protected string _location;
        /// <summary>
        /// Numeric device password, set only by the overloads that take an int password. It is
        /// separate from _communicationPassword, which is a string set by the login/password and
        /// inbioEventTrigger constructors.
        /// </summary>
        protected int _password;
        protected string _ip;
        protected int _port;
        protected bool _enable;
        /// <summary>
        /// Set by the constructors that take a machineNumber; all others leave it 0. It is also
        /// writable through the public MachineNumber property after construction.
        /// </summary>
        protected int _machineNumber;
        protected int _comPort;
        /// <summary>
        /// Serial speed paired with _comPort. Only the two overloads that take both comPort and
        /// bountRate set it, so the other serial overloads leave it 0.
        /// </summary>
        protected int _bountRate;
        /// <summary>
        /// Assigned only by the constructor that takes portGPRS, and no property exposes it, so
        /// only subclasses can read it.
        /// </summary>
        protected int _portGPRS;
        //ZK Special
        protected string _communicationPassword;
        /// <summary>
        /// Assigned only by the constructor that takes communicationLogin and
        /// communicationPassword. It has no public property, unlike _communicationPassword.
        /// </summary>
        protected string _communicationLogin;
        //Anviz Special
        protected int _interval;
        /// <summary>
        /// _interval, _attenuator, _deviceAddress and _bufferMode are all filled only by the
        /// constructor that takes an address and bufferMode; under any other overload they keep
        /// their defaults of 0, null and false.
        /// </summary>
        protected int _attenuator;
        protected string _deviceAddress;
        protected bool _bufferMode;
        /// <summary>
        /// Raw stored value. Readers going through TimerBufferInterval never see zero or a negative
        /// number, because the getter substitutes 1000 for those.
        /// </summary>
        protected int _timerBufferInterval;
        /// <summary>
        /// Defaults to 0 and changes only through the constructor that takes anvizMode; no property
        /// exposes it.
        /// </summary>
        protected int _anvizMode = 0;
        /// <summary>
        /// Defaults to 0. It can be set by the constructor that takes supremaMode or later through
        /// the public SupremaMode property.
        /// </summary>
        protected int _supremaMode = 0;
        /// <summary>
        /// These initializers are always overwritten, because every constructor assigns both
        /// _timeDevice and _accessDevice from its own parameters.
        /// </summary>
        protected bool _timeDevice = false;
        protected bool _accessDevice = true;
        /// <summary>
        /// Private, yet the public DoorDevices setter can replace it at any time. Subclasses must
        /// read it through the property, and it is null unless the door-devices constructor or that
        /// setter supplied a table.
        /// </summary>
        private Hashtable _doorDevices;
        /// <summary>
        /// Created as a new empty Hashtable only by the constructor that takes doorDevices. Under
        /// every other overload it stays null unless a subclass assigns it, so the DigitalInput
        /// getter can return null.
        /// </summary>
        protected Hashtable _digitalInput;
        /// <summary>
        /// Never assigned in this class and exposed read-only. Until a subclass sets it, the getter
        /// returns 0, which matches no DevicesType member. The same applies to _timeTrackDeviceType
        /// below.
        /// </summary>
        protected DevicesType _deviceType;
        protected TimeTrackDevicesType _timeTrackDeviceType;
        /// <summary>
        /// Filled by the two overloads that take a real-time interval (realTimeInterval or
        /// intervalRealTime); all others leave it 0.
        /// </summary>
        protected int _supremaRealTimeInterval;
        protected string _serverIP;
        /// <summary>
        /// Unsigned numeric serial, set only by the constructor that also takes supremaMode. It is
        /// unrelated to the string _serialNumberZK declared further down.
        /// </summary>
        protected uint _serialNumber;
        protected bool _isAdms = false;
        protected bool _deleteMovimentsAfterImport = false;
        /// <summary>
        /// Static, so one value is shared by every DeviceConnection instance of every subclass in
        /// the process. Whatever one connection stores here is seen by all the others, and these
        /// fields are never written in this class. _sdkContext stays IntPtr.Zero until something
        /// assigns it.
        /// </summary>
        protected static bool _supremaInitSDK = false;
        protected static bool _supremaInitSDKv2 = false;
        protected static IntPtr _sdkContext = IntPtr.Zero;

        //UAExpert
        private int _timeOpen;
        /// <summary>
        /// Never assigned in this class, so KspIdDevRelations returns null unless a subclass fills
        /// this field.
        /// </summary>
        protected Hashtable _kspIdDevRelations;

        /// <summary>
        /// Static like the SDK flags above, so a single value covers every instance.
        /// </summary>
        protected static bool _virdiStarted = false;

        /// <summary>
        /// Set to string.Empty by most constructors. The login/password, door-devices and last
        /// constructors never assign it and leave it null, and no property exposes it.
        /// </summary>
        protected string _code;

        // ZK5
        protected int _inbioEventTrigger = -1;
        protected string _serialNumberZK;

        /// <summary>
        /// Every concrete connection must override each abstract member below, even those its
        /// hardware cannot perform. LastError.Error_Method_Not_Suported exists as the error kind
        /// for that case. Most of them report success as a bool, so a failure detail has to be read
        /// from LastErrorString.
        /// </summary>
        public abstract bool ConnectEthernet();
        public abstract bool CheckConnection();
        public abstract bool ConnectCOM();
        public abstract bool Disconnect();
        public abstract bool EnableDevice(bool enable);
        public abstract bool Restart();
        public abstract bool ClearAdministrators();
        /// <summary>
        /// Takes both a flag and a date range. How byPeriod decides whether the dates matter is
        /// left to each override.
        /// </summary>
        public abstract bool ClearLog(bool byPeriod, DateTime startDate, DateTime endDate);
        public abstract bool ClearAllData();
        public abstract bool SetDeviceTime(int timeZoneGMT);
        public abstract bool CancelOperation();
        /// <summary>
        /// StartEnroll reports only success. StartEnrollWithReturn, on the next line, hands back a
        /// byte array for callers that need the captured data.
        /// </summary>
        public abstract bool StartEnroll(int userId, int fingerID);
        public abstract byte[] StartEnrollWithReturn(int userId, int fingerID);
        /// <summary>
        /// Three overloads, each adding one parameter to the previous: the template as a string,
        /// then the raw templateBytes, then a versionFingerPrint. A subclass must implement all
        /// three even if it honours only one form.
        /// </summary>
        public abstract bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword);
        public abstract bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword, byte[] templateBytes);
        public abstract bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword, byte[] templateBytes, int versionFingerPrint);
        public abstract bool SetFace(int machineNumber, int dwEnrollNumber, int faceIndex, string strFaceData, int length);
        public abstract bool SetUserInfo(int dwEnrollNumber, string name, string password, int privilege, bool enabled, string RFIDCardnumber, string startTime, string endTime);
        /// <summary>
        /// The second overload adds hasAccess and group. In both overloads the card number is a
        /// string, whereas SetCompleteUserInfo takes it as a uint.
        /// </summary>
        public abstract bool SetUserInfo(int dwEnrollNumber, string name,
            string password, int privilege, bool enabled, string RFIDCardnumber, bool hasAccess, string group, string startTime, string endTime);
        public abstract bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege,
           uint RFIDCardnumber, int numberOfFingers, byte[] templates, int cardCustomID, byte[] faceTemplates);

        /// <summary>
        /// Same as the previous overload plus a scheduleGroup placed before faceTemplates. Because
        /// both end in a byte array, argument order matters when calling either.
        /// </summary>
        public abstract bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege,
           uint RFIDCardnumber, int numberOfFingers, byte[] templates, int cardCustomID, int scheduleGroup, byte[] faceTemplates);

        public abstract bool StartIdentifyMode();
        /// <summary>
        /// The user queries return DataTable. GenerateUserInformationTable below provides a column
        /// layout that overrides can fill for these results.
        /// </summary>
        public abstract DataTable GetUserInfo(int dwEnrollNumber);
        public abstract DataTable GetAllUserInfo();
        public abstract DataTable GetAllUserInfo(bool getFingerPrints, bool getFaces, bool getPalm);
        public abstract DataTable GetAllUserInfoInbioDoors(bool getFingerPrints, int doorsInBio);
        public abstract int GetDeviceInfo(int dwInfo);
        public abstract string FirmwareVersion();
        public abstract string ProductCode();
        public abstract bool Beep(int delayMS);
        public abstract bool PlaySound(int index);
        public abstract bool ClearLCD();
        public abstract bool WriteToLCD(int row, int col, string text);
        public abstract int GetDeviceStatus(int dwInfo);
        /// <summary>
        /// byPeriod and the date pair behave as in ClearLog. GenerateGeneralLogTable defines a
        /// matching column set for the rows.
        /// </summary>
        public abstract DataTable GetGeneralLogData(bool byPeriod, DateTime startDate, DateTime endDate);
        public abstract bool DeleteEnrollData(int dwEnrollnumber, int dwBackupNumber);
        /// <summary>
        /// Returns a table. GenerateFingerStrTable's three columns, dwMachinePrivilege,
        /// dwEnrollData and dwPassword, mirror the parameters of SetEnrollData.
        /// </summary>
        public abstract DataTable GetEnrollDataStr(int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber);
        public abstract void SetCardNumber(int index, uint cardNumber);
        public abstract bool RefreshData();
        public abstract bool ReleaseMovimentsOnBuffer();
        public abstract bool StartRealTimeReads();
        public abstract bool StopRealTimeReads();
        public abstract bool RemoveIDFromHashTable(string key);
        /// <summary>
        /// One of two UnlockDoor overloads. The string-id overload further down also takes a
        /// manualClosing flag, so calls with positional ints resolve to this one.
        /// </summary>
        public abstract bool UnlockDoor(int delay, int doorNumber);
        /// <summary>
        /// Takes exactly three start/stop pairs; a caller with fewer windows still has to pass six
        /// DateTime values.
        /// </summary>
        public abstract bool SetAccessPeriodOfTime(DateTime startTime1, DateTime stopTime1, DateTime startTime2, DateTime stopTime2, DateTime startTime3, DateTime stopTime3);

        #region recently added methods

        public abstract bool SetUserTZ(int enrollNumber, ArrayList timeZoneIds);
        public abstract bool EnableUser(int enrollNumber, bool enable);
        public abstract bool SetUserGroup(int enrollNumber, string idGroup, int userGroup);
        public abstract bool SetGroupTZ(int groupId, ArrayList timeZoneIds);
        public abstract bool SetTZInfo(int timeZoneNumber, Hashtable weekTimeZone);
        public abstract DataTable GetNewRecords();
        /// <summary>
        /// An overload of Restart() that names the target device by string id, for connections that
        /// address more than one device.
        /// </summary>
        public abstract bool Restart(string idDevice);
        public abstract bool UnlockDoor(string idDevice, int delay, int doorNumber, bool manualClosing);
        public abstract bool InitSDK();
        public abstract bool SwitchRelay(string idDevice, int doorNumber, bool activate);
        public abstract bool ReadCard();
        public abstract string ReadCardWithReturn();
        public abstract string ReadFingerPrint();
        public abstract DataTable ReadFingerPrintZKUSBv10();

        #region UAExpert

        /// <summary>
        /// Thirty-one parameters: the id, then three ints for each weekday from Sunday to Saturday
        /// (7 x 3 = 21), then three ints for each of three holiday sets (3 x 3 = 9), so 1 + 21 + 9
        /// = 31. Swapping any two int arguments still compiles, so keep the order exactly as
        /// declared.
        /// </summary>
        public abstract bool SetTimeZone(string idTimeZone, int Sun1, int Sun2, int Sun3, int 
            Mon1, int Mon2, int Mon3, int Tue1, int Tue2, int Tue3, int Wed1, int Wed2, int Wed3, 
            int Thu1, int Thu2, int Thu3, int Fri1, int Fri2, int Fri3, int Sat1, int Sat2, 
            int Sat3, int Hol1Time1, int Hol1Time2, int Hol1Time3, int Hol2Time1, int Hol2Time2, 
            int Hol2Time3, int Hol3Time1, int Hol3Time2, int Hol3Time3);
        public abstract bool SetUserAuthorize(string idEmployee, string idTimeZone, int AuthorizeDoorId);
        /// <summary>
        /// Six values per door for four doors, 6 x 4 = 24 parameters. They are grouped by attribute
        /// rather than by door: all names, then lock durations, punch times, sensors, status delays
        /// and lock flags, each running door 1 to 4.
        /// </summary>
        public abstract bool SetInBioConfigurations(string door1Name, string door2Name, string door3Name, string door4Name,
            int door1LockDuration, int door2LockDuration, int door3LockDuration, int door4LockDuration, int door1PunchTime,
            int door2PunchTime, int door3PunchTime, int door4PunchTime, string door1Sensor, string door2Sensor, string door3Sensor,
            string door4Sensor, int door1StatusDelay, int door2StatusDelay, int door3StatusDelay, int door4StatusDelay,
            bool door1Lock, bool door2Lock, bool door3Lock, bool door4Lock);
        /// <summary>
        /// Gets the name for the door where the device is added.
        /// </summary>
        /// <returns></returns>
        public abstract string getDoorName();
        public abstract bool setInbioParameters(string value);
        public abstract bool setInbioEvents(string value);
        public abstract bool deleteInbioEvents(string value);
        public abstract string getWorkCode(string workCodeId);
        public abstract string setWorkCode(string workCodeId, string workCodeName);
        public abstract string deleteWorkCode(string workCodeId);
        public abstract string ReadTag();
        public abstract bool WriteTag(string tagNumber);
        public abstract string ReadSystemInfo();
        public abstract string ReadConfig();
        public abstract bool SetConfigurations(bool dhcp, bool useServer, bool syncTime, string ipAddress, string gateway, string subnetMask, string serverIP, string port);
        public abstract bool setInbioMultiCard(string index, string doorId, string group1, string group2, string group3, string group4, string group5);
        public abstract bool deleteInbioMultiCard(string index, string group);
        public abstract bool SetPalm(int machineNumber, int dwEnrollNumber, int index, string template);
        /// <summary>
        /// strResult is an out parameter, so every override must assign it on all paths before
        /// returning, even when it returns false.
        /// </summary>
        public abstract bool InbioData(int type, string tableName, string data, string filter, string options, out string strResult);


        #endregion UAExpert

        #endregion

        /// <summary>
        /// Read-only view of _lastErrorString. It does not call GetStringFromLastError, so it
        /// changes only when the field itself is assigned.
        /// </summary>
        public string LastErrorString
        {
            get { return _lastErrorString; }
        }

        /// <summary>
        /// Pure lookup from the current _lastError to a fixed Portuguese message. It does not write
        /// _lastErrorString, so a subclass that wants the text visible through LastErrorString has
        /// to store the result itself.
        /// </summary>
        protected string GetStringFromLastError()
        {
            switch (_lastError)
            {
                case LastError.Error_Connecting_Device:
                    return "Erro ao tentar estabelecer ligação com o equipamento!";
                case LastError.Error_Disconnecting_Device:
                    return "Erro ao tentar quebrar ligação com o equipamento!";
                case LastError.Error_Enabling_Device:
                    return "Erro ao tentar activar equipamento!";
                case LastError.Error_Restarting_Device:
                    return "Erro ao tentar reiniciar equipamento!";
                case LastError.Error_ClearAdministrators_Device:
                    return "Erro ao tentar apagar administradores!";
                case LastError.Error_ClearLog_Device:
                    return "Erro ao tentar apagar registos!";
                case LastError.Error_ClearAllData_Device:
                    return "Erro ao tentar apagar toda a informação do dispositivo!";
                case LastError.Error_SettingDeviceTime_Device:
                    return "Erro ao tentar alterar a hora no equipamento!";
                case LastError.Error_CancelingOperation_Device:
                    return "Erro ao tentar cancelar a operação!";
                case LastError.Error_ChangingState_Device:
                    return "Erro ao tentar mudar o estado do equipamento!";
                case LastError.Error_StartingEnroll_Device:
                    return "Erro ao iniciar o registo da impressão digital!";
                case LastError.Error_SettingEnroll_Device:
                    return "Erro ao registar a impressão digital no equipamento!";
                case LastError.Error_SettingUserInfo_Device:
                    return "Erro ao registar utilizador no equipamento!";
                case LastError.Error_GettingDeviceInfo_Device:
                    return "Erro ao obter informação do equipamento!";
                case LastError.Error_GettingFirmwareInfo_Device:
                    return "Erro ao obter a versão do firmware do equipamento!";
                case LastError.Error_BeepDevice_Device:
                    return "Erro ao tentar emitir sinal sonoro!";
                case LastError.Error_PlaySound_Device:
                    return "Erro ao reproduzir som!";
                case LastError.Error_ClearLCD_Device:
                    return "Erro ao tentar limpar LCD!";
                case LastError.Error_WriteLCD_Device:
                    return "Erro ao escrever para o LCD!";
                case LastError.Error_Method_Not_Suported:
                    return "Funcionalidade não suportada!";
                case LastError.Error_GettingDeviceStatus_Device:
                    return "Erro ao tentar obter o estado do equipamento!";
                case LastError.Error_GettingGeneralLogData_Device:
                    return "Erro ao tentar obter os logs do equipamento!";
                case LastError.Error_DeletingEnrollData_Device:
                    return "Erro ao tentar apagar as impressões digitais do utilizador!";
                case LastError.Error_GettingUserInfo_Device:
                    return "Erro ao tentar obter a informação do utilizador!";
                case LastError.Error_GettingEnrollDataStr_Device:
                    return "Erro ao tentar obter as impressões digitais do utilizador!";
                case LastError.Error_GettingTag_ActiveDevice:
                    return "Erro ao tentar lêr tag activa!";
                case LastError.Errot_RemovingIDFromHashTable:
                    return "Erro ao tentar eliminar a tag da lista";
                // Returns the same text as the default branch, so callers cannot tell an explicit
                // Error_UnspecifiedError from a value that fell through.
                case LastError.Error_UnspecifiedError:
                    return "Ocorreu um erro não especificado";
                case LastError.Error_StartingGPRS_Server:
                    return "Erro ao iniciar o servidor de GRPS!";
                case LastError.Error_StopingGRPS_Server:
                    return "Erro ao parar o servidor de GRPS!";
                case LastError.Error_ReleasingMovimentsOnBuffer:
                    return "Erro ao libertar os movimentos do buffer do dispositivo";
                case LastError.Error_ProcessingReceivedAttLogGPRS:
                    return "Erro ao processar movimento recebido através do GRPS";
                case LastError.Error_GettingAllUserInfo:
                    return "Erro ao tentar obter informação de todos os utilizadores!";
                case LastError.Error_GettingProductCode_Device:
                    return "Erro ao obter o numero de série do equipamento!";
                case LastError.Error_SettingCardNumber:
                    return "Erro ao guardar o numero de cartão no equipamento!";
                case LastError.Error_UnlockingDoor:
                    return "Erro ao abrir a porta!";
                case LastError.Error_SettingAccessPeriodOfTime:
                    return "Erro ao definir um horário de acesso no dispositivo";
                case LastError.Error_ReadingRfidCard:
                    return "Não foi possível ler o cartão RFID!";
                case LastError.Error_GetWorkCode:
                    return "Não foi possível obter o work code!";
                case LastError.Error_SetWorkCode:
                    return "Não foi possível adicionar o work code!";
                case LastError.Error_DeleteWorkCode:
                    return "Não foi possível eliminar o work code!";
                // Every named LastError member has its own case above, so this branch is reached
                // only when an int outside the enum's range has been cast to LastError.
                default:
                    return "Ocorreu um erro não especificado";
            }
        }

        /// <summary>
        /// A plain flag. Setting it neither connects nor disconnects anything; it only records what
        /// callers or subclasses report.
        /// </summary>
        public bool Connected
        {
            get { return _connected; }
            set { _connected = value; }
        }

        public int MachineNumber
        {
            get { return _machineNumber; }
            set { _machineNumber = value; }
        }

        public bool Enable
        {
            get { return _enable; }
            set { _enable = value; }
        }

        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }

        public string Ip
        {
            get { return _ip; }
            set { _ip = value; }
        }

        public int Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public string CommunicationPassword
        {
            get { return _communicationPassword; }
            set { _communicationPassword = value; }
        }

        public string Location
        {
            get { return _location; }
            set { _location = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string IdDevice
        {
            get { return _idDevice; }
            set { _idDevice = value; }
        }

        /// <summary>
        /// Returns 1000 when the stored value is zero or negative and the stored value otherwise.
        /// For example, set to 0 or -5 it reads back 1000, and set to 250 it reads back 250. The
        /// setter stores whatever it is given, so the substitution happens on every read.
        /// </summary>
        public int TimerBufferInterval
        {
            get { return (_timerBufferInterval <= 0) ?
               1000 : _timerBufferInterval; }
            set { _timerBufferInterval = value; }
        }

        /// <summary>
        /// Read-only here; only a subclass can change it, through the protected field.
        /// </summary>
        public DevicesType DeviceType
        {
            get { return _deviceType; }
        }

        public TimeTrackDevicesType TimeTrackDeviceType
        {
            get { return _timeTrackDeviceType; }
        }

        /// <summary>
        /// Exposes the private _doorDevices. The setter swaps the whole table reference rather than
        /// copying entries, so caller and connection share the same Hashtable afterwards.
        /// </summary>
        public Hashtable DoorDevices
        {
            get { return _doorDevices; }
            set { _doorDevices = value; }
        }

        /// <summary>
        /// Getter only, but it returns the live Hashtable, so callers can add or remove entries. It
        /// is null for connections not built with the door-devices constructor.
        /// </summary>
        public Hashtable DigitalInput
        {
            get { return _digitalInput; }
        }

        public int TimeOpen
        {
            get { return _timeOpen; }
            set { _timeOpen = value; }
        }

        /// <summary>
        /// Returns the protected field directly, which is null until a subclass assigns it.
        /// </summary>
        public Hashtable KspIdDevRelations
        {
            get { return _kspIdDevRelations; }
        }

        public int SupremaMode
        {
            get { return _supremaMode; }
            set { _supremaMode = value; }
        }

        public bool IsAdms
        {
            get { return _isAdms; }
            set { _isAdms = value; }
        }

        public bool DeleteMovimentsAfterImport
        {
            get { return _deleteMovimentsAfterImport; }
            set { _deleteMovimentsAfterImport = value; }
        }

        /// <summary>
        /// -1 unless set by the matching constructor or by this setter.
        /// </summary>
        public int InbioEventTrigger
        {
            get { return _inbioEventTrigger; }
            set { _inbioEventTrigger = value; }
        }

        public bool IsAccessDevice
        {
            get { return _accessDevice; }
            set { _accessDevice = value; }
        }

        public bool IsTimeDevice
        {
            get { return _timeDevice; }
            set { _timeDevice = value; }
        }

        public string SerialNumberZK
        {
            get { return _serialNumberZK; }
            set { _serialNumberZK = value; }
        }

        //Constructors
        public DeviceConnection(string idDevice, string name,
            string location, string ip, string code, bool timeDevice, bool accessDevice, bool deleteMovimentsAfterImport)
        {
            // Sets the IP but not the port, so _port stays 0. Like most overloads, it initialises
            // _lastErrorString to "" and _code to string.Empty.
            _idDevice = idDevice;
            _name = name;
            _location = location;

            _ip = ip;

            _lastErrorString = "";
            _code = string.Empty;
            _timeDevice = timeDevice;
            _accessDevice = accessDevice;
            _deleteMovimentsAfterImport = deleteMovimentsAfterImport;
        }

        /// <summary>
        /// The only overload that fills _communicationLogin. It also sets port, enable and the
        /// communication password, but never assigns _code, which stays null.
        /// </summary>
        public DeviceConnection(string idDevice, string name,
            string location, string ip, int port, bool enable, string communicationLogin,
            string communicationPassword, bool timeDevice, bool accessDevice, bool deleteMovimentsAfterImport)
        {
            _idDevice = idDevice;
            _name = name;
            _location = location;
            _ip = ip;
            _port = port;
            _enable = enable;
            _communicationLogin = communicationLogin;
            _communicationPassword = communicationPassword;
            _lastErrorString = "";
            _timeDevice = timeDevice;
            _accessDevice = accessDevice;
            _deleteMovimentsAfterImport = deleteMovimentsAfterImport;
        }

        /// <summary>
        /// Stores the real-time interval in _supremaRealTimeInterval; machine number, password and
        /// serial fields keep their defaults.
        /// </summary>
        public DeviceConnection(string idDevice, string name, string location, string ip,
            int port, int realTimeInterval, bool timeDevice, bool accessDevice, bool deleteMovimentsAfterImport)
        {
            _idDevice = idDevice;
            _name = name;
            _location = location;

            _ip = ip;
            _port = port;
            _supremaRealTimeInterval = realTimeInterval;

            _lastErrorString = "";
            _code = string.Empty;
            _timeDevice = timeDevice;
            _accessDevice = accessDevice;
            _deleteMovimentsAfterImport = deleteMovimentsAfterImport;

        }

        /// <summary>
        /// Constructor specific for AnvizT50, AnvizUSB
        /// </summary>
        /// <param name="idDevice"></param>
        /// <param name="name"></param>
        /// <param name="location"></param>
        public DeviceConnection(string idDevice, string name, string location, bool timeDevice, bool accessDevice, bool deleteMovimentsAfterImport)
        {
            // Has no IP or port parameters, so _ip is null and _port is 0 after construction.
            _idDevice = idDevice;
            _name = name;
            _location = location;

            _lastErrorString = "";
            _code = string.Empty;
            _timeDevice = timeDevice;
            _accessDevice = accessDevice;
            _deleteMovimentsAfterImport = deleteMovimentsAfterImport;
        }

        /// <summary>
        /// Constructor specific for TA50
        /// </summary>
        /// <param name="idDevice"></param>
        /// <param name="name"></param>
        /// <param name="location"></param>
        public DeviceConnection(string idDevice, string name, string location, uint serialNumber, string ip,
            int port, int intervalRealTime, int supremaMode, SupremaServer.SupremaServer supremaServer,
            bool timeDevice, bool accessDevice, bool deleteMovimentsAfterImport)
        {
            // The only overload that sets _serialNumber, _supremaMode and the public
            // _supremaServer together. The intervalRealTime value goes to
            // _supremaRealTimeInterval.
            _idDevice = idDevice;
            _name = name;
            _location = location;

            _ip = ip;
            _port = port;
            _supremaRealTimeInterval = intervalRealTime;

            _lastErrorString = "";
            _serialNumber = serialNumber;
            _code = string.Empty;
            _supremaMode = supremaMode;
            _supremaServer = supremaServer;
            _timeDevice = timeDevice;
            _accessDevice = accessDevice;
            _deleteMovimentsAfterImport = deleteMovimentsAfterImport;
        }

        /// <summary>
        /// Takes no device id, so _idDevice and IdDevice stay null until the IdDevice setter is
        /// used. Its five-parameter shape differs from the id-taking overload only by the missing
        /// leading string.
        /// </summary>
        public DeviceConnection(string name, string location, bool timeDevice, bool accessDevice, bool deleteMovimentsAfterImport)
        {
            _name = name;
            _location = location;

            _lastErrorString = "";
            _code = string.Empty;
            _timeDevice = timeDevice;
            _accessDevice = accessDevice;
            _deleteMovimentsAfterImport = deleteMovimentsAfterImport;
        }

        /// <summary>
        /// The only overload that sets _isAdms and _serialNumberZK. _inbioEventTrigger keeps its -1
        /// default here.
        /// </summary>
        public DeviceConnection(string idDevice, string name, string location, int password,
            string ip, int port, bool enable, int machineNumber, bool timeDevice, bool accessDevice,
            bool isAdms, string serialNumberZK, bool deleteMovimentsAfterImport)
        {
            _idDevice = idDevice;
            _name = name;
            _location = location;
            _password = password;
            _ip = ip;
            _port = port;
            _enable = enable;
            _machineNumber = machineNumber;

            _lastErrorString = "";
            _code = string.Empty;
            _timeDevice = timeDevice;
            _accessDevice = accessDevice;
            _isAdms = isAdms;
            _serialNumberZK = serialNumberZK;
            _deleteMovimentsAfterImport = deleteMovimentsAfterImport;
        }

        /// <summary>
        /// Differs from the overload above by taking a communication password and an
        /// inbioEventTrigger instead of the isAdms flag and serial string. It is the only
        /// constructor that overrides the -1 trigger default.
        /// </summary>
        public DeviceConnection(string idDevice, string name, string location,
            int password, string ip, int port, bool enable, int machineNumber, string communicationPassword,
            bool timeDevice, bool accessDevice, bool deleteMovimentsAfterImport, int inbioEventTrigger)
        {
            _idDevice = idDevice;
            _name = name;
            _location = location;
            _password = password;
            _ip = ip;
            _port = port;
            _enable = enable;
            _machineNumber = machineNumber;

            _lastErrorString = "";
            _code = string.Empty;
            _communicationPassword = communicationPassword;
            _timeDevice = timeDevice;
            _accessDevice = accessDevice;
            _deleteMovimentsAfterImport = deleteMovimentsAfterImport;
            _inbioEventTrigger = inbioEventTrigger;
        }

        /// <summary>
        /// VirdiUSB/Virdi
        /// </summary>
        /// <param name="idDevice"></param>
        /// <param name="name"></param>
        /// <param name="location"></param>
        /// <param name="password"></param>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="enable"></param>
        /// <param name="machineNumber"></param>
        /// <param name="virdiServer"></param>
        public DeviceConnection(string idDevice, string name, string location, int password,
          string ip, int port, bool enable, int machineNumber, VirdiServer.VirdiServer virdiServer, bool timeDevice, bool accessDevice, bool deleteMovimentsAfterImport)
        {
            // Stores the given server object in the public _virdiServer field; every other
            // overload leaves that field null.
            _idDevice = idDevice;
            _name = name;
            _location = location;
            _password = password;
            _ip = ip;
            _port = port;
            _enable = enable;
            _machineNumber = machineNumber;

            _lastErrorString = "";
            _code = string.Empty;
            _virdiServer = virdiServer;
            _timeDevice = timeDevice;
            _accessDevice = accessDevice;
            _deleteMovimentsAfterImport = deleteMovimentsAfterImport;
        }

        /// <summary>
        /// The only overload that sets _portGPRS, alongside the usual network and machine-number
        /// fields.
        /// </summary>
        public DeviceConnection(string idDevice, string name,
           string location, int password, string ip, int port, bool enable,
           int machineNumber, int portGPRS, bool timeDevice, bool accessDevice, bool deleteMovimentsAfterImport)
        {
            _idDevice = idDevice;
            _name = name;
            _location = location;
            _password = password;
            _ip = ip;
            _port = port;
            _enable = enable;
            _machineNumber = machineNumber;


            _lastErrorString = "";
            _portGPRS = portGPRS;
            _code = string.Empty;
            _timeDevice = timeDevice;
            _accessDevice = accessDevice;
            _deleteMovimentsAfterImport = deleteMovimentsAfterImport;
        }

        /// <summary>
        /// A serial-port overload: it sets the COM port and baud fields but no IP or TCP port.
        /// </summary>
        public DeviceConnection(string idDevice, string name, string location,
            int comPort, int bountRate, bool enable, int machineNumber, bool timeDevice, bool accessDevice, bool deleteMovimentsAfterImport)
        {
            _idDevice = idDevice;
            _name = name;
            _location = location;
            _comPort = comPort;
            _bountRate = bountRate;
            _enable = enable;
            _machineNumber = machineNumber;

            _lastErrorString = "";
            _code = string.Empty;
            _timeDevice = timeDevice;
            _accessDevice = accessDevice;
            _deleteMovimentsAfterImport = deleteMovimentsAfterImport;
        }

        /// <summary>
        /// Fills the address, interval, attenuator and bufferMode fields that no other overload
        /// touches. There is no baud rate, so _bountRate stays 0.
        /// </summary>
        public DeviceConnection(string idDevice, string name, string location, int comPort,
            bool enable, string address, int interval, int attenuator, bool bufferMode, bool timeDevice, bool accessDevice, bool deleteMovimentsAfterImport)
        {
            _idDevice = idDevice;
            _name = name;
            _location = location;

            _comPort = comPort;
            _deviceAddress = address;
            _interval = interval;
            _attenuator = attenuator;

            _enable = enable;
            _bufferMode = bufferMode;

            _lastErrorString = "";
            _code = string.Empty;
            _timeDevice = timeDevice;
            _accessDevice = accessDevice;
            _deleteMovimentsAfterImport = deleteMovimentsAfterImport;
        }

        /// <summary>
        /// Sets _serverIP and _anvizMode, which no other overload assigns. A timerBufferInterval of
        /// 0 or less is stored unchanged but later read through TimerBufferInterval as 1000.
        /// </summary>
        public DeviceConnection(string idDevice, string name, string location, int password,
            string ip, string serverIP, int comPort, int machineNumber, int timerBufferInterval,
            int anvizMode, bool timeDevice, bool accessDevice, bool deleteMovimentsAfterImport)
        {
            _idDevice = idDevice;
            _name = name;
            _location = location;
            _password = password;
            _ip = ip;
            _serverIP = serverIP;
            _comPort = comPort;
            _timerBufferInterval = timerBufferInterval;
            _machineNumber = machineNumber;

            _lastErrorString = "";
            _code = string.Empty;
            _anvizMode = anvizMode;
            _timeDevice = timeDevice;
            _accessDevice = accessDevice;
            _deleteMovimentsAfterImport = deleteMovimentsAfterImport;
        }

        /// <summary>
        /// Keeps the caller's doorDevices Hashtable by reference and creates a new empty
        /// _digitalInput. It does not assign _lastErrorString or _enable, so LastErrorString
        /// returns null until that field is set.
        /// </summary>
        public DeviceConnection(string idDevice, string name, string location,
          string ip, int tcpPort, Hashtable doorDevices,
            bool timeDevice, bool accessDevice, bool deleteMovimentsAfterImport)
        {
            _idDevice = idDevice;
            _name = name;
            _location = location;
            _ip = ip;
            _port = tcpPort;
            _doorDevices = doorDevices;
            _digitalInput = new Hashtable();
            _code = string.Empty;
            _timeDevice = timeDevice;
            _accessDevice = accessDevice;
            _deleteMovimentsAfterImport = deleteMovimentsAfterImport;
        }

        /// <summary>
        /// Sets both serial (comPort, bountRate) and TCP (ip, tcpPort) fields. It does not assign
        /// _lastErrorString or _code, so both remain null.
        /// </summary>
        public DeviceConnection(string idDevice, string name, string location, int comPort,
           int bountRate, string ip, int tcpPort, bool enable, bool timeDevice, bool accessDevice, bool deleteMovimentsAfterImport)
        {
            _idDevice = idDevice;
            _name = name;
            _location = location;
            _comPort = comPort;
            _bountRate = bountRate;
            _ip = ip;
            _port = tcpPort;
            _enable = enable;
            _timeDevice = timeDevice;
            _accessDevice = accessDevice;
            _deleteMovimentsAfterImport = deleteMovimentsAfterImport;
        }


        /// <summary>
        /// Only INFO has an explicit value, so the rest follow by one: DEBUG is 2, ERROR is 3 and
        /// FATAL is 4.
        /// </summary>
        public enum LogType { INFO = 1, DEBUG, ERROR, FATAL };

        /// <summary>
        /// Each static getter returns the same fixed string on every call and reads no instance
        /// state, so these values can be compared with ordinary string equality wherever a
        /// device-type identifier is needed.
        /// </summary>
        public static string oidDevicesType { get { return "ef7d0dac-8a14-409a-9ea6-55cbafc80aa2"; } }
        public static string oidDevicesType_ { get { return "66618cdf-c0c6-4ff8-8713-0279668e2041"; } }
        public static string oidDevicesTypeSupremaXPass { get { return "ea4d23bd-b9a6-46c1-ad5e-083a0860bb6a"; } }
        public static string oidDevicesTypeSupremaFacestation { get { return "8413ca58-45f0-411b-b85b-19c57ab09faf"; } }
        public static string oidDevicesType__ { get { return "32f2a553-f95e-4261-8f29-1bfe89257fd8"; } }
        public static string oidDevicesTypeZKBio { get { return "bf77c7a5-301c-41d2-bd5f-1ffae2229e33"; } }
        public static string oidDevicesTypeT53 { get { return "649f5530-56c2-4c03-b248-2209301b010f"; } }
        public static string oidDevicesTypeZKUSBv10 { get { return "dfb2ae7d-5e68-4949-80b5-27b790528e3f"; } }
        public static string oidDevicesTypePromagUSB { get { return "c071bd14-7f3f-44b8-b8ea-3a8d951cae14"; } }
        public static string oidDevicesTypeSupremaUSB { get { return "b78dd4f5-d508-4f75-ab6d-3b21553ca296"; } }
        public static string oidDevicesTypeSupremaBiostation2 { get { return "8ee29a9c-3c15-434b-a35b-41405b338530"; } }
        public static string oidDevicesTypeZKUSBv9 { get { return "6ad93fd3-90c9-4534-a679-41b10616f713"; } }
        public static string oidDevicesTypeZKiFace { get { return "7d2495a1-fa23-40a0-a1f2-5f387ebd768b"; } }
        public static string oidDevicesTypeSupremaBiostation { get { return "0e0d5693-15e4-41fe-8d58-5fce70077ef5"; } }
        public static string oidDevicesTypeAnvizT50 { get { return "60124f46-0695-47be-a207-6082c344fb71"; } }
        public static string oidDevicesTypeSupremaBioEntry { get { return "f34daccb-5441-495d-a9e5-67ad7234d0d5"; } }
        public static string oidDevicesTypeZKiClock { get { return "00df803b-453f-489a-a052-68c4a76d2991"; } }
        public static string oidDevicesTypeZKiClockWorkCode { get { return "00df803b-453f-489a-a052-68c4a76d2992"; } }
        public static string oidDevicesTypeSupremaXStation { get { return "6e18502a-e9b0-4f3d-b271-7c69b9cac668"; } }
        public static string oidDevicesTypeTimeTrackMobile { get { return "424325e1-33d0-4f6c-b9fb-830f97f8743a"; } }
        public static string oidDevicesTypeSupremaUSBv2 { get { return "35c2ce91-1194-438e-9a1a-850c1ac6f60f"; } }
        public static string oidDevicesTypeAnvizUSB { get { return "a2c8850d-13e6-4d48-b0d0-8db90c63abdb"; } }
        public static string oidDevicesTypeSupremaXPassSlim { get { return "4ce6cb71-bf6e-4301-b08b-95d424592084"; } }
        public static string oidDevicesTypeZKWorkCode { get { return "d43e88a2-0717-401e-a640-96aa4d337ab8"; } }
        public static string oidDevicesTypeZKBioRFID { get { return "1425918c-d245-47c5-be23-9cae40e31862"; } }
        public static string oidDevicesTypeGPRS { get { return "724be287-1cc6-4454-b7c1-b5f9e64c391c"; } }
        public static string oidDevicesTypePC { get { return "0c4a8184-6382-4108-90f6-b7b542dd563d"; } }
        public static string oidDevicesTypeSupremaBiolite { get { return "4691422f-76b5-423b-a221-bfbc28aa8830"; } }
        public static string oidDevicesTypeZKRFID { get { return "2c15c7ac-8fbc-4f47-8f47-c18269bfcf03"; } }
        public static string oidDevicesTypeTA50 { get { return "6dddb65e-ad3f-493e-9949-d0259ab38168"; } }
        public static string oidDevicesTypeSupremaDStation { get { return "fd056a54-eed3-4ea0-97b9-da7e9734b6c9"; } }
        public static string oidDevicesType___ { get { return "1060fbc4-1d8e-463e-936b-dc56459946f4"; } }
        public static string oidDevicesTypeSupremaBioEntryW { get { return "c0598826-2bcd-49a3-84e3-e143a55d1c3b"; } }
        public static string oidDevicesTypeAnviz { get { return "f6af72fb-4bc6-4e94-a056-e1c89efebdfd"; } }
        public static string oidDevicesTypeZKInbio { get { return "57da021f-b2a9-4104-93c2-f4a38d73524b"; } }
        public static string oidDevicesTypeZKC3 { get { return "304014cd-fdd7-4996-ad41-fdcd0e1455f0"; } }
        public static string oidDevicesTypeT58 { get { return "ff856601-7068-4aaf-b59e-fefa5654e9d3"; } }
        public static string oidDevicesTypeIngecom { get { return "ff856601-7068-4aaf-b59e-fefa5654e9d4"; } }
        public static string oidDevicesTypeKimaldi { get { return "ff856601-7068-4aaf-b59e-fefa5654e9d5"; } }
        public static string oidDevicesTypeKimaldiBiomax2 { get { return "ff856601-7068-4aaf-b59e-fefa5654e9d6"; } }
        public static string oidDevicesTypeMarkTraceNew { get { return "ff856601-7068-4aaf-b59e-fefa5654e9d7"; } }
        public static string oidDevicesTypeUHF { get { return "902af75d-f4fc-49b5-a0e1-7ec9a7bb8726"; } }
        public static string oidDevicesTypeUHFUSB { get { return "f110b6e1-489f-471f-86f7-5c3c9defcf48"; } }
        public static string oidDevicesTypeKMTronic { get { return "5d317201-bb42-4227-a37d-781d55cb125f"; } }
        public static string oidDevicesTypeSuprema2 { get { return "784a4bb1-4c4b-43e6-8207-e575c8643e46"; } }
        public static string oidDevicesTypeVirdiUSB { get { return "784a4bb1-4c4b-43e6-8207-e575c8643e47"; } }
        public static string oidDevicesTypeVirdi { get { return "784a4bb1-4c4b-43e6-8207-e575c8643e48"; } }
        public static string oidDevicesTypeZkUniversal { get { return "784a4bb1-4c4b-43e6-8207-e575c8643e49"; } }
        public static string oidDevicesTypeTaskDevice { get { return "784a4bb1-4c4b-43e6-8207-e575c8643e50"; } }
        public static string oidDevicesTypeZKUSBSLK { get { return "784a4bb1-4c4b-43e6-8207-e575c8643e51"; } }

        /// <summary>
        /// Values start at 1, so default(DoorStatusType), which is 0, matches no member; an unset
        /// field of this type will not equal IGNORED.
        /// </summary>
        public enum DoorStatusType
        {
            IGNORED = 1,
            OPEN = 2,
            CLOSED = 3
        }

        #region OLD UAExpert

        /// <summary>
        /// Immutable pair of bytes. Both values are fixed in the constructor and exposed through
        /// getters only.
        /// </summary>
        public class KSPAdress
        {
            private byte _appId;
            private byte _nodeId;

            public byte AppId
            {
                get { return _appId; }
            }

            public byte NodeId
            {
                get { return _nodeId; }
            }

            public KSPAdress(byte appId, byte nodeId)
            {
                _appId = appId;
                _nodeId = nodeId;
            }
        }

        #endregion UAExpert


        #region ECPClockInfo
        /// <summary>
        /// Explicit values starting at 2, with 99 for Unknow, so a cast int outside these values
        /// yields an unnamed enum value rather than an error.
        /// </summary>
        public enum DevicesType
        {
            ZkRfidDevice = 2,
            ZkDevice = 3,
            ZkDeviceAndRfid = 4,
            IClock = 5,
            Ingecom = 6,
            ControlCardKimaldi = 7,
            KimaldiBioMax2 = 8,
            Anviz = 9,
            AnvizT50 = 10,
            ZkUSB = 11,
            AnvizUSB = 12,
            SupremaUSB = 13,
            Suprema = 14,
            SupremaBioLite = 15,
            ZkNewDevice = 16,
            FkT58TDevice = 17,
            ZKiFace = 18,
            SupremaUSBv2 = 19,
            MarkTraceNew = 20,
            SupremaBioEntry = 21,
            SupremaXPass = 22,
            PromagUSB = 23,
            T53Device = 24,
            ZkInBioDevice = 25,
            TA50Device = 26,
            ZkC3Device = 27,
            ZkUSBv10 = 28,
            Mobile = 29,
            GPRS = 30,
            SupremaBioEntryW = 31,
            SupremaFaceStation = 32,
            SupremaXpassSlim = 33,
            SupremaBioStation2 = 34,
            SupremaXStation = 35,
            SupremaDStation = 36,
            IClockWorkCode = 37,
            UHFReader = 38,
            UHFUSBReader = 39,
            KMTronic = 40,
            SupremaFirmware2 = 41,
            Virdi = 42,
            VirdiUSB = 43,
            ZkUniversal = 44,
            TaskDevice = 45,
            ZK_SLK = 46,

            Unknow = 99

        }

        /// <summary>
        /// The names overlap with DevicesType, but the numbers below 21 differ: Anviz is 9 in
        /// DevicesType and 7 here, and SupremaUSBv2 is 19 there and 17 here. From SupremaBioEntry
        /// (21) up to ZK_SLK (46), and Unknow (99), both enums use identical values. Converting
        /// between them by casting the int is therefore correct only in that upper range. USB and
        /// PC exist only here.
        /// </summary>
        public enum TimeTrackDevicesType
        {
            ZkRfidDevice = 2,
            ZkDevice = 3,
            ZkDeviceAndRfid = 4,
            IClock = 5,
            USB = 6,
            Anviz = 7,
            AnvizT50 = 8,
            AnvizUSB = 9,
            SupremaUSB = 10,
            Suprema = 11,
            SupremaBioLite = 12,
            PC = 13,
            ZkNewDevice = 14,
            FkT58TDevice = 15,
            ZKiFace = 16,
            SupremaUSBv2 = 17,
            SupremaBioEntry = 21,
            SupremaXPass = 22,
            PromagUSB = 23,
            T53Device = 24,
            ZkInBioDevice = 25,
            TA50Device = 26,
            ZkC3Device = 27,
            ZkUSBv10 = 28,
            Mobile = 29,
            GPRS = 30,
            SupremaBioEntryW = 31,
            SupremaFaceStation = 32,
            SupremaXpassSlim = 33,
            SupremaBioStation2 = 34,
            SupremaXStation = 35,
            SupremaDStation = 36,
            IClockWorkCode = 37,
            UHFReader = 38,
            UHFUSBReader = 39,
            KMTronic = 40,
            SupremaFirmware2 = 41,
            Virdi = 42,
            VirdiUSB = 43,
            ZkUniversal = 44,
            TaskDevice = 45,
            ZK_SLK = 46,

            Unknow = 99
        }

        /// <summary>
        /// No explicit values, so members number from 0 in declaration order;
        /// Error_Connecting_Device is 0 and is what an unassigned LastError field holds.
        /// </summary>
        protected enum LastError
        {
            Error_Connecting_Device, Error_Disconnecting_Device, Error_Enabling_Device,
            Error_Restarting_Device, Error_ClearAdministrators_Device, Error_ClearLog_Device,
            Error_ClearAllData_Device, Error_SettingDeviceTime_Device, Error_CancelingOperation_Device,
            Error_ChangingState_Device, Error_StartingEnroll_Device, Error_SettingEnroll_Device,
            Error_SettingUserInfo_Device, Error_GettingDeviceInfo_Device, Error_GettingFirmwareInfo_Device,
            Error_BeepDevice_Device, Error_PlaySound_Device, Error_ClearLCD_Device, Error_WriteLCD_Device,
            Error_Method_Not_Suported, Error_GettingDeviceStatus_Device, Error_GettingGeneralLogData_Device,
            Error_DeletingEnrollData_Device, Error_GettingUserInfo_Device, Error_GettingEnrollDataStr_Device,
            Error_GettingTag_ActiveDevice, Errot_RemovingIDFromHashTable, Error_UnspecifiedError,
            Error_StartingGPRS_Server, Error_StopingGRPS_Server, Error_ReleasingMovimentsOnBuffer,
            Error_ProcessingReceivedAttLogGPRS, Error_GettingAllUserInfo, Error_GettingProductCode_Device,
            Error_SettingCardNumber,
            Error_UnlockingDoor,
            Error_SettingAccessPeriodOfTime,
            Error_ReadingRfidCard,
            Error_GetWorkCode,
            Error_SetWorkCode,
            Error_DeleteWorkCode
        }

        #region Kimaldi

        /// <summary>
        /// The values are not in declaration order: Mifare is 1 although it is listed last, and the
        /// other three are 0, 2 and 4. Code that converts from an int must rely on these values,
        /// not on member position.
        /// </summary>
        public enum KimaldiCardType
        {
            H10_D13 = 0,
            H8_D10 = 2,
            H6_D8 = 4,
            Mifare = 1
        }

        /// <summary>
        /// Starts at 1, so 0 is not a valid door type.
        /// </summary>
        public enum DoorTypeKimaldi
        {
            UART_0 = 1,
            UART_1 = 2,
            TTL_0 = 3,
            TTL_1 = 4
        }

        public enum ReaderTypeKimaldi
        {
            RFID_EM = 1,
            RFID_Mifare = 2,
            Magstripe = 3,
            RFID_H10302 = 4,
            RFID_Mifare_Promag = 5,
            Barcode = 6,
        }

        /// <summary>
        /// Digit keys carry their own value, so (int)KimaldiKey.num7 is 7 and a digit can be read
        /// straight from the cast. The function keys follow as 10 through 15.
        /// </summary>
        public enum KimaldiKey
        {
            num0 = 0,
            num1 = 1,
            num2 = 2,
            num3 = 3,
            num4 = 4,
            num5 = 5,
            num6 = 6,
            num7 = 7,
            num8 = 8,
            num9 = 9,
            GO_IN = 10,
            GO_OUT = 11,
            F1_UP = 12,
            F2_DOWN = 13,
            ENTER = 14,
            CLR = 15

        }

        #endregion
        #endregion

        #region Event Handlers

        /// <summary>
        /// Each raise method forwards its sender and arguments to every subscribed handler,
        /// synchronously on the caller's thread. With no subscribers the null check skips the call.
        /// An exception thrown by a handler propagates to the caller of the raise method and stops
        /// the handlers after it.
        /// </summary>
        protected void UserVerify(object sender, DeviceConnVerifyEventArgs events)
        {
            if (OnUserVerify != null)
            {
                OnUserVerify(sender, events);
            }
        }

        protected void UserVerifyAnviz(object sender, DeviceConnVerifyEventArgs events)
        {
            if (OnUserVerifyAnviz != null)
            {
                OnUserVerifyAnviz(sender, events);
            }
        }

        protected void UserNotVerify(object sender, DeviceConnNotVerifyEventArgs events)
        {
            if (OnUserNotVerify != null)
            {
                OnUserNotVerify(sender, events);
            }
        }

        /// <summary>
        /// Raises the public OnErrorConnectingDevice event, whose backing field is named
        /// OnConnectDevice.
        /// </summary>
        protected void ErrorConnectingDevice(object sender, DeviceConnErrorEventArgs events)
        {
            if (OnConnectDevice != null)
            {
                OnConnectDevice(sender, events);
            }
        }

        protected void EnrollFingerDevice(object sender, EnrollFingerEventArgs events)
        {
            if (OnEnrollFinger != null)
            {
                OnEnrollFinger(sender, events);
            }
        }

        protected void EnrollFingerUSB(object sender, EnrollFingerUSBEventArgs events)
        {
            if (OnEnrollFingerUSBHandler != null)
            {
                OnEnrollFingerUSBHandler(sender, events);
            }
        }

        protected void FingerOnDevice(object sender, FingerEventArgs events)
        {
            if (OnFinger != null)
            {
                OnFinger(sender, events);
            }
        }

        protected void RFIDCardVerify(object sender, RFIDCardVerifyEventArgs events)
        {
            if (OnRFIDCardVerifyEvent != null)
            {
                OnRFIDCardVerifyEvent(sender, events);
            }
        }

        protected void ReceiveFingerImage(object sender, ReceiveFingerImageEventArgs events)
        {
            if (OnReceiveFingerImageEvent != null)
            {
                OnReceiveFingerImageEvent(sender, events);
            }
        }

        protected void ActiveTagReceived(object sender, ActiveTagReceivedEventArgs events)
        {
            if (OnActiveTagReceivedEvent != null)
            {
                OnActiveTagReceivedEvent(sender, events);
            }
        }

        protected void ActiveTagCumulativeListReceived(object sender, ActiveTagCumulativeListReceivedEventArgs events)
        {
            if (OnActiveTagCumulativeListReceivedEvent != null)
            {
                OnActiveTagCumulativeListReceivedEvent(sender, events);
            }
        }

        protected void ActiveTagRealTimeListReceived(object sender, ActiveTagRealTimeListReceivedEventArgs events)
        {
            if (OnActiveTagRealTimeListReceivedEvent != null)
            {
                OnActiveTagRealTimeListReceivedEvent(sender, events);
            }
        }

        protected void ActiveCumulativeListNewRecieved(object sender, ActiveCumulativeListNewRecievedEventArgs events)
        {
            if (OnActiveCumulativeListNewRecievedEvent != null)
            {
                OnActiveCumulativeListNewRecievedEvent(sender, events);
            }
        }

        protected void ActiveCumulativeListUpdateRecieved(object sender, ActiveCumulativeListUpdateRecievedEventArgs events)
        {
            if (OnActiveCumulativeListUpdateRecievedEvent != null)
            {
                OnActiveCumulativeListUpdateRecievedEvent(sender, events);
            }
        }

        protected void CardVerifyKimaldi(object sender, CardVerifyKimaldiEventArgs events)
        {
            if (OnCardVerifyKimaldiEvent != null)
            {
                OnCardVerifyKimaldiEvent(sender, events);
            }
        }

        protected void TagUHF(object sender, TagUHFReceived events)
        {
            if (OnTagUHFReceivedEvent != null)
            {
                OnTagUHFReceivedEvent(sender, events);
            }
        }

        protected void UHFSchedule(object sender, UHFReaderSchedule events)
        {
            if (OnUHFReaderScheduledEvent != null)
            {
                OnUHFReaderScheduledEvent(sender, events);
            }
        }

        protected void InbioEventTriggerReceived(object sender, InbioEventTriggerEventArgs events)
        {
            if (OnInbioEventTriggerEvent != null)
            {
                OnInbioEventTriggerEvent(sender, events);
            }
        }

        protected void CardVerifyKimaldiButtonClicked(object sender, CardVerifyKimaldiButtonClickEventArgs events)
        {
            if (OnCardVerifyKimaldiButtonClickEvent != null)
            {
                OnCardVerifyKimaldiButtonClickEvent(sender, events);
            }
        }

        /// <summary>
        /// Unlike the other raise methods it takes no sender parameter and always passes this
        /// connection as sender. KimaldiOnDigitalInput below does the same.
        /// </summary>
        protected void KimaldiOnKey(KimaldiOnKeyEventArgs events)
        {
            if (OnKimaldiKeyEvent != null)
            {
                OnKimaldiKeyEvent(this, events);
            }
        }

        protected void KimaldiOnDigitalInput(KimaldiOnDigitalInputEventArgs events)
        {
            if (OnKimaldiDigitalInputEvent != null)
            {
                OnKimaldiDigitalInputEvent(this, events);
            }
        }

        /// <summary>
        /// Passes the device id as a bare string and raises OnConnect, not OnErrorConnectingDevice.
        /// </summary>
        protected void ConnectedDevice(object sender, string deviceID)
        {
            if (OnConnectDeviceEvent != null)
            {
                OnConnectDeviceEvent(sender, deviceID);
            }
        }

        protected void DisconnectedDevice(object sender, string deviceID)
        {
            if (OnDisconnectDeviceEvent != null)
            {
                OnDisconnectDeviceEvent(sender, deviceID);
            }
        }

        protected void ChangeDoorStatus(object sender, DoorStatusEventArgs events)
        {
            if (OnDoorStatusChangedEvent != null)
            {
                OnDoorStatusChangedEvent(sender, events);
            }
        }

        #endregion

        #region COMMON methods

        /// <summary>
        /// Returns a new, empty table with eleven columns and no rows or key. dwEnrollNumber is
        /// typed string even though the abstract user methods take the enrol number as an int, so
        /// fillers must convert it.
        /// </summary>
        public DataTable GenerateUserInformationTable()
        {
            DataTable table = new DataTable();
            table.Columns.Add("dwEnrollNumber", typeof(string));
            table.Columns.Add("name", typeof(string));
            table.Columns.Add("password", typeof(string));
            table.Columns.Add("privilege", typeof(int));
            table.Columns.Add("enabled", typeof(bool));
            table.Columns.Add("card", typeof(string));
            // The fingers, faces and palm columns are typed DataTable, so each user row can carry
            // a nested table such as those built by the generators below.
            table.Columns.Add("fingers", typeof(DataTable));
            table.Columns.Add("hasAccess", typeof(bool));
            table.Columns.Add("customID", typeof(int));
            table.Columns.Add("faces", typeof(DataTable));
            table.Columns.Add("palm", typeof(DataTable));

            return table;
        }
        /// <summary>
        /// Fingerprint schema. Each template can be stored both as a string (tmpData plus
        /// tmpLength) and as raw bytes in tmpDataBytes.
        /// </summary>
        protected DataTable GenerateFingerTable()
        {
            DataTable table = new DataTable();
            table.Columns.Add("fingerId", typeof(int));
            table.Columns.Add("tmpData", typeof(string));
            table.Columns.Add("tmpLength", typeof(int));
            table.Columns.Add("tmpDataBytes", typeof(byte[]));

            return table;
        }

        /// <summary>
        /// Same shape as the finger table, keyed by faceId instead of fingerId.
        /// </summary>
        protected DataTable GenerateFacesTable()
        {
            DataTable table = new DataTable();
            table.Columns.Add("faceId", typeof(int));
            table.Columns.Add("tmpData", typeof(string));
            table.Columns.Add("tmpLength", typeof(int));
            table.Columns.Add("tmpDataBytes", typeof(byte[]));

            return table;
        }

        /// <summary>
        /// Has no tmpDataBytes column, unlike the finger and face tables, so palm templates can
        /// only be stored as strings here.
        /// </summary>
        protected DataTable GeneratePalmTable()
        {
            DataTable table = new DataTable();
            table.Columns.Add("palmIndex", typeof(int));
            table.Columns.Add("tmpData", typeof(string));
            table.Columns.Add("tmpLength", typeof(int));
            return table;
        }

        /// <summary>
        /// Three columns mirroring the privilege, enrol-data string and password arguments of
        /// SetEnrollData.
        /// </summary>
        public DataTable GenerateFingerStrTable()
        {
            DataTable table = new DataTable();
            table.Columns.Add("dwMachinePrivilege", typeof(int));
            table.Columns.Add("dwEnrollData", typeof(string));
            table.Columns.Add("dwPassword", typeof(int));
            return table;
        }

        /// <summary>
        /// Column set for log rows. dwEnrollNumber and dwWorkCode are strings and dwDate is a
        /// DateTime. Each call returns a fresh empty table, so rows from separate calls never mix.
        /// </summary>
        protected DataTable GenerateGeneralLogTable()
        {
            DataTable table = new DataTable();
            table.Columns.Add("dwEnrollNumber", typeof(string));
            table.Columns.Add("dwVerifyMode", typeof(int));
            table.Columns.Add("dwInOUTMode", typeof(int));
            table.Columns.Add("dwWorkCode", typeof(string));
            table.Columns.Add("dwDate", typeof(DateTime));
            table.Columns.Add("doorID", typeof(string));
            table.Columns.Add("tnaEvent", typeof(int));
            table.Columns.Add("eventType", typeof(int));

            return table;
        }

        /// <summary>
        /// Builds a six-character HHmmss string with no separators: each part is zero-padded to two
        /// digits and concatenated. For example, 14:07:09 gives "14" + "07" + "09" = "140709", and
        /// 09:05:03 gives "090503". DateTime.Hour runs from 0 to 23, so the output is 24-hour, and
        /// the date and milliseconds are dropped.
        /// </summary>
        protected string ConvertTimeToString(DateTime time)
        {
            string hour = string.Format("{0:00}", time.Hour);
            string minute = string.Format("{0:00}", time.Minute);
            string second = string.Format("{0:00}", time.Second);
            StringBuilder str = new StringBuilder();
            str.Append(hour).Append(minute).Append(second);
            return str.ToString();
        }

        /// <summary>
        /// Joins the list's ToString() values with ":" between items. For example, [1, 2, 3] gives
        /// "1:2:3", a single item gives just that item, and an empty list gives "". A null list
        /// throws when Count is read, and a null element throws when ToString is called on it.
        /// </summary>
        protected string GetZKListFormatedString(ArrayList list)
        {
            StringBuilder str = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                str.Append(list[i].ToString());
                // The separator is skipped only after the last element, which keeps a trailing
                // colon out of the result.
                if (i != list.Count - 1)
                    str.Append(":");
            }
            return str.ToString();
        }

        /// <summary>
        /// Writes at Info level even when an exception is passed. Any exception from creating or
        /// using the logger is caught and discarded, so a logging failure never reaches the caller.
        /// </summary>
        protected void LogMessage(string message, Exception ex)
        {
            try
            {
                // A new Logger instance is created on every call rather than kept in a field.
                Logger.Logger logger = new Logger.Logger();
                logger.Log.Info(message, ex);

            }
            catch (Exception e)
            { }
        }

        /// <summary>
        /// Same as the overload above without an exception argument; failures while logging are
        /// likewise swallowed.
        /// </summary>
        protected void LogMessage(string message)
        {
            try
            {
                Logger.Logger logger = new Logger.Logger();
                logger.Log.Info(message);
            }
            catch (Exception e)
            { }
        }
        #endregion
    }
}
