/*
 * Builds the advanced demodulation dialog page. The constructor runs Initialize only when the
 * object is exactly this type. Initialize sets the page title, adds four section labels, and pulls
 * the equalizer, symbol timing, EVM window and EVM minimization settings by name from the shared
 * view data.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.LteAdvEvm;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Serialize;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// adv demod
    /// </summary>
    [View( typeof( LteDemodAdvView ) )]
    public class LteDemodAdvViewModel : DialogPageViewModelEx
    {
        public LteDemodAdvViewModel( IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext )
            : base( viewData, parent, viewLocator, serviceContext )
        {
            // The exact-type check keeps Initialize from running for a derived class before that
            // class's own constructor body has run; a subclass calls Initialize itself.
            if( this.GetType() == typeof( LteDemodAdvViewModel ) )
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            // Base page setup runs first, and this page then adds its own title and values.
            base.Initialize();

            this.Name.GetFunction = SoftpanelResources.Methods.AdvancedDemodulationTitle;

            // Each LocalLabel key is the name the view looks up, and LabelFunc is called to fetch
            // the localized heading text.
            this.AddValue(new LocalLabel( "EqualizerTitle" ) { LabelFunc = SoftpanelResources.Methods.EqualizerTitle } );
            this.AddValue(new LocalLabel( "SymbolTimingAdjustmentTitlel" ) { LabelFunc = SoftpanelResources.Methods.SymbolTimingAdjustmentTitle } );
            this.AddValue(new LocalLabel( "EVMWindowTitle" ) { LabelFunc = SoftpanelResources.Methods.EVMWindowTitle } );
            this.AddValue(new LocalLabel( "EVMMinimizationTitle" ) { LabelFunc = SoftpanelResources.Methods.EVMMinimizationTitle } );

            // Each name must match a key in the shared view data, which supplies the value the
            // page shows and edits.
            ValueUtils.IncludeValuesByName( this, base.ViewData, "DemodLTEEqTraining", "DemodLTEEqTrainingMovingAvgLength", "DemodLTEEqTrainingMovingAvg",
                "DemodLTENormalizeEqChanFreqResp", "DemodLTEEqTrainingMode", "DemodLTESymTimeAdjMode", "DemodLTESymTimeAdjust",
                "DemodLTEHOMEnabled", "DemodLTEEvmWindowLengthMode", "DemodLTEEvmWindowLengthSamp", "DemodLTEEVMMinimization", "DemodLTEEVMMinimizationTiming",
                "DemodLTEEVMMinimizationFreq", "DemodLTEEVMMinimizationAmp", "DemodLTEEVMMinimizationIQImb", "DemodLTEEVMMinimizationIQOffset","DemodLTEPdschIqRefGenMode");
        }
    }
}
