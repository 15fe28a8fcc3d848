using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Emi.StripChart
{
    /// <summary>
    /// Meas Display tab of the strip chart's Display panel, with the expand meters switch that
    /// chooses between the normal and the expanded meters layout.
    /// </summary>
    [View(typeof(SchMeasDisplayView))]
    public class SchMeasDisplayViewModel : SettingsPanelViewModelEx
    {
        public SchMeasDisplayViewModel(IMeasurementEx meas, ValuesInfo info, IViewModel parent,
            Locator viewLocator, ServiceContext serviceContext)
            : base(meas, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(SchMeasDisplayViewModel))
            {
                Initialize(info);
            }
        }

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize();
            var item = new BooleanParamValue(Data, "ExpandMetersFlag", BoolLabelType.WithSwitcher);
            item.LabelFunc = SoftpanelResources.Methods.ExpandMeters;
            AddValue(item);
            Name.GetFunction = SoftpanelResources.Methods.MeasDisplay;
        }
    }
}
