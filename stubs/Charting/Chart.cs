// Small stand-in for the chart library (System.Windows.Forms.DataVisualization.Charting),
// written because Mono's implementation throws NotImplementedException. It holds only the
// members the program uses. This file: the chart control, which draws the box of each chart
// area, each enabled series as a line, and the series names as a legend; nothing more.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize, IChartElement
    {
        /// <summary>
        /// A series with no Color takes one of these four by its index in Series, cycling after
        /// four. The library's default palette is BrightPastel instead.
        /// </summary>
        private static readonly Color[] Palette = { Color.Blue, Color.Green, Color.Red, Color.Orange };

        public Chart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            ChartAreas = new ChartAreaCollection(this);
            Legends = new LegendCollection(this);
            Series = new SeriesCollection(this);
        }

        public ChartAreaCollection ChartAreas { get; private set; }
        public LegendCollection Legends { get; private set; }
        public SeriesCollection Series { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Only each area's background, border and series lines are drawn. There are no axis
            // lines, labels, tick marks, gridlines or titles, all of which the library draws by
            // default.
            base.OnPaint(e);
            Graphics g = e.Graphics;
            DrawLegend(g);
            foreach (ChartArea area in ChartAreas)
            {
                Rectangle box = area.Position.ToRectangle(ClientSize, new RectangleF(3, 3, 94, 85));
                if (box.Width < 2 || box.Height < 2)
                {
                    continue;
                }
                using (Brush back = new SolidBrush(area.BackColor))
                {
                    g.FillRectangle(back, box);
                }
                List<Series> shown = SeriesOf(area);
                int count = 0;
                foreach (Series s in shown)
                {
                    count = Math.Max(count, s.Points.Count);
                }
                double xLo, xHi;
                XView(area.AxisX, count, out xLo, out xHi);
                int first = Math.Max(0, (int)Math.Floor(xLo) - 1);
                int last = Math.Min(count - 1, (int)Math.Ceiling(xHi) - 1);
                g.SetClip(box);
                foreach (Series s in shown)
                {
                    bool y2 = s.YAxisType == AxisType.Secondary;
                    double yLo, yHi;
                    YView(y2 ? area.AxisY2 : area.AxisY, y2, shown, first, last, out yLo, out yHi);
                    using (Pen pen = new Pen(ColorOf(s), Math.Max(1, s.BorderWidth)))
                    {
                        DrawLine(g, pen, s, box, first, last, xLo, xHi, yLo, yHi);
                    }
                }
                g.ResetClip();
                g.DrawRectangle(Pens.Black, box);
            }
        }

        private List<Series> SeriesOf(ChartArea area)
        {
            List<Series> list = new List<Series>();
            foreach (Series s in Series)
            {
                bool here = s.ChartArea == area.Name
                    || (ChartAreas.IndexOf(s.ChartArea) < 0 && area == ChartAreas[0]);
                if (s.Enabled && here)
                {
                    list.Add(s);
                }
            }
            return list;
        }

        private Color ColorOf(Series s)
        {
            return s.Color.IsEmpty ? Palette[Series.IndexOf(s) % Palette.Length] : s.Color;
        }

        // The X range shown: the scale view, else the axis Minimum/Maximum, else all points.
        private static void XView(Axis axis, int count, out double lo, out double hi)
        {
            lo = axis.Minimum;
            hi = axis.Maximum;
            if (!double.IsNaN(axis.ScaleView.Size))
            {
                if (!double.IsNaN(axis.ScaleView.Position))
                {
                    lo = axis.ScaleView.Position;
                }
                else if (double.IsNaN(lo))
                {
                    lo = 1;
                }
                hi = lo + axis.ScaleView.Size;
            }
            if (double.IsNaN(lo))
            {
                lo = 1;
            }
            if (double.IsNaN(hi) || hi <= lo)
            {
                hi = Math.Max(count, lo + 1);
            }
        }

        // The Y range of an axis: its Minimum/Maximum, where NaN from the shown points.
        private static void YView(Axis axis, bool y2, List<Series> shown, int first, int last,
            out double lo, out double hi)
        {
            double min = double.MaxValue, max = double.MinValue;
            foreach (Series s in shown)
            {
                if ((s.YAxisType == AxisType.Secondary) != y2)
                {
                    continue;
                }
                for (int i = first; i <= last && i < s.Points.Count; i++)
                {
                    if (!s.Points[i].IsEmpty)
                    {
                        min = Math.Min(min, s.Points[i].YValues[0]);
                        max = Math.Max(max, s.Points[i].YValues[0]);
                    }
                }
            }
            if (min > max)
            {
                min = 0;
                max = 1;
            }
            // The range runs exactly from the lowest to the highest shown value. The library by
            // default starts a Y axis at zero and rounds its ends to label intervals.
            lo = double.IsNaN(axis.Minimum) ? min : axis.Minimum;
            hi = double.IsNaN(axis.Maximum) ? max : axis.Maximum;
            if (hi <= lo)
            {
                lo -= 1;
                hi = lo + 2;
            }
        }

        // A polyline through the points first..last (thinned to about two a pixel); an empty point breaks it.
        private static void DrawLine(Graphics g, Pen pen, Series s, Rectangle box, int first, int last,
            double xLo, double xHi, double yLo, double yHi)
        {
            List<PointF> run = new List<PointF>();
            int step = Math.Max(1, (last - first) / Math.Max(1, 2 * box.Width));
            for (int i = first; i <= last + step; i += step)
            {
                if (i <= last && i < s.Points.Count && !s.Points[i].IsEmpty)
                {
                    double x = box.Left + (i + 1 - xLo) / (xHi - xLo) * box.Width;
                    double y = box.Bottom - (s.Points[i].YValues[0] - yLo) / (yHi - yLo) * box.Height;
                    y = Math.Max(box.Top - 10000, Math.Min(box.Bottom + 10000, y));
                    run.Add(new PointF((float)x, (float)y));
                    continue;
                }
                if (run.Count > 1)
                {
                    g.DrawLines(pen, run.ToArray());
                }
                run.Clear();
            }
        }

        // One row: a short line in the colour of each enabled series and its name.
        private void DrawLegend(Graphics g)
        {
            // With no Legend in Legends, the series names are still drawn along the bottom. The
            // library draws no legend in that case, and it docks a default legend at the right
            // rather than in a row at the bottom.
            Legend legend = Legends.Count > 0 ? Legends[0] : null;
            Rectangle box = legend == null ? new Rectangle(0, ClientSize.Height - 20, ClientSize.Width, 20)
                : legend.Position.ToRectangle(ClientSize, new RectangleF(0, 90, 100, 8));
            if (legend != null && !legend.BackColor.IsEmpty)
            {
                using (Brush back = new SolidBrush(legend.BackColor))
                {
                    g.FillRectangle(back, box);
                }
            }
            float x = box.Left + 10;
            float y = box.Top + box.Height / 2f;
            foreach (Series s in Series)
            {
                if (!s.Enabled)
                {
                    continue;
                }
                using (Pen pen = new Pen(ColorOf(s), 2))
                {
                    g.DrawLine(pen, x, y, x + 20, y);
                }
                SizeF size = g.MeasureString(s.Name, Font);
                using (Brush text = new SolidBrush(ForeColor))
                {
                    g.DrawString(s.Name, Font, text, x + 24, y - size.Height / 2);
                }
                x += 24 + size.Width + 16;
            }
        }
    }
}
