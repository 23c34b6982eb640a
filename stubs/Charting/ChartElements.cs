// Small stand-in for the chart library (System.Windows.Forms.DataVisualization.Charting),
// written because Mono's implementation throws NotImplementedException. It holds only the
// members the program uses. This file: the element base the library's ChartNamedElement
// (ChartNamedElement.cs) builds on, the named-element collections, and the small
// settings objects of a chart area, an axis and a legend.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    internal interface IChartElement
    {
        void Invalidate();
    }

    internal interface INameController
    {
        bool IsUniqueName(string name);
        void OnNameReferenceChanging(NameReferenceChangedEventArgs e);
        void OnNameReferenceChanged(NameReferenceChangedEventArgs e);
    }

    internal class NameReferenceChangedEventArgs : EventArgs
    {
        public NameReferenceChangedEventArgs(ChartNamedElement element, string oldName, string newName)
        {
            Element = element;
            OldName = oldName;
            NewName = newName;
        }

        public ChartNamedElement Element { get; private set; }
        public string OldName { get; private set; }
        public string NewName { get; private set; }
    }

    internal static class SR
    {
        public static string ExceptionNameAlreadyExistsInCollection(string name, string collection)
        {
            return "An element with the name '" + name + "' already exists in the '" + collection + "'.";
        }
    }

    public abstract class ChartElement : IChartElement
    {
        protected ChartElement()
        {
        }

        internal ChartElement(IChartElement parent)
        {
            Parent = parent;
        }

        internal IChartElement Parent { get; set; }

        internal void Invalidate()
        {
            if (Parent != null)
            {
                Parent.Invalidate();
            }
        }

        void IChartElement.Invalidate()
        {
            Invalidate();
        }

        internal virtual string ToStringInternal()
        {
            return GetType().Name;
        }

        public override string ToString()
        {
            return ToStringInternal();
        }
    }

    // Indexable by position and by name; the parent and name controller of its elements.
    public abstract class ChartNamedElementCollection<T> : Collection<T>, IChartElement, INameController
        where T : ChartNamedElement
    {
        private readonly IChartElement _parent;
        private readonly string _prefix;

        internal ChartNamedElementCollection(IChartElement parent, string prefix)
        {
            _parent = parent;
            _prefix = prefix;
        }

        public T this[string name]
        {
            get
            {
                int index = IndexOf(name);
                if (index < 0)
                {
                    throw new ArgumentException("No element named '" + name + "' in the '" + GetType().Name + "'.");
                }
                return this[index];
            }
        }

        public int IndexOf(string name)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Name == name)
                {
                    return i;
                }
            }
            return -1;
        }

        protected override void InsertItem(int index, T item)
        {
            if (string.IsNullOrEmpty(item.Name))
            {
                int n = Count + 1;
                while (IndexOf(_prefix + n) >= 0)
                {
                    n++;
                }
                item.Name = _prefix + n;
            }
            else if (IndexOf(item.Name) >= 0)
            {
                throw new ArgumentException(SR.ExceptionNameAlreadyExistsInCollection(item.Name, GetType().Name));
            }
            item.Parent = this;
            base.InsertItem(index, item);
            _parent.Invalidate();
        }

        void IChartElement.Invalidate()
        {
            _parent.Invalidate();
        }

        bool INameController.IsUniqueName(string name)
        {
            return IndexOf(name) < 0;
        }

        /// <summary>
        /// Empty in this stub, so renaming an element updates nothing that refers to it by name;
        /// the library passes the change to the chart, which updates those references (for example
        /// a series' ChartArea).
        /// </summary>
        void INameController.OnNameReferenceChanging(NameReferenceChangedEventArgs e)
        {
        }

        void INameController.OnNameReferenceChanged(NameReferenceChangedEventArgs e)
        {
        }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        internal ChartAreaCollection(IChartElement parent) : base(parent, "ChartArea")
        {
        }
    }

    public class LegendCollection : ChartNamedElementCollection<Legend>
    {
        internal LegendCollection(IChartElement parent) : base(parent, "Legend")
        {
        }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        internal SeriesCollection(IChartElement parent) : base(parent, "Series")
        {
        }
    }

    public class ChartArea : ChartNamedElement
    {
        public ChartArea()
        {
            AxisX = new Axis(this);
            AxisY = new Axis(this);
            AxisY2 = new Axis(this);
        }

        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public Axis AxisY2 { get; private set; }
        public Color BackColor { get; set; } = Color.White;
        public Cursor CursorX { get; } = new Cursor();
        public Cursor CursorY { get; } = new Cursor();
        public ElementPosition Position { get; } = new ElementPosition();
    }

    public class Legend : ChartNamedElement
    {
        public Color BackColor { get; set; } = Color.Empty;
        /// <summary>
        /// Defaults to Row in this stub; the library's default legend style is Table.
        /// </summary>
        public LegendStyle LegendStyle { get; set; } = LegendStyle.Row;
        public ElementPosition Position { get; } = new ElementPosition();
        public Font TitleFont { get; set; }
    }

    public enum LegendStyle
    {
        Row = 1
    }

    // Minimum and Maximum: NaN is automatic.
    public class Axis : ChartElement
    {
        private double _minimum = double.NaN;
        private double _maximum = double.NaN;

        internal Axis(IChartElement parent) : base(parent)
        {
            ScaleView = new AxisScaleView(this);
        }

        public double Minimum
        {
            get { return _minimum; }
            set { _minimum = value; Invalidate(); }
        }

        public double Maximum
        {
            get { return _maximum; }
            set { _maximum = value; Invalidate(); }
        }

        public double Interval { get; set; }
        public string Title { get; set; } = "";
        public bool IsLabelAutoFit { get; set; } = true;
        public TickMark MajorTickMark { get; } = new TickMark();
        public Grid MajorGrid { get; } = new Grid();
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public AxisScaleView ScaleView { get; private set; }
        public AxisScrollBar ScrollBar { get; } = new AxisScrollBar();
    }

    // The shown part of an axis: Position to Position + Size (NaN: the whole axis).
    public class AxisScaleView : ChartElement
    {
        private double _position = double.NaN;
        private double _size = double.NaN;

        internal AxisScaleView(IChartElement parent) : base(parent)
        {
        }

        public double Position
        {
            get { return _position; }
            set { _position = value; Invalidate(); }
        }

        public double Size
        {
            get { return _size; }
            set { _size = value; Invalidate(); }
        }

        public double MinSize { get; set; } = double.NaN;
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
        public Color LineColor { get; set; } = Color.Black;
    }

    public class TickMark : Grid
    {
    }

    public class LabelStyle
    {
        public Color ForeColor { get; set; } = Color.Black;
    }

    public class AxisScrollBar
    {
        public Color BackColor { get; set; } = Color.White;
        public Color ButtonColor { get; set; } = Color.LightGray;
        public Color LineColor { get; set; } = Color.Black;
    }

    public class Cursor
    {
        public double Interval { get; set; } = 1;
        public bool IsUserEnabled { get; set; }
        public bool IsUserSelectionEnabled { get; set; }
    }

    // In percent of the chart; Auto: placed by the chart.
    public class ElementPosition
    {
        public bool Auto { get; set; } = true;
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }

        internal Rectangle ToRectangle(Size size, RectangleF auto)
        {
            RectangleF p = Auto ? auto : new RectangleF(X, Y, Width, Height);
            return Rectangle.Round(new RectangleF(p.X * size.Width / 100f, p.Y * size.Height / 100f,
                p.Width * size.Width / 100f, p.Height * size.Height / 100f));
        }
    }
}
