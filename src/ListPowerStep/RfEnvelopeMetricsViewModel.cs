/*
 * Builds the view model for a metrics result panel that shows four measurement figures, each
 * paired with a localized label. Initialize registers labels and values by string key in the
 * inherited Values collection, and the typed properties at the end fetch them back by the same
 * keys and cast them, so a key and its entry type must match on both sides. Each value entry reads
 * a named parameter from Data whenever its function runs.
 */
using System.Windows;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.ListPowerStep
{
    /// <summary>
    /// The attribute ties this view model to the RfEnvelopeMetricsView type.
    /// </summary>
    [View(typeof(RfEnvelopeMetricsView))]
    public class RfEnvelopeMetricsViewModel : ResultViewModelEx
    {
        //-------------------------------------------------------------------------
        public RfEnvelopeMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            // ResultName is set before Initialize runs, so anything the base setup derives from it
            // already sees this value.
            ResultName = "Metrics";

            // Setup runs only when the object is exactly this class; a derived class's
            // construction does not run this Initialize here.
            if (GetType() == typeof(RfEnvelopeMetricsViewModel))
            {
                Initialize();
            }
        }

        //-------------------------------------------------------------------------
        private void Initialize()
        {
            // The base setup runs first so its own entries and title handling exist before the
            // entries below are added.
            base.Initialize();

            AddValue(new LocalLabel("MeanPowerLabel")
            {
                LabelFunc = SoftpanelResources.Methods.MeanPowerEntireTrace
            });

            // The lambda is not run here; it runs each time the value is read, so it reflects
            // whatever Data holds at that moment rather than at setup.
            AddValue(new ResultValueEx("MeanPower")
            {
                GetFunction = () =>
                {
                    // The parameter name string must match what the data source publishes; the
                    // fetched parameter supplies its own display formatting.
                    var parm = Data.SafeGet<Keysight.SA.Data.IParameter>("LPS_MeanPwr");
                    return parm.FormattedValue;
                }
            });

            AddValue(new LocalLabel("PkToMeanLabel")
            {
                LabelFunc = SoftpanelResources.Methods.PeakToMean
            });

            AddValue(new ResultValueEx("PkToMean")
            {
                GetFunction = () =>
                {
                    var parm = Data.SafeGet<Keysight.SA.Data.IParameter>("LPS_PeakToMean");
                    return parm.FormattedValue;
                }
            });

            // This entry is a label only; no value entry is registered under a matching name.
            AddValue(new LocalLabel("CurrentDataLabel") { LabelFunc = SoftpanelResources.Methods.CurrentData });

            AddValue(new LocalLabel("MaxPointLabel")
            {
                LabelFunc = SoftpanelResources.Methods.MaxPoint
            });

            AddValue(new ResultValueEx("MaxPoint")
            {
                GetFunction = () =>
                {
                    var parm = Data.SafeGet<Keysight.SA.Data.IParameter>("LPS_MaxPwr");
                    return parm.FormattedValue;
                }
            });

            AddValue(new LocalLabel("MinPointLabel")
            {
                LabelFunc = SoftpanelResources.Methods.MinPoint
            });

            AddValue(new ResultValueEx("MinPoint")
            {
                GetFunction = () =>
                {
                    var parm = Data.SafeGet<Keysight.SA.Data.IParameter>("LPS_MinPwr");
                    return parm.FormattedValue;
                }
            });

            // The title text is produced on demand by passing the metrics resource method to
            // GetWindowTitle.
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.Metrics);

            // Name is computed from the same metrics resource as the window title, on each read.
            Name.GetFunction = () => SoftpanelResources.Methods.Metrics();
        }

        //-------------------------------------------------------------------------
        public LocalLabel MeanPowerLabel => (LocalLabel)Values["MeanPowerLabel"];

        //-------------------------------------------------------------------------
        public ResultValueEx MeanPower => (ResultValueEx)Values["MeanPower"];

        //-------------------------------------------------------------------------
        public LocalLabel PkToMeanLabel => (LocalLabel)Values["PkToMeanLabel"];

        //-------------------------------------------------------------------------
        public ResultValueEx PkToMean => (ResultValueEx)Values["PkToMean"];

        //-------------------------------------------------------------------------
        public LocalLabel CurrentDataLabel => (LocalLabel)Values["CurrentDataLabel"];

        //-------------------------------------------------------------------------
        public LocalLabel MaxPointLabel => (LocalLabel)Values["MaxPointLabel"];

        //-------------------------------------------------------------------------
        public ResultValueEx MaxPoint => (ResultValueEx)Values["MaxPoint"];

        //-------------------------------------------------------------------------
        public LocalLabel MinPointLabel => (LocalLabel)Values["MinPointLabel"];

        //-------------------------------------------------------------------------
        public ResultValueEx MinPoint => (ResultValueEx)Values["MinPoint"];
    }
}
