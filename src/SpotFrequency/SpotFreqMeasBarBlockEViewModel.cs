/*
 * Defines block E of the spot frequency measurement bar. It adds a signal-track entry on top of
 * the shared block contents and is shown in the common block E view. The measurement bar creates
 * it through its block E factory. Initialization here runs only for exact instances, so a subclass
 * must run its own.
 */
using Agilent.SA.Vsa;
using Xsa.Presentation.Acp;
namespace Xsa.Presentation.SpotFrequency {
        using System;
        using Agilent.SA.Application.ResourceCatalog;
        using Keysight.XFramework.Common;
        using Keysight.XFramework.Presentation;
        using Keysight.SA.Data;
        using Agilent.SA.InstInterfaces;
        using Agilent.SA.Types;

        internal class SpotFreqMeasBarBlockEViewModel : SoAppsMeasBarBlockEViewModel
        {

            public SpotFreqMeasBarBlockEViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
                : base(viewData, parent, viewLocator, serviceContext)
            {
                if (this.GetType() == typeof(SpotFreqMeasBarBlockEViewModel))
                {
                    Initialize();
                }
            }

            private void Initialize()
            {
                base.Initialize();
                AddSignalTrack();                
            }
            
            protected override Type ViewType
            {
                get { return typeof(MeasBarBlockEView); }
            }
        }
    

}
