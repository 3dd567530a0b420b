// Stand-in for DevExpress XtraReports/XtraPrinting (the report renderer, which can't be had here):
// a report takes a text layout with [Field] placeholders and a data source, renders one page per
// data row, and prints to a journal kept per printer, exports to an image file or a mail message.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.Drawing
{
    public enum DXImageFormat { Png, Bmp, Jpeg, Gif, Tiff }
}

namespace DevExpress.XtraPrinting
{
    public class ImageExportOptions
    {
        public DevExpress.Drawing.DXImageFormat Format { get; set; }
    }

    public class ExportOptions
    {
        public ImageExportOptions Image { get; } = new ImageExportOptions();
    }
}

namespace DevExpress.XtraReports.Parameters
{
    public class Parameter
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ParameterCollection : List<Parameter>
    {
        /// <summary>The parameter of that name, or null.</summary>
        public Parameter this[string name] => this.FirstOrDefault(p => p.Name == name);
    }
}

namespace DevExpress.XtraReports.UI
{
    public class XtraReport : IDisposable
    {
        /// <summary>Documents sent to each printer, in order.</summary>
        public static readonly Dictionary<string, List<string>> PrintJournal = new Dictionary<string, List<string>>();

        public string Layout { get; set; }
        public object DataSource { get; set; }
        public ParameterCollection Parameters { get; } = new ParameterCollection();
        public bool RequestParameters { get; set; }
        public bool ShowPrintMarginsWarning { get; set; }
        public ExportOptions ExportOptions { get; } = new ExportOptions();

        /// <summary>Rendered pages, one per data row.</summary>
        public List<string> Pages { get; } = new List<string>();

        public void LoadLayout(Stream stream)
        {
            Layout = new StreamReader(stream).ReadToEnd();
        }

        public void CreateDocument()
        {
            Pages.Clear();
            IEnumerable rows = DataSource as IEnumerable ?? (DataSource == null ? new object[0] : new[] { DataSource });
            foreach (object row in rows)
                Pages.Add(RenderRow(row));
        }

        private string RenderRow(object row)
        {
            Func<string, string> value = name =>
            {
                Parameter p = Parameters[name];
                if (p != null) return Convert.ToString(p.Value);
                var prop = row?.GetType().GetProperty(name);
                return prop == null ? "" : Convert.ToString(prop.GetValue(row, null));
            };
            if (!string.IsNullOrEmpty(Layout))
                return Regex.Replace(Layout, @"\[(\w+)\]", m => value(m.Groups[1].Value));
            var sb = new StringBuilder();
            foreach (var prop in row.GetType().GetProperties().Where(x => x.GetIndexParameters().Length == 0))
                sb.AppendLine(prop.Name + ": " + value(prop.Name));
            return sb.ToString();
        }

        public void Print(string printerName)
        {
            if (Pages.Count == 0) CreateDocument();
            if (!PrintJournal.ContainsKey(printerName ?? "")) PrintJournal[printerName ?? ""] = new List<string>();
            PrintJournal[printerName ?? ""].Add(string.Join("\f", Pages));
        }

        /// <summary>No preview window here: the document goes to the "Preview" journal.</summary>
        public void ShowPreviewDialog()
        {
            Print("Preview");
        }

        /// <summary>
        /// The options are ignored and the file is always written as PNG, unlike DevExpress, which
        /// exports in the format the options name.
        /// </summary>
        public void ExportToImage(string path, ImageExportOptions options)
        {
            if (Pages.Count == 0) CreateDocument();
            using (var bmp = new System.Drawing.Bitmap(600, 20 + 15 * Pages.Sum(p => p.Split('\n').Length)))
            using (var g = System.Drawing.Graphics.FromImage(bmp))
            using (var font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9))
            {
                g.Clear(System.Drawing.Color.White);
                g.DrawString(string.Join("\n", Pages), font, System.Drawing.Brushes.Black, 10, 10);
                bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        public MailMessage ExportToMail(string from, string to, string subject)
        {
            if (Pages.Count == 0) CreateDocument();
            // The body is the plain text of the pages, whereas DevExpress puts the report into the
            // message as HTML.
            return new MailMessage(from, to, subject, string.Join("\n", Pages)) { IsBodyHtml = false };
        }

        public void Dispose()
        {
        }
    }
}
