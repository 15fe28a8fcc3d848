/*
 * Plots the phase-noise trace and its average as line-point graphs of 101 points, with X from 1 to
 * 101 and Y in dBc/Hz. Initialize creates three display traces and shows trace 0 and trace 2.
 * UpdateResults copies the current result trace into trace 0 and the averaged trace into trace 2,
 * then raises the Traces change for the graph.
 */
using System;
using System.Linq;
using Hooks = Keysight.SA.Hooks;
using Xsa.Presentation.Graph;
using Xsa.Presentation.Utils;
using Keysight.SA.Data;
using Agilent.SA.Measurements.SpotFrequency;
using Keysight.XFramework.Presentation;
using Keysight.Ccl.Api.UI;
using Keysight.XFramework.Common;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpotFrequency
{
    [View(typeof(SpotFrequencyTraceView))]
    public class SpotFrequencyTraceViewModel : GeneralTraceResultViewModel
    {
        public SpotFrequencyTraceViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            this.ResultName = "Trace";
            if (this.GetType() == typeof(SpotFrequencyTraceViewModel))
            {
                Initialize(info);
            }
        }

        protected void Initialize(ValuesInfo info)
        {
            // Cleared before the base setup, as in the delta trace view model.
            MarkerAdapter = null;
            base.Initialize(info);

            InitializeTraces();
            ContextMenuViewModel.RegisterYAxisPropertiesItem();
            ContextMenuViewModel.CreateItems();
            // The reference level is shown in dBc/Hz and formatted with {0:f2}, so -100.5 becomes
            // -100.50.
            this.ReferenceLevel.Units = Units.ParseWithoutSemantics("dBc/Hz");
            this.ReferenceLevel.Converter = new SingleUnitConverter("dBc/Hz", "{0:f2}");
            this.WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.PhaseNoise);
            this.Name.GetFunction = () => SoftpanelResources.Methods.PhaseNoise();
        }

        protected override double GetXAxisMin()
        {
            return 1;
        }

        protected override double GetXAxisMax()
        {
            return 101;
        }

        protected override double GetPreviewXAxisMin()
        {
            return GetXAxisMin();
        }

        protected override double GetPreviewXAxisMax()
        {
            return GetXAxisMax();
        }

        protected override GraphDrawType GetGraphDrawType()
        {
            return GraphDrawType.LinePoint;
        }

        private void InitializeTraces()
        {
            for (int i = 0; i < 3; i++)
            {
                Traces.Add(new DisplayTrace(i));
            }
            // Trace 1 is created but stays hidden; the average goes into trace 2.
            Traces[0].IsVisible = true;
            Traces[2].IsVisible = true;
        }

        protected override void UpdateResults()
        {
            IListParameter parameter = Data.SafeGet<IListParameter>(NameStrings.ResultTrace);
            // With fewer than 101 current points, neither trace is touched; points past 101 are
            // not plotted.
            if (parameter.Value == null || parameter.Value.Length < 101)
            {
                return;
            }

            Traces[0].Update((double[])parameter.Value.ToArray(), 101);

            IListParameter averageParameter = Data.SafeGet<IListParameter>(NameStrings.ResultAvgTrace);
            // When the average is missing or short, trace 0 already holds the new data while trace
            // 2 keeps its earlier values.
            if (averageParameter.Value == null || averageParameter.Value.Length < 101)
            {
                return;
            }

            Traces[2].Update((double[])averageParameter.Value.ToArray(), 101);
            NotifyOfPropertyChange(() => Traces);
        }
    }
}
