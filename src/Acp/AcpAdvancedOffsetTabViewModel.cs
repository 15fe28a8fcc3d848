/*
 * Builds the advanced tab for the standard (non-inner) ACP offsets. It sets up one data table per
 * radio device index using the base station and mobile station key sets, with no extra power
 * reference columns. As in the inner variant, the SelectedIndex value is shared between the
 * row-changed handler and the trace result. A dependency value refreshes the current table's
 * metadata when the measurement method, the watched filter settings or the radio device change.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Acp
{
    using Agilent.SA.Application.ResourceCatalog;

    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    [View(typeof (AcpAdvancedOffsetTabView))]
    public class AcpAdvancedOffsetTabViewModel : AcpAdvancedOffsetTabViewModelBase
    {
        public AcpAdvancedOffsetTabViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for this exact type, not for a derived one.
            if (GetType() == typeof (AcpAdvancedOffsetTabViewModel))
            {
                Initialize();
            }

            // The cast of Values["SelectedIndex"] below depends on that entry being present after
            // this call or Initialize.
            ValueUtils.AddValuesByName(this, viewData, null, null);

            ((LocalIntValue) Values[@"SelectedIndex"]).Changed += SelectedRowChanged;

            TraceResult.SetSelectedIndex((LocalIntValue) Values[@"SelectedIndex"]);
            TraceResult.IsSelectedIndexForOffset(true);
        }

        protected void Initialize()
        {
            base.Initialize();

            AddLocalDataTable(RadioDeviceBtsIndex, CreateDataTable(@"AcpAdvancedOffsetDataBts", AcpKeyNames.NamesForBts));
            AddLocalDataTable(RadioDeviceMsIndex, CreateDataTable(@"AcpAdvancedOffsetDataMs", AcpKeyNames.NamesForMs));

            // The name registered here is the key the MeasMethodDependency property reads back.
            AddValue(new DependencyValue(
                         Data,
                         @"MeasMethodDependency",
                         Data[@"AcpMeasurementMethod"],
                         Data[AcpKeyNames.NamesForBts.OffsetRbwState],
                         Data[AcpKeyNames.NamesForBts.OffsetVbwState],
                         Data[AcpKeyNames.NamesForBts.OffsetFilterType],
                         Data[AcpKeyNames.NamesForMs.OffsetRbwState],
                         Data[AcpKeyNames.NamesForMs.OffsetVbwState],
                         Data[AcpKeyNames.NamesForMs.OffsetFilterType],
                         Data[@"Radio Device"])
                {
                    ChangedAction = () => { GetCurrentDataTable().RefreshMetadata(); }
                });

            Name.GetFunction = () => SoftpanelResources.Advanced;
        }

        /// <summary>
        /// Returns the value added in Initialize; the lookup fails if Initialize did not run.
        /// </summary>
        public DependencyValue MeasMethodDependency => (DependencyValue) Values[@"MeasMethodDependency"];
    }
}
