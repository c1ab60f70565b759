/*
 * Drives a receiver on a serial port at 9600 baud with a command/response protocol: each command
 * is framed with STX and ETX, and onDataReceived cuts the incoming bytes into frames that it
 * raises through ResponseEvent. Each exchange subscribes one response handler, stores its
 * continuation in myOnEndOfTransmission, usually arms the one-shot timeout timer and then writes
 * the command. The handler collects reply lines into myRawData and calls the continuation when a
 * terminal reply arrives, while onTimeout removes the last subscriber and fails the exchange.
 * Multi-step runs are chained through OnNextStep and myNextAction: StartAnalyseMode first confirms
 * test mode, then startAnalyse dispatches on the DiagnosticMode, and group and recording runs walk
 * the device list one device at a time. Results land in typed data tables, and the device list,
 * the measured data and the settings are kept in XML files, most of them under the user
 * application data path.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Drawing.Drawing2D;
using System.IO.Ports;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Xml;
using System.Globalization;
using System.Windows.Forms;

namespace ZALLARIX
{
    /// <summary>
    /// One instance owns one serial port and one pending exchange. myTestDevice, myRawData, myACK
    /// and myOnEndOfTransmission are shared by all handlers, so starting a second command sequence
    /// while one is pending replaces the first one's continuation.
    /// </summary>
    public class ZALLARIX_Diagnostics
    {
        /// <summary>
        /// Reads the live port object's name, or "-" before any port object exists; myComPort
        /// instead holds the last name that opened successfully or that was read from the settings.
        /// </summary>
        public string PortName { get { return GetPortName(); } }
        public bool Connected { get { return myConnected; } }
        public bool Logging { get { return myLogging; } }
        public string Language { get { return myLanguage; } set { myLanguage = value; } }
        public bool AlwaysQuitDiagnostic { get { return myAlwaysQuitDiagnostic; } set { myAlwaysQuitDiagnostic = value; } }
        public DiagnosticMode DiagnosticMode { get { return myDM; } set { myDM = value; } }
        public string LastProject { get { return myLastProject; } set { myLastProject = value; } }
        public ZALLARIX_List ZALLARIXList { get { return myZALLARIXList; } }
        public List<string> SetupModeList { get { return mySetupModeList; } }
        public List<string> WorkingModeList { get { return myWorkingModeList; } }
        /// <summary>
        /// Write-only index into myIntervalList, not a count of minutes: 0 selects the 5-minute
        /// entry and 7 the 24-hour entry, and other values throw where the list is indexed.
        /// </summary>
        public int Interval { set { myInterval = value; } }
        /// <summary>
        /// Set by StartGroupDiagnostics and by a finished AnalyseGroupAddress; devices found in a
        /// group run are tagged with it.
        /// </summary>
        public string GroupAdr { get { return myGA; } }
        /// <summary>
        /// These four thresholds have no setters; they come only from LoadSettings and are written
        /// back by SaveSettings.
        /// </summary>
        public double BattCritical { get { return myBattCritical; } }
        public double BattLow { get { return myBattLow; } }
        public double Contaminationlevel1 {  get { return myContaminationlevel1; } }
        public double Contaminationlevel2 { get { return myContaminationlevel2; } }

        /// <summary>
        /// Raised on the serial port's receive thread, once for each completed frame with the text
        /// between the delimiters, and with "[ACK]" for every ACK byte. Handlers subscribe for one
        /// exchange and unsubscribe themselves on a terminal reply.
        /// </summary>
        public event ResponseReceivedEventHandler ResponseEvent;
        /// <summary>
        /// Final status report to the GUI, carrying the DiagnosticState and a success flag; it may
        /// be called from the timer thread or the serial receive thread.
        /// </summary>
        public DlgEndOfDiagnostic OnDataReady;
        /// <summary>
        /// Receives a "#"-prefixed message key, a detail string such as a device's ToString, and a
        /// flag.
        /// </summary>
        public DlgInfoMessagePlus OnInfo;
        public DlgNotification OnBegin;
        public DlgNotification OnEnd;
        public DlgInfoMessage OnAnalyseID;
        public DlgInfoMessage OnErrorMessage;
        public DlgInfoMessage OnConnectPort;
        public DlgInfoMessage OnGetInterval;
        public DlgZALLARIXChange OnChangeZALLARIX;
        public DlgNotification OnBeforeAppendData;
        public DlgNotification OnAfterAppendData;
        private DlgZALLARIXChange myOnAppendZALLARIX;
        /// <summary>
        /// Set-only; the same delegate also becomes the list's onFindZALLARIX, so the list gets the
        /// caller's callback without the caller touching the list directly.
        /// </summary>
        public DlgZALLARIXChange OnAppendZALLARIX
        {
            set { myOnAppendZALLARIX = value; myZALLARIXList.onFindZALLARIX = value; }
        }

        /// <summary>
        /// Port name used by WriteToPort's reconnect and persisted by SaveSettings; it changes only
        /// after ConnectPort opened a port or when LoadSettings reads it.
        /// </summary>
        private string myComPort = "#noPort";
        private byte[] myBuffer = new byte[1024];
        /// <summary>
        /// Holds the frame in progress across several DataReceived events; it is cleared only when
        /// a delimiter ends a non-empty frame.
        /// </summary>
        private string myResponse = "";

        // tracking variables
        private bool myConnected;
        /// <summary>
        /// Created on demand by ConnectPort or CheckPort and then reused by changing PortName.
        /// </summary>
        private SerialPort myPort;
        /// <summary>
        /// One-shot timer for a single exchange: start() sets its interval, the first ACK stops it,
        /// and if it elapses onTimeout fails the exchange.
        /// </summary>
        private System.Timers.Timer myTimeoutTimer;
        /// <summary>
        /// One-shot timer that onRecordingTick re-arms while recording is enabled; with the 60000
        /// ms interval set in startAnalyse it acts as a minute counter.
        /// </summary>
        private System.Timers.Timer myRecordTimer;
        /// <summary>
        /// True from the start of a dmRecord run until the user stops it; it keeps onRecordingTick
        /// re-arming the timer.
        /// </summary>
        private bool myEnableRecording;
        /// <summary>
        /// Set by a user stop or by a timeout; each continuation checks it and then reports dsStop
        /// instead of sending the next command.
        /// </summary>
        private bool myStopIt;
        private bool myACK;            // set when ACK was received
        /// <summary>
        /// Reply frames of the current exchange, stored only after the ACK; the continuations read
        /// them, for example entry 0 as the serial number or group address reply.
        /// </summary>
        private List<string> myRawData;
        /// <summary>
        /// Filled once in the constructor and selected by myInterval; its values are minutes
        /// because each recording tick is 60 seconds.
        /// </summary>
        private List<ZALLARIX_Interval> myIntervalList;

        // verbleibende Minuten bis zur nächsten Abfrage. Der Startwert resultiert aus dem Feld myInterval
        private int myRecordingTick;

        /// <summary>
        /// Continuation of the current exchange, called with true or false by the response handlers
        /// and by onTimeout; each new command replaces it.
        /// </summary>
        private DlgEndOfTransmission myOnEndOfTransmission;
        /// <summary>
        /// Action to run once a device is confirmed active or has just been activated, set by
        /// StartActionAfterActivateSingle.
        /// </summary>
        private DlgEndOfTransmission myNextAction;
        /// <summary>
        /// Per-frame callback for onReceiveRawData_Timeout; it is onFindZALLARIX during group
        /// discovery and null for device reads.
        /// </summary>
        private DlgInfoMessage myOnReceiveData;
        /// <summary>
        /// The handler attached to myPort.DataReceived. Null means it is not attached: CheckPort
        /// detaches it and nulls the field, and ConnectPort attaches a new one when it finds the
        /// field null.
        /// </summary>
        private SerialDataReceivedEventHandler myReceiveEvent;

        /// <summary>
        /// The device the current single-device step works on; continuations, quitDiagnostic and
        /// SetZALLARIXName read it, and a group run uses it to find its position in the list.
        /// </summary>
        private ZALLARIX_Device myTestDevice;
        /// <summary>
        /// Not assigned in this class; it must be set before a failed read or an export, since both
        /// call Translate.
        /// </summary>
        public Localizer localize;

        private string myLanguage = "de";
        private bool myLogging = false;
        private string myGA = "";
        private bool myAlwaysQuitDiagnostic = true;
        private DiagnosticMode myDM = DiagnosticMode.dmUnknown;
        /// <summary>
        /// Argument given to StartAnalyseMode: startAnalyse matches it against serial numbers, and
        /// in dmFindZALLARIX it is passed on as the group address.
        /// </summary>
        private string myDMinfo = "";
        private string myLastProject = "";
        private ZALLARIX_List myZALLARIXList;
        private List<string> mySetupModeList;
        private List<string> myWorkingModeList;
        private int myInterval = 0;

        private double myBattCritical, myBattLow, myContaminationlevel1, myContaminationlevel2;
        /// <summary>
        /// Step to run after test mode is confirmed and after each device's chain ends:
        /// startAnalyse at the start, then onNextAnalyseSingleZALLARIX during a group run, and null
        /// otherwise.
        /// </summary>
        private DlgNotification OnNextStep;

        /// <summary>
        /// Measurement rows filled by the device reads; SaveData writes them, ExportData turns them
        /// into CSV, and NewProject clears them.
        /// </summary>
        public dsZALLARIX.tabZALLARIXDataTable myTable = new dsZALLARIX.tabZALLARIXDataTable();
        /// <summary>
        /// Filled from a selected device's history in dmHistory mode.
        /// </summary>
        public dsZALLARIX.tabHistoryDataTable myHistory = new dsZALLARIX.tabHistoryDataTable();

        /// <summary>
        /// ASCII control codes 0 to 31; the code uses STX and ETX for framing, ACK for the
        /// acknowledgement, LF as a byte to skip and NUL as a prefix.
        /// </summary>
        private enum CtrlChar
        {
            NUL = 0,
            SOH = 1,
            STX = 2,
            ETX = 3,
            EOT = 4,
            ENQ = 5,
            ACK = 6,
            BEL = 7,
            BS = 8,
            HT = 9,
            LF = 10,
            VT = 11,
            FF = 12,
            CR = 13,
            SO = 14,
            SI = 15,
            DLE = 16,
            DC1 = 17,
            DC2 = 18,
            DC3 = 19,
            DC4 = 20,
            NAK = 21,
            SYN = 22,
            ETB = 23,
            CAN = 24,
            EM = 25,
            SUB = 26,
            ESC = 27,
            FS = 28,
            GS = 29,
            RS = 30,
            US = 31
        }


        /// <summary>
        /// Names in code order, so CtrlCharToString[(int)CtrlChar.ETX] is "ETX".
        /// </summary>
        private static readonly string[] CtrlCharToString = new[] { "NUL","SOH","STX","ETX","EOT","ENQ","ACK","BEL","BS","HT","LF","VT","FF","CR","SO","SI","DLE","DC1","DC2","DC3","DC4","NAK","SYN","ETB","CAN","EM","SUB","ESC","FS","GS","RS","US" };




        /// <summary>
        /// Sets up the timers, the mode lists and the interval table, then loads the settings; no
        /// port is opened here.
        /// </summary>
        public ZALLARIX_Diagnostics()
        {
            myRawData = new List<string>();
            myZALLARIXList = new ZALLARIX_List();
            // The 1000 ms here stays in effect until start() or StopAnalyse changes it;
            // CheckTestMode starts the timer with whatever interval was set last.
            myTimeoutTimer = new System.Timers.Timer(1000);
            myTimeoutTimer.Elapsed += new ElapsedEventHandler(onTimeout);
            // AutoReset false makes each timeout fire once; every exchange has to start the timer
            // again.
            myTimeoutTimer.AutoReset = false;
            // Its interval is set to 60000 ms when a recording starts.
            myRecordTimer = new System.Timers.Timer();
            myRecordTimer.Elapsed += new ElapsedEventHandler(onRecordingTick);
            myRecordTimer.AutoReset = false;
            mySetupModeList = new List<string>();
            // The entries are "#"-prefixed keys, in the same form as the message keys passed to
            // OnInfo.
            mySetupModeList.Add("#ModeGetGroupAdr");
            mySetupModeList.Add("#ModeFindGroup");
            myWorkingModeList = new List<string>();
            myWorkingModeList.Add("#ModeReadSingle");
            myWorkingModeList.Add("#ModeDiagnostic");
            myWorkingModeList.Add("#ModeRecord");
            myWorkingModeList.Add("#ModeHistory");
            myWorkingModeList.Add("#ModeSignal");

            myIntervalList = new List<ZALLARIX_Interval>();
            // Each entry pairs a minute count with a label key; at index 2, for example, the count
            // is 30, so a recording run starts every 30 ticks of one minute each.
            myIntervalList.Add(new ZALLARIX_Interval(5, "#5min"));
            myIntervalList.Add(new ZALLARIX_Interval(15, "#15min"));
            myIntervalList.Add(new ZALLARIX_Interval(30, "#30min"));
            myIntervalList.Add(new ZALLARIX_Interval(60, "#1h"));
            myIntervalList.Add(new ZALLARIX_Interval(180, "#3h"));
            myIntervalList.Add(new ZALLARIX_Interval(360, "#6h"));
            myIntervalList.Add(new ZALLARIX_Interval(720, "#12h"));
            myIntervalList.Add(new ZALLARIX_Interval(1440, "#24h"));

            // The per-user copy wins when it exists; otherwise the file next to the executable is
            // read, and a missing or broken file leaves the defaults in place.
            if (File.Exists(Application.UserAppDataPath + @"\settings.xml"))
                LoadSettings(Application.UserAppDataPath + @"\settings.xml");
            else
                LoadSettings(Path.GetDirectoryName(Application.ExecutablePath) + @"\settings.xml");
        }

        // liefert true, wenn eine Verbindung zum Port aufgebaut werden kann.
        public bool ConnectPort(string _port)
        {
            // Any exception during close, setup or open ends with myConnected false and one
            // OnConnectPort("-") notice; success notifies the port name instead.
            try
            {
                if (myPort != null)
                {
                    myPort.Close();
                    myPort.Dispose();
                }
                if (myPort == null)
                {
                    // Created only on the first call; later calls reconfigure the same object with
                    // the given port name.
                    myPort = new SerialPort(_port, 9600, Parity.None, 8, StopBits.One);
                }
                if (myPort.IsOpen)
                    myPort.Close();

                myPort.PortName = _port;
                // Read and write wait at most 500 ms; WriteToPort swallows write errors, so they
                // surface only as a timeout.
                myPort.ReadTimeout = 500;
                myPort.WriteTimeout = 500;
                myPort.Encoding = System.Text.Encoding.ASCII;

                // Handler für Empfang von Daten starten
                if (myReceiveEvent == null)
                {
                    // Attaching only when the field is null keeps repeated connects from adding a
                    // second handler, which would read the data twice.
                    myReceiveEvent = new SerialDataReceivedEventHandler(onDataReceived);
                    myPort.DataReceived += myReceiveEvent;
                }
                
                myPort.Open();
                // myComPort changes only after Open succeeded, so WriteToPort reconnects to the
                // last port that worked and SaveSettings persists it.
                myComPort = _port;
                if (OnConnectPort != null)
                    OnConnectPort(_port);
                // An exception thrown by the OnConnectPort callback is caught as well and counts
                // as a failed connect.
                myConnected = true;
            }
            catch 
            { 
                myConnected = false; 
            }
            if (!myConnected && OnConnectPort != null)
                OnConnectPort("-");
            return myConnected;
        }

        /// <summary>
        /// Probes the ports in the order GetPortNames returns them and connects to the first one
        /// whose version reply starts with "GI_RM"; the reply text then goes to OnInfo.
        /// </summary>
        public bool FindComPort()
        {
            bool _res = false;
            string[] _portList = SerialPort.GetPortNames();
            string _version;

            foreach (var _port in _portList)
            {
                _version = CheckPort(_port);
                try
                {
                    // Substring(0, 5) throws on a reply shorter than five characters, for example
                    // "OK"; the empty catch skips that port and the loop goes on.
                    if (_version != "" && _version.Substring(0, 5) == "GI_RM")
                    {
                        ConnectPort(_port);
                        if (OnInfo != null)
                            OnInfo(_version, "", true);
                        _res = true;
                        break;
                    }
                }
                catch
                {
                }
            }
            // "-" is the same no-port marker that ConnectPort sends on failure.
            if (!_res && OnConnectPort != null)
                OnConnectPort("-");
            return _res;
        }

        private string GetPortName()
        {
            if (myPort != null)
                return myPort.PortName;
            else
                return "-";
        }

        public void GetPortInfo()
        {
            if (OnConnectPort != null)
                OnConnectPort(myComPort);
        }

        /// <summary>
        /// Sends the label keys in list order, so the position of a label among these calls is the
        /// index that Interval expects.
        /// </summary>
        public void GetInterval()
        {
            if (OnGetInterval != null)
            {
                foreach (ZALLARIX_Interval _i in myIntervalList)
                {
                    OnGetInterval(_i.name);
                }
            }
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException for idx outside 0 to 7.
        /// </summary>
        public string GetIntervalName(int idx)
        {
            return myIntervalList[idx].name;
        }

        //——————————————————————————————————————————————————————————————
        public void Close()
        {
            // Closing the timers first stops any pending timeout or recording tick; the finally
            // block saves the settings even if a close throws, and the exception still propagates
            // afterwards.
            try
            {
                myRecordTimer.Close();
                myTimeoutTimer.Close();
                if (myPort != null)
                    myPort.Close();
            }
            finally
            {
                SaveSettings(Application.UserAppDataPath + @"\settings.xml");
            }
        }

        // sendet das Kommando zum COM-Port
        private void WriteToPort(string _cmd)
        {
            // Every exception is swallowed, so a failed write only leaves the exchange waiting for
            // its timeout, if one is armed.
            try
            {
                // Wurde zwischenzeitlich der Sender getrennt, dann versucht die Software den
                // Port erneut zu öffnen.
                if (!myPort.IsOpen)
                {
                    if (OnInfo != null)
                        OnInfo("#reconnect", myComPort, true);

                    // echter Versuch den Port zu öffnen.
                    ConnectPort(myComPort);
                }
                // Kommando senden
                myPort.Write(Command(_cmd));
            }
            catch
            { }
        }

        // ist das DataReceived-Ereignis der seriellen Schnittstelle.
        // Wird immer dann ausgelöst, wenn Daten über der seriellen Schnittstelle
        // empfängt. Dies passiert in der Regel nicht gleichzeitig mit allen Zeichen,
        // welches die Antwort bilden. 
        // 
        // Zeichen für Zeichen wird die Antwort ausgelesen. Trifft das Zeichen für STX oder ETX ein, 
        // dann wird der gesamte Antwortstring in myResponse mit dem ResponseEvent 
        // zum Empfänger gesendet.
        // 
        // myResponse enthält die Antwort ohne STX, ETX und LF
        private void onDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Reads at most ReadBufferSize bytes of what has arrived, while myResponse carries a
            // frame across events. Example: STX,'A','B' in one event and then ETX,ACK in the next
            // raise "AB" on the ETX and then "[ACK]".
            byte[] _data = new byte[myPort.ReadBufferSize];
            int _nRead = myPort.Read(_data, 0, myPort.ReadBufferSize);

            for (int _n = 0; _n < _nRead; _n++)
            {
                // STX and ETX both close a non-empty frame, and a delimiter with nothing buffered
                // does nothing, so STX "x" ETX yields exactly one "x" event.
                if (_data[_n] == (byte)CtrlChar.STX)
                {
                    if (myResponse.Length > 0)
                    {
                        if (ResponseEvent != null)
                            ResponseEvent(this, myResponse);
                        myResponse = "";
                    }
                }
                else if (_data[_n] == (byte)CtrlChar.ETX)
                {
                    if (myResponse.Length > 0)
                    {
                        if (ResponseEvent != null)
                            ResponseEvent(this, myResponse);
                        myResponse = "";
                    }
                }
                else if (_data[_n] == (byte)CtrlChar.ACK)
                {
                    // An ACK is reported at once, even in the middle of a frame, and does not
                    // touch myResponse.
                    if (ResponseEvent != null)
                        ResponseEvent(this, "[ACK]");
                }
                else if (_data[_n] != (byte)CtrlChar.LF)
                {
                    myResponse += (char)_data[_n];
                }
            }
        }

        // fügt das STX und ETX in _cmd ein ... aus SN -> 02 SN 03
        private string Command(string _cmd)
        {
            return (char)CtrlChar.STX + _cmd + (char)CtrlChar.ETX;
        }

        // liefert die Versionsantwort des Empfängers am Port oder "", wenn keine Antwort kommt
        public string CheckPort(string _port)
        {
            // Reuses myPort for a synchronous probe: it detaches the receive handler, opens the
            // port, reads the version reply with ReadTo and closes the port again before
            // returning.
            string _response = "";
            string _res;

            try
            {
                // handler für Empfangsdaten blockieren
                if (myReceiveEvent != null)
                {
                    // Left attached, onDataReceived would read the reply bytes that ReadTo is
                    // waiting for; ConnectPort later attaches a new handler because the field is
                    // now null.
                    myPort.DataReceived -= myReceiveEvent;
                    myReceiveEvent = null;
                }

                // temporär testweise Verbindung aufbauen
                if (myPort == null)
                    myPort = new SerialPort(_port, 9600, Parity.None, 8, StopBits.One);

                if (myPort.IsOpen)
                    myPort.Close();
                myPort.PortName = _port;
                myPort.ReadTimeout = 1000;
                myPort.WriteTimeout = 1000;
                myPort.Encoding = System.Text.Encoding.ASCII;
                myPort.Open();

                // The test-mode command goes first, then 50 ms pass and whatever arrived is
                // discarded, so ReadTo sees only the answer to "SV".
                StartTestMode();
                Thread.Sleep(50);
                myPort.ReadExisting();
                myPort.Write(Command("SV"));

                // die Antwort wird bis zum ETX gelesen
                // With ReadTimeout at 1000 ms, a silent port throws TimeoutException, which the
                // catch turns into "". The ETX itself is not part of _response.
                _response = myPort.ReadTo(((char)CtrlChar.ETX).ToString());
                myPort.Close();
                // The first character is dropped, which is the STX in a framed reply; a reply with
                // nothing before the ETX makes Substring(1) throw, and the catch returns "".
                _res = _response.Substring(1);
            }
            catch
            {
                // A port that gave no reply is not left open.
                if (myPort != null)
                    myPort.Close();
                _res = "";
            }
            return _res;
        }

        // holt die Versionsinformation aus dem RWLMS
        public string GetVersion()
        {
            // The reply arrives later through ResponseEvent; the returned "" never holds the
            // version.
            WriteToPort("SV");
            return "";
        }

        // löscht den zuletzt eingefügten Handler aus der Liste
        private void DeleteResponseEvent()
        {
            // Removes the most recently subscribed handler, which is the one added by the latest
            // command because each exchange subscribes exactly one.
            if (ResponseEvent != null)
            {
                var _delegates = ResponseEvent.GetInvocationList();
                var _last = _delegates[_delegates.Length - 1];
                ResponseEvent -= (ResponseReceivedEventHandler)_last;
            }
        }

        // wenn ein Timeout auftritt, dann ist der Sender abgesteckt und die Sendantwort wird nicht gefunden
        private void onTimeout(Object source, ElapsedEventArgs e)
        {
            // entfernt den zuletzt eingefügten ResponseHandler
            DeleteResponseEvent();

            // Stopptaste gedrückt...
            if (myStopIt)
            {
                // With a stop requested, the pending continuation is cleared without being called,
                // and the GUI gets dsTimeout with true.
                myOnEndOfTransmission = null;
                if (OnInfo != null)
                    OnInfo("#timeout", "", true);
                if (OnDataReady != null)
                    // sendet die Rückmeldung an die GUI
                    OnDataReady(DiagnosticState.dsTimeout, true);
            }
            // aufgrund eines Timeouts wird der Vorgang abgebrochen
            else
            {
                // Otherwise the timeout counts as loss of the receiver: myConnected false makes
                // the next recording tick search the ports again, myStopIt makes later steps
                // report dsStop, and the continuation receives false.
                myConnected = false;
                myStopIt = true;
                if (myOnEndOfTransmission != null)
                    myOnEndOfTransmission(false);
                if (OnDataReady != null)
                    OnDataReady(DiagnosticState.dsTimeout,false);
            }
        }

        // nur die Antwort ACK wird behandelt
        private void onReceiveACK(Object sender, string _response)
        {
            // Used only by CheckTestMode; replies other than "[ACK]" are ignored and the handler
            // stays subscribed until an ACK arrives or the timeout removes it.
            if (_response == "[ACK]")
            {
                myACK = true;
                myTimeoutTimer.Stop();
                ResponseEvent -= onReceiveACK;
                if (myOnEndOfTransmission != null)
                    myOnEndOfTransmission(true);
            }
        }

        // empfängt eine einzelne Antwort
        // 
        // ACK: ist die Empfangsbestätigung der Sendantwort. myRawData wird gelöscht
        // Abort: Abbruch des Vorgangs
        // andere Zeichenketten: werden gespeichert und der Vorgang beendet
        private void onReceiveRawData(Object sender, string _response)
        {
            // Once the ACK stops the timer, nothing limits the wait for the reply frame.
            if (_response == "[ACK]")
            {
                myACK = true;
                myTimeoutTimer.Stop();
                myRawData.Clear();
            }
            else if (_response == "Abort")
            {
                ResponseEvent -= onReceiveRawData;
                if (myOnEndOfTransmission != null)
                    myOnEndOfTransmission(false);
            }
            else
            {
                // nur im acknowledged Mode relevant
                if (myACK)
                    myRawData.Add(_response);
                // The first frame that is neither ACK nor "Abort" ends the exchange. Example: ACK
                // then "12345" stores ["12345"] and calls the continuation with true; "12345"
                // without an ACK is not stored and yields false.
                ResponseEvent -= onReceiveRawData;
                if (myOnEndOfTransmission != null)
                    myOnEndOfTransmission(myACK);
            }
        }

        // wartet auf Timeout oder Abort
        // 
        // ACK: ist die Empfangsbestätigung der Sendantwort 
        // REC: Start der Übertragung. myRawData wird gelöscht
        // Timeout: Ende des Vorgangs wenn das letzte Mitglied der Gruppe seine Daten abgeliefert hat
        // Abort: Abbruch des Vorgangs
        // andere Zeichenketten: akkumuliert
        private void onReceiveRawData_Timeout(Object sender, string _response)
        {
            // Unlike onReceiveRawData it stays subscribed over many frames; a "Timeout" frame from
            // the receiver, not the local timer, is the successful end.
            if (_response == "[ACK]")
            {
                myACK = true;
                myTimeoutTimer.Stop();
                myRawData.Clear();
            }
            else if (_response == "REC")
            {
                // Only frames after the latest "REC" are kept, because each REC starts the
                // collection again.
                myRawData.Clear();
            }
            else if (_response == "Timeout")
            {
                ResponseEvent -= onReceiveRawData_Timeout;
                if (myOnEndOfTransmission != null)
                    myOnEndOfTransmission(true);
            }
            else if (_response == "Abort")
            {
                ResponseEvent -= onReceiveRawData_Timeout;
                if (myOnEndOfTransmission != null)
                    myOnEndOfTransmission(false);
            }
            else
            {
                // nur im acknowledged Mode relevant
                if (myACK)
                    myRawData.Add(_response);
                // ruft onFindZALLARIX auf, wo ein neues ZALLARIX hinzugefügt wird
                if (myOnReceiveData != null)
                    myOnReceiveData(_response);
            }
        }

        // wartet auf Done
        // 
        // ACK: ist die Empfangsbestätigung der Sendantwort
        // REC: Start der Übertragung. myRawData wird gelöscht
        // Done: erfolgreiches Ende des Vorgangs
        // Timeout, Abort: Ende des Vorgangs ohne Erfolg
        // andere Zeichenketten: werden akkumuliert
        private void onReceiveRawData_Done(Object sender, string _response)
        {
            // Works like the Timeout variant, but "Done" is the successful end and "Timeout" or
            // "Abort" discard the collected frames before the failure is reported.
            if (_response == "[ACK]")
            {
                myACK = true;
                myTimeoutTimer.Stop();
                myRawData.Clear();
            }
            else if (_response == "REC")
            {
                myRawData.Clear();
            }
            else if (_response == "Done")
            {
                ResponseEvent -= onReceiveRawData_Done;
                if (myOnEndOfTransmission != null)
                    myOnEndOfTransmission(true);
            }
            else if (_response == "Timeout" || _response == "Abort")
            {
                myRawData.Clear();
                ResponseEvent -= onReceiveRawData_Done;
                if (myOnEndOfTransmission != null)
                    myOnEndOfTransmission(false);
            }
            else
            {
                // Frames before the ACK are dropped.
                if (myACK)
                    myRawData.Add(_response);
            }
        }

        private void start(int _timeout)
        {
            // Stopping first keeps an older countdown from carrying into this exchange, and
            // clearing myACK keeps the handlers from storing frames until this exchange's ACK.
            // Callers pass 30000 ms for the serial and group address queries and 1000 ms for group
            // discovery and the activation check.
            myTimeoutTimer.Stop();
            myACK = false;
            // progress always
            if (OnBegin != null)
                OnBegin();
            myTimeoutTimer.Interval = _timeout;
            myTimeoutTimer.Start();
        }

        // Start einer Analyse ... RWLMS wird auf die Empfangsmodule eingestellt
        public void StartTestMode()
        {
            try
            {
                // A NUL byte goes ahead of the framed command. Write errors are swallowed and no
                // timer is armed here: CheckTestMode arms one, while CheckPort reads
                // synchronously.
                myPort.Write((char)CtrlChar.NUL + Command("01TESTA1"));
            }
            catch
            { }
        }

        // nur für das Setup
        public void RRP()
        {
            WriteToPort("RRP");
        }

        public void RRG()
        {
            WriteToPort("RRG");
        }

        // für Gruppenmodus nach dem Start des Vorgangs fragen.
        public void SI()
        {
            WriteToPort("SI");
        }

        // welche Gruppenadresse besitzt die eingeschaltete ZALLARIX
        public void GetGroupAddress()
        {
            WriteToPort("GA");
        }

        // holt die Seriennummer und den Gerätetyp (ZALLARIX, LSE, ZALLARIX_GSM) aus dem Empfänger
        public void GetSerialNumber()
        {
            WriteToPort("SN");
        }

        // beendet den Diagnosemodus für die ZALLARIX
        public void EndDiagnostics(string _sn)
        {
            // The DA commands all have the form "DA:" plus serial plus ":" plus a two-digit code;
            // the caller's subscribed handler deals with the reply.
            WriteToPort("DA:" + _sn + ":04");
        }

        // ist eine ZALLARIX aktiviert
        public void IsDiagnosticsActive(string _sn)
        {
            WriteToPort("DA:" + _sn + ":05");
        }

        // Starten des Signalmodus
        public void StartSignalMode(string _sn)
        {
            WriteToPort("DA:" + _sn + ":03");
        }

        // Beenden des Signalmodus
        public void EndSignalMode(string _sn)
        {
            WriteToPort("DA:" + _sn + ":06");
        }

        // aktiviert die Diagnose einer ZALLARIX
        public void StartSingleDiagnostic(string _sn)
        {
            WriteToPort("SD:" + _sn);
        }

        // nach dem Einschalten den Testmodi des LMSS ausschalten.
        public void CheckTestMode()
        {
            // No start() call, so OnBegin is not raised and the timer runs with its last interval.
            // An ACK reaches onResponseTestMode through onReceiveACK; without one, onTimeout fails
            // the run.
            myACK = false;
            myTimeoutTimer.Start();
            ResponseEvent += onReceiveACK;
            myOnEndOfTransmission = onResponseTestMode;
            StartTestMode();
        }

        // Kommando von StartAnalyseMode wird angestossen
        private void onResponseTestMode(bool _valid)
        {
            // The flag is not consulted; after a StartAnalyseMode call OnNextStep is startAnalyse.
            if (OnNextStep != null)
                OnNextStep();
        }

        // sendet eine Anfrage für die Seriennummer und wertet die Antwort aus
        public void AnalyseSerialNumber()
        {
            // Clearing before subscribing means the continuation sees only frames of this
            // exchange, and the 30 s timeout covers the wait for the ACK.
            myRawData.Clear();
            start(30000);
            ResponseEvent += onReceiveRawData;
            myOnEndOfTransmission = onEndOfGetSerialNumber;
            GetSerialNumber();
        }

        // antwortet die ZALLARIX nicht auf dem Kommando, dann wird die Anfrage beendet.
        private void onEndOfGetSerialNumber(bool _valid)
        {
            // Stopptaste gedrückt...
            if (myStopIt)
            {
                if (OnDataReady != null)
                    OnDataReady(DiagnosticState.dsStop, false);
                if (OnInfo != null && myTestDevice != null)
                    OnInfo("#abort", myTestDevice.ToString(), true);
            }
            else
            {
                // wenn die Response stimmt, dann wird der enthaltene Datensatz ausgewertet
                if (_valid)
                {
                    string _msg = "";
                    try
                    {
                        // Entry 0 is the first frame after the ACK; with an empty list the index
                        // throws, the catch keeps "", and OnAnalyseID still fires from finally.
                        _msg = myRawData[0];
                    }
                    catch { }
                    finally { if (OnAnalyseID != null) OnAnalyseID(_msg); }
                }
                // Rückmeldung an GUI
                if (OnDataReady != null)
                    OnDataReady(DiagnosticState.dsGetSerial, _valid);
            }
        }

        // GroupAdress für den Gruppe ermitteln
        public void AnalyseGroupAddress()
        {
            myRawData.Clear();
            start(30000);
            ResponseEvent += onReceiveRawData;
            myOnEndOfTransmission = onEndOfGetGroupAddress;
            if (OnInfo != null) OnInfo("#start_find_group", "", true);
            GetGroupAddress();
        }


        // antwortet die ZALLARIX nicht auf dem Kommando, dann wird die Anfrage beendet.
        private void onEndOfGetGroupAddress(bool _valid)
        {
            // Stopptaste gedrückt...
            if (myStopIt)
            {
                if (OnDataReady != null)
                    OnDataReady(DiagnosticState.dsStop, false);
                if (OnInfo != null && myTestDevice != null)
                    OnInfo("#abort", myTestDevice.ToString(), true);
            }
            else
            {
                // wenn die Response stimmt, dann wird der enthaltene Datensatz ausgewertet
                if (_valid)
                {
                    string _msg = "";
                    try
                    {
                        _msg = myRawData[0];
                    }
                    catch { }
                    finally 
                    {
                        // myGA is set even when the reply was empty, and later group commands and
                        // new devices use that value.
                        myGA = _msg;
                        if (OnAnalyseID != null) OnAnalyseID(_msg);
                    }
                }
                // Rückmeldung an GUI
                if (OnDataReady != null)
                    OnDataReady(DiagnosticState.dsGetGroupAdr, _valid);
            }
        }

        // im Setup für den Gruppenmodus wird ein Abfrage der ZALLARIX gesendet und die gefundenen ZALLARIX in die Liste aufgenommen.
        public void StartGroupDiagnostics(string _ga)
        {
            // The 1000 ms bound covers only the wait for the ACK; after that the run lasts until
            // the receiver sends "Timeout" or "Abort", and onFindZALLARIX gets each frame right
            // away.
            myRawData.Clear();
            start(1000);
            ResponseEvent += onReceiveRawData_Timeout;
            myOnEndOfTransmission = onEndOfGroupDiagnostics;
            myOnReceiveData = onFindZALLARIX;
            myGA = _ga;
            if (OnInfo != null) OnInfo("#start_group_diagnostic", _ga, true);
            WriteToPort("GD:" + _ga);
        }

        // main_form hat keinen Zugriff auf onReceiveRawData_Timeout, damit DIAGNOSE/SETUP nach Abschluss 
        // des Vorgang nach dem Abschluss des Diagnosemodus eine Aktion starten kann.
        private void onEndOfGroupDiagnostics(bool _valid)
        {
            // On success every frame collected after the ACK and the last REC becomes a device
            // tagged with myGA and is passed to Append.
            if (_valid)
            {
                ZALLARIX_Device _zallarix;
                foreach (string s in myRawData)
                {
                    _zallarix = new ZALLARIX_Device(s, myGA);
                    myZALLARIXList.Append(_zallarix);
                }
            }
            // Rückmeldung an SETUP um  die Rechtecke für diese RWMs anlegen.
            if (OnDataReady != null)
                OnDataReady(DiagnosticState.dsGroupDiagnostics, _valid);
            // "#ready" is reported after failure as well.
            if (OnInfo != null)
                OnInfo("#ready", "", false);
        }

        // diese Kommandostruktur wird von onReceiveRawData_Timeout angestossen (myOnReceiveData Delegate)
        private void onFindZALLARIX(string _s)
        {
            // Runs on the serial receive thread for each frame of a group run and tags the new
            // device with the group address stored by StartGroupDiagnostics.
            ZALLARIX_Device _zallarix = new ZALLARIX_Device(_s, myGA);
            if (OnInfo != null)
                OnInfo("#find_zallarix", _zallarix.ToString(), true);
            myZALLARIXList.Append(_zallarix);
        }

        // ZALLARIX aktivieren, Daten holen, ausgeben und deaktivieren
        public void RequestZALLARIX(int idx)
        {
            // An index outside the list throws; the else branch handles only a null entry.
            ZALLARIX_Device zallarix = myZALLARIXList.Items[idx];
            if (zallarix != null)
                RequestZALLARIX(zallarix);
            else // Fehler ausgeben
            {
                if (OnDataReady != null)
                    OnDataReady(DiagnosticState.dsZALLARIXData, false);
            }
        }

        // ZALLARIX aktivieren, Daten holen, ausgeben und deaktivieren
        public void RequestZALLARIX(ZALLARIX_Device _zallarix)
        {
            if (OnInfo != null)
                OnInfo("#start_read_zallarix", _zallarix.ToString(), true);

            // in onEndOfRequestZALLARIX soll auf myTestDevice zugegriffen werden.
            myTestDevice = _zallarix;
            myRawData.Clear();
            myACK = false;
            // No per-frame callback and no start() call here; the read succeeds when the receiver
            // sends "Timeout" after the ACK and fails on "Abort".
            ResponseEvent += onReceiveRawData_Timeout;
            myOnEndOfTransmission = onEndOfRequestZALLARIX;
            myOnReceiveData = null;
            WriteToPort("DA:" + _zallarix.SerialNumber + ":01");
        }

        // nach dem ZALLARIX-Daten-Request wird die ZALLARIX wieder deaktiviert
        private void onEndOfRequestZALLARIX(bool _valid)
        {
            // A row goes into myTable in every case: the real data when AnalyseData accepts the
            // frames, otherwise a placeholder row with a translated reason. _res stays true only
            // if the exchange succeeded, the data parsed and DataToDB returned true.
            bool _res = _valid;
            if (OnBeforeAppendData != null)
                OnBeforeAppendData();
            if (_valid)
            {
                // Datensatz in myTable speichern
                if (myTestDevice.myData.AnalyseData(myRawData))
                {
                    _res = myTestDevice.DataToDB(myTable);
                    if (OnInfo != null)
                        OnInfo("#ready", "", false);
                }
                else
                {
                   _res = false;
                    myTestDevice.DummyToDB(myTable, localize.Translate("#DataFail"));
                    if (OnInfo != null)
                        OnInfo("#DataNotValid", "", true);
                }
            }
            else
            {
                myTestDevice.DummyToDB(myTable, localize.Translate("#ResponseFail"));
                if (OnInfo != null)
                    OnInfo("#DataNotValid", "", true);
            }
            if (OnAfterAppendData != null)
                OnAfterAppendData();
            if (OnDataReady != null)
                OnDataReady(DiagnosticState.dsZALLARIXData, _res);

            // anschliessend wird die ZALLARIX deaktiviert
            quitDiagnostic();
        }

        private void quitDiagnostic()
        {
            // With myAlwaysQuitDiagnostic false, no end command is sent and the continuation runs
            // at once. With it true, no timeout is armed, so only a "Done", "Timeout" or "Abort"
            // frame ends the wait.
            if (myAlwaysQuitDiagnostic)
            {
                if (OnInfo != null)
                    OnInfo("#end_single", myTestDevice.ToString(), true);
                myACK = false;
                ResponseEvent += onReceiveRawData_Done;
                myOnEndOfTransmission = onEndOf_QuitDiagnostic;
                EndDiagnostics(myTestDevice.SerialNumber);
            }
            else onEndOf_QuitDiagnostic(true);

        }

        private void onEndOf_QuitDiagnostic(bool _valid)
        {
            // The flag is not consulted: whatever the end reply was, OnNextStep runs, which moves
            // a group run on to its next device.
            if (OnInfo != null)
                OnInfo("#ready", "", false);

            // für dauerhafte Erfassung notwendig ... setzt mit dem nächsten Schritt fort
            if (OnNextStep != null)
                OnNextStep();
        }

        // prüft, ob die ZALLARIX aktiviert ist, und startet danach _action
        public void StartActionAfterActivateSingle(ZALLARIX_Device _zallarix, DlgEndOfTransmission _action)
        {
            // An empty serial number fails at once with dsSingleDiagnostic and no command is sent.
            if (_zallarix.SerialNumber == "") 
            { 
                if (OnDataReady != null) 
                    OnDataReady(DiagnosticState.dsSingleDiagnostic, false); 
                return; 
            }

            // The check has a 1 s timeout for its ACK; a "Done" reply means the device is already
            // active and the action runs directly, while "Timeout" or "Abort" lead to an
            // activation command first.
            start(1000);
            myTestDevice = _zallarix;
            if (OnInfo != null)
                OnInfo("#check", myTestDevice.ToString(), true);
            ResponseEvent += onReceiveRawData_Done;
            myOnEndOfTransmission = onEndOf_IsDiagnosticsActive;
            myNextAction = _action;
            myOnReceiveData = null;
            IsDiagnosticsActive(myTestDevice.SerialNumber);
        }

        // IsDiagnosticsActive wird immer aufgerufen ... ist die ZALLARIX aktiviert wird mit der 
        // ausstehenden Aktion im Namen von myNextAction forgeführt. ist die ZALLARIX nicht aktiviert
        // wird StartSingleDiagnostic aufgerufen um sie zu aktivieren. Anschliessend wird
        // myNextAction aufgerufen.
        private void onEndOf_IsDiagnosticsActive(bool _valid)
        {
            if (myStopIt)
            {
                if (OnDataReady != null)
                    OnDataReady(DiagnosticState.dsStop, false);
                if (OnInfo != null && myTestDevice != null)
                    OnInfo("#abort", myTestDevice.ToString(), true);
            }
            else
            {
                if (_valid)
                    myNextAction(true);
                else
                {
                    // Pauses 1 s on the thread that delivered the reply before the activation
                    // command. The reply to activation goes straight to myNextAction, so the
                    // action receives true on "Done".
                    Thread.Sleep(1000);
                    if (OnInfo != null)
                        OnInfo("#start_single", myTestDevice.ToString(), true);

                    myACK = false;
                    ResponseEvent += onReceiveRawData_Done;
                    myOnEndOfTransmission = myNextAction;
                    StartSingleDiagnostic(myTestDevice.SerialNumber);
                }
            }
        }

        public void AnalyseSingleZALLARIX(ZALLARIX_Device _zallarix)
        {
            // The stop check comes before any command, so a stopped group run reports dsStop at
            // its next device and sends nothing.
            if (myStopIt)
            {
                if (OnDataReady != null)
                    OnDataReady(DiagnosticState.dsStop, false);
                if (OnInfo != null && myTestDevice != null)
                    OnInfo("#abort", myTestDevice.ToString(), true);
            }
            else StartActionAfterActivateSingle(_zallarix,action_RequestZALLARIX);
        }

        private void action_RequestZALLARIX(bool _valid)
        {
            if (myStopIt)
            {
                if (OnDataReady != null)
                    OnDataReady(DiagnosticState.dsStop, false);
                if (OnInfo != null && myTestDevice != null)
                    OnInfo("#abort", myTestDevice.ToString(), true);
            }
            else
            {
                // A failed activation still writes a placeholder row and sends the end command, so
                // a group run continues with the next device through OnNextStep.
                if (!_valid)
                {
                    if (OnDataReady != null) OnDataReady(DiagnosticState.dsSingleDiagnostic, false);
                    myTestDevice.DummyToDB(myTable, localize.Translate("#NoResponse"));
                    if (OnInfo != null) OnInfo("#ready", "", true);

                    quitDiagnostic();   // Wird in onEndOf_QuitDiagnostic fortgesetzt
                    return;
                }
                // Pauses 500 ms after activation before the read request.
                Thread.Sleep(500);
                RequestZALLARIX(myTestDevice);
            }
        }

        public void StartSignal(ZALLARIX_Device _zallarix)
        {
            StartActionAfterActivateSingle(_zallarix, action_StartSignal);
        }

        private void action_StartSignal(bool _valid)
        {
            if (myStopIt)
            {
                if (OnDataReady != null)
                    OnDataReady(DiagnosticState.dsStop, false);
                if (OnInfo != null && myTestDevice != null)
                    OnInfo("#abort", myTestDevice.ToString(), true);
            }
            else
            {
                if (!_valid)
                {
                    // On failure only dsStartSignal with false is reported; no end command is sent
                    // and OnNextStep is not called.
                    if (OnDataReady != null) OnDataReady(DiagnosticState.dsStartSignal, false);
                    return;
                }
                Thread.Sleep(500);
                if (OnInfo != null)
                    OnInfo("#start_signal", myTestDevice.ToString(), true);

                // Signal mode stays on until EndSignal; the outcome goes to the GUI through
                // onEndOf_StartSignal.
                myACK = false;
                ResponseEvent += onReceiveRawData_Done;
                myNextAction = null;
                myOnEndOfTransmission = onEndOf_StartSignal;
                StartSignalMode(myTestDevice.SerialNumber);
            }
        }

        private void onEndOf_StartSignal(bool _valid)
        {
            if (OnDataReady != null)
                OnDataReady(DiagnosticState.dsStartSignal, _valid);
        }


        public void EndSignal(ZALLARIX_Device _zallarix)
        {
            // Always starts with true, so the end command is sent even if starting the signal mode
            // had failed. _zallarix is not used. myTestDevice must already be set.
            action_EndSignal(true);
        }

        private void action_EndSignal(bool _valid)
        {
            // EndSignal always passes true, so only a direct call with false reaches this branch.
            if (!_valid)
            {
                if (OnDataReady != null) OnDataReady(DiagnosticState.dsEndSignal, false);
                return;
            }
            if (OnInfo != null)
                OnInfo("#end_signal", myTestDevice.ToString(), true);
            myACK = false;
            ResponseEvent += onReceiveRawData_Done;
            myNextAction = null;
            myOnEndOfTransmission = onEndOf_EndSignal;
            EndSignalMode(myTestDevice.SerialNumber);
        }

        private void onEndOf_EndSignal(bool _valid)
        {
            // Reports the result, then quitDiagnostic ends the diagnostic mode and moves on to
            // OnNextStep if one is set.
            if (OnDataReady != null)
                OnDataReady(DiagnosticState.dsEndSignal, _valid);
            quitDiagnostic();   // Wird in onEndOf_QuitDiagnostic fortgesetzt
        }

        // der Dialog liefert immer die ZALLARIX-Kennung. Damit die Liste sequentiell bearbeitet werden kann, 
        // wird hier eine Liste nacheinander abgearbeitet. 
        public void AnalyseZALLARIXGroup()
        {
            // An empty list does nothing and reports nothing. Otherwise OnNextStep is set so that
            // each device's chain, ending in onEndOf_QuitDiagnostic, continues the loop; a
            // disabled first device goes straight to the next-step handler, which also saves the
            // data.
            if (myZALLARIXList.Items.Count > 0)
            {
                myTestDevice = myZALLARIXList.Items[0];
                OnNextStep = onNextAnalyseSingleZALLARIX;
                // nur ausgewählte ZALLARIX werden bearbeitet und aktiviert
                if (myTestDevice.Enabled)
                    AnalyseSingleZALLARIX(myTestDevice);      // myTestDevice tracks the active ZALLARIX !!!
                else
                    onNextAnalyseSingleZALLARIX();
            }
        }

        // nach dem Aufruf einer einzelnen ZALLARIX wird diese Formel als Callback angestossen.
        private void onNextAnalyseSingleZALLARIX()
        {
            // myTestDevice ist die zuletzt bearbeitete ZALLARIX
            // Datensatz in die tabZALLARIXData speichern
            SaveData("");
            // SaveData("") has already written tempData.xml, so the data survives after each
            // device and once more at the end of the run.
            if (myTestDevice != null)
            {
                // The scan starts after the current device's position and skips disabled devices.
                // Example: with [A enabled, B disabled, C enabled], after A it skips B and reads
                // C, and after C the loop ends. A device missing from the list gives -1, so the
                // scan starts at the first entry.
                int _idx = myZALLARIXList.Items.IndexOf(myTestDevice);
                ZALLARIX_Device _zallarix;
                // ist das Ende der Liste noch nicht erreicht?
                while (++_idx < myZALLARIXList.Items.Count)
                {
                    _zallarix = myZALLARIXList.Items[_idx];
                    if (_zallarix.Enabled)
                    {
                        AnalyseSingleZALLARIX(_zallarix);
                        return;
                    }
                }
                // Clearing OnNextStep means a later end reply does not start another pass; the
                // end-of-run reports below are sent only when OnInfo is set.
                OnNextStep = null;
                if (OnInfo != null)
                {
                    OnInfo("#ready", "", false);
                    if (myStopIt && OnDataReady != null)
                        OnDataReady(DiagnosticState.dsEndRecording, true);
                    // In record mode the minutes left until the next run are shown.
                    if (myDM == DiagnosticMode.dmRecord)
                        OnInfo("#interval_info", myRecordingTick.ToString(), false);
                }
            }
        }

        // diese Handler startet dei einzelnen Diagnoseabfragen im Recording-Modus
        private void onRecordingTick(Object source, ElapsedEventArgs e)
        {
            // Runs while recording is enabled or no stop is pending. Example: with 15 minutes
            // selected, the counter starts at 15 and reaches 0 on the 15th tick, then a group run
            // starts and the counter resets to 15.
            if (myEnableRecording || !myStopIt)
            {
                // After a timeout the gateway is searched again; once it is found, the stop flag
                // that the timeout set is cleared, so the next pass runs.
                if (!myConnected) myStopIt = !FindComPort();
                // decrement recording time
                myRecordingTick--;
                if (myRecordingTick <= 0)
                {
                    // jetzt kommt die Nummer ...
                    AnalyseZALLARIXGroup();
                    // The reset reads the current myInterval, so a change of Interval during a
                    // recording applies from the next period.
                    myRecordingTick = myIntervalList[myInterval].interval;
                }
                // Message mit Noch-Zeit-senden
                else if (OnInfo != null)
                    OnInfo("#interval_info", myRecordingTick.ToString(), false);
                // After a stop by the user the timer is not restarted, so the current tick is the
                // last one. A timeout does not end recording.
                if (myEnableRecording)
                    myRecordTimer.Start();
            }
            else
            {
                if (OnInfo != null)
                    OnInfo("#ready", "", false);
                if (OnDataReady != null)
                    OnDataReady(DiagnosticState.dsEndRecording, true);
                myRecordTimer.Stop();
            }
        }

        // ist der Handler für den Event StartClick
        public void StartAnalyseMode(DiagnosticMode _mode, string _s)
        {
            // Entry point for every mode: the stop flag is cleared, the mode and its argument are
            // stored, and startAnalyse runs only once the test mode has been confirmed by an ACK.
            myStopIt = false;
            myDM = _mode;
            myDMinfo = _s;
            OnNextStep = startAnalyse;
            CheckTestMode();
        }

        // wird angestossen, wenn der Modus RWLMS verlassen wird
        // ruft die eigentlichen Aktionen entsprechend des Fensterindex auf
        private void startAnalyse()
        {
            myStopIt = false;
            ZALLARIX_Device _zallarix = null;
            // The last device with a matching serial wins; an unknown serial gets a temporary
            // device with group "?" that is not added to the list.
            foreach (ZALLARIX_Device device in myZALLARIXList.Items)
            {
                if (device.SerialNumber == myDMinfo) _zallarix = device;
            }
            if (_zallarix == null) _zallarix = new ZALLARIX_Device(myDMinfo, "?");
            // Cleared before the dispatch, so a single read's quit chain does not run startAnalyse
            // again; group and record runs set it again in AnalyseZALLARIXGroup. dmHistory has no
            // case and does nothing here.
            OnNextStep = null;
            switch (myDM)
            {
                case DiagnosticMode.dmReadSingle:
                    AnalyseSingleZALLARIX(_zallarix);
                    break;
                // Gruppen finden, diese Fenster müssen 
                // nicht von der Notifizierung informiert werden.
                case DiagnosticMode.dmGetGroupAdr:
                    AnalyseGroupAddress();
                    break;
                case DiagnosticMode.dmFindZALLARIX:
                // myDMinfo ist hier die Gruppenadresse !!!
                    StartGroupDiagnostics(myDMinfo);
                    break;
                case DiagnosticMode.dmDiagnostic:
                    if (CountSelectedZALLARIX() > 0)
                        AnalyseZALLARIXGroup();
                    else if (OnErrorMessage != null)
                        OnErrorMessage("#Error_ZALLARIX_ListEmpty");
                    break;
                case DiagnosticMode.dmRecord:
                    int cnt = CountSelectedZALLARIX();
                    // The selected interval in minutes must be larger than the number of enabled
                    // devices: 5 minutes with 5 enabled devices is refused, while 5 minutes with 4
                    // enabled devices is accepted.
                    if (myIntervalList[myInterval].interval <= cnt)
                    {
                        if (OnErrorMessage != null)
                            OnErrorMessage("#Error_Low_Interval");
                        if (OnDataReady != null)
                            OnDataReady(DiagnosticState.dsStop, true);
                        break;
                    }
                    else if (cnt <= 0)
                    {
                        if (OnErrorMessage != null)
                            OnErrorMessage("#Error_ZALLARIX_ListEmpty");
                        if (OnDataReady != null)
                            OnDataReady(DiagnosticState.dsStop, true);
                        break;
                    }
                    // The first group run starts at once, and after that the 60-second ticks count
                    // down to the next one.
                    AnalyseZALLARIXGroup();
                    myEnableRecording = true;
                    myRecordingTick = myIntervalList[myInterval].interval;
                    myRecordTimer.Interval = 60000;
                    myRecordTimer.Start();
                    break;
                case DiagnosticMode.dmSignal:
                    StartSignal(_zallarix);
                    break;
            }
        }

        private void onStop(bool _valid)
        {
            // Discarding unread input keeps old frames away from the next exchange's handler.
            myTimeoutTimer.Stop();
            myOnEndOfTransmission = null;
            if (OnDataReady != null)
                OnDataReady(DiagnosticState.dsStop, true);
            myPort.DiscardInBuffer();
        }

        public void StopAnalyse(DiagnosticMode _dm)
        {
            // The mode is stored first because the switch below decides by myDM.
            myDM = _dm;
            StopAnalyse();
        }

        // ist der Handler für den Event StopClick
        public void StopAnalyse()
        {
            // In signal mode the end command is sent directly without setting the stop flag. In
            // record mode no abort is sent: the current exchange finishes, the next device step
            // sees myStopIt and reports dsStop, and the record timer is not started again.
            switch (myDM)
            {
                case DiagnosticMode.dmSignal:
                    if (myTestDevice != null)
                        EndSignal(myTestDevice);
                    break;
                case DiagnosticMode.dmRecord:
                    myOnEndOfTransmission = onStop;
                    myEnableRecording = false;
                    myStopIt = true;
                    if (OnInfo != null)
                        OnInfo("#stop_by_user", "", true);
                    break;
                default:
                    // Other modes send "X" to the receiver and arm a 1 s timeout, which onTimeout
                    // handles with the stop flag set.
                    myOnEndOfTransmission = onStop;
                    myStopIt = true;
                    myTimeoutTimer.Stop();
                    // wenn der Timeout auaslöufft, dann wird der Vorgang bestätigt (onTimeout) 
                    // und onStop aufgerufen (weil myOnEndOfTransmission != null)
                    myTimeoutTimer.Interval = 1000;
                    myTimeoutTimer.Start();
                    WriteToPort("X");       // abort an HID senden
                    if (OnInfo != null) OnInfo("#stop_by_user", "", true);
                    break;
            }
        }

        // wird von der Gruppenanzeige angestossen, wenn der Anwender eine 
        // ZALLARIX auswählt. Die ausgewählte ZALLARIX wird in Analysen benutzt.
        public void ZALLARIXSelected(ZALLARIX_Device _zallarix)
        {
            myTestDevice = _zallarix;
            // In dmHistory mode the device's history is written to myHistory; in every mode the
            // selection is also reported through OnChangeZALLARIX.
            if (myDM == DiagnosticMode.dmHistory)
            {
                _zallarix.HistoryToDB(myHistory);
                if (OnInfo != null)
                    OnInfo("#ready", "", false);
            }
            if (OnChangeZALLARIX != null)
                OnChangeZALLARIX(_zallarix);
        }

        public void SetZALLARIXName(string _name)
        {
            // Needs a device to be selected first; a null myTestDevice throws.
            myTestDevice.Name = _name;
        }

        private int CountSelectedZALLARIX()
        {
            // Counts the enabled devices; startAnalyse uses the count to reject empty lists and
            // intervals that are too short.
            int _cnt = 0;
            foreach (ZALLARIX_Device r in myZALLARIXList.Items)
            {
                if (r.Enabled) _cnt++;
            }
            return _cnt;
        }

        public void RadioReceivePermanent()
        {
        }

        public string testZALLARIX_Data()
        {
            if (myTestDevice != null)
                return myTestDevice.myData.ToString();
            else return "";
        }

        public ZALLARIX_List GetZALLARIXList(string _ga)
        {
            return null;
        }

        //——————————————————————————————————————————————————————————————
        public void SaveProject(string _file)
        {
            try
            {
                // Any existing file is deleted first; the list's XML goes inside a
                // zallarix_project root element, and any error is only shown in a message box.
                if (File.Exists(_file)) File.Delete(_file);
                XmlWriter xw = XmlWriter.Create(_file);
                xw.WriteStartElement("zallarix_project");
                myZALLARIXList.WriteToXml(xw);
                xw.WriteEndElement();
                xw.Flush();
                xw.Close();
            }
            catch
            {
                MessageBox.Show("Error on write " + _file, "Error",
                    MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }

        public void LoadProject(string _file)
        {
            // A missing file returns without any change or message.
            if (!File.Exists(_file))
                return;
            XmlReader xr = null;
            try
            {
                xr = XmlReader.Create(_file);
                xr.MoveToContent();
                // Walks the children of the root element until its end tag; only zallarix_list
                // elements are handed to the list, which reads on from the same reader position.
                if (!xr.IsEmptyElement)
                {
                    string startName = xr.Name;
                    while (xr.Read())
                    {
                        if (xr.NodeType == XmlNodeType.EndElement && xr.Name == startName)
                            break;	// This is the end of the start element that we started with
                        if (xr.NodeType == XmlNodeType.Element)
                        {
                            switch (xr.Name)
                            {
                                case "zallarix_list":
                                    myZALLARIXList.LoadFromXml(xr);
                                    break;
                            }
                        }
                    }
                }
                xr.Close();

                // Only a load without errors records the file as the last project and saves the
                // settings right away.
                myLastProject = _file;
                SaveSettings(Application.UserAppDataPath + @"\settings.xml");
            }
            catch (Exception)
            {
                MessageBox.Show("Error on read " + _file, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (xr != null)
                    xr.Close();
            }
        }
        // wird nach dem Umschalten de Sprache aufgerufen
        public string ReloadProject(string _prj)
        {
            // An empty argument reloads the remembered project; the return value is the project
            // path, or "" when none is known.
            if (_prj != "")
                myLastProject = _prj;
            if (myLastProject != "")
            {
                LoadProject(myLastProject);
            }
            return myLastProject;
        }

        // stellt eine neue leere Messkampagne her.
        public string NewProject()
        {
            // Empties the device list and both tables, and returns a message key rather than a
            // path.
            myZALLARIXList.Clear();
            myLastProject = "";
            myTable.Clear();
            myHistory.Clear();
            return "#newProject";
        }

        private void WriteDataTable(string _path, DataTable datatable, char _seperator)
        {
            // Encoding.Default writes in the system's default code page. Headers are the
            // translations of "#" plus each column name, and values are written with ToString and
            // no quoting; with columns A and B and ';' a row reads "1;x".
            using (StreamWriter sw = new StreamWriter(_path, false, System.Text.Encoding.Default))
            {
                int iColCount = datatable.Columns.Count;

                for (int i = 0; i < iColCount; i++)
                {
                    sw.Write(localize.Translate("#" + datatable.Columns[i].ToString()));
                    if (i < iColCount - 1)
                    {
                        sw.Write(_seperator);
                    }
                }
                sw.Write(sw.NewLine);

                foreach (DataRow dr in datatable.Rows)
                {
                    for (int i = 0; i < iColCount; i++)
                    {
                        sw.Write(dr[i].ToString());
                        if (i < iColCount - 1)
                        {
                            sw.Write(_seperator);
                        }
                    }
                    sw.Write(sw.NewLine);
                }
            }
        }

        // Ausgabe der Daten (myTable) als CSV-Datei
        public void ExportData(string _file)
        {
            // A semicolon separator keeps decimal commas in the values apart from the fields.
            WriteDataTable(_file, myTable, ';');
        }

        // speichert die derzeit erfassten Daten in einer XML-Datei.
        public void SaveData(string _file)
        {
            string base_path = Application.UserAppDataPath + @"\tempData.xml";
            // A named file gets the data, the temporary backup is deleted, and errors show a
            // message box. An empty name writes tempData.xml without a catch, which is what
            // CheckBackup and LoadData look for.
            if (_file != "")
            {
                try
                {
                    myTable.WriteXml(_file);
                    ClearBackup();
                }
                catch
                {
                    MessageBox.Show("Error on write " + _file, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
                myTable.WriteXml(base_path);
        }

        // lädt die derzeit erfassten Daten aus einer XML-Datei.
        public void LoadData(string _file)
        {
            string base_path = Application.UserAppDataPath + @"\tempData.xml";
            // An empty name means the temporary backup; a missing file leaves myTable as it is,
            // and otherwise its rows are replaced.
            if (_file != "") base_path = _file;
            if (File.Exists(base_path))
            {
                myTable.Clear();
                myTable.ReadXml(base_path);
            }
        }
        // liefert True wenn die Temp-Datei vorhanden ist
        public bool CheckBackup()
        {
            string base_path = Application.UserAppDataPath + @"\tempData.xml";
            return File.Exists(base_path);
        }
        // löscht die temp-datei
        public void ClearBackup()
        {
            string base_path = Application.UserAppDataPath + @"\tempData.xml";
            if (File.Exists(base_path))
                File.Delete(base_path);
        }
        private double ParseStringToDouble(string sValue, string sDecimalSep, string sGroupSep)
        {
            // erzeuge einen neuen NumberFormatInfo-Provider, clone ihn in den     
            // gewünschten FormatProvider und returne den geparsten double-Wert        
            NumberFormatInfo thisNumberFormatInfo =
              CultureInfo.CurrentCulture.NumberFormat.Clone() as NumberFormatInfo;
            // Only the separators are replaced; the rest of the current culture stays. Example:
            // ("3,6", ",", ".") gives 3.6, "1.234,5" gives 1234.5, and a null or unparsable value
            // gives NaN.
            thisNumberFormatInfo.NumberDecimalSeparator = sDecimalSep;
            thisNumberFormatInfo.NumberGroupSeparator = sGroupSep;
            double result = 0;
            if (!Double.TryParse(sValue, NumberStyles.Number, thisNumberFormatInfo,
                                 out result))
                result = Double.NaN;
            return result;
        }

        // speichert die Einstellungen in settings.xml
        public void SaveSettings(string _file)
        {
            string str = "";
            try
            {
                if (File.Exists(_file)) 
                {
                    // Waits 500 ms before deleting the old file.
                    Thread.Sleep(500);
                    File.Delete(_file);
                }
                XmlWriter xw = XmlWriter.Create(_file);
                xw.WriteStartElement("zallarix_settings");
                xw.WriteStartElement("threshold");
                str = myBattLow.ToString();
                // Values are formatted in the current culture and '.' is turned into ',', so the
                // file always holds a comma decimal, which LoadSettings parses back; 3.6 is
                // written as "3,6".
                str = str.Replace(".", ",");
                xw.WriteAttributeString("batt_low", str);

                str = myBattCritical.ToString();
                str = str.Replace(".", ",");
                xw.WriteAttributeString("batt_critical", str);

                str = myContaminationlevel1.ToString();
                str = str.Replace(".", ",");
                xw.WriteAttributeString("contamination_level1", str);

                str = myContaminationlevel2.ToString();
                str = str.Replace(".", ",");
                xw.WriteAttributeString("contamination_level2", str);

                xw.WriteEndElement();
                xw.WriteStartElement("communication");
                xw.WriteAttributeString("port", myComPort);
                xw.WriteEndElement();
                xw.WriteStartElement("project");
                xw.WriteAttributeString("last", myLastProject);
                xw.WriteEndElement();
                xw.WriteStartElement("language");
                xw.WriteAttributeString("last", myLanguage);
                xw.WriteEndElement();
                xw.WriteStartElement("logging");
                // bool.ToString writes "True" or "False", which bool.TryParse in LoadSettings
                // reads back.
                xw.WriteAttributeString("detail", myLogging.ToString());
                xw.WriteEndElement();
                xw.WriteEndElement();
                xw.Flush();
                xw.Close();
            }
            catch
            {
                MessageBox.Show("Error on write settings.xml", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void LoadSettings(string _file)
        {
            string str = "";

            XmlReader xr = null;
            try
            {
                // Any error, such as a missing file or broken XML, is swallowed, and values not
                // yet read keep their defaults.
                xr = XmlReader.Create(_file);
                xr.MoveToContent();
                if (!xr.IsEmptyElement)
                {
                    string startName = xr.Name;
                    while (xr.Read())
                    {
                        if (xr.NodeType == XmlNodeType.EndElement && xr.Name == startName)
                            break;	// This is the end of the start element that we started with
                        if (xr.NodeType == XmlNodeType.Element)
                        {
                            switch (xr.Name)
                            {
                                case "threshold":
                                    str = xr.GetAttribute("batt_low");
                                    myBattLow = ParseStringToDouble(str, ",", ".");
                                    str = xr.GetAttribute("batt_critical");
                                    myBattCritical = ParseStringToDouble(str, ",", ".");
                                    str = xr.GetAttribute("contamination_level1");
                                    myContaminationlevel1 = ParseStringToDouble(str, ",", ".");
                                    str = xr.GetAttribute("contamination_level2");
                                    myContaminationlevel2 = ParseStringToDouble(str, ",", ".");
                                    break;
                                case "communication":
                                    // GetAttribute returns null when the attribute is missing, and
                                    // that null replaces the stored value.
                                    myComPort = xr.GetAttribute("port");
                                    break;
                                case "project":
                                    myLastProject = xr.GetAttribute("last");
                                    break;
                                case "language":
                                    myLanguage = xr.GetAttribute("last");
                                    break;
                                case "logging":
                                    str = xr.GetAttribute("detail");
                                    // An unparsable value sets myLogging to false, since TryParse
                                    // writes false to its out argument on failure.
                                    bool.TryParse(str, out myLogging);
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (xr != null)
                    xr.Close();
            }
        }
    }
}
