/*
 * Draws one pair of results as two stacked bar-trace panels from a single set of inputs. The first
 * incoming trace goes to the upper control and the second to the lower. The lower panel gets the
 * graph properties with its Y limits negated and swapped, and its axis annotation gets the same
 * span in reverse order, so the two halves mirror each other. Markers are shifted, split by index
 * parity and copied to both panels. All of this runs in coerce callbacks, which fire on each
 * SetValue and return the value unchanged. The Markers callback reads GraphProperties, so that
 * property must be set first.
 */
using Keysight.SA.Data;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Collections.ObjectModel;
using Xsa.Presentation.Graph;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Common.Graphs
{
    /// <summary>
    /// Interaction logic for IQUpsidedownBarGraph.xaml
    /// </summary>
    public partial class IQUpsidedownBarGraph : UserControl, IDisposable
    {
        #region Constructors
        /// <summary>
        /// InitializeComponent must run first because the touchable-element assignments below fire
        /// change callbacks that write to the named child controls.
        /// </summary>
        public IQUpsidedownBarGraph()
        {
            this.InitializeComponent();

            // Each list starts with one placeholder BarTrace so the Traces coercion can overwrite
            // index 0 in place instead of adding to the list.
            this.TracesI = new List<DisplayTrace>();
            this.TracesQ = new List<DisplayTrace>();
            this.TracesI.Add(new BarTrace(0));
            this.TracesQ.Add(new BarTrace(0));

            // Setting these through their dependency properties fires the change callbacks, which
            // pass the new collections to the upper and lower trace controls.
            this.UpperTouchableElements = new ObservableCollection<TouchableElement>();
            this.LowerTouchableElements = new ObservableCollection<TouchableElement>();
        }        
        #endregion

        #region Methods
        /// <summary>
        /// Disposes only the two child trace controls; this control holds nothing else to release.
        /// </summary>
        public void Dispose()
        {
            this.UpperTraceControl.Dispose();
            this.LowerTraceControl.Dispose();
        }
        #endregion
        #region Dependency Properties
        /// <summary>
        /// Defines the dependency property for <see cref="Traces"/>.
        /// </summary>
        private static readonly DependencyProperty TracesProperty =
            DependencyProperty.Register("Traces", typeof(List<DisplayTrace>),
                                        typeof(IQUpsidedownBarGraph), new PropertyMetadata(null, null, TracesCoerceValueCallBack));

        /// <summary>
        /// Copies entry 0 of the incoming list into TracesI and entry 1 into TracesQ, then gives
        /// each child control its own one-element list. A list with fewer than two entries throws
        /// ArgumentOutOfRangeException. A null or non-list value skips all of this and leaves the
        /// children showing their previous traces.
        /// </summary>
        private static object TracesCoerceValueCallBack(DependencyObject d, object baseValue)
        {
            IQUpsidedownBarGraph graph = d as IQUpsidedownBarGraph;
            List<DisplayTrace> traces = baseValue as List<DisplayTrace>;
            if (graph != null && traces != null)
            {
                graph.TracesI[0] = traces[0];
                graph.TracesQ[0] = traces[1];
                graph.UpperTraceControl.Traces = graph.TracesI;
                graph.LowerTraceControl.Traces = graph.TracesQ;
            }
            return baseValue;
        }

        public List<DisplayTrace> Traces
        {
            get { return (List<DisplayTrace>)this.GetValue(TracesProperty); }
            set { this.SetValue(TracesProperty, value); }
        }

        /// <summary>
        /// Defines the dependency property for <see cref="GraphProperties"/>.
        /// </summary>
        public static readonly DependencyProperty GraphPropertiesProperty =
            DependencyProperty.Register("GraphProperties", typeof(GraphProperties),
                                        typeof(IQUpsidedownBarGraph), new PropertyMetadata(default(GraphProperties), null, GraphProperteisCoerceValueCallBack));

        public GraphProperties GraphProperties
        {
            get { return (GraphProperties)this.GetValue(GraphPropertiesProperty); }
            set { this.SetValue(GraphPropertiesProperty, value); }
        }

        /// <summary>
        /// Builds three derived property sets from the incoming value. The upper trace control gets
        /// the value itself. The lower one gets gp2, whose Y limits are negated and swapped: limits
        /// of -100 and 0 are passed as 100 and 0. Each axis annotation gets a range that starts at
        /// YAxisRef and spans YAxisScalePerDiv times NumberOfYAxisDivisions. With YAxisRef 0, 10
        /// per division and 10 divisions, the upper annotation gets (0, -100) and the lower gets
        /// (-100, 0), the same numbers in reverse order. The stored value stays unchanged.
        /// </summary>
        private static object GraphProperteisCoerceValueCallBack(DependencyObject d, object baseValue)
        {
            IQUpsidedownBarGraph graph = d as IQUpsidedownBarGraph;
            if (graph != null && baseValue != null)
            {
                GraphProperties gp = (GraphProperties)baseValue;
                GraphProperties gp2 = new GraphProperties(gp.GraphDrawType,
                                                                 gp.XAxisMax,
                                                                 gp.XAxisMin,
                                                                 -gp.YAxisMin,
                                                                 -gp.YAxisMax,
                                                                 gp.XCoordinateType,
                                                                 gp.YCoordinateType,
                                                                 gp.NumberOfYAxisDivisions,
                                                                 gp.IsPreviewMode,
                                                                 gp.IsGraticuleVisible,
                                                                 gp.IsTraceAnnotationVisible,
                                                                 gp.IsSweepIndicatorVisible,
                                                                 0,
                                                                 0);
                graph.UpperTraceControl.GraphProperties = gp;
                graph.LowerTraceControl.GraphProperties = gp2;

                GraphProperties gpUpper = new GraphProperties(gp.GraphDrawType,
                                                                 gp.XAxisMax,
                                                                 gp.XAxisMin,
                                                                 gp.YAxisRef,
                                                                 gp.YAxisRef - gp.YAxisScalePerDiv * gp.NumberOfYAxisDivisions,
                                                                 gp.XCoordinateType,
                                                                 gp.YCoordinateType,
                                                                 gp.NumberOfYAxisDivisions,
                                                                 gp.IsPreviewMode,
                                                                 gp.IsGraticuleVisible,
                                                                 gp.IsTraceAnnotationVisible,
                                                                 gp.IsSweepIndicatorVisible,
                                                                 0,
                                                                 0);
                GraphProperties gpLower = new GraphProperties(gp.GraphDrawType,
                                 gp.XAxisMax,
                                 gp.XAxisMin,
                                 gp.YAxisRef - gp.YAxisScalePerDiv * gp.NumberOfYAxisDivisions,
                                 gp.YAxisRef,
                                 gp.XCoordinateType,
                                 gp.YCoordinateType,
                                 gp.NumberOfYAxisDivisions,
                                 gp.IsPreviewMode,
                                 gp.IsGraticuleVisible,
                                 gp.IsTraceAnnotationVisible,
                                 gp.IsSweepIndicatorVisible,
                                 0,
                                 0);
                graph.UpperYAxisAnnotation.GraphProperties = gpUpper;
                graph.LowerYAxisAnnotation.GraphProperties = gpLower;
            }

            return baseValue;
        }

        /// <summary>
        /// Defines the dependency property for <see cref="Markers"/>.
        /// </summary>
        public static readonly DependencyProperty MarkersProperty =
            DependencyProperty.Register("Markers", typeof(MarkerCollection), typeof(IQUpsidedownBarGraph),
                                        new PropertyMetadata(new MarkerCollection(), null, MarkersCoerceCallback));

        public MarkerCollection Markers
        {
            get { return (MarkerCollection)this.GetValue(MarkersProperty); }
            set { this.SetValue(MarkersProperty, value); }
        }

        /// <summary>
        /// Changes the caller's MarkerInfo objects in place and in two passes. The first pass saves
        /// each marker's mode and turns off markers whose truncated XIndexPosition is odd; for
        /// example 3.7 truncates to 3, so that marker is off. It also shifts Y by divisions times
        /// scale per division, minus YAxisRef, plus MarkerYOffset: with 10 divisions, 10 per
        /// division, YAxisRef 0, offset 0 and Y -30, the result is 70. The second pass restores the
        /// saved modes of odd-index markers, turns even-index markers off and negates Y, making 70
        /// into -70.
        /// </summary>
        private static object MarkersCoerceCallback(DependencyObject d, object baseValue)
        {
            IQUpsidedownBarGraph graph = d as IQUpsidedownBarGraph;
            MarkerCollection markers = baseValue as MarkerCollection;
            if (graph != null && markers != null)
            {
                List<MarkerMode> ModeArray = new List<MarkerMode>();
                foreach (MarkerInfo mi in markers)
                {
                    ModeArray.Add(mi.Mode);
                    if ((int)mi.XIndexPosition % 2 != 0)
                    {
                        mi.Mode = MarkerMode.Off;
                    }
                    // Reads this control's GraphProperties, so that property must hold a value
                    // before Markers is set; the shift also applies again each time the same
                    // MarkerInfo objects are coerced.
                    var yAxisRef = graph.GraphProperties.NumberOfYAxisDivisions * graph.GraphProperties.YAxisScalePerDiv;
                    mi.YPosition = yAxisRef - graph.GraphProperties.YAxisRef + mi.YPosition + graph.MarkerYOffset;
                }
                // Both trace controls are handed this same collection instance, and its items are
                // changed again by the loop below before LowerTraceControl gets it.
                graph.UpperTraceControl.Markers = markers;
                for (int i = 0; i < markers.Count; i++)
                {
                    // ModeArray[i] lines up with markers[i] because the first loop added one mode
                    // per marker in enumeration order.
                    markers[i].Mode = ((int)markers[i].XIndexPosition % 2 != 0) ? ModeArray[i] : MarkerMode.Off;
                    markers[i].YPosition = -(markers[i].YPosition);
                }
                graph.LowerTraceControl.Markers = markers;
            }

            return baseValue;
        }

        /// <summary>
        /// Runs only when a different collection is assigned, not when items are added to it; it
        /// passes the same collection reference to the upper trace control.
        /// </summary>
        protected static void UpperTouchableElementsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            IQUpsidedownBarGraph graph = d as IQUpsidedownBarGraph;
            if (graph != null)
            {
                graph.UpperTraceControl.TouchableElements = graph.UpperTouchableElements;
            }
        }

        /// <summary>
        /// Defines the dependency property for <see cref="UpperTouchableElements"/>.
        /// </summary>
        public static readonly DependencyProperty UpperTouchableElementsProperty =
            DependencyProperty.Register(
                "UpperTouchableElements",
                typeof(ObservableCollection<TouchableElement>),
                typeof(IQUpsidedownBarGraph),
                new PropertyMetadata(null, UpperTouchableElementsChanged));

        /// <summary>
        /// The control's TouchableElements.
        /// </summary>
        public ObservableCollection<TouchableElement> UpperTouchableElements
        {
            get
            {
                return (ObservableCollection<TouchableElement>)this.GetValue(UpperTouchableElementsProperty);
            }
            set
            {
                this.SetValue(UpperTouchableElementsProperty, value);
            }
        }

        /// <summary>
        /// Mirror of the upper handler: forwards the newly assigned collection to the lower trace
        /// control only when the property value itself changes.
        /// </summary>
        protected static void LowerTouchableElementsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            IQUpsidedownBarGraph graph = d as IQUpsidedownBarGraph;
            if (graph != null)
            {
                graph.LowerTraceControl.TouchableElements = graph.LowerTouchableElements;
            }
        }

        /// <summary>
        /// Defines the dependency property for <see cref="LowerTouchableElements"/>.
        /// </summary>
        public static readonly DependencyProperty LowerTouchableElementsProperty =
            DependencyProperty.Register(
                "LowerTouchableElements",
                typeof(ObservableCollection<TouchableElement>),
                typeof(IQUpsidedownBarGraph),
                new PropertyMetadata(null, LowerTouchableElementsChanged));

        /// <summary>
        /// The control's TouchableElements.
        /// </summary>
        public ObservableCollection<TouchableElement> LowerTouchableElements
        {
            get
            {
                return (ObservableCollection<TouchableElement>)this.GetValue(LowerTouchableElementsProperty);
            }
            set
            {
                this.SetValue(LowerTouchableElementsProperty, value);
            }
        }

        /// <summary>
        /// Plain CLR properties, not dependency properties. Each holds the one-element list that
        /// the Traces coercion hands to its child control.
        /// </summary>
        public List<DisplayTrace> TracesI { get; set; }

        public List<DisplayTrace> TracesQ { get; set; }
        /// <summary>
        /// Defines the dependency property for <see cref="InputZ"/>.
        /// </summary>
        public static readonly DependencyProperty InputZProperty =
            DependencyProperty.Register("InputZ", typeof(double), typeof(IQUpsidedownBarGraph), new PropertyMetadata(0.0));

        /// <summary>
        /// No callback is registered, so setting this only stores the value; nothing in this
        /// code-behind reads it.
        /// </summary>
        public double InputZ
        {
            get { return (double)GetValue(InputZProperty); }
            set { SetValue(InputZProperty, value); }
        }
        public static readonly DependencyProperty YAxisUnitProperty =
    DependencyProperty.Register("YAxisUnit", typeof(AntennaAmplitudeUnit), typeof(IQUpsidedownBarGraph), new PropertyMetadata(AntennaAmplitudeUnit.dBm));

        /// <summary>
        /// The control's YAxisUnit, used to generate YAxisAnnotations.Text in Graph object.
        /// </summary>
        public AntennaAmplitudeUnit YAxisUnit
        {
            get { return (AntennaAmplitudeUnit)GetValue(YAxisUnitProperty); }
            set { SetValue(YAxisUnitProperty, value); }
        }

        /// <summary>
        /// Read only when Markers is coerced, so changing it later does not move the markers shown
        /// until Markers is set again.
        /// </summary>
        public static readonly DependencyProperty MarkerYOffsetProperty =
            DependencyProperty.Register("MarkerYOffset", typeof(double), typeof(IQUpsidedownBarGraph), new PropertyMetadata(0.0));

        /// <summary>
        /// The control's MarkerYOffset, used to Marker YPosition.
        /// </summary>
        public double MarkerYOffset
        {
            get { return (double)GetValue(MarkerYOffsetProperty); }
            set { SetValue(MarkerYOffsetProperty, value); }
        }
        #endregion
    }
}
