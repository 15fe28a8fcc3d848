/*
 * Render callback that takes a SignalListAnnotationsInfo through a binding and delegates all
 * drawing to that object's Draw method.
 */
using Agilent.SA.Graph.DrawEngine.Wpf;
namespace Xsa.Presentation.Graph
{
    using System.Drawing;
    using System.Windows;
    using System.Windows.Data;

    using Agilent.SA.Graph;

    public class SignalListAnnotationsRenderCallback : DependencyObject, IRenderCallback
    {
        public SignalListAnnotationsRenderCallback()
        {
        }

        public static readonly DependencyProperty SignalListAnnotationsInfoProperty = DependencyProperty.Register(
            "SignalListAnnotationsInfo",
            typeof(SignalListAnnotationsInfo),
            typeof(SignalListAnnotationsRenderCallback),
            new PropertyMetadata(null));

        public SignalListAnnotationsInfo SignalListAnnotationsInfo
        {
            get
            {
                return (SignalListAnnotationsInfo)GetValue(SignalListAnnotationsInfoProperty);
            }
            set
            {
                SetValue(SignalListAnnotationsInfoProperty, value);
            }
        }

        public string SignalListAnnotationsInfoPropertyName { get; set; }

        public void SetDataContext(object value)
        {
            // The path comes from SignalListAnnotationsInfoPropertyName, which must be set before
            // this call. value is the binding source.
            var binding = new Binding(SignalListAnnotationsInfoPropertyName);
            binding.Source = value;
            BindingOperations.SetBinding(this, SignalListAnnotationsInfoProperty, binding);
        }

        public void Draw(Graphics g, DrawEngineAdapter drawEngineAdapter)
        {
            // Draws through the bound info directly, so the binding must have produced a non-null
            // value before the first draw.
            this.SignalListAnnotationsInfo.Draw(g, drawEngineAdapter);
        }
    }
}
