/*
 * Result set that hosts the spectrum and IQ views of the complex spectrum measurement. It applies
 * a fixed layout string during initialization and takes its display name from the Spectrum
 * resource. Initialization runs from the constructor only when the runtime type is exactly this
 * class.
 */
using Agilent.SA.InstInterfaces;
using Xsa.Presentation.Graph;
using Keysight.XFramework.Presentation;
using System.Linq.Expressions;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.ComplexSpectrum
{
    public class SpecIqDualResultSetViewModel : ResultSetViewModelEx
    {
        public SpecIqDualResultSetViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(SpecIqDualResultSetViewModel))
            {
                Initialize(viewData);
            }
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();

            this.SetLayoutFromText("[V [L 0.6] [L 0.4]]");
            this.Name.GetFunction = () => { return Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Spectrum; };
        }
    }
}
