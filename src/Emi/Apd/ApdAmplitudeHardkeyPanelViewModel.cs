/*
 * Amplitude hardkey panel for the APD measurement. It keeps the base amplitude panel and changes
 * only the Y-scale tab label to the Settings resource, which is supplied as a function so the text
 * is fetched when the label is read.
 */
using System;
using Keysight.XFramework;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Agilent.SA.Application.ResourceCatalog;
using System.Windows;
using Agilent.SA.Measurements;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.Emi.Apd
{
	internal class ApdAmplitudeHardkeyPanelViewModel : AmplitudeHardkeyPanelViewModel
    {
        protected override Func<string> YScaleTabName
        {
            get { return SoftpanelResources.Methods.Settings; }
        }

        public ApdAmplitudeHardkeyPanelViewModel(IMeasurementEx theMeas, IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only when the object is exactly this type; for a derived type
            // it is skipped here.
            if (this.GetType() == typeof(ApdAmplitudeHardkeyPanelViewModel))
            {
                this.Initialize();
            }
        }

    }
}
