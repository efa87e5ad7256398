// Stand-in for DevExpress XtraCharts (no registry serves it): a chart control that lists each series' points
// (argument and value) as text, with the members the invoice list's doughnut charts call.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    public class ChartControl : Control, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        public ChartControl() { DoubleBuffered = true; }

        public SeriesCollection Series { get; } = new SeriesCollection();
        public Legend Legend { get; } = new Legend();
        public new object DataBindings { get; set; }

        public Series[] SeriesSerializable
        {
            get => Series.ToArray();
            set { Series.Clear(); Series.AddRange(value); }
        }

        /// <summary>
        /// Only repaints in this stub, where DevExpress also reloads the points from the bound
        /// data.
        /// </summary>
        public void RefreshData() => Invalidate();

        /// <summary>
        /// Writes each point as a line of text, argument then values, one font height apart, where
        /// DevExpress draws the series as a chart; the legend, label and view settings here change
        /// nothing on screen.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var y = 0f;
            foreach (var series in Series)
            {
                foreach (var point in series.Points)
                {
                    e.Graphics.DrawString($"{point.Argument}: {string.Join(", ", point.Values)}", Font, Brushes.Black, 0, y);
                    y += Font.Height;
                }
            }
        }
    }

    public class SeriesCollection : List<Series> { }

    public class Legend
    {
        public string Name { get; set; }
        public DefaultBoolean Visibility { get; set; }
    }

    public class Series : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        public string Name { get; set; }
        public SeriesLabelBase Label { get; set; }
        public DefaultBoolean LabelsVisibility { get; set; }
        public string LegendTextPattern { get; set; }
        public SeriesPointCollection Points { get; } = new SeriesPointCollection();
        public SeriesViewBase View { get; set; }
    }

    public class SeriesPointCollection : List<SeriesPoint> { }

    public class SeriesPoint
    {
        public SeriesPoint(object argument, object[] values, int id)
        {
            Argument = argument;
            Values = new double[values.Length];
            for (var i = 0; i < values.Length; i++) Values[i] = System.Convert.ToDouble(values[i]);
        }

        public object Argument { get; }
        public double[] Values { get; }
        public string ColorSerializable { get; set; }
    }

    public class SeriesLabelBase : ISupportInitialize
    {
        public string TextPattern { get; set; }
        public LabelBorder Border { get; } = new LabelBorder();
        public DefaultBoolean LineVisibility { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LabelBorder
    {
        public DefaultBoolean Visibility { get; set; }
    }

    public class DoughnutSeriesLabel : SeriesLabelBase { }

    public class SeriesViewBase : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class DoughnutSeriesView : SeriesViewBase
    {
        public PieExplodeMode ExplodeMode { get; set; }
        public List<SeriesTitle> Titles { get; } = new List<SeriesTitle>();
    }

    public class SeriesTitle { }

    public enum PieExplodeMode { None, All, MinValue, MaxValue, UsePoints, UseFilters }
}
