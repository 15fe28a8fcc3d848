/*
 * Plots the delta trace as a line-point graph of 101 points, with X from 1 to 101 and Y in
 * frequency units. Initialize creates three display traces but shows only the first. Each
 * UpdateResults call reads the delta trace from the measurement data, copies it into trace 0 and
 * raises the Traces change so the graph redraws.
 */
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
using Agilent.SA.Types;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpotFrequency
{
    [View(typeof(SpotFrequencyTraceDeltaView))]
    public class SpotFrequencyTraceDeltaViewModel : GeneralTraceResultViewModel
    {
        public SpotFrequencyTraceDeltaViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            this.ResultName = "DeltaFrequencyTrace";
            if (this.GetType() == typeof(SpotFrequencyTraceDeltaViewModel))
            {
                Initialize(info);
            }
        }

        protected void Initialize(ValuesInfo info)
        {
            // Cleared before the base setup so that base Initialize sees no marker adapter.
            MarkerAdapter = null;
            base.Initialize(info);

            InitializeTraces();
            ContextMenuViewModel.RegisterYAxisPropertiesItem();
            ContextMenuViewModel.CreateItems();
            // Both Y settings use units parsed from the frequency terminations, matching the
            // frequency values this graph plots.
            this.ReferenceLevel.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            this.ScalePerDivision.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            this.WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.DeltaFreq);
            this.Name.GetFunction = () => SoftpanelResources.Methods.DeltaFreq();
        }

        /// <summary>
        /// X runs from 1 to 101 so that each of the 101 points sits at its 1-based index; the
        /// preview axis uses the same range.
        /// </summary>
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

        /// <summary>
        /// The Y reference position is fixed, whatever the parameter holds.
        /// </summary>
        protected override YRefPosition GetYRefPosition(IEnumParameter yRefPositionParameter)
        {
            return YRefPosition.AlignExpandFromBottom;
        }

        private void InitializeTraces()
        {
            for (int i = 0; i < 3; i++)
            {
                Traces.Add(new DisplayTrace(i));
            }
            Traces[0].IsVisible = true;
        }

        protected override void UpdateResults()
        {
            IListParameter parameter = Data.SafeGet<IListParameter>(NameStrings.ResultDeltaTrace);
            // A missing trace or one with fewer than 101 points leaves the previous plot in place;
            // a longer trace is plotted only up to 101 points.
            if (parameter.Value == null || parameter.Value.Length < 101)
            {
                return;
            }

            Traces[0].Update((double[])parameter.Value.ToArray(), 101);
            NotifyOfPropertyChange(() => Traces);
        }
    }
}
