// Stand-in for Crystal Reports (ReportDocument, CrystalReportViewer): the .rpt template is only checked to exist;
// DrawPage draws the title, the report variables and the lines of the data, for the preview and the printer.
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

    /// <summary>
    /// The .rpt's layout, formulas, groups and totals play no part here. Every page is drawn as a
    /// flat table of equal-width columns under the title and the parameters.
    /// </summary>
    public class ReportDocument
    {
        public static readonly Size PageSize = new Size(827, 1169);
        public string FileName = "";
        public DataTable DataSource;
        // the columns of the lines to draw; empty: all
        public string[] Fields = new string[0];
        public readonly List<KeyValuePair<string, object>> Parameters = new List<KeyValuePair<string, object>>();
        public readonly PrintOptions PrintOptions = new PrintOptions();
        int next_line;

        public void Load(string file)
        {
            if (!File.Exists(file)) throw new FileNotFoundException("Report template not found", file);
            FileName = file;
        }

        public void SetDataSource(DataTable table)
        {
            DataSource = table;
        }

        /// <summary>
        /// Any name is accepted and added to the list, whereas Crystal Reports throws for a
        /// parameter that the report does not define.
        /// </summary>
        public void SetParameterValue(string name, object value)
        {
            for (int i = Parameters.Count - 1; i >= 0; i--)
                if (Parameters[i].Key == name) Parameters.RemoveAt(i);
            Parameters.Add(new KeyValuePair<string, object>(name, value));
        }

        /// <summary>
        /// startPage and endPage are ignored here, so every page is printed. An empty PrinterName
        /// throws here because it matches no installed printer, whereas Crystal Reports then prints
        /// to the default printer.
        /// </summary>
        public void PrintToPrinter(int copies, bool collated, int startPage, int endPage)
        {
            PrintDocument document = new PrintDocument();
            document.DocumentName = Path.GetFileNameWithoutExtension(FileName);
            document.PrinterSettings.Copies = (short)copies;
            document.PrinterSettings.Collate = collated;
            bool installed = false;
            foreach (string printer in PrinterSettings.InstalledPrinters)
                if (printer == PrintOptions.PrinterName) installed = true;
            if (!installed) throw new InvalidOperationException("The printer '" + PrintOptions.PrinterName + "' is not installed.");
            document.PrinterSettings.PrinterName = PrintOptions.PrinterName;
            next_line = 0;
            document.PrintPage += new PrintPageEventHandler(this.document_PrintPage);
            document.Print();
        }

        void document_PrintPage(object sender, PrintPageEventArgs e)
        {
            next_line = DrawPage(e.Graphics, e.MarginBounds, next_line);
            e.HasMorePages = next_line >= 0;
        }

        // draws one page from line first; returns the next line to draw, -1 when all are drawn
        public int DrawPage(Graphics graphics, Rectangle area, int first)
        {
            using (Font font = new Font(FontFamily.GenericSansSerif, 9f))
            using (Font bold_font = new Font(FontFamily.GenericSansSerif, 9f, FontStyle.Bold))
            using (Font title_font = new Font(FontFamily.GenericSansSerif, 16f, FontStyle.Bold))
            {
                float height = font.GetHeight(graphics) + 4;
                float top = area.Top;
                if (first == 0)
                {
                    StringFormat centered = new StringFormat();
                    centered.Alignment = StringAlignment.Center;
                    RectangleF title_area = new RectangleF(area.Left, top, area.Width, title_font.GetHeight(graphics));
                    graphics.DrawString(ValueText(ParameterValue("title")), title_font, Brushes.Black, title_area, centered);
                    top += title_font.GetHeight(graphics) + height;
                    foreach (KeyValuePair<string, object> parameter in Parameters)
                    {
                        if (parameter.Key == "title") continue;
                        RectangleF parameter_area = new RectangleF(area.Left, top, area.Width, height);
                        graphics.DrawString(parameter.Key + ": " + ValueText(parameter.Value), font, Brushes.Black, parameter_area);
                        top += height;
                    }
                    top += height;
                }
                if (DataSource == null) return -1;
                List<DataColumn> columns = new List<DataColumn>();
                if (Fields.Length == 0)
                    foreach (DataColumn column in DataSource.Columns) columns.Add(column);
                foreach (string field in Fields)
                    if (DataSource.Columns.Contains(field)) columns.Add(DataSource.Columns[field]);
                if (columns.Count == 0) return -1;
                float width = (float)area.Width / columns.Count;
                DrawRow(graphics, bold_font, area.Left, top, width, height, columns, null);
                top += height;
                graphics.DrawLine(Pens.Black, area.Left, top - 2, area.Right, top - 2);
                int line = first;
                while (line < DataSource.Rows.Count && (line == first || top + height <= area.Bottom))
                {
                    DrawRow(graphics, font, area.Left, top, width, height, columns, DataSource.Rows[line]);
                    line++;
                    top += height;
                }
                return line < DataSource.Rows.Count ? line : -1;
            }
        }

        void DrawRow(Graphics graphics, Font font, float left, float top, float width, float height, List<DataColumn> columns, DataRow row)
        {
            foreach (DataColumn column in columns)
            {
                StringFormat cell_format = new StringFormat();
                cell_format.Trimming = StringTrimming.EllipsisCharacter;
                cell_format.FormatFlags = StringFormatFlags.NoWrap;
                if (column.DataType != typeof(string) && column.DataType != typeof(DateTime) && column.DataType != typeof(bool))
                    cell_format.Alignment = StringAlignment.Far;
                string cell_text = row == null ? column.ColumnName : ValueText(row[column]);
                graphics.DrawString(cell_text, font, Brushes.Black, new RectangleF(left + 2, top, width - 4, height), cell_format);
                left += width;
            }
        }

        object ParameterValue(string name)
        {
            foreach (KeyValuePair<string, object> parameter in Parameters)
                if (parameter.Key == name) return parameter.Value;
            return Path.GetFileNameWithoutExtension(FileName);
        }

        static string ValueText(object value)
        {
            if (value == null || value == DBNull.Value) return "";
            if (value is DateTime) return ((DateTime)value).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            if (value is decimal || value is double || value is float) return Convert.ToDecimal(value).ToString("#,##0.####", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}

namespace CrystalDecisions.Windows.Forms
{
    using CrystalDecisions.CrystalReports.Engine;

    public class CrystalReportViewer : Panel
    {
        public CrystalReportViewer()
        {
            AutoScroll = true;
            BackColor = SystemColors.AppWorkspace;
        }

        /// <summary>
        /// ReportSource can only be set here. Setting it renders the whole report at once, with one
        /// PictureBox per page stacked down the scrolling panel. Unlike the Crystal viewer, it has
        /// no toolbar and no page-by-page paging.
        /// </summary>
        public ReportDocument ReportSource
        {
            set
            {
                Controls.Clear();
                int top = 10;
                int next_line = 0;
                do
                {
                    Bitmap page = new Bitmap(ReportDocument.PageSize.Width, ReportDocument.PageSize.Height);
                    using (Graphics graphics = Graphics.FromImage(page))
                    {
                        graphics.Clear(Color.White);
                        next_line = value.DrawPage(graphics, new Rectangle(50, 50, page.Width - 100, page.Height - 100), next_line);
                    }
                    PictureBox page_box = new PictureBox();
                    page_box.Image = page;
                    page_box.Size = page.Size;
                    page_box.Location = new Point(10, top);
                    Controls.Add(page_box);
                    top += page.Height + 10;
                } while (next_line >= 0);
            }
        }
    }
}
