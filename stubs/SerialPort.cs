// STAND-IN, not the framework's class: System.IO.Ports.SerialPort with only the members that
// ZALLARIX_diagnostics.cs calls, compiled into the program instead of the framework's when it is
// built with -p:Gateway=stub. No serial line and no radio gateway exist here (and under Mono the
// framework's SerialPort raises no DataReceived), so behind this class sits a stand-in for the
// gateway that answers the commands of ../shared/GATEWAY.md from a detector file: the file named
// by the environment variable ZALLARIX_GATEWAY, else gateway.txt beside the exe (format: see
// stubs/gateway.txt and the README).
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace System.IO.Ports
{
    public delegate void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e);

    public class SerialDataReceivedEventArgs : EventArgs
    {
    }

    public class SerialPort : IDisposable
    {
        internal const char STX = (char)0x02, ETX = (char)0x03, ACK = (char)0x06;

        private readonly StringBuilder myInput = new StringBuilder();          // received, not yet read
        private readonly StringBuilder myCommand = new StringBuilder();        // written, frame not yet complete
        private readonly Queue<KeyValuePair<DateTime, string>> myAnswers = new Queue<KeyValuePair<DateTime, string>>();
        private bool myOpen;
        private object mySession;                                              // one per Open, ends its sender thread

        public SerialPort(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
        {
            PortName = portName;
            // The baudRate, parity, dataBits and stopBits arguments are ignored in this stub,
            // whereas the framework's SerialPort stores them as its line settings.
            ReadTimeout = -1;
            WriteTimeout = -1;
            Encoding = Encoding.ASCII;
        }

        public event SerialDataReceivedEventHandler DataReceived;
        public string PortName { get; set; }
        public int ReadTimeout { get; set; }
        public int WriteTimeout { get; set; }
        public Encoding Encoding { get; set; }
        /// <summary>
        /// Fixed at 4096 with no setter in this stub; in the framework 4096 is only the default and
        /// the property can be set.
        /// </summary>
        public int ReadBufferSize { get { return 4096; } }
        public bool IsOpen { get { return myOpen; } }

        public static string[] GetPortNames()
        {
            // Lists the port names from the detector file instead of the serial ports present on
            // the machine.
            return Gateway.Instance.Ports.ToArray();
        }

        public void Open()
        {
            if (myOpen)
                throw new InvalidOperationException("The port is already open.");
            if (!Gateway.Instance.Ports.Contains(PortName))
                throw new IOException("The port '" + PortName + "' does not exist.");
            myOpen = true;
            object session = mySession = new object();
            Thread sender = new Thread(delegate () { Send(session); });
            sender.IsBackground = true;
            sender.Start();
        }

        public void Close()
        {
            lock (myAnswers)
            {
                myOpen = false;
                myAnswers.Clear();
                Monitor.PulseAll(myAnswers);
            }
        }

        public void Dispose()
        {
            Close();
        }

        public void Write(string text)
        {
            if (!myOpen)
                throw new InvalidOperationException("The port is closed.");
            // Nothing is transmitted, unlike the framework's Write: STX starts a new command, ETX
            // hands the collected text to the gateway for an answer, NUL is dropped, and every
            // other character is collected.
            foreach (char c in text)
            {
                if (c == STX)
                    myCommand.Length = 0;
                else if (c == ETX)
                    Answer(myCommand.ToString());
                else if (c != (char)0x00)
                    myCommand.Append(c);
            }
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            lock (myInput)
            {
                // No check that the port is open and no check of buffer, offset or count, unlike
                // the framework, which throws for these; each character is cast straight to a byte
                // instead of going through Encoding.
                WaitForInput(delegate { return myInput.Length > 0; });
                int n = Math.Min(count, myInput.Length);
                for (int i = 0; i < n; i++)
                    buffer[offset + i] = (byte)myInput[i];
                myInput.Remove(0, n);
                return n;
            }
        }

        public string ReadExisting()
        {
            lock (myInput)
            {
                // Returns the buffered characters as they are, without decoding through Encoding
                // and without the framework's open-port check.
                string s = myInput.ToString();
                myInput.Length = 0;
                return s;
            }
        }

        public string ReadTo(string value)
        {
            lock (myInput)
            {
                // An empty value matches at index 0 here and returns "" at once, whereas the
                // framework's ReadTo throws ArgumentException for an empty value.
                WaitForInput(delegate { return myInput.ToString().Contains(value); });
                string s = myInput.ToString();
                int i = s.IndexOf(value);
                myInput.Remove(0, i + value.Length);
                return s.Substring(0, i);
            }
        }

        public void DiscardInBuffer()
        {
            lock (myInput)
                myInput.Length = 0;
        }

        // waits, holding the lock on myInput, until the condition holds or ReadTimeout has passed
        private void WaitForInput(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ReadTimeout < 0 ? int.MaxValue : ReadTimeout);
            while (!condition())
            {
                TimeSpan left = end - DateTime.Now;
                if (left <= TimeSpan.Zero)
                    throw new TimeoutException("The operation has timed out.");
                Monitor.Wait(myInput, left > TimeSpan.FromSeconds(1) ? TimeSpan.FromSeconds(1) : left);
            }
        }

        // the gateway's answer to one command; a port without the gateway never answers
        private void Answer(string command)
        {
            Gateway g = Gateway.Instance;
            if (PortName != g.GatewayPort)
                return;
            lock (myAnswers)
            {
                if (command == "X")
                {
                    myAnswers.Clear();
                    Queue(10, "Abort");
                    return;
                }
                foreach (KeyValuePair<int, string> a in g.Answer(command))
                    Queue(a.Key, a.Value);
            }
        }

        private void Queue(int delay, string frame)
        {
            DateTime due = DateTime.Now;
            foreach (KeyValuePair<DateTime, string> a in myAnswers)
                due = a.Key;
            myAnswers.Enqueue(new KeyValuePair<DateTime, string>(due.AddMilliseconds(delay), frame == "" + ACK ? frame : STX + frame + ETX));
            Monitor.PulseAll(myAnswers);
        }

        // sends the queued answers when they are due and raises DataReceived, as the framework does on its own thread
        private void Send(object session)
        {
            while (true)
            {
                string frame;
                lock (myAnswers)
                {
                    while (session == mySession && myOpen)
                    {
                        if (myAnswers.Count == 0)
                            Monitor.Wait(myAnswers);
                        else
                        {
                            TimeSpan left = myAnswers.Peek().Key - DateTime.Now;
                            if (left <= TimeSpan.Zero)
                                break;
                            Monitor.Wait(myAnswers, left);
                        }
                    }
                    if (session != mySession || !myOpen)
                        return;
                    frame = myAnswers.Dequeue().Value;
                }
                lock (myInput)
                {
                    myInput.Append(frame);
                    Monitor.PulseAll(myInput);
                }
                SerialDataReceivedEventHandler handler = DataReceived;
                // a port closed (and maybe opened again) meanwhile raises no event for this frame:
                // whoever closed it may have read the frame already
                lock (myAnswers)
                    if (session != mySession || !myOpen)
                        return;
                if (handler != null)
                    handler(this, new SerialDataReceivedEventArgs());
            }
        }
    }

    // the gateway and its detectors, read once from the detector file
    internal class Gateway
    {
        private class Detector
        {
            public string Group;
            public List<string> Dump = new List<string>();
            public bool Active;
        }

        private static Gateway myInstance;
        public List<string> Ports = new List<string>();
        public string GatewayPort = "";
        private string myVersion = "";
        private string myGroupAddress = "";
        private readonly Dictionary<string, Detector> myDetectors = new Dictionary<string, Detector>();

        public static Gateway Instance
        {
            get
            {
                lock (typeof(Gateway))
                {
                    if (myInstance == null)
                    {
                        string file = Environment.GetEnvironmentVariable("ZALLARIX_GATEWAY");
                        if (string.IsNullOrEmpty(file))
                            file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "gateway.txt");
                        myInstance = new Gateway(file);
                    }
                    return myInstance;
                }
            }
        }

        private Gateway(string file)
        {
            Detector d = null;
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Split('#')[0].Trim();
                string[] w = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (w.Length == 0)
                    continue;
                if (w[0] == "port")
                {
                    Ports.Add(w[1]);
                    if (w.Length > 2 && w[2] == "gateway")
                        GatewayPort = w[1];
                }
                else if (w[0] == "version")
                    myVersion = line.Substring(7).Trim();
                else if (w[0] == "ga")
                    myGroupAddress = w[1];
                else if (w[0] == "detector")
                {
                    d = new Detector();
                    d.Group = w[1];
                    myDetectors[w[2]] = d;
                }
                else if (d != null)
                    d.Dump.Add(w[0]);
            }
        }

        // ACK, then the answer frames, each with the milliseconds to wait before it
        public List<KeyValuePair<int, string>> Answer(string command)
        {
            List<KeyValuePair<int, string>> a = new List<KeyValuePair<int, string>>();
            string[] c = command.Split(':');
            if (command == "01TESTA1")
            {
                a.Add(Frame(0, "" + SerialPort.ACK));
                return a;
            }
            if (command == "SV")
            {
                a.Add(Frame(0, myVersion));
                return a;
            }
            if (c[0] != "GA" && c[0] != "GD" && c[0] != "SD" && c[0] != "DA")
                return a;
            a.Add(Frame(10, "" + SerialPort.ACK));
            Detector d = null;
            if (c[0] == "SD" || c[0] == "DA")
                myDetectors.TryGetValue(c[1], out d);
            if (c[0] == "GA")
                a.Add(Frame(300, myGroupAddress));
            else if (c[0] == "GD")
            {
                foreach (KeyValuePair<string, Detector> k in myDetectors)
                    if (k.Value.Group == c[1])
                        a.Add(Frame(400, k.Key));
                a.Add(Frame(400, "Timeout"));
            }
            else if (d == null)
                a.Add(Frame(300, "Timeout"));        // no detector of that serial number answers by radio
            else if (c[0] == "SD")
            {
                d.Active = true;
                a.Add(Frame(300, "Done"));
            }
            else if (c[2] == "05")
                a.Add(Frame(200, d.Active ? "Done" : "Timeout"));
            else if (c[2] == "04")
            {
                d.Active = false;
                a.Add(Frame(200, "Done"));
            }
            else if (!d.Active)
                a.Add(Frame(300, "Abort"));
            else if (c[2] == "01")
            {
                a.Add(Frame(200, "REC"));
                foreach (string line in d.Dump)
                    a.Add(Frame(20, line));
                a.Add(Frame(200, "Timeout"));
            }
            else if (c[2] == "03" || c[2] == "06")
                a.Add(Frame(200, "Done"));
            return a;
        }

        private static KeyValuePair<int, string> Frame(int delay, string text)
        {
            return new KeyValuePair<int, string>(delay, text);
        }
    }
}
