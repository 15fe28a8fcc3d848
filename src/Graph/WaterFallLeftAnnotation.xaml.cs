/*
 * Code-behind for a WPF control with two bindable IViewValue properties, one for a top annotation
 * and one for a bottom annotation; both are dependency properties that default to null, so they
 * can be bound or set in code.
 */
using System.Windows;
using System.Windows.Controls;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Agilent.SA.Graph.DrawEngine.Wpf;

namespace Xsa.Presentation.Graph
{
    /// <summary>
    /// Interaction logic for WaterFallLeftAnnotation.xaml
    /// </summary>
    public partial class WaterfallLeftAnnotation : UserControl
    {
        /// <summary>
        /// Registered with the WPF property system so TopAnnotation can take bindings; the CLR
        /// property below only forwards to GetValue and SetValue.
        /// </summary>
        public static readonly DependencyProperty TopAnnotationProperty = DependencyProperty.Register("TopAnnotation", typeof(IViewValue), typeof(WaterfallLeftAnnotation), new PropertyMetadata(null));
        public static readonly DependencyProperty BottomAnnotationProperty = DependencyProperty.Register("BottomAnnotation", typeof(IViewValue), typeof(WaterfallLeftAnnotation), new PropertyMetadata(null));

        public WaterfallLeftAnnotation()
        {
            InitializeComponent();
        }

        public IViewValue TopAnnotation
        {
            get
            {
                return (IViewValue)GetValue(TopAnnotationProperty);
            }
            set
            {
                SetValue(TopAnnotationProperty, value);
            }
        }

        public IViewValue BottomAnnotation
        {
            get
            {
                return (IViewValue)GetValue(BottomAnnotationProperty);
            }
            set
            {
                SetValue(BottomAnnotationProperty, value);
            }
        }
    }
}
