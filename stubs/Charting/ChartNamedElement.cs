using System.ComponentModel;
namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Chart Named Element is a Chart Element that has a Name different then the Class name(ChartArea).
    /// Inherits from Chart Element.
    /// </summary>
    public abstract class ChartNamedElement : ChartElement
    {
        #region Fields
        // The name of the chart named element
        private string _name = string.Empty;

        #endregion

        #region Properties
        /// <summary>
        /// Name of the Chart Named Element (Chart Area Name, Legend Name, etc.)
        /// </summary>
        [
        DefaultValue("")
        ]
        virtual public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (_name != value)
                {
                    // Check uniqueness of the name if chart object
                    // belongs to an ObjectWithName colleciton otherwise
                    // just assign the name.
                    if (this.Parent is INameController)
                    {
                        INameController nameController = this.Parent as INameController;

                        if (!nameController.IsUniqueName(value))
                        {
                            throw (new ArgumentException(SR.ExceptionNameAlreadyExistsInCollection(value, nameController.GetType().Name)));
                        }

                        // Raise OnNameReferenceChanging event
                        NameReferenceChangedEventArgs eventArgs = new NameReferenceChangedEventArgs(this, _name, value);
                        nameController.OnNameReferenceChanging(eventArgs);

                        // Change name of the object
                        _name = value;

                        // Raise OnNameReferenceChanged event
                        nameController.OnNameReferenceChanged(eventArgs);
                    }
                    else
                    {
                        _name = value;
                    }

                    this.Invalidate();
                }
            }


        }
        #endregion // Properties

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        protected ChartNamedElement()
        {

        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">Chart area name.</param>
        protected ChartNamedElement(string name)
        {
            _name = name;
        }

        internal ChartNamedElement(IChartElement parent, string name)
            : base(parent)
        {
            _name = name;
        }

        #endregion //Constructors

        #region Helper methods

        /// <summary>
        /// Converts this to the fully qualified name.
        /// </summary>
        /// <returns>This converted to a fully qualified name.</returns>
        override internal string ToStringInternal()
        {
            string str = this.GetType().Name;

            if (!string.IsNullOrEmpty(_name))
            {
                return str + '-' + _name;
            }

            return str;
        }

        #endregion // Helper methods
    }

}
