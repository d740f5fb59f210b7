// Stand-in for Crystal Reports (CrystalDecisions.CrystalReports.Engine.ReportDocument and
// CrystalDecisions.Windows.Forms.CrystalReportViewer), which can't be had: the .rpt template is only
// checked to exist; one routine (DrawPage) draws the title, the report variables and the lines of the
// data, for the preview viewer and for the printer (a PrintDocument).
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class PrintOptions
    {
        public string PrinterName = "";
    }

    public class ReportDocument
    {
        public static readonly Size PageSize = new Size(827, 1169);
        public string FileName = "";
        public DataTable DataSource;
        /// <summary>Columns of the lines to draw (the template's layout); empty: all.</summary>
        public string[] Fields = new string[0];
        public readonly List<KeyValuePair<string, object>> Parameters = new List<KeyValuePair<string, object>>();
        public readonly PrintOptions PrintOptions = new PrintOptions();

        public void Load(string file)
        {
            if (!File.Exists(file)) throw new FileNotFoundException("Report template not found", file);
            FileName = file;
        }

        public void SetDataSource(DataTable table)
        {
            DataSource = table;
        }

        public void SetParameterValue(string name, object value)
        {
            Parameters.RemoveAll(p => p.Key == name);
            Parameters.Add(new KeyValuePair<string, object>(name, value));
        }

        public void PrintToPrinter(int copies, bool collated, int startPage, int endPage)
        {
            PrintDocument doc = new PrintDocument();
            doc.DocumentName = Path.GetFileNameWithoutExtension(FileName);
            doc.PrinterSettings.Copies = (short)copies;
            doc.PrinterSettings.Collate = collated;
            bool installed = false;
            foreach (string p in PrinterSettings.InstalledPrinters) installed |= p == PrintOptions.PrinterName;
            if (!installed) throw new InvalidOperationException("The printer '" + PrintOptions.PrinterName + "' is not installed.");
            doc.PrinterSettings.PrinterName = PrintOptions.PrinterName;
            int next = 0;
            doc.BeginPrint += (s, e) => next = 0;
            doc.PrintPage += (s, e) =>
            {
                next = DrawPage(e.Graphics, e.MarginBounds, next);
                e.HasMorePages = next >= 0;
            };
            doc.Print();
        }

        /// <summary>Draws one page starting at line <paramref name="first"/> (the title and variables on the first);
        /// returns the next line to draw, -1 when all are drawn.</summary>
        public int DrawPage(Graphics g, Rectangle b, int first)
        {
            using (Font font = new Font(FontFamily.GenericSansSerif, 9f))
            using (Font bold = new Font(FontFamily.GenericSansSerif, 9f, FontStyle.Bold))
            using (Font big = new Font(FontFamily.GenericSansSerif, 16f, FontStyle.Bold))
            {
                float h = font.GetHeight(g) + 4, y = b.Top;
                if (first == 0)
                {
                    StringFormat center = new StringFormat { Alignment = StringAlignment.Center };
                    g.DrawString(Text(Param("title")), big, Brushes.Black, new RectangleF(b.Left, y, b.Width, big.GetHeight(g)), center);
                    y += big.GetHeight(g) + h;
                    foreach (KeyValuePair<string, object> p in Parameters)
                    {
                        if (p.Key == "title") continue;
                        g.DrawString(p.Key + ": " + Text(p.Value), font, Brushes.Black, new RectangleF(b.Left, y, b.Width, h));
                        y += h;
                    }
                    y += h;
                }
                if (DataSource == null) return -1;
                List<DataColumn> cols = new List<DataColumn>();
                if (Fields.Length == 0) foreach (DataColumn c in DataSource.Columns) cols.Add(c);
                foreach (string f in Fields) if (DataSource.Columns.Contains(f)) cols.Add(DataSource.Columns[f]);
                if (cols.Count == 0) return -1;
                float w = (float)b.Width / cols.Count;
                DrawRow(g, bold, b.Left, y, w, h, cols, null);
                y += h;
                g.DrawLine(Pens.Black, b.Left, y - 2, b.Right, y - 2);
                int i = first;
                for (; i < DataSource.Rows.Count && (i == first || y + h <= b.Bottom); i++, y += h)
                    DrawRow(g, font, b.Left, y, w, h, cols, DataSource.Rows[i]);
                return i < DataSource.Rows.Count ? i : -1;
            }
        }

        void DrawRow(Graphics g, Font font, float x, float y, float w, float h, List<DataColumn> cols, DataRow row)
        {
            foreach (DataColumn c in cols)
            {
                bool number = c.DataType != typeof(string) && c.DataType != typeof(DateTime) && c.DataType != typeof(bool);
                StringFormat f = new StringFormat { Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap };
                if (number) f.Alignment = StringAlignment.Far;
                g.DrawString(row == null ? c.ColumnName : Text(row[c]), font, Brushes.Black, new RectangleF(x + 2, y, w - 4, h), f);
                x += w;
            }
        }

        object Param(string name)
        {
            foreach (KeyValuePair<string, object> p in Parameters) if (p.Key == name) return p.Value;
            return Path.GetFileNameWithoutExtension(FileName);
        }

        static string Text(object v)
        {
            if (v == null || v == DBNull.Value) return "";
            if (v is DateTime) return ((DateTime)v).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            if (v is decimal || v is double || v is float) return Convert.ToDecimal(v).ToString("#,##0.####", CultureInfo.InvariantCulture);
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }
    }
}

namespace CrystalDecisions.Windows.Forms
{
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>The preview: the report's pages drawn on images, one under the other.</summary>
    public class CrystalReportViewer : Panel
    {
        public CrystalReportViewer()
        {
            AutoScroll = true;
            BackColor = SystemColors.AppWorkspace;
        }

        public ReportDocument ReportSource
        {
            set
            {
                Controls.Clear();
                int top = 10, next = 0;
                do
                {
                    Bitmap page = new Bitmap(ReportDocument.PageSize.Width, ReportDocument.PageSize.Height);
                    using (Graphics g = Graphics.FromImage(page))
                    {
                        g.Clear(Color.White);
                        next = value.DrawPage(g, new Rectangle(50, 50, page.Width - 100, page.Height - 100), next);
                    }
                    Controls.Add(new PictureBox { Image = page, Size = page.Size, Location = new Point(10, top) });
                    top += page.Height + 10;
                } while (next >= 0);
            }
        }
    }
}
