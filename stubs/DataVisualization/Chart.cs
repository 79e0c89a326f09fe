// Replacement for System.Windows.Forms.DataVisualization.Charting, whose Mono assembly is an empty
// shell. It keeps only the members that BRARANIX.History calls and draws each series as columns
// through ZedGraph.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using ZedGraph;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Column }

    public enum GradientStyle { None, LeftRight }

    public enum ChartDashStyle { Solid }

    public enum ChartColorPalette { None }

    public class ChartArea
    {
        public string Name { get; set; }
    }

    public class Legend
    {
        public string Name { get; set; }
    }

    public class DataPoint
    {
        public string AxisLabel { get; set; }
        public double YValue { get; set; }
    }

    public class DataPointCollection : List<DataPoint>
    {
        /// <summary>
        /// Unlike the library's AddXY, which returns the new point's index, this one returns
        /// nothing.
        /// </summary>
        public void AddXY(object xValue, double yValue)
        {
            Add(new DataPoint { AxisLabel = Convert.ToString(xValue), YValue = yValue });
        }
    }

    public class Series
    {
        public Series()
        {
        }

        public Series(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public SeriesChartType ChartType { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class ChartAreaCollection : List<ChartArea>
    {
        public ChartArea Add(string name)
        {
            var area = new ChartArea { Name = name };
            Add(area);
            return area;
        }
    }

    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public List<Legend> Legends { get; } = new List<Legend>();
        public List<Series> Series { get; } = new List<Series>();
        public ChartColorPalette Palette { get; set; }
        public Color[] PaletteCustomColors { get; set; } = new Color[0];
        public GradientStyle BackGradientStyle { get; set; }
        public Color BorderlineColor { get; set; }
        public ChartDashStyle BorderlineDashStyle { get; set; }
        public int BorderlineWidth { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Each series becomes one bar item over a text axis of every x label in the order first
        /// seen; a series that lacks a label leaves a gap there.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Palette, BackGradientStyle, BorderlineDashStyle and each series' ChartType are
            // ignored in this stub, while the library's Chart applies them.
            var pane = new GraphPane(ClientRectangle, "", "", "");
            pane.Border = new Border(BorderlineColor, BorderlineWidth);
            pane.Legend.IsVisible = Legends.Count > 0;
            string[] labels = Series.SelectMany(s => s.Points).Select(p => p.AxisLabel).Distinct().ToArray();
            pane.XAxis.Type = AxisType.Text;
            pane.XAxis.Scale.TextLabels = labels;
            for (int i = 0; i < Series.Count; i++)
            {
                var points = new PointPairList();
                foreach (string label in labels)
                {
                    DataPoint point = Series[i].Points.FirstOrDefault(p => p.AxisLabel == label);
                    points.Add(0, point != null ? point.YValue : PointPair.Missing);
                }
                Color color = PaletteCustomColors.Length > 0 ? PaletteCustomColors[i % PaletteCustomColors.Length] : Color.Empty;
                pane.AddBar(Series[i].Name, points, color.IsEmpty ? Color.SteelBlue : color);
            }
            pane.AxisChange(e.Graphics);
            pane.Draw(e.Graphics);
        }
    }
}
