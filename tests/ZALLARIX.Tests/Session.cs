using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ZALLARIX.Tests
{
    /// <summary>
    /// ZALLARIX_Diagnostics joined as frmMain joins it, connected to the gateway stand-in, with what
    /// its callbacks report recorded.
    /// </summary>
    internal class Session
    {
        public static string LanguageFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "language.xml");

        public ZALLARIX_Diagnostics Diagnostic = new ZALLARIX_Diagnostics();
        // keys of OnInfo and OnErrorMessage, with their parameter
        public List<string> Infos = new List<string>();
        public List<string> States = new List<string>();
        public List<string> Appended = new List<string>();
        private DateTime myLast = DateTime.Now;

        public Session(bool connect = true)
        {
            Localizer localize = new Localizer();
            localize.Load(LanguageFile, "de");
            Diagnostic.localize = localize;
            Diagnostic.OnInfo = delegate (string s, string p, bool b) { Record(Infos, (s + " " + p).Trim()); };
            Diagnostic.OnErrorMessage = delegate (string s) { Record(Infos, s); };
            Diagnostic.OnDataReady = delegate (DiagnosticState s, bool v) { Record(States, s + " " + v); };
            Diagnostic.OnAppendZALLARIX = delegate (ZALLARIX_Device d) { Record(Appended, d == null ? "" : d.SerialNumber); };
            if (connect)
                Assert.True(Diagnostic.ConnectPort("COM2"));
        }

        // settings and backup of earlier tests would change what the program reads
        public static void ClearUserData()
        {
            File.Delete(Path.Combine(Application.UserAppDataPath, "settings.xml"));
            File.Delete(Path.Combine(Application.UserAppDataPath, "tempData.xml"));
        }

        public ZALLARIX_Device Add(string _sn, bool _enabled)
        {
            ZALLARIX_Device device = new ZALLARIX_Device(_sn, "1A2B3C");
            device.Enabled = _enabled;
            Diagnostic.ZALLARIXList.Append(device);
            return device;
        }

        private void Record(List<string> list, string s)
        {
            lock (this)
            {
                list.Add(s);
                myLast = DateTime.Now;
            }
        }

        public bool Has(List<string> list, string s)
        {
            lock (this)
                return list.Contains(s);
        }

        // waits for the condition, then (settle) until the gateway has been quiet for 2 s, so that
        // the operation has ended before the next one starts
        public void Wait(Func<bool> condition, bool settle = true)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!condition())
            {
                lock (this)
                    Assert.True(DateTime.Now < end, "timeout; infos: " + string.Join(" | ", Infos) + "; states: " + string.Join(" | ", States));
                Thread.Sleep(20);
            }
            while (settle && DateTime.Now - myLast < TimeSpan.FromSeconds(2))
                Thread.Sleep(100);
        }
    }
}
