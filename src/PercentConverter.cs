using Keysight.XFramework.Common;

namespace Xsa.Presentation
{
    /// <summary>
    /// Value converter used to convert from a value to an output
    /// percent string and back. Also supports custom sig figs.
    /// </summary>
    public class PercentConverter : SingleUnitConverter
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the PercentConverter class.
        /// </summary>
        /// <param name="significantFigure">The sig figs to use.</param>
        public PercentConverter(string significantFigure = "{0:f2}")
            : base("%", significantFigure)
        {
        }

        #endregion Constructors
    }
}
