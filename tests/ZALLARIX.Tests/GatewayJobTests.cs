/*
 * Tests that run the diagnostic jobs end to end against the gateway of the detector file used by
 * the SerialPort stub. A job is started with StartAnalyseMode and runs on its own; each test then
 * waits until a state string such as "dsGetGroupAdr True" or an info text has been recorded by the
 * Session, and only then checks the detector list, the measurement table or the history table. The
 * serial numbers, group address and values expected here are those the detector file gives the
 * gateway.
 */
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Xunit;

namespace ZALLARIX.Tests
{
    // the gateway jobs through the gateway stand-in and the detectors of stubs/gateway.txt
    public class GatewayJobTests
    {
        /// <summary>
        /// Expected values are built with the current culture's separator, so "7" + Sep + "3 V" is
        /// "7,3 V" under German settings and "7.3 V" under English ones.
        /// </summary>
        private static string Sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

        private static string[] Serials(ZALLARIX_List list)
        {
            return list.Items.Select(d => d.SerialNumber).ToArray();
        }

        [Fact]
        public void FindsTheGatewayPortPastASilentOne()
        {
            Session s = new Session(false);
            // Only the gateway port answers the test command, with an ACK; the search must pass
            // over the silent port and end on COM2.
            Assert.True(s.Diagnostic.FindComPort());
            Assert.True(s.Diagnostic.Connected);
            Assert.Equal("COM2", s.Diagnostic.PortName);
            Assert.Contains(s.Infos, i => i.StartsWith("GI_RM"));
        }

        [Fact]
        public void FindsTheGroupAddress()
        {
            Session s = new Session();
            s.Diagnostic.StartAnalyseMode(DiagnosticMode.dmGetGroupAdr, "");
            s.Wait(() => s.Has(s.States, "dsGetGroupAdr True"));
            Assert.Equal("1A2B3C", s.Diagnostic.GroupAdr);
        }

        [Fact]
        public void FindsTheDetectorsOfAGroupOnce()
        {
            Session s = new Session();
            s.Diagnostic.StartAnalyseMode(DiagnosticMode.dmFindZALLARIX, "1A2B3C");
            s.Wait(() => s.Has(s.States, "dsGroupDiagnostics True"));
            // Both detectors of group 1A2B3C, each once and in the order the gateway names them,
            // both in the list and in what was appended to it.
            Assert.Equal(new[] { "00A1B2C3", "00A1B2C4" }, Serials(s.Diagnostic.ZALLARIXList));
            Assert.Equal(new[] { "00A1B2C3", "00A1B2C4" }, s.Appended);
        }

        [Fact]
        public void ReadsOneDetectorIntoTheGrid()
        {
            Session s = new Session();
            DataTable table = s.Diagnostic.myTable;
            s.Diagnostic.StartAnalyseMode(DiagnosticMode.dmReadSingle, "00A1B2C3");
            s.Wait(() => s.Has(s.States, "dsZALLARIXData True"));
            DataRow row = table.Rows[0];
            Assert.Equal("00A1B2C3", row["SERIENNUMMER"]);
            // A single read knows no group address, so the row carries "?".
            Assert.Equal("?", row["GRUPPENADRESSE"]);
            Assert.Equal("12 %", row["VERSCHMUTZUNGSGRAD"]);
            Assert.Equal("7" + Sep + "3 V", row["BATTERIESPANNUNG"]);
            Assert.Equal("25" + Sep + "5 °C", row["TEMPERATUR"]);

            // a detector the gateway does not know
            s.Diagnostic.StartAnalyseMode(DiagnosticMode.dmReadSingle, "DEADBEEF");
            // The gateway answers Timeout for a serial number it does not know; the job ends with
            // False yet still adds a row, with the serial number under MELDER and "no response"
            // under SERIENNUMMER.
            s.Wait(() => s.Has(s.States, "dsSingleDiagnostic False"));
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("DEADBEEF", table.Rows[1]["MELDER"]);
            Assert.Equal("no response", table.Rows[1]["SERIENNUMMER"]);
        }

        [Fact]
        public void DiagnosesOnlyCheckedDetectors()
        {
            Session.ClearUserData();
            Session s = new Session();
            // The unchecked detector comes first; only the checked one may produce a row.
            s.Add("00A1B2C4", false);
            s.Add("00A1B2C3", true);
            s.Diagnostic.StartAnalyseMode(DiagnosticMode.dmDiagnostic, "");
            s.Wait(() => s.Diagnostic.myTable.Rows.Count > 0);
            Assert.Single(s.Diagnostic.myTable.Rows);
            Assert.Equal("00A1B2C3", s.Diagnostic.myTable.Rows[0]["SERIENNUMMER"]);
            // the backup of the pass
            Assert.True(s.Diagnostic.CheckBackup());
            // The pass leaves a backup; clearing it keeps it from reaching later tests.
            s.Diagnostic.ClearBackup();

            Session empty = new Session();
            empty.Diagnostic.StartAnalyseMode(DiagnosticMode.dmDiagnostic, "");
            empty.Wait(() => empty.Has(empty.Infos, "#Error_ZALLARIX_ListEmpty"));
        }

