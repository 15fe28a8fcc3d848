/*
 * Groups the setup view data for this measurement. The constructor builds a component-carrier view
 * data and a settings view data from the same measurement, values info and service context, then
 * registers both in the inherited ViewDataCollection.
 */
using Agilent.SA.Vsa;
using Keysight.XFramework;
namespace Xsa.Presentation.NR5GEvm
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Types;
    using Keysight.Ccl.Api.UI;
    using Ccl4 = Keysight.Ccl.Api;
    using MeasurementSerializerServiceType = Agilent.SA.Serialize.MeasurementSerializerService;
    using SoftpanelResources = Agilent.SA.Application.ResourceCatalog.SoftpanelResources;

    using FrameworkInterfaces = Agilent.SA.FrameworkInterfaces;

    public class MeasSetupViewData : ViewData
    {
        private ComponentCarrierViewData _ccViewData;
        private NR5GEvmMeasSetupSettingsViewData _settingsViewData;

        public ViewData CcViewData
        {
            get
            {
                return _ccViewData;
            }
        }
        public ViewData SettingsViewData
        {
            get
            {
                return _settingsViewData;
            }
        }

        /// <summary>
        /// Both children are added in a fixed order, carrier first and settings second, so the
        /// collection holds them in that order. The two properties expose them only as ViewData.
        /// </summary>
        public MeasSetupViewData( IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext )
            : base( meas, info, serviceContext )
        {
            _ccViewData = new ComponentCarrierViewData( meas, info, serviceContext );
            _settingsViewData = new NR5GEvmMeasSetupSettingsViewData( meas, info, serviceContext );

            ViewDataCollection.Add( (IViewDataEx)_ccViewData );
            ViewDataCollection.Add( (IViewDataEx)_settingsViewData );
        }
    }
}
