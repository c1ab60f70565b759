/*
 * Tests for saving and reopening projects, saving measurement data with its backup, the CSV export
 * and the settings file. Each test gets its own temporary folder, created in the constructor and
 * deleted with its contents in Dispose, and Session.ClearUserData runs both before and after a
 * test so data left by one test cannot reach the next.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ZALLARIX.Tests
{
    // projects, measurement data, settings
    public class FileJobTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" form is 32 hex digits without dashes; xUnit makes a new instance for
        /// each test, so each test writes into a folder of its own.
        /// </summary>
        private string myDir = Path.Combine(Path.GetTempPath(), "zallarix-tests-" + Guid.NewGuid().ToString("N"));

        public FileJobTests()
        {
            Directory.CreateDirectory(myDir);
            Session.ClearUserData();
        }

        public void Dispose()
        {
            Directory.Delete(myDir, true);
            Session.ClearUserData();
        }

        private string TempFile(string name)
        {
            return Path.Combine(myDir, name);
        }

        /// <summary>
        /// Adds the checked detector 00A1B2C3, analyses the dump of RuleTests into it and writes
        /// one row to the diagnostic table; calling it twice gives two rows.
        /// </summary>
        private static ZALLARIX_Device Measured(Session s)
        {
            ZALLARIX_Device device = s.Add("00A1B2C3", true);
            device.myData.AnalyseData(RuleTests.Dump);
            device.DataToDB(s.Diagnostic.myTable);
            return device;
        }

        [Fact]
        public void ProjectIsSavedReopenedAndRemembered()
        {
            // Saves one measured and named detector plus one unchecked one, then reopens the file
            // into a fresh session.
            Session s = new Session(false);
            ZALLARIX_Device device = Measured(s);
            device.Name = "Küche";
            s.Add("00A1B2C4", false);
            string file = TempFile("Haus.zallarix");
            s.Diagnostic.SaveProject(file);

            Session opened = new Session(false);
            opened.Diagnostic.LoadProject(file);
            ZALLARIX_List list = opened.Diagnostic.ZALLARIXList;
            Assert.Equal(2, list.Items.Count);
            Assert.Equal("Küche", list.Items[0].Name);
            Assert.True(list.Items[0].Enabled);
            // The history of the measured detector survives the round trip with exactly one entry.
            Assert.Single(list.Items[0].myData.HistoryData);
            Assert.False(list.Items[1].Enabled);
            // the list is cleared ("") before the devices are added
            Assert.Equal(new[] { "", "00A1B2C3", "00A1B2C4" }, opened.Appended);
            // the next start finds it in the settings
            Assert.Equal(file, new ZALLARIX_Diagnostics().LastProject);
        }

        [Fact]
        public void OpeningAnEmptyProjectEmptiesTheList()
        {
            // The project is saved while empty; loading it after a detector was added must remove
            // that detector, so loading replaces the list rather than merging into it.
            Session s = new Session(false);
            string file = TempFile("leer.zallarix");
            s.Diagnostic.SaveProject(file);
            s.Add("00A1B2C3", true);
            s.Diagnostic.LoadProject(file);
            Assert.Empty(s.Diagnostic.ZALLARIXList.Items);
        }

        [Fact]
        public void MeasurementsAreSavedAndReadWithTheirBackup()
        {
            Session s = new Session(false);
            Measured(s);
            // The test expects saving under an empty name to leave a backup and a save to a named
            // file to clear it again.
            s.Diagnostic.SaveData("");
            Assert.True(s.Diagnostic.CheckBackup());
            string file = TempFile("data.xml");
            s.Diagnostic.SaveData(file);
            Assert.False(s.Diagnostic.CheckBackup());

            Session read = new Session(false);
            read.Diagnostic.LoadData(file);
            // Comparing the whole ItemArray checks that the timestamp and all seven text columns
            // come back unchanged.
            Assert.Equal(s.Diagnostic.myTable.Rows[0].ItemArray, read.Diagnostic.myTable.Rows[0].ItemArray);

            // save as in the new project, which has no folder yet: the dialog (closed by a timer)
            // opens in the documents folder
            using (frmMain form = new frmMain(""))
            using (Timer cancel = new Timer())
            {
                // The Windows Forms timer ticks on the UI thread inside the modal dialog's message
                // loop and closes every form other than the main one, so SaveDataAs returns.
                cancel.Tick += delegate { foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) if (f != form) f.Close(); };
                cancel.Start();
                // SaveDataAs and saveDialog are non-public, hence the reflection.
                typeof(frmMain).GetMethod("SaveDataAs", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                SaveFileDialog dialog = (SaveFileDialog)typeof(frmMain).GetField("saveDialog", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), dialog.InitialDirectory);
            }
        }

        [Fact]
        public void ExportWritesTranslatedCsv()
        {
            Session s = new Session(false);
            Measured(s);
            Measured(s);
            string file = TempFile("data.csv");
            s.Diagnostic.ExportData(file);
            // Header plus one line per measured row: two rows give 3 lines.
            string[] lines = File.ReadAllLines(file, Encoding.Default);
            Assert.Equal(3, lines.Length);
            Assert.Equal("Zeitstempel;Gruppe;Melder;Name;Seriennummer;Verschmutzungsgrad;Batteriespannung;Temperatur", lines[0]);
            Assert.Equal(8, lines[2].Split(';').Length);
            // The timestamp is skipped because its text changes; the rest reads group 1A2B3C,
            // Melder 00A1B2C3, empty name, serial 00A1B2C3, contamination 12 %.
            Assert.StartsWith("1A2B3C;00A1B2C3;;00A1B2C3;12 %;", lines[2].Substring(lines[2].IndexOf(';') + 1));
        }

        [Fact]
        public void SettingsKeepDecimalCommaPortLanguageAndLogging()
        {
            string file = TempFile("settings.xml");
            // The test expects 7,2 to read as 7.2 and 1.000 as 1000, the dot acting as a group
            // separator, and the saved copy to keep the comma form.
            File.WriteAllText(file, "<zallarix_settings><threshold batt_low=\"7,2\" batt_critical=\"6,8\" contamination_level1=\"80,5\" " +
                "contamination_level2=\"1.000\"/><communication port=\"COM7\"/><project last=\"Haus.zallarix\"/>" +
                "<language last=\"en\"/><logging detail=\"True\"/></zallarix_settings>");
            ZALLARIX_Diagnostics diagnostic = new ZALLARIX_Diagnostics();
            diagnostic.LoadSettings(file);
            string copy = TempFile("copy.xml");
            diagnostic.SaveSettings(copy);
            Assert.Contains("batt_low=\"7,2\"", File.ReadAllText(copy));

            ZALLARIX_Diagnostics read = new ZALLARIX_Diagnostics();
            read.LoadSettings(copy);
            string port = null;
            // Captures the port GetPortInfo would connect to instead of opening it.
            read.OnConnectPort = p => port = p;
            read.GetPortInfo();
            Assert.Equal(new[] { 7.2, 6.8, 80.5, 1000 }, new[] { read.BattLow, read.BattCritical, read.Contaminationlevel1, read.Contaminationlevel2 });
            Assert.Equal("COM7", port);
            Assert.Equal("Haus.zallarix", read.LastProject);
            Assert.Equal("en", read.Language);
            Assert.True(read.Logging);
        }

        [Fact]
        public void AMissingOrUnreadableThresholdIsNotANumber()
        {
            string file = TempFile("settings.xml");
            // batt_low is missing and batt_critical is not a number; both must become NaN, while
            // the plain 80 reads normally.
            File.WriteAllText(file, "<zallarix_settings><threshold batt_critical=\"sechs\" contamination_level1=\"80\"/></zallarix_settings>");
            ZALLARIX_Diagnostics diagnostic = new ZALLARIX_Diagnostics();
            diagnostic.LoadSettings(file);
            Assert.True(double.IsNaN(diagnostic.BattLow));
            Assert.True(double.IsNaN(diagnostic.BattCritical));
            Assert.Equal(80, diagnostic.Contaminationlevel1);
        }
    }
}
