/*
 * Starts frmMain and checks that menus, labels, buttons and grid headers show texts from
 * language.xml. It also checks that choosing English survives closing the window, that Localizer
 * reads both languages, and that Report previews its table on a fitting number of pages. Tests
 * that open the window first clear the saved settings, since a language kept by an earlier test
 * would change what is shown. Parallel test runs are disabled so that no two tests touch these
 * files at once.
 */
using System;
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
            // A text that starts with # or equals its key counts as untranslated, since Translate
            // returns an unknown key unchanged, as #unknown shows below.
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
            // A fresh ZALLARIX_Diagnostics must read the language stored when the window closed.
            // The second clear leaves German for later tests.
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
                // Recurses so that controls inside panels and other containers are checked too.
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
        public void ReportPreviewsTheTableOnAsManyPagesAsItsRowsNeed()
        {
            dsZALLARIX.tabZALLARIXDataTable table = new dsZALLARIX.tabZALLARIXDataTable();
            ZALLARIX_Device device = new ZALLARIX_Device("00A1B2C3", "1A2B3C");
            using (Report report = new Report(table, "Haus", Session.LanguageFile, "de"))
            {
                Assert.Contains("Haus", report.Text);
                // at most 10 pages, so that rows that are never drawn end the preview as well
                int pages = 0;
                // Each page raises pages. On the tenth page ++pages gives 10, and 10 < 10 is
                // false, so HasMorePages is cleared and printing stops.
                report.Document.PrintPage += delegate (object sender, PrintPageEventArgs e) { e.HasMorePages &= ++pages < 10; };
                Func<int> preview = delegate
                {
                    pages = 0;
                    // PreviewPrintController renders the pages without a printer, and pages is
                    // reset so that each call counts only its own run.
                    report.Document.PrintController = new PreviewPrintController();
                    report.Document.Print();
                    return pages;
                };
                device.DummyToDB(table, "no response");
                device.DummyToDB(table, "no response");
                // Two rows fit on one page.
                Assert.Equal(1, preview());
                while (table.Rows.Count < 200)
                    device.DummyToDB(table, "no response");
                // 200 rows need a second page, and staying below 10 shows that the preview ended
                // by itself and not at the cap.
                Assert.InRange(preview(), 2, 9);
            }
        }
    }
}