        [Fact]
        public void RecordsAtOnceThenCountsDown()
        {
            Session.ClearUserData();
            Session s = new Session();
            s.Add("00A1B2C3", true);
            // With one detector an interval of 0 is accepted: the first pass runs at once and the
            // countdown info follows; with five detectors further down the same interval is
            // refused.
            s.Diagnostic.Interval = 0;
            s.Diagnostic.StartAnalyseMode(DiagnosticMode.dmRecord, "");
            s.Wait(() => s.Has(s.Infos, "#interval_info 5"));
            Assert.Single(s.Diagnostic.myTable.Rows);

            // the gateway falls silent (COM1 never answers) and the next pass times out; the tick
            // after it finds the gateway again and recording goes on (minute shortened to 1 s)
            s.Diagnostic.ConnectPort("COM1");
            ((System.Timers.Timer)typeof(ZALLARIX_Diagnostics).GetField("myRecordTimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(s.Diagnostic)).Interval = 1000;
            s.Wait(() => s.Has(s.States, "dsTimeout False"), false);
            s.Wait(() => s.Diagnostic.myTable.Rows.Count == 2, false);
            // After the timeout the port search finds the gateway on COM2 again and the next pass
            // adds the second row.
            Assert.Equal("COM2", s.Diagnostic.PortName);
            Assert.Equal("00A1B2C3", s.Diagnostic.myTable.Rows[1]["SERIENNUMMER"]);
            // Stops the recording timer and removes the backup so nothing keeps running into other
            // tests.
            s.Diagnostic.StopAnalyse();
            s.Diagnostic.ClearBackup();
        }

        [Fact]
        public void RecordingRefusesTooShortAnIntervalOrNoDetector()
        {
            Session s = new Session();
            for (int i = 0; i < 5; i++)
                s.Add("0000000" + i, true);
            s.Diagnostic.Interval = 0;
            s.Diagnostic.StartAnalyseMode(DiagnosticMode.dmRecord, "");
            s.Wait(() => s.Has(s.States, "dsStop True"));
            Assert.Equal(new[] { "#Error_Low_Interval" }, s.Infos);

            Session empty = new Session();
            empty.Diagnostic.StartAnalyseMode(DiagnosticMode.dmRecord, "");
            empty.Wait(() => empty.Has(empty.States, "dsStop True"));
            Assert.Equal(new[] { "#Error_ZALLARIX_ListEmpty" }, empty.Infos);
        }

        [Fact]
        public void SwitchesTheSignalOnAndOff()
        {
            Session s = new Session();
            s.Diagnostic.StartAnalyseMode(DiagnosticMode.dmSignal, "00A1B2C3");
            s.Wait(() => s.Has(s.States, "dsStartSignal True"));
            s.Diagnostic.StopAnalyse(DiagnosticMode.dmSignal);
            s.Wait(() => s.Has(s.States, "dsEndSignal True"));
            Assert.Contains(s.Infos, i => i.StartsWith("#end_single"));
        }

        [Fact]
        public void ShowsTheHistoryOfTheLastRead()
        {
            Session.ClearUserData();
            Session s = new Session();
            ZALLARIX_Device device = s.Add("00A1B2C3", true);
            s.Diagnostic.StartAnalyseMode(DiagnosticMode.dmDiagnostic, "");
            s.Wait(() => s.Diagnostic.myTable.Rows.Count > 0);
            // The mode is set directly so that selecting the detector fills the history table from
            // its last read.
            s.Diagnostic.DiagnosticMode = DiagnosticMode.dmHistory;
            s.Diagnostic.ZALLARIXSelected(device);
            DataTable history = s.Diagnostic.myHistory;
            Assert.Equal(2, history.Rows.Count);
            // Eight flags in column order NA_230 to ALARM_R, then STATE, ERR_RK and ERR_TS as hex
            // text: here NA_230, BATT_LOW and ALARM_R are set and STATE is 0x2005.
            Assert.Equal(new object[] { true, false, false, false, false, false, true, true, "0x2005", "0x0080", "0x0002" }, history.Rows[0].ItemArray);
            Assert.Equal(new object[] { false, false, false, true, false, true, false, false, "0x0048", "0x0000", "0x0010" }, history.Rows[1].ItemArray);
            s.Diagnostic.ClearBackup();
        }

        [Fact]
        public void StopEndsARunningSearch()
        {
            Session s = new Session();
            s.Diagnostic.StartAnalyseMode(DiagnosticMode.dmFindZALLARIX, "1A2B3C");
            // The gateway queues ACK after 10 ms and each serial number 400 ms after the one
            // before, so the first arrives after about 410 ms and the second after about 810 ms;
            // stopping once the first is in leaves the second unread.
            s.Wait(() => s.Appended.Count > 0, false);
            s.Diagnostic.StopAnalyse();
            s.Wait(() => s.Has(s.States, "dsStop True"));
            Assert.Equal(new[] { "00A1B2C3" }, Serials(s.Diagnostic.ZALLARIXList));
        }
    }
}
