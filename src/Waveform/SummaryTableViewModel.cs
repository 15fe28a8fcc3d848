/*
 * Builds the content of the measurement setup summary dialog opened from the Settings tab.
 * Initialize adds two section labels, a touch setting string and a digital IF bandwidth value
 * bound to the measurement data. It then adds further named values from the view data and sets the
 * title. The exact-type guard means a subclass must call Initialize itself.
 */
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Waveform
{
    /// <summary>
    /// Measurement setup summary modal dialog view model.
    /// </summary>
    [Keysight.XFramework.Presentation.View(typeof(SummaryTableView))]
    internal class SummaryTableViewModel : DialogPageViewModelEx
    {
        #region Constructors

        /// <summary>
        /// Base view data initialization when constructed immediately.
        /// </summary>
        public SummaryTableViewModel(IViewDataEx viewData, 
                                     Keysight.XFramework.Presentation.IViewModel parent,
                                     Locator viewLocator, 
                                     ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(SummaryTableViewModel))
            {
                Initialize();
            }
        }

        #endregion


        // Allows derived classes to initialize their view model's. Call only from most derived classes constructor.
        protected void Initialize()
        {
            base.Initialize();

            AddValue( new LocalLabel( "Averaging" ) { LabelFunc = () => SoftpanelResources.Methods.Averaging() } );
            // The touch setting text is read once here and stored as the value, whereas the labels
            // keep delegates that are called later.
            AddValue( new LocalStringValue( "TouchSetting" )
                      { Value = SoftpanelResources.Methods.TouchSetting( ) } );

            AddValue( new LocalLabel( "MeasSettings" ) { LabelFunc = () => SoftpanelResources.Methods.MeasSettings() } );
            // The dictionary pairs the DigitalIfBw name with WAV_InfoBw. The units are parsed from
            // the frequency terminations.
            AddValue( new NumericParamValue( Data, "DigitalIfBw",
                                             new Dictionary<string, string> { { "DigitalIfBw", "WAV_InfoBw" } },
                                             allowLocalValue: true )
                      {
                          LabelFunc = () => SoftpanelResources.Methods.DigitalIFBwBw(),
                          Units = Units.ParseWithoutSemantics( UnitTerminations.FrequencyTerminations )
                      } );
            ValueUtils.AddValuesByName( this, ViewData );
            // The title reads the summary table resource each time the delegate runs.
            Name.GetFunction = () => SoftpanelResources.MeasSetupSummaryTable;
        }
    }
}
