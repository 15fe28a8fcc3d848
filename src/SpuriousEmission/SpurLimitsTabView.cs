/*
 * Pairs the Limits tab control with its view model, which fills the inherited DialogTable with
 * bands and columns for absolute start and stop limits, peak excursion and peak threshold. Each
 * column edits one array parameter in Data named by ParameterKeyName. The amplitude columns share
 * AmplitudeUnits and the IsAutoAmplitudeUnit setting, while peak excursion uses plain dB.
 */
using System.Windows;
using System.Windows.Controls;

using Keysight.XFramework.Controls;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.SpuriousEmission;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpuriousEmission
{
    public partial class SpurLimitsTabView : Keysight.XFramework.Controls.View
    {
        #region constructors

        public SpurLimitsTabView()
        {
            // Loads the control's XAML-defined content; the view holds no other logic.
            InitializeComponent();
        }

        #endregion
    }

    /// <summary>
    /// Associates this view model with SpurLimitsTabView through the framework's View attribute.
    /// </summary>
    [Keysight.XFramework.Presentation.View(typeof(SpurLimitsTabView))]
    internal class SpurLimitsTabViewModel : SpurConfigurationTabViewModelBase
    {
        #region constructors

        public SpurLimitsTabViewModel(IViewDataEx viewData, IViewModel parent,
            Locator viewLocator, ServiceContext serviceContext)
            :base(viewData, parent, viewLocator, serviceContext)	
        {
            // Initialize runs only for this exact class. A derived class must call initialization
            // from its own constructor, or the limit columns are never added.
            if (this.GetType() == typeof(SpurLimitsTabViewModel))
            {
                this.Initialize();
            }            
        }

        #endregion

        #region initialization
        
        protected void Initialize()
        {
            base.Initialize();
            // The title is a function, so the resource text is read when needed rather than
            // stored.
            Name.GetFunction = SoftpanelResources.Methods.Limits;

            // The band uses the two-line label text while its column uses the single-line form.
            // Peak excursion and peak threshold split their labels the same way.
            DialogTable.AddBand(new TableBand("BandAbsStartLimit")
            {
                LabelFunction = SoftpanelResources.Methods.AbsStartLimit2Line,
            });
            // An absolute amplitude limit shown with a dBm suffix. IsAutoAmplitudeUnit is passed
            // through so the column follows the view model's amplitude-unit setting.
            DialogTable.AddColumn(new TableNumericViewParameterArrayColumn("AbsStartLimit", Data)
                                  {
                                      Units = AmplitudeUnits,
                                      FormatString = "{0:A4}dBm",
                                      LabelFunction = SoftpanelResources.Methods.AbsStartLimit,                                      
                                      ParameterKeyName = SpuriousEmissionNameStrings.RangeStartLimitArray,
                                      IsAutoAmplitudeUnit = IsAutoAmplitudeUnit,
                                  });

            // A label-only band; the stop limit is split into the Auto on/off and Value columns
            // that follow.
            DialogTable.AddBand(new TableBand("BandAbsStopLimit")
            {
                LabelFunction = SoftpanelResources.Methods.AbsStopLimit,
            });

            DialogTable.AddBand(new TableBand("BandAbsStopLimitAuto")
            {
                LabelFunction = SoftpanelResources.Methods.Auto,
            });
            // This on/off column is bound to RangeLimitModeArray and sits beside the stop-limit
            // Value column.
            DialogTable.AddColumn(new TableOnOffViewParameterArrayColumn("AbsStopLimitAuto", Data)
                                  {
                                      LabelFunction = SoftpanelResources.Methods.Auto,
                                      ParameterKeyName = SpuriousEmissionNameStrings.RangeLimitModeArray,
                                  });

            DialogTable.AddBand(new TableBand("BandAbsStopLimitValue")
            {
                LabelFunction = SoftpanelResources.Methods.Value,
            });
            DialogTable.AddColumn(new TableNumericViewParameterArrayColumn("AbsStopLimit", Data)
            {
                Units = AmplitudeUnits,
                FormatString = "{0:A4}dBm",
                LabelFunction = SoftpanelResources.Methods.Value,
                ParameterKeyName = SpuriousEmissionNameStrings.RangeStopLimitArray,
                IsAutoAmplitudeUnit = IsAutoAmplitudeUnit,
            });

            DialogTable.AddBand(new TableBand("BandPeakExecursion")
            {
                LabelFunction = SoftpanelResources.Methods.PeakExcursion2Line,
            });
            // Peak excursion is a ratio in dB, not an absolute power. It therefore takes units
            // parsed from the dB termination and uses neither AmplitudeUnits nor
            // IsAutoAmplitudeUnit.
            DialogTable.AddColumn(new TableNumericViewParameterArrayColumn("PeakExcursion", Data)
            {
                Units = Units.ParseWithoutSemantics(UnitTerminations.DbTermination),
                FormatString = "{0:A4}dB",
                LabelFunction = SoftpanelResources.Methods.PeakExcursion,
                ParameterKeyName = SpuriousEmissionNameStrings.RangePeakExcursionArray,
            });

            DialogTable.AddBand(new TableBand("BandPeakThreshold")
            {
                LabelFunction = SoftpanelResources.Methods.PeakThreshold2Line,
            });
            // The threshold is an absolute level, so it is set up like the start and stop limits:
            // AmplitudeUnits, a dBm suffix and IsAutoAmplitudeUnit.
            DialogTable.AddColumn(new TableNumericViewParameterArrayColumn("PeakThreshold", Data)
            {
                Units = AmplitudeUnits,
                FormatString = "{0:A4}dBm",
                LabelFunction = SoftpanelResources.Methods.PeakThreshold,
                ParameterKeyName = SpuriousEmissionNameStrings.RangePeakThresholdArray,
                IsAutoAmplitudeUnit = IsAutoAmplitudeUnit,
            });
        }

        #endregion
    }
}
