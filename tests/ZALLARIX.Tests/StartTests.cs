using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZALLARIX.Tests
{
    // start, texts of language.xml, print
    public class StartTests
    {
        private static void AssertTranslated(string key, string text)
        {
            Assert.False(text.StartsWith("#") || text == key, key + " shows " + text);
        }

        [Fact]
        public void StartShowsTheWindowInGerman()
        {
            Session.ClearUserData();
            using (frmMain form = new frmMain(""))
            {
                Assert.Contains("Diagnose-Tool", form.Text);
                foreach (ToolStripMenuItem mi in form.MainMenuStrip.Items)
                {
                    AssertTranslated(mi.Name, mi.Text);
                    foreach (ToolStripItem item in mi.DropDownItems)
                        if (item is ToolStripMenuItem)
                            AssertTranslated(item.Name, item.Text);
                }
                Assert.Equal("&Datei", form.MainMenuStrip.Items[0].Text);
                AssertControls(form);
            }
        }

        [Fact]
        public void TheLanguageChosenIsKeptAfterClosing()
        {
            Session.ClearUserData();
            using (frmMain form = new frmMain(""))
            {
                form.Show();
                Application.DoEvents();
                ToolStripMenuItem language = (ToolStripMenuItem)((ToolStripMenuItem)form.MainMenuStrip.Items["miSettings"]).DropDownItems["miLanguage"];
                language.DropDownItems["miEN"].PerformClick();
                Assert.Equal("&File", form.MainMenuStrip.Items[0].Text);
                form.Close();
            }
            Assert.Equal("en", new ZALLARIX_Diagnostics().Language);
            Session.ClearUserData();
        }

        private static void AssertControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Label || c is Button)
                    AssertTranslated(c.Name, c.Text);
                if (c is DataGridView)
                    foreach (DataGridViewColumn column in ((DataGridView)c).Columns)
                        AssertTranslated(column.Name, column.HeaderText);
                AssertControls(c);
            }
        }

        [Fact]
        public void LocalizerReadsBothLanguages()
        {
            Localizer localize = new Localizer();
            localize.Load(Session.LanguageFile, "de");
            Assert.Equal("Bereit", localize.Translate("#ready"));
            Assert.Equal("&Datei", localize.Translate("miFile"));
            Assert.Equal("#unknown", localize.Translate("#unknown"));
            localize.Load(Session.LanguageFile, "en");
            Assert.Equal("Ready", localize.Translate("#ready"));
            Assert.Equal("Soiling", localize.Translate("#VERSCHMUTZUNGSGRAD"));
        }

        [Fact]
        public void ReportPreviewsTheTable()
        {
            dsZALLARIX.tabZALLARIXDataTable table = new dsZALLARIX.tabZALLARIXDataTable();
            new ZALLARIX_Device("00A1B2C3", "1A2B3C").DummyToDB(table, "no response");
            new ZALLARIX_Device("00A1B2C4", "1A2B3C").DummyToDB(table, "no response");
            using (Report report = new Report(table, "Haus", Session.LanguageFile, "de"))
            {
                Assert.Contains("Haus", report.Text);
                PreviewPrintController controller = new PreviewPrintController();
                report.Document.PrintController = controller;
                report.Document.Print();
                Assert.Single(controller.GetPreviewPageInfo());
            }
        }
    }
}
