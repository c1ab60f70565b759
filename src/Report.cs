using System;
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
        // übersetzte Spaltenköpfe und linke Kanten der Spalten in Zeichen, je Druck einmal ermittelt
        private string[] myHeader;
        private int[] myColumn;

        public Report(DataTable _table, string _project, string _languageFile, string _language)
        {
            this.myTable = _table;
            this.myProject = _project;
            this.localize.Load(_languageFile, _language);
            this.Text = localize.Translate("#AppName") + " [" + _project + "]";
            this.myDocument.DocumentName = _project;
            this.myDocument.BeginPrint += new PrintEventHandler(this.onBeginPrint);
            this.myDocument.PrintPage += new PrintPageEventHandler(this.onPrintPage);
            this.Document = this.myDocument;
            this.WindowState = FormWindowState.Maximized;

            // eigener Druckknopf: der der Vorschau druckt unter Mono nicht, und die Vorschau
            // hinterlässt ihren PreviewPrintController im Dokument
            Button btnPrint = new Button();
            btnPrint.Text = localize.Translate("miPrint");
            btnPrint.Dock = DockStyle.Bottom;
            btnPrint.Click += delegate
            {
                this.myDocument.PrintController = new StandardPrintController();
                this.myDocument.Print();
            };
            this.Controls.Add(btnPrint);
            btnPrint.BringToFront();
        }

        private void onBeginPrint(object sender, PrintEventArgs e)
        {
            this.myRow = 0;

            // Spaltenbreiten nach der Zeichenzahl des längsten Wertes der Spalte (MeasureString
            // misst beim Drucken unter Mono falsch); die Spaltenköpfe stehen versetzt in zwei
            // Zeilen und dürfen doppelt so lang sein
            int _count = myTable.Columns.Count;
            this.myHeader = new string[_count];
            this.myColumn = new int[_count + 1];
            for (int i = 0; i < _count; i++)
            {
                myHeader[i] = localize.Translate("#" + myTable.Columns[i].ColumnName);
                int _w = myHeader[i].Length / 2;
                foreach (DataRow _row in myTable.Rows)
                    _w = Math.Max(_w, _row[i].ToString().Length);
                myColumn[i + 1] = myColumn[i] + _w + 2;
            }
        }

        private void onPrintPage(object sender, PrintPageEventArgs e)
        {
            // Die Vorschau zeichnet in 1/100 Zoll wie die Ränder; gedruckt wird in Punkten, denn
            // dort setzt Mono Texte immer in Punkten
            float _unit = 1;
            if (!myDocument.PrintController.IsPreview)
            {
                e.Graphics.PageUnit = GraphicsUnit.Point;
                _unit = 0.72f;
            }
            RectangleF _bounds = new RectangleF(e.MarginBounds.X * _unit, e.MarginBounds.Y * _unit,
                e.MarginBounds.Width * _unit, e.MarginBounds.Height * _unit);
            float _y = _bounds.Top;

            using (Font _title = new Font("Arial", 14, FontStyle.Bold))
            using (Font _bold = new Font("Arial", 7, FontStyle.Bold))
            using (Font _font = new Font("Arial", 7))
            {
                // Spalten auf die Seitenbreite verteilt
                int _count = myHeader.Length;
                float[] _x = new float[_count];
                for (int i = 0; i < _count; i++)
                    _x[i] = _bounds.Left + myColumn[i] * _bounds.Width / myColumn[_count];

                // Texte an Punkten, denn in Rechtecke gesetzte Texte druckt Mono nicht
                float _height = _font.GetHeight(100 * _unit) + 3;
                e.Graphics.DrawString(localize.Translate("#AppName") + " [" + myProject + "]", _title, Brushes.Black, _bounds.Left, _y);
                _y += _title.GetHeight(100 * _unit) * 2;

                for (int i = 0; i < _count; i++)
                    e.Graphics.DrawString(myHeader[i], _bold, Brushes.Black, _x[i], _y + (i % 2) * _height);
                _y += 2 * _height;
                e.Graphics.DrawLine(Pens.Black, _bounds.Left, _y, _bounds.Right, _y);

                // Zeilen, solange sie auf die Seite passen
                while (myRow < myTable.Rows.Count && _y + 2 * _height <= _bounds.Bottom)
                {
                    _y += 3;
                    for (int i = 0; i < _count; i++)
                        e.Graphics.DrawString(myTable.Rows[myRow][i].ToString(), _font, Brushes.Black, _x[i], _y);
                    _y += _height;
                    myRow++;
                }
            }
            e.HasMorePages = myRow < myTable.Rows.Count;
        }
    }
}
