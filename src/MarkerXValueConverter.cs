using Agilent.SA.Application.ResourceCatalog;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;

namespace Xsa.Presentation
{
    /// <summary>
    /// Marker x value converter.
    /// </summary>
    public class MarkerXValueConverter : ValueConverter
    {
        private IDoubleParameterArray _markerX;
        private IIntParameter _selectedMarker;

        public MarkerXValueConverter(IDoubleParameterArray markerX, IIntParameter selectedMarker)
        {
            _markerX = markerX;
            _selectedMarker = selectedMarker;
        }

        #region Overrides

        /// <summary>
        /// Convert input value to a string.
        /// </summary>
        /// <param name="value">Input value.</param>
        /// <param name="culture">The converter culture.</param>
        /// <param name="parameter">Converter parameter.</param>
        /// <returns>String converted from input.</returns>
        public string ConvertToString(object value, ValueConverterCulture culture = ValueConverterCulture.ScpiCulture, [OpenListParameter]object parameter = null)
        {
            // The selected marker is 1-based, so selection 1 reads element 0 of the X array; the
            // input value is ignored and the selected marker's X is always shown, at 15 digits of
            // precision.
            return MarkerUIDependencyUtilities.ConvertMarkerXToString(_markerX[_selectedMarker.Value - 1], new Precision(15));
        }

        /// <summary>
        /// Convert input string to output of type.
        /// </summary>
        /// <param name="value">Input value.</param>
        /// <param name="type">Object type.</param>
        /// <param name="culture">The converter culture.</param>
        /// <param name="parameter">Converter parameter.</param>
        /// <returns>Object of type <paramref name="type"/> converted from <paramref name="value"/>.</returns>
        public object ConvertFromString(string value, System.Type type, ValueConverterCulture culture = ValueConverterCulture.ScpiCulture, [OpenListParameter]object parameter = null)
        {
            // Parsing uses the selected marker's X element, again at index selection minus one, as
            // context for the entered string.
            return MarkerUIDependencyUtilities.ConvertMarkerXFromString(value, _markerX[_selectedMarker.Value - 1]);
        }

        #endregion
    }
}
