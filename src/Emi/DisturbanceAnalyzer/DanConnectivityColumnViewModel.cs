/*
 * Builds the connectivity column of the disturbance analyzer's measurement bar and replaces the
 * base continuous-mode control with one bound to the analyzer's own continuous parameter. When
 * that parameter turns true, the handler passes the request to the measurement and then sets the
 * parameter back to false.
 */
using System;

using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using XPresentation = Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Raw = Agilent.SA.Measurements.DisturbanceAnalyzer;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.DisturbanceAnalyzer
{
    class DanConnectivityColumnViewModel : ConnectivityColumnViewModel
    {
        public DanConnectivityColumnViewModel(IMeasurementEx meas, IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(meas, viewData, parent, viewLocator, serviceContext)
        {
            // The exact-type check makes Initialize run only when this class itself is built, and
            // not from here when a derived type is being constructed.
            if (GetType() == typeof(DanConnectivityColumnViewModel))
            {
                Initialize(viewData);
            }
        }

        protected override void AddContinuousMode()
        {
            // The parameter is kept in the inherited field so that the change handler below can
            // read and reset it.
            _continuousMode = Data.SafeGet<IBooleanParameter>(Raw.NameStrings.DisturbanceAnalyzerCont);
            BooleanParamValue bpContinuousMode = new BooleanParamValue(_continuousMode, "Continuous Mode", BoolLabelType.ContinuousMode);
            bpContinuousMode.TrueLabelFunc = SoftpanelResources.Methods.Continuous;
            bpContinuousMode.FalseLabelFunc = SoftpanelResources.Methods.Single;
            bpContinuousMode.LabelFunc = SoftpanelResources.Methods.SweepMeasure;
            // The handler runs after the user changes the value; labels come from the resource
            // methods set above.
            bpContinuousMode.OnChange = OnCustomerContModeChanged;

            AddValue(bpContinuousMode);
        }

        private void OnCustomerContModeChanged()
        {
            // Only a change to true is acted on. If the reset below raises OnChange again, the
            // value is then false and nothing happens.
            if (_continuousMode.Value == true)
            {
                Raw.DanMeasurement meas = (Raw.DanMeasurement)Measurement;
                meas.HandleContinuousModeChange(true, false);
                // Setting the value back to false after the call leaves the parameter off, so a
                // later true is a new request.
                _continuousMode.Value = false;
            }
        }
    }
}
