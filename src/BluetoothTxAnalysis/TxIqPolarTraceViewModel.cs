/*
 * Shows the demodulated waveform as a polar constellation trace. Construction sets the result name
 * and, for this exact class, runs Initialize, which adds one hidden constellation trace and a
 * graticule switch that defaults to on. UpdateResults splits the interleaved DemodWaveform list
 * into X and Y arrays, pushes them into that trace and shows it, or hides the trace when too few
 * values arrive.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using System;
using Keysight.XFramework.Controls;
using System.Collections.Generic;
using System.Linq.Expressions;
using Keysight.SA.Data;
using Agilent.SA.Vsa;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine.Wpf;

namespace Xsa.Presentation.BluetoothTxAnalysis
{
    [View(typeof(IqPolarTraceView))]
    class TxIqPolarTraceViewModel : TraceResultViewModelBase
    {
        public TxIqPolarTraceViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, null, parent, locator, serviceContext)
        {
            this.MarkerAdapter = null;
            this.ResultName = "Polar";
            // Initialize runs here only for this exact type, so a derived class can call
            // Initialize itself with its own ValuesInfo after its own setup.
            if (this.GetType() == typeof(TxIqPolarTraceViewModel))
                this.Initialize(new ValuesInfo());
        }

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            this.WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.IQMeasuredPolar);
            this.Name.GetFunction = SoftpanelResources.Methods.IQMeasuredPolar;

            Traces.Add(new ConstellationTrace(TraceResultProperties.MeasuredTraceKey) { IsVisible = false, ZIndex = 1 });
            // The base graticule value is replaced by an on/off boolean under the same name,
            // defaulting to true.
            base.Values.Remove(TraceResultConstants.GraticuleParaName);
            base.AddValue(new BooleanParamValue(new BooleanParameter() { Value = true }, TraceResultConstants.GraticuleParaName, BoolLabelType.OnOffLabel));
        }

        /// <summary>
        /// The axis ranges are fixed constants and do not follow the data.
        /// </summary>
        protected override double GetXAxisMax()
        {
            return 255.75;
        }

        protected override double GetXAxisMin()
        {
            return 0;
        }

        protected override double GetYAxisMax()
        {
            return 1.5;
        }

        protected override double GetYAxisMin()
        {
            return -1.5;
        }

        protected override void UpdateResults()
        {
            IListParameter iqValue = this.Data.SafeGet<IListParameter>("DemodWaveform");
            // More than two values are needed. The list holds X,Y pairs interleaved, and integer
            // division drops an odd trailing value; for example, 7 values give 3 points taken from
            // indices 0 to 5.
            if (iqValue != null && iqValue.Value.Length > 2)
            {
                var length = iqValue.Value.Length / 2;
                var XData = new SpannedArray<float>(length);
                var YData = new SpannedArray<float>(length);
                for (var i = 0; i < length; i++)
                {
                    XData[i] = Convert.ToSingle(iqValue.Value[i * 2]);
                    YData[i] = Convert.ToSingle(iqValue.Value[i * 2 + 1]);
                }
                // Traces[0] is the constellation trace added in Initialize.
                var trace0 = Traces[0] as ConstellationTrace;
                trace0.Update(XData, YData, length, int.MaxValue);
                trace0.XStart = 0;
                trace0.XDelta = 1;
                trace0.IsOnlySymbols = false;
                trace0.SymbolType = SymbolDrawType.CircleFilled;
                trace0.SymbolColor = System.Windows.Media.Colors.Blue;
                trace0.ShapeSize = 1;
                trace0.PointsPerSymbol = 1;
                trace0.XPointsPerSymbol = 1;

                Traces[0].IsVisible = true;
            }
            else
            {
                Traces[0].IsVisible = false;
            }
            // The change notification is raised in both branches, so the view picks up a
            // visibility change as well as new data.
            this.NotifyOfPropertyChange(() => Traces);
        }
    }
}
