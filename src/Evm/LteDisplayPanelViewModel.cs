/*
 * Builds the measurement display settings panel, whose one value is a layout chooser bound to the
 * measurement's DisplayLayout parameter. The constructor runs Initialize only for this exact type.
 * Initialize fetches the enum parameter from the measurement's data dictionary with SafeGet. It
 * pairs eight DisplayLayoutType members with localized labels, wraps them in an EnumParamValue
 * keyed "EvmMeasDisplayLayout" and adds that to the panel.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.LteAdvEvm;
using Agilent.SA.Measurements.VSA;
using Agilent.SA.Serialize;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// This is a settings panel built from a measurement, not a dialog page built from view data,
    /// so it reads parameters straight from the measurement's data dictionary.
    /// </summary>
    [View( typeof( LteDisplayPanelView ) )]
    internal class LteDisplayPanelViewModel : SettingsPanelViewModelEx
    {
        public LteDisplayPanelViewModel( IMeasurementEx meas, IViewModel parent, Locator viewLocator, ServiceContext serviceContext )
            : base( meas, parent, viewLocator, serviceContext )
        {
            // Guarding on the exact type means a derived panel must call Initialize itself once
            // its own constructor has set up its state.
            if( this.GetType( ) == typeof( LteDisplayPanelViewModel ) )
            {
                this.Initialize( );
            }
        }

        protected void Initialize( )
        {
            // Base panel setup runs before the title and layout value are added.
            base.Initialize( );

            // panel title display name
            this.Name.GetFunction = SoftpanelResources.Methods.MeasDisplay;

            // layout parameter
            var measLayout = base.Measurement.DataDictionary.SafeGet<IEnumParameter>( NameStringMeas.DisplayLayout );

            // layout options
            var layoutOptions = new List<KeyValuePair<object, LabelProvider>>( )
            {
                new KeyValuePair<object, LabelProvider>( DisplayLayoutType.Single, new LabelProvider( SoftpanelResources.Methods.Single ) ),
                new KeyValuePair<object, LabelProvider>( DisplayLayoutType.Grid2x2, new LabelProvider( SoftpanelResources.Methods.Grid2x2 ) ),
                new KeyValuePair<object, LabelProvider>( DisplayLayoutType.Grid2x3, new LabelProvider( SoftpanelResources.Methods.Grid2x3 ) ),
                new KeyValuePair<object, LabelProvider>( DisplayLayoutType.Grid3x2, new LabelProvider( SoftpanelResources.Methods.Grid3x2 ) ),
                new KeyValuePair<object, LabelProvider>( DisplayLayoutType.Stack2, new LabelProvider( SoftpanelResources.Methods.Stack2 ) ),
                new KeyValuePair<object, LabelProvider>( DisplayLayoutType.Stack3, new LabelProvider( SoftpanelResources.Methods.Stack3 ) ),
                new KeyValuePair<object, LabelProvider>( DisplayLayoutType.Stack4, new LabelProvider( SoftpanelResources.Methods.Stack4 ) ),
                new KeyValuePair<object, LabelProvider>( DisplayLayoutType.Stack6, new LabelProvider( SoftpanelResources.Methods.Stack6 ) ),
            };

            // The enum parameter and the option list are paired so that each listed layout shows
            // its localized text. "EvmMeasDisplayLayout" is the key the view binds to, and
            // LabelFunc supplies the "Layout" caption.
            var layoutValue = new EnumParamValue( measLayout, layoutOptions, "EvmMeasDisplayLayout" ) { LabelFunc = SoftpanelResources.Methods.Layout };
            this.AddValue( layoutValue );
        }
    }
}
