/*
 * Draws peak labels as text onto a GDI+ Graphics, using a draw engine adapter for axis ranges and
 * coordinate transforms. Positions, label strings, visibility and the selected row come from a
 * PeakAnnotationInfo. SetDataContext binds that info to the property named by
 * PeakAnnotationInfoPropertyName on the given source and creates both fonts. The name and
 * PeakFontSize must therefore be set before SetDataContext, and SetDataContext must run before
 * Draw. Draw converts each peak's data coordinates to pixels and shifts the label left by half the
 * width and up by the height of a reference label.
 */
namespace Xsa.Presentation.Graph
{
    using System.Drawing;
    using System.Windows;
    using System.Windows.Data;

    using Agilent.SA.Graph.DrawEngine.Wpf;

    /// <summary>
    /// The PeakAnnotationRenderCallBack class.
    /// In Conventional model,In SpectrumView, SpectrumView use DrawEngineAdapter to draw annotation on SpectrumWindow,
    /// However, in Next Gen, we don't have the DrawEngineAdapter. So we use RenderCallback to do the replacement. 
    /// </summary>
    public class PeakAnnotationRenderCallback : DependencyObject, IRenderCallback
    {
        public PeakAnnotationRenderCallback()
        {
            // The selected-row brush color is fixed. PeakFontSize defaults to 9 but only takes
            // effect when SetDataContext creates the fonts.
            this._selectedRowBrush = PenBrushFontFactory.GetSolidBrush(Color.FromArgb(255, 62, 172, 219));
            this.PeakFontSize = 9;
        }

        public static readonly DependencyProperty PeakAnnotationInfoProperty =
DependencyProperty.Register("PeakAnnotationInfo", typeof(PeakAnnotationInfo), typeof(PeakAnnotationRenderCallback), new PropertyMetadata(null));

        public PeakAnnotationInfo PeakAnnotationInfo
        {
            get { return (PeakAnnotationInfo)GetValue(PeakAnnotationInfoProperty); }
            set { SetValue(PeakAnnotationInfoProperty, value); }
        }

        public string PeakAnnotationInfoPropertyName { get; set; }
        public float PeakFontSize { get; set; }

        PointF _point;
        Font _peakFont;
        private const string REFERENCE_PEAK_LABEL_TEXT = "3";

        double _peakXOffset = 0;
        double _peakYOffset = 0;

        private readonly Brush _selectedRowBrush;
        private Font _selectedRowFont;

        /// <summary>
        /// Set data context.
        /// </summary>
        /// <param name="value">data context value</param>
        public void SetDataContext(object value)
        {
            Binding _peakAnnotationInfoBinding = new Binding(this.PeakAnnotationInfoPropertyName)
            {
                Source = value
            };
            BindingOperations.SetBinding(this, PeakAnnotationInfoProperty, _peakAnnotationInfoBinding);
            // Fonts are recreated on every call, so a changed PeakFontSize applies after the next
            // SetDataContext.
            _peakFont = PenBrushFontFactory.GetFont("Arial", this.PeakFontSize);
            _selectedRowFont = PenBrushFontFactory.GetFont("Arial", this.PeakFontSize, System.Drawing.FontStyle.Bold);
        }

        /// <summary>
        /// Draw peak annotation
        /// </summary>
        /// <param name="g">Graphics to be used</param>
        /// <param name="drawEngineAdapter">Draw engine</param>
        public void Draw(Graphics g, DrawEngineAdapter drawEngineAdapter)
        {
            if (!this.PeakAnnotationInfo.Visible)
            {
                return;
            }

            SetPeakAnnotationXYOffset(g);

            var peakLabelPen = PenBrushFontFactory.GetSolidBrush(System.Drawing.Color.White);
            var peakCount = PeakAnnotationInfo.Peaks.Length;

            for (var peakIndexIndex = 0; peakIndexIndex < peakCount; peakIndexIndex++)
            {
                var peak = PeakAnnotationInfo.Peaks[peakIndexIndex];
                // Peaks with a NaN X, or an X outside the X axis range, are skipped. Y is clamped
                // into the Y axis range, so off-scale peaks are labelled at the top or bottom
                // edge.
                if (!float.IsNaN(peak.X))
                {
                    if (peak.X < drawEngineAdapter.GraphProperties.XAxisMin)
                    {
                        continue;
                    }

                    if (peak.X > drawEngineAdapter.GraphProperties.XAxisMax)
                    {
                        continue;
                    }

                    double annotationX = drawEngineAdapter.XTransform(peak.X) + _peakXOffset;
                    double annotationY = peak.Y;
                    annotationY = System.Math.Min(drawEngineAdapter.GraphProperties.YAxisMax, annotationY);
                    annotationY = System.Math.Max(drawEngineAdapter.GraphProperties.YAxisMin, annotationY);
                    annotationY = drawEngineAdapter.YTransform(annotationY) + _peakYOffset;
                    _point.X = (float)annotationX;
                    _point.Y = (float)annotationY;

                    string labelText = PeakAnnotationInfo.PeakLabels[peakIndexIndex];
                    // Label text comes from PeakLabels at the same index as the peak. The selected
                    // row is drawn bold with the selected-row brush and the rest in white.
                    bool isSelectedRow = peakIndexIndex == this.PeakAnnotationInfo.SelectedRowIndex;
                    g.DrawString(labelText, isSelectedRow ? this._selectedRowFont : this._peakFont, isSelectedRow ? _selectedRowBrush : peakLabelPen, _point);
                }
            }
        }

        /// <summary>
        /// Offsets are measured once, on the first Draw while the X offset is still 0, from the
        /// reference text, so every label shares them whatever its length. For example, if the
        /// reference measures 8 by 14, every label shifts 4 left and 14 up.
        /// </summary>
        void SetPeakAnnotationXYOffset(System.Drawing.Graphics g)
        {
            if (_peakXOffset == 0)
            {
                var labelLayoutRect = g.MeasureString(REFERENCE_PEAK_LABEL_TEXT, _peakFont);
                _peakXOffset = -labelLayoutRect.Width / 2.0;
                _peakYOffset = -labelLayoutRect.Height;

            }
        }
    }
}
