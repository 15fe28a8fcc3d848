/*
 * Draws carrier annotations onto a graph by reading a CarrierAnnotationsInfo bound from a data
 * context. SetDataContext binds the dependency property to the source property named by
 * CarrierAnnotationsInfoPropertyName. Each Draw call turns every drawn carrier's frequency span
 * into a pixel rectangle and hands it, with the axis limits, to the helper.
 */
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Drawing;
using System.Windows.Shapes;
using Agilent.SA.Graph.DrawEngine.Wpf;

namespace Xsa.Presentation.Graph
{
    public class CarrierAnnotationsRenderCallback : DependencyObject, IRenderCallback
    {
        public static readonly DependencyProperty CarrierAnnotationsInfoProperty = DependencyProperty.Register("CarrierAnnotationsInfo",
            typeof(CarrierAnnotationsInfo), typeof(CarrierAnnotationsRenderCallback), new PropertyMetadata(null));

        public CarrierAnnotationsRenderCallback()
        {

        }

        public CarrierAnnotationsInfo CarrierAnnotationsInfo
        {
            get { return (CarrierAnnotationsInfo)GetValue(CarrierAnnotationsInfoProperty); }
            set { SetValue(CarrierAnnotationsInfoProperty, value); }
        }   
        public string CarrierAnnotationsInfoPropertyName { get; set; }

        /// <summary>
        /// Set CarrierAnnotationsInfoPropertyName first, since the binding path is taken from it;
        /// each call replaces the previous binding.
        /// </summary>
        public void SetDataContext(object value)
        {
            var myBinding = new Binding(CarrierAnnotationsInfoPropertyName);
            myBinding.Source = value;
            BindingOperations.SetBinding(this, CarrierAnnotationsInfoProperty, myBinding);
        }

        public void Draw(Graphics g, DrawEngineAdapter drawEngineAdapter)
        {
            var ai = CarrierAnnotationsInfo;
            if (ai == null || ai.Enabled == false)
            {
                return;
            }

            if (ai.Visible == false)
            {
                return;
            }

            // Loops over Count, not TotalCount, so only the entries a caller has enabled through
            // Count are drawn.
            int cnt = ai.Count;
            for (int index = 0; index < cnt; index++)
            {
                var fhigh = ai.GetMaximumFrequency(index);
                var flow = ai.GetMinimumFrequency(index);

                var xMax = drawEngineAdapter.GraphProperties.XAxisMax;
                var xMin = drawEngineAdapter.GraphProperties.XAxisMin;

                // Rectangle spans the carrier's frequency range horizontally and the full Y axis
                // range vertically, in pixels.
                System.Drawing.Rectangle area = CarrierAnnotationsRenderCallbackHelper.GetArea(
                                    drawEngineAdapter.XTransform(flow),
                                    drawEngineAdapter.XTransform(fhigh),
                                    drawEngineAdapter.YTransform(drawEngineAdapter.GraphProperties.YAxisMax),
                                    drawEngineAdapter.YTransform(drawEngineAdapter.GraphProperties.YAxisMin));


                CarrierAnnotationsRenderCallbackHelper.DrawAnnotation(g, fhigh, flow, xMax, xMin, area, ai, index);
            }
        }
    }

}
