/*
 * Draws one pass, margin-fail or fail text line per limit in the graph's top-left corner, from a
 * list of states bound to the PassFailStates dependency property. SetDataContext points that
 * property at the ResultName path of a source object, and Draw reads the list on each paint.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using Agilent.SA.Application.ResourceCatalog;
using Drawing = System.Drawing;
using Agilent.SA.Graph.DrawEngine.Wpf;

namespace Xsa.Presentation.Graph
{
    public class LimitAnnotationsRenderCallback : DependencyObject, IRenderCallback
    {
        /// <summary>
        /// Result of one limit test; a NotTested entry draws no text but still takes up a line.
        /// </summary>
        public enum PassFailState
        {
            NotTested,
            Pass,
            FailMargin,
            Fail,
        }

        public static readonly DependencyProperty PassFailStatesProperty =
            DependencyProperty.Register("PassFailStates", typeof(List<PassFailState>), typeof(LimitAnnotationsRenderCallback), new PropertyMetadata(null));


        public List<PassFailState> PassFailStates
        {
            get { return (List<PassFailState>)GetValue(PassFailStatesProperty); }
            set { SetValue(PassFailStatesProperty, value); }
        }

        public string ResultName { get; set; }


        public void Draw(Drawing.Graphics g, DrawEngineAdapter drawEngineAdapter)
        {
            // The font is created on each paint at 14 points, scaled for the display, and disposed
            // once the loop ends.
            using (var font = new Drawing.Font("Microsoft Sans Serif", WpfGraphUtils.GetScaledFontSizeInPoints(14, drawEngineAdapter)))
            {
                const float paddingLeft = 7;
                const float paddingtop = 10;
                // Lines start 10 pixels down and step 19 pixels per entry; for example, index 2 is
                // drawn at y = 10 + 2 × 19 = 48 and labelled with limit number 3.
                const float deltaY = 19;
                var y = paddingtop;
                // Expects PassFailStates to be bound to a list before drawing.
                for (var i = 0; i < PassFailStates.Count; i++)
                {
                    var state = PassFailStates[i];
                    switch (state)
                    {
                        case PassFailState.NotTested:
                            break;

                        case PassFailState.Pass:
                        {
                            // Each brush is created for one string and disposed as soon as it is
                            // drawn; pass is green, margin fail is amber and fail is red.
                            using (Drawing.Brush brush = new Drawing.SolidBrush(Drawing.Color.FromArgb(0, 255, 0)))
                            {
                                string text = String.Format(SoftpanelResources.LimitPassAnnotation, i + 1);
                                g.DrawString(text, font, brush, paddingLeft, y);
                            }

                            break;
                        }

                        case PassFailState.FailMargin:
                        {
                            using (Drawing.Brush brush = new Drawing.SolidBrush(Drawing.Color.FromArgb(255, 192, 0)))
                            {
                                string text = String.Format(SoftpanelResources.LimitMarginFailAnnotation, i + 1);
                                g.DrawString(text, font, brush, paddingLeft, y);
                            }

                            break;
                        }

                        case PassFailState.Fail:
                        {
                            using (Drawing.Brush brush = new Drawing.SolidBrush(Drawing.Color.Red))
                            {
                                string text = String.Format(SoftpanelResources.LimitFailAnnotation, i + 1);
                                g.DrawString(text, font, brush, paddingLeft, y);
                            }
                            break;
                        }
                        // A state outside the four known values throws instead of being skipped.
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                    y += deltaY;
                }
            }
        }

        /// <summary>
        /// ResultName is read as the binding path, so it needs a value before this call; a new
        /// binding replaces any earlier one.
        /// </summary>
        public void SetDataContext(object value)
        {
            var binding = new Binding(ResultName);
            binding.Source = value;
            BindingOperations.SetBinding(this, PassFailStatesProperty, binding);
        }
    }
}
