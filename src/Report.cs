using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ZALLARIX
{
    /// <summary>
    /// Druckvorschau der Messwerttabelle mit dem Projektnamen als Titel; die Spaltenköpfe werden
    /// wie im CSV-Export mit "#" + Spaltenname übersetzt.
    /// </summary>
    public class Report : PrintPreviewDialog
    {
        private DataTable myTable;
        private string myProject;
        private Localizer localize = new Localizer();
        private PrintDocument myDocument = new PrintDocument();
        // nächste zu druckende Zeile
        private int myRow;

        public Report(DataTable _table, string _project, string _languageFile, string _language)
        {
            this.myTable = _table;
            this.myProject = _project;
            this.localize.Load(_languageFile, _language);
            this.Text = localize.Translate("#AppName") + " [" + _project + "]";
            this.myDocument.DocumentName = _project;
            this.myDocument.DefaultPageSettings.Landscape = true;
            this.myDocument.BeginPrint += new PrintEventHandler(this.onBeginPrint);
            this.myDocument.PrintPage += new PrintPageEventHandler(this.onPrintPage);
            this.Document = this.myDocument;
            this.WindowState = FormWindowState.Maximized;
        }

        private void onBeginPrint(object sender, PrintEventArgs e)
        {
            this.myRow = 0;
        }

        private void onPrintPage(object sender, PrintPageEventArgs e)
        {
            Rectangle _bounds = e.MarginBounds;
            float _y = _bounds.Top;
            float _width = _bounds.Width / (float)myTable.Columns.Count;

            using (Font _title = new Font("Arial", 14, FontStyle.Bold))
            using (Font _bold = new Font("Arial", 8, FontStyle.Bold))
            using (Font _font = new Font("Arial", 8))
            {
                float _height = _font.GetHeight(e.Graphics) + 4;
                e.Graphics.DrawString(localize.Translate("#AppName") + " [" + myProject + "]", _title, Brushes.Black, _bounds.Left, _y);
                _y += _title.GetHeight(e.Graphics) * 2;

                // Spaltenköpfe, zweizeilig für lange Übersetzungen
                for (int i = 0; i < myTable.Columns.Count; i++)
                    e.Graphics.DrawString(localize.Translate("#" + myTable.Columns[i].ColumnName), _bold, Brushes.Black,
                        new RectangleF(_bounds.Left + i * _width, _y, _width, 2 * _height));
                _y += 2 * _height;
                e.Graphics.DrawLine(Pens.Black, _bounds.Left, _y, _bounds.Right, _y);

                // Zeilen, solange sie auf die Seite passen
                while (myRow < myTable.Rows.Count && _y + _height <= _bounds.Bottom)
                {
                    for (int i = 0; i < myTable.Columns.Count; i++)
                        e.Graphics.DrawString(myTable.Rows[myRow][i].ToString(), _font, Brushes.Black,
                            new RectangleF(_bounds.Left + i * _width, _y, _width, _height));
                    _y += _height;
                    myRow++;
                }
            }
            e.HasMorePages = myRow < myTable.Rows.Count;
        }
    }
}
