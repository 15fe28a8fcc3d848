namespace Xsa.Presentation.Graph
{
    using System.Windows.Controls;

    /// <summary>
    /// The color bar column
    /// </summary>
    /// <include file="..\..\..\MeasPresentation_doc\MeasPresentationCommon.xml" path="
    /// MeasPresentationCommon_doc/Members[@name='ColorBarColumn']/ClassSummary/*" />
    public partial class ColorBarColumn : UserControl
    {
        /// <summary>
        /// Color bar graph class
        /// </summary>
        protected ColorBarGraph _colorBar;

        /// <summary>
        /// Exposes the color bar graph held by this column. It stays null until _colorBar is
        /// assigned.
        /// </summary>
        public ColorBarGraph ColorBar
        {
            get { return this._colorBar; }
        }

        /// <summary>
        /// Initializes a new instance of the ColorBarColumn class.
        /// Constructor
        /// </summary>
        public ColorBarColumn()
        {
            // Builds the grid, the Image and the AdjustAction button. ColorBarGraph sizes itself
            // from the grid and draws into the Image.
            this.InitializeComponent();
        }
    }
}
