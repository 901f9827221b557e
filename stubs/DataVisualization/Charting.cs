// Stand-in for the .NET Framework chart control (System.Windows.Forms.DataVisualization), whose
// Mono build throws NotImplementedException from Chart. It has just the members the menu's sales
// graph uses: chart areas, legends and series bound from a DataSet with DataBind, drawn as plain
// columns, and the tooltip event.
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Imitates the charting control for column charts: DataBind fills each series' points from the
    /// first table, OnPaint fills one rectangle per point, and OnMouseMove hit-tests those same
    /// rectangles to raise GetToolTipText with the point under the mouse.
    /// </summary>
    public enum SeriesChartType { Column }

    public enum ChartElementType { Nothing, DataPoint }

    public class Grid { public bool Enabled { get; set; } = true; }

    public class LabelStyle { public string Format { get; set; } = string.Empty; }

    public class Axis
    {
        public Grid MajorGrid { get; } = new Grid();
        public Grid MinorGrid { get; } = new Grid();
        public LabelStyle LabelStyle { get; } = new LabelStyle();
    }

    public class ChartArea
    {
        public ChartArea() { }
        public ChartArea(string name) { Name = name; }
        public string Name { get; set; } = string.Empty;
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class Legend
    {
        public Legend() { }
        public Legend(string name) { Name = name; }
        public string Name { get; set; } = string.Empty;
    }

    public class DataPoint
    {
        public object XValue { get; set; }
        public double[] YValues { get; set; } = new double[1];
    }

    public class DataPointCollection : List<DataPoint>
    {
        public void AddXY(object x, double y) { Add(new DataPoint { XValue = x, YValues = new[] { y } }); }
    }

    public class Series
    {
        private readonly Dictionary<string, string> m_Custom = new Dictionary<string, string>();
        public Series() { }
        public Series(string name) { Name = name; }
        public string Name { get; set; } = string.Empty;
        public string ChartArea { get; set; } = string.Empty;
        public string Legend { get; set; } = string.Empty;
        public Color Color { get; set; } = Color.Empty;
        public SeriesChartType ChartType { get; set; }
        public string XValueMember { get; set; } = string.Empty;
        public string YValueMembers { get; set; } = string.Empty;
        public DataPointCollection Points { get; } = new DataPointCollection();
        /// <summary>
        /// The value is only stored and never read when drawing, while the library applies custom
        /// properties such as column widths when it renders.
        /// </summary>
        public void SetCustomProperty(string name, string value) { m_Custom[name] = value; }
    }

    public class ChartAreaCollection : List<ChartArea> { }

    public class LegendCollection : List<Legend> { }

    public class SeriesCollection : List<Series>
    {
        /// <summary>
        /// A name not in the collection gives null here, unlike the library, whose indexer throws
        /// an ArgumentException.
        /// </summary>
        public Series this[string name] { get { return Find(s => s.Name == name); } }
        public Series Add(string name) { Series s = new Series(name); Add(s); return s; }
    }

    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; set; }
        public int PointIndex { get; set; }
        public Series Series { get; set; }
    }

    public class ToolTipEventArgs : EventArgs
    {
        public ToolTipEventArgs(HitTestResult result) { HitTestResult = result; }
        public HitTestResult HitTestResult { get; }
        public string Text { get; set; } = string.Empty;
    }

    public class Chart : Control, ISupportInitialize
    {
        private readonly ToolTip m_ToolTip = new ToolTip();

        public Chart() { DoubleBuffered = true; BackColor = Color.White; }

        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public LegendCollection Legends { get; } = new LegendCollection();
        public SeriesCollection Series { get; } = new SeriesCollection();
        public object DataSource { get; set; }

        public event EventHandler<ToolTipEventArgs> GetToolTipText;

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>DataSourceの先頭の表から各系列の点を作る（X:XValueMember、Y:YValueMembers）</summary>
        public void DataBind()
        {
            DataTable table = (DataSource as DataSet)?.Tables.Count > 0 ? ((DataSet)DataSource).Tables[0] : DataSource as DataTable;
            foreach (Series s in Series)
            {
                s.Points.Clear();
                if (table == null || !table.Columns.Contains(s.YValueMembers)) continue;
                foreach (DataRow row in table.Rows)
                {
                    object x = table.Columns.Contains(s.XValueMember) ? row[s.XValueMember] : null;
                    s.Points.AddXY(x, row.IsNull(s.YValueMembers) ? 0 : Convert.ToDouble(row[s.YValueMembers]));
                }
            }
            Invalidate();
        }

        /// <summary>点の位置（系列ごとに並べた縦棒）</summary>
        private IEnumerable<KeyValuePair<Rectangle, HitTestResult>> Columns()
        {
            int count = 0;
            double max = 1;
            foreach (Series s in Series)
            {
                count = Math.Max(count, s.Points.Count);
                foreach (DataPoint p in s.Points) max = Math.Max(max, p.YValues[0]);
            }
            if (count == 0 || Series.Count == 0) yield break;
            int groupWidth = Math.Max(1, (Width - 20) / count);
            int barWidth = Math.Max(1, groupWidth / (Series.Count + 1));
            for (int si = 0; si < Series.Count; si++)
            {
                for (int pi = 0; pi < Series[si].Points.Count; pi++)
                {
                    int h = (int)((Height - 20) * Math.Max(0, Series[si].Points[pi].YValues[0]) / max);
                    Rectangle r = new Rectangle(10 + pi * groupWidth + si * barWidth, Height - 10 - h, barWidth, h);
                    yield return new KeyValuePair<Rectangle, HitTestResult>(r, new HitTestResult { ChartElementType = ChartElementType.DataPoint, PointIndex = pi, Series = Series[si] });
                }
            }
        }

        /// <summary>
        /// Only the bars are drawn here; chart areas, axes, grids, label formats and legends change
        /// nothing, unlike the library, which draws them.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (KeyValuePair<Rectangle, HitTestResult> c in Columns())
            {
                Color color = c.Value.Series.Color.IsEmpty ? Color.SteelBlue : c.Value.Series.Color;
                using (SolidBrush brush = new SolidBrush(color)) e.Graphics.FillRectangle(brush, c.Key);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            HitTestResult hit = new HitTestResult { ChartElementType = ChartElementType.Nothing };
            foreach (KeyValuePair<Rectangle, HitTestResult> c in Columns())
            {
                if (c.Key.Contains(e.Location)) hit = c.Value;
            }
            ToolTipEventArgs args = new ToolTipEventArgs(hit);
            GetToolTipText?.Invoke(this, args);
            if (m_ToolTip.GetToolTip(this) != args.Text) m_ToolTip.SetToolTip(this, args.Text);
        }
    }
}
