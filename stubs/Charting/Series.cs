// Small stand-in for the chart library (System.Windows.Forms.DataVisualization.Charting),
// written because Mono's implementation throws NotImplementedException. It holds only the
// members the program uses. This file: a series and its data points.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        FastLine = 6
    }

    public enum AxisType
    {
        Primary,
        Secondary
    }

    public class Series : ChartNamedElement
    {
        private bool _enabled = true;

        public Series()
        {
            Points = new DataPointCollection(this);
        }

        public int BorderWidth { get; set; } = 1;
        public string ChartArea { get; set; } = "";
        public SeriesChartType ChartType { get; set; } = SeriesChartType.FastLine;
        public Color Color { get; set; } = Color.Empty;
        public string Legend { get; set; } = "";
        public AxisType YAxisType { get; set; } = AxisType.Primary;
        public DataPointCollection Points { get; private set; }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; Invalidate(); }
        }
    }

    public class DataPoint
    {
        public double[] YValues { get; set; } = new double[] { double.NaN };

        // A point whose Y value is NaN is empty: not drawn.
        public bool IsEmpty
        {
            get { return YValues.Length == 0 || double.IsNaN(YValues[0]); }
        }
    }

    // X values are not kept: a point's X is its index + 1, as the chart indexes
    // points whose X values are strings.
    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series _series;

        internal DataPointCollection(Series series)
        {
            _series = series;
        }

        public int AddXY(object xValue, params object[] yValue)
        {
            DataPoint point = new DataPoint();
            if (yValue != null && yValue.Length > 0)
            {
                point.YValues = new double[yValue.Length];
                for (int i = 0; i < yValue.Length; i++)
                {
                    point.YValues[i] = yValue[i] == null || yValue[i] is DBNull ? double.NaN : Convert.ToDouble(yValue[i]);
                }
            }
            Add(point);
            return Count - 1;
        }

        // The point with the largest "Y" (or "Y2", ...) value from startIndex on; null if none.
        public DataPoint FindMaxByValue(string valueName = "Y", int startIndex = 0)
        {
            return Find(valueName, startIndex, 1);
        }

        public DataPoint FindMinByValue(string valueName = "Y", int startIndex = 0)
        {
            return Find(valueName, startIndex, -1);
        }

        private DataPoint Find(string valueName, int startIndex, int sign)
        {
            if (string.IsNullOrEmpty(valueName) || char.ToUpperInvariant(valueName[0]) != 'Y')
            {
                throw new ArgumentException("Only Y values can be searched.", "valueName");
            }
            int y = valueName.Length > 1 ? int.Parse(valueName.Substring(1)) - 1 : 0;
            DataPoint found = null;
            for (int i = Math.Max(startIndex, 0); i < Count; i++)
            {
                DataPoint p = this[i];
                if (p.IsEmpty || y >= p.YValues.Length || double.IsNaN(p.YValues[y]))
                {
                    continue;
                }
                if (found == null || sign * (p.YValues[y] - found.YValues[y]) > 0)
                {
                    found = p;
                }
            }
            return found;
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            _series.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            _series.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _series.Invalidate();
        }
    }
}
