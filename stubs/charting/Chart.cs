// Stand-in for the ASP.NET chart control of System.Web.DataVisualization
// (System.Web.UI.DataVisualization.Charting), which Mono lacks. It holds the members the reporting pages
// (ElsaRia's InstalledBase) call and draws each series as a pie chart into a PNG with System.Drawing, rendered as an
// <img> with the image inline; the alternate text lists the slices.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace System.Web.UI.DataVisualization.Charting
{
    /// <summary>
    /// Only Pie exists in this stub, so every series draws as a pie whatever the caller sets. The
    /// library's enum has many chart types, and a new series there defaults to Column.
    /// </summary>
    public enum SeriesChartType { Pie }

    [ParseChildren(true), PersistChildren(false)]
    public class Chart : WebControl
    {
        private readonly SeriesCollection series = new SeriesCollection();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SeriesCollection Series { get { return series; } }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Img; } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Src, "data:image/png;base64," + Convert.ToBase64String(DrawPng()));
            writer.AddAttribute(HtmlTextWriterAttribute.Alt, string.Join("; ", series.SelectMany(s => s.Points).Select(p => p.Text + ": " + p.YValues[0])));
        }

        private byte[] DrawPng()
        {
            int width = Width.IsEmpty ? 400 : (int)Width.Value;
            int height = Height.IsEmpty ? 300 : (int)Height.Value;
            Color[] palette = { Color.SteelBlue, Color.Orange, Color.SeaGreen, Color.IndianRed, Color.MediumPurple, Color.Goldenrod, Color.CadetBlue, Color.Peru, Color.OliveDrab, Color.HotPink, Color.SlateGray, Color.Teal, Color.Tomato };
            using (var bitmap = new Bitmap(width, height))
            using (var g = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 8f))
            {
                g.Clear(Color.White);
                var points = series.SelectMany(s => s.Points).ToList();
                double total = points.Sum(p => p.YValues[0]);
                int size = Math.Min(width / 2, height) - 10;
                var pie = new Rectangle(5, (height - size) / 2, size, size);
                float start = -90f;
                for (int i = 0; i < points.Count; i++)
                {
                    Color color = palette[i % palette.Length];
                    float sweep = total > 0 ? (float)(points[i].YValues[0] / total * 360.0) : 0f;
                    using (var brush = new SolidBrush(color))
                    {
                        if (sweep > 0) g.FillPie(brush, pie, start, sweep);
                        g.FillRectangle(brush, size + 15, 10 + i * 16, 10, 10);
                    }
                    g.DrawString(points[i].Text, font, Brushes.Black, size + 30, 8 + i * 16);
                    start += sweep;
                }
                using (var stream = new MemoryStream())
                {
                    bitmap.Save(stream, ImageFormat.Png);
                    return stream.ToArray();
                }
            }
        }
    }

    public class SeriesCollection : Collection<Series>
    {
        public Series FindByName(string name)
        {
            return this.FirstOrDefault(s => s.Name == name);
        }
    }

    public class Series
    {
        private readonly DataPointCollection points = new DataPointCollection();

        public string Name { get; set; }

        [DefaultValue(SeriesChartType.Pie)]
        public SeriesChartType ChartType { get; set; }

        public DataPointCollection Points { get { return points; } }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
    }

    public class DataPoint
    {
        public double[] YValues { get; set; } = { 0 };

        public string Label { get; set; }

        public string AxisLabel { get; set; }

        /// <summary>Label when set, else the axis label: the text drawn beside the slice.</summary>
        internal string Text { get { return string.IsNullOrEmpty(Label) ? AxisLabel : Label; } }
    }
}
