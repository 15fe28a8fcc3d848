using System.ComponentModel.Composition;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Domain;
using Keysight.XFramework.Presentation.Hardkey;
using Keysight.XFramework.Model.Common;
using Keysight.XFramework.Common.WpfExtensions;

using Keysight.SA.Hardkeys;
using Agilent.SA.PlatformDatabase;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Measurements;
using Agilent.SA.PlatformDatabase.Types;
using Keysight.XFramework.AutoGesture;
using Agilent.SA.ReferenceData;
using Keysight.XFramework.Presentation.GestureLibrary;
using Agilent.SA.Annotations;
using Agilent.SA.MeasUIInterfaces.Annotation;
using Keysight.XFramework.Presentation.XAnnotation;
using Keysight.XFramework.Presentation.InterPlugin;


namespace Xsa.Presentation
{
    /// <summary>
    /// Provides the view model for the measurement bar.
    /// </summary>
    internal class InBandEmissionsMeasBarViewModel : MeasBarViewModelStandard
    {
       
        // Constructors 
        public InBandEmissionsMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so subclasses control when it runs.
            if (this.GetType() == typeof(InBandEmissionsMeasBarViewModel))                
            {
                this.Initialize();
            }
        }

        // Implementation
        protected void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Block F uses its own view model with a child locator named "MeasBarBlockF".
        /// </summary>
        protected override IViewModel CreateBlockF()
        {
            return new InBandEmissionsMeasBarBlockFViewModel(this.ViewData, this, this.ViewLocator.CreateChild("MeasBarBlockF"), this.ServiceContext);
        }
    }
}
