using Agilent.SA.Graph;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Data;
using Agilent.SA.Graph.DrawEngine.Wpf;

namespace Xsa.Presentation.Graph
{
    /// <summary>
    /// Specifies the properties that a bar will need to have in order
    /// for the Renderables to change the look of the Bar.
    /// </summary>
    public class BarGraphInfo
    {
        /// <summary>
        /// Power level to be displayed for the bar
        /// </summary>
        public double PowerLevel { get; set; }
        /// <summary>
        /// Where the bar will be on the x axis
        /// </summary>
        public double HorizontalPosition { get; set; }
        /// <summary>
        /// Used to describe the width of the bar.
        /// </summary>
        public double ReferenceBandwidth { get; set; }
        /// <summary>
        /// unit of the power value
        /// </summary>
        public string UnitString { get; set; }
        /// <summary>
        /// what the bar will display as its value 
        /// </summary>
        public double ReadoutValue { get; set; }
        /// <summary>
        /// Percentage from the right end of the graph where the arrow will be.
        /// </summary>
        public int ArrowMarginPercent { get; set; }
        /// <summary>
        /// Specifies whether to display the Bar or not.
        /// </summary>
        public bool Visible { get; set; }
        /// <summary>
        /// Limit of value to check whether it fails or not
        /// </summary>
        public double LimitValue { get; set; }
        /// <summary>
        /// Specifies whether the limit is enabled.
        /// </summary>
        public bool LimitEnabled { get; set; }
        /// <summary>
        /// Specifies whether the bar is selected.
        /// </summary>
        public bool IsSelected { get; set; }
        /// <summary>
        /// Specifies whether the arrow is visible
        /// </summary>
        public bool ArrowVisible { get; set; }
        /// <summary>
        /// Specifies whether to display the Line and Text(Limit)
        /// </summary>
        public bool LineVisible { get; set; }
        /// <summary>
        /// Bar color
        /// </summary>
        public Color BarColor { get; set; }
        /// <summary>
        /// ValueColor
        /// used as a flag to change pass/fail visual on UI
        /// </summary>
        /// <remarks>bar color can be clipped so we will use this to change color seperately</remarks>
        public Color ValueColor { get; set; }
        /// <summary>
        /// Specifies whether the text is visible
        /// </summary>
        public bool TextVisible { get; set; }
        /// <summary>
        /// Specifies whether the bar is visible
        /// </summary>
        public bool BarVisible { get; set; }
        /// <summary>
        /// Constructor
        /// </summary>
        public BarGraphInfo()
        {
            BarVisible = true;
            TextVisible = true;
            ArrowVisible = true;
            LineVisible = true;
            BarColor = PowerDensityBar.DEFAULT_BAR_COLOR;
            ValueColor = PowerDensityBar.DEFAULT_VALUE_COLOR;


        }
    }

    /// <summary>
    /// Class <c>BarRenderCallback</c> Base Class for bar Renderables
    /// </summary>
    public class BarRenderCallback : DependencyObject, IRenderCallback
    {
        /// <summary>Specifies the dependency property for <see cref="BarRenderCallback.Bars"/>.
        /// </summary>
        public static readonly DependencyProperty BarsProperty = DependencyProperty.Register("Bars", typeof(List<BarGraphInfo>), typeof(BarRenderCallback),
                                                                                                new PropertyMetadata(new List<BarGraphInfo>(), null, new CoerceValueCallback(BarsCoerceValueCallback)));

        /// <summary>
        /// The coerce callback is used as the change hook: each new Bars value rebuilds the bar
        /// collection before it is stored, and the value itself is never altered.
        /// </summary>
        private static object BarsCoerceValueCallback(DependencyObject d, object baseValue)
        {
            (d as BarRenderCallback).UpdateBars(baseValue as List<BarGraphInfo>);
            return baseValue;
        }

        /// <summary>
        /// List to be used for bar data.
        /// </summary>
        public List<BarGraphInfo> Bars { get { return (List<BarGraphInfo>)GetValue(BarsProperty); } set { SetValue(BarsProperty, value); } }

        /// <summary>
        /// Name of the result property the bars are bound to.
        /// </summary>
        public string ResultName { get; set; }

        private System.Func<IBarGraph> _barCreator;
        private BarCollection _barCollection;

        public BarRenderCallback()
        {
            _barCollection = new BarCollection();
        }

        /// <summary>
        /// Called from UI whenever a draw event is fired.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="drawEngineAdapter"></param>
        public void Draw(Graphics g, DrawEngineAdapter drawEngineAdapter)
        {
            // Drawing comes only from the bar collection, not from Bars directly, so bars reflect
            // the last non-empty list passed through UpdateBars.
            _barCollection.DrawAllBars(g, drawEngineAdapter);
        }
        private void UpdateBars(List<BarGraphInfo> bars)
        {
            // A null or empty list leaves the existing bars unchanged instead of clearing them.
            if (bars == null || bars.Count == 0)
            {
                return;
            }
            // The factory delegate is created lazily, so the first update binds it to the virtual
            // CreateBar. That lets derived classes supply their own bar type.
            if (_barCreator == null)
            {
                _barCreator = CreateBar;
            }
            _barCollection.UpdateAllBars(bars, _barCreator);
        }
        /// <summary>
        /// Triggered whenever new data needs to be displayed.
        /// Sets the binding on this class to the referenced data collection locaiton.
        /// </summary>
        /// <param name="value"></param>
        public void SetDataContext(object value)
        {
            // ResultName is used as the binding path with no check, so it must be set before
            // SetDataContext is called.
            Binding data = new Binding(ResultName);
            data.Source = value;
            BindingOperations.SetBinding(this, BarsProperty, data);
        }
        /// <summary>
        /// used to get type of bar to be displayed.
        /// </summary>
        protected virtual IBarGraph CreateBar()
        {
            // Derived classes override this to supply a different bar type.
            return new PowerDensityBar();
        }
    }
}
