/*
 * Builds the non-modal ACP configuration dialog, with Carrier, Offset and Limits tabs that all
 * share one AcpConfigViewData made from the measurement and values info.
 */
using Keysight.XFramework;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;

namespace Xsa.Presentation.Acp
{
    internal class AcpConfigurationDialogViewModel : DialogViewModelEx
    {
        public AcpConfigurationDialogViewModel(IMeasurementEx meas, ValuesInfo valuesInfo, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(meas, parent, viewLocator, serviceContext)
        {
            // Derived types skip this call; only the exact type initializes here.
            if (GetType() == typeof(AcpConfigurationDialogViewModel))
            {
                Initialize(valuesInfo);
            }
        }

        protected void Initialize(ValuesInfo valuesInfo)
        {
            Initialize();

            AcpConfigViewData viewData = new AcpConfigViewData(Measurement, valuesInfo, ServiceContext);

            // All three tabs receive the same view data instance, so they read and write one
            // shared data set. Each tab gets its own child locator.
            this.AddChild(new AcpCarrierTabViewModel(viewData, this, ViewLocator.CreateChild("Carrier"), ServiceContext), true);
            this.AddChild(new AcpOffsetTabViewModel(viewData, this, ViewLocator.CreateChild("Offset"), ServiceContext), true);
            this.AddChild(new AcpLimitTabViewModel(viewData, this, ViewLocator.CreateChild("Limits"), ServiceContext), true);

            Name.GetFunction = () => SoftpanelResources.Configuration;
        }

        public override DialogKind Kind => DialogKind.NonModal;
    }
}
