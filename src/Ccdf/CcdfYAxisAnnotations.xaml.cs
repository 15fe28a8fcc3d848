/*
 * A WPF control that gives a top grid row a fixed star weight and shows or hides seven percent
 * labels through its Graticule dependency property. Setting Graticule fires a change callback,
 * which passes the new value to UpdateAnnotation.
 */
using System.Windows;
using System.Windows.Controls;

namespace Xsa.Presentation.Ccdf
{
    public partial class CcdfYAxisAnnotations : UserControl
    {
        #region ctor
        public CcdfYAxisAnnotations()
        {
            InitializeComponent();

            // Works out to a star weight of about 1.18 for the top row.
            var diffVal = 1.18 - 1;
            _topRow.Height = new GridLength(1 + diffVal, GridUnitType.Star);

        }
        #endregion Ctor

        #region Public Properties

        public static readonly DependencyProperty GraticuleProperty =
            DependencyProperty.Register("Graticule", typeof(bool), typeof(CcdfYAxisAnnotations),
                new PropertyMetadata(true, GraticuleChanged));

        /// <summary>
        /// WPF calls this only when the value actually changes, so the labels start in their XAML
        /// state until Graticule is first set to false.
        /// </summary>
        private static void GraticuleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var annotations = d as CcdfYAxisAnnotations;
            if (annotations != null)
            {
                bool visibility = (bool)e.NewValue;
                annotations.UpdateAnnotation(visibility);
            }
        }

        public bool Graticule
        {
            get { return (bool)GetValue(GraticuleProperty); }
            set { SetValue(GraticuleProperty, value); }
        }
        #endregion Public Properties

        private void UpdateAnnotation(bool visibility)
        {
            Visibility v = Visibility.Visible;
            if (!visibility)
            {
                // Hidden keeps each label's layout space, so the rows don't shift when the labels
                // are hidden.
                v = Visibility.Hidden;
            }
            Percent100.Visibility = v;
            Percent10.Visibility = v;
            Percent1.Visibility = v;
            Percent0_1.Visibility = v;
            Percent0_01.Visibility = v;
            Percent0_001.Visibility = v;
            Percent0_0001.Visibility = v;
        }
    }
}
