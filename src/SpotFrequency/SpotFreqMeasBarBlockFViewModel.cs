/*
 * Defines block F of the spot frequency measurement bar. After the base block setup it adds
 * frequency and averaging entries, and it is shown in the common block F view.
 */
using Agilent.SA.Vsa;
using Xsa.Presentation.AnalogDemod;
namespace Xsa.Presentation.SpotFrequency {
        using System;
        using Agilent.SA.Application.ResourceCatalog;
        using Keysight.XFramework.Common;
        using Keysight.XFramework.Presentation;

        internal class SpotFreqMeasBarBlockFViewModel : MeasBarBlockViewModel
        {
            public SpotFreqMeasBarBlockFViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
                : base(viewData, parent, viewLocator, serviceContext)
            {
                // Only an exact instance initializes here, so a subclass is left to call its own
                // initialization.
                if (this.GetType() == typeof(SpotFreqMeasBarBlockFViewModel))
                {
                    Initialize();
                }
            }

            

            private void Initialize()
            {
                base.Initialize();
                AddFrequency();                
                AddAverage();
            }

            protected override Type ViewType
            {
                get { return typeof(MeasBarBlockFView); }
            }
        }
    

}
