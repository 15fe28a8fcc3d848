/*
 * Holds the observable state of one labelled setup block, the string keys that name each block,
 * and a converter from a block's visibility flag to a WPF Visibility. DutSetupBlock raises
 * PropertyChanged only when Label or IsVisible really changes, so bindings are not refreshed for
 * values that are set again unchanged. The converter maps false to Hidden rather than Collapsed,
 * so a hidden block keeps its space in the layout.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;

namespace Xsa.Presentation.NoiseFigure
{
    public class DutSetupBlock : INotifyPropertyChanged
    {
        private string _label;
        public string Label
        {
            get { return _label; }
            set
            {
                // String.Equals accepts null on either side, so assigning null to a label that is
                // already null raises nothing.
                if (!String.Equals(_label, value))
                {
                    _label = value;
                    OnPropertyChanged();
                }
            }
        }

        private bool _isVisible;
        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                if (_isVisible != value)
                {
                    _isVisible = value;
                    OnPropertyChanged();
                }
            }
        }

        public DutSetupBlock(string label)
        {
            Label = label;
            // Both assignments go through the setters, but no handler can be attached yet inside
            // the constructor, so no event is raised here.
            IsVisible = true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the name of the calling property, so the setters need not pass
        /// it.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Shared string keys for the setup blocks, including the two LO entries; code elsewhere
    /// compares against these instead of repeating the literals.
    /// </summary>
    public class BlockNames
    {
        public static string DUT = "DUT";
        public static string NoiseSource = "NoiseSource";
        public static string LossBeforeDut = "LossBeforeDut";
        public static string LossAfterDut = "LossAfterDut";
        public static string SystemDownconv = "SystemDownconv";
        public static string UsbPreamp = "UsbPreamp";
        public static string Analyzer = "Analyzer";

        public static string DutLO = "DutLO";
        public static string SysDownconvLO = "SysDownconvLO";
    }

    public class NfigBlockBoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a bool: null or any other type throws on the cast.
            return (bool)value ? Visibility.Visible : Visibility.Hidden;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only Visible maps back to true; Hidden and Collapsed both give false.
            return (Visibility)value == Visibility.Visible;
        }
    }
}
