/*
 * User control whose bool Graticule dependency property drives the visibility of eighteen named
 * elements: nine labels and their nine matching superscripts. A change to the property reaches the
 * static GraticuleChanged callback. The callback casts the sender and calls UpdateAnnotation with
 * the new value, which sets all eighteen elements to Visible or Hidden together.
 */
using System.Windows;
using System.Windows.Controls;

namespace Xsa.Presentation.Emi.Apd
{
    /// <summary>
    /// Interaction logic for ApdYAxisAnnotations.xaml
    /// </summary>
    public partial class ApdYAxisAnnotations : UserControl
    {
        /// <summary>
        /// The default is true. WPF invokes the change callback only when the value actually
        /// changes, so leaving the property unset never runs UpdateAnnotation, and the elements
        /// keep their XAML visibility.
        /// </summary>
        public static readonly DependencyProperty GraticuleProperty =
            DependencyProperty.Register("Graticule", typeof(bool),
            typeof(ApdYAxisAnnotations), new PropertyMetadata(true, GraticuleChanged));

        public ApdYAxisAnnotations()
        {
            InitializeComponent();
        }

        static void GraticuleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            // The as-cast guards against a sender of another type; such a sender is simply
            // ignored.
            ApdYAxisAnnotations yagraph = d as ApdYAxisAnnotations;
            if (yagraph != null)
            {
                bool graticule = (bool)e.NewValue;
                yagraph.UpdateAnnotation(graticule);
            }
        }

        public bool Graticule
        {
            get { return (bool)this.GetValue(GraticuleProperty); }
            set { this.SetValue(GraticuleProperty, value); }
        }

        private void UpdateAnnotation(bool visibility)
        {
            Visibility graticuleVisibility = System.Windows.Visibility.Visible;

            // Hidden, unlike Collapsed, keeps each element's layout space. Switching Graticule
            // from true to false therefore blanks all eighteen elements without shifting the
            // surrounding layout.
            if (visibility == false)
                graticuleVisibility = System.Windows.Visibility.Hidden;

            ZeroPowerOf10.Visibility = graticuleVisibility;
            NegOnePowerOf10.Visibility = graticuleVisibility;
            NegTwoPowerOf10.Visibility = graticuleVisibility;
            NegThreePowerOf10.Visibility = graticuleVisibility;
            NegFourPowerOf10.Visibility = graticuleVisibility;
            NegFivePowerOf10.Visibility = graticuleVisibility;
            NegSixPowerOf10.Visibility = graticuleVisibility;
            NegSevenPowerOf10.Visibility = graticuleVisibility;
            NegEightPowerOf10.Visibility = graticuleVisibility;

            ZeroPowerOf10Superscript.Visibility = graticuleVisibility;
            NegOnePowerOf10Superscript.Visibility = graticuleVisibility;
            NegTwoPowerOf10Superscript.Visibility = graticuleVisibility;
            NegThreePowerOf10Superscript.Visibility = graticuleVisibility;
            NegFourPowerOf10Superscript.Visibility = graticuleVisibility;
            NegFivePowerOf10Superscript.Visibility = graticuleVisibility;
            NegSixPowerOf10Superscript.Visibility = graticuleVisibility;
            NegSevenPowerOf10Superscript.Visibility = graticuleVisibility;
            NegEightPowerOf10Superscript.Visibility = graticuleVisibility;
        }
    }
}
