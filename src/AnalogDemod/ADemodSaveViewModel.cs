/*
 * Builds the save view model for analog demodulation, which offers no corrections and offers
 * limits only when the constructor flag is set. When the measurement-data child is made, the
 * demodulation type is read from the measurement's IDemodMeasInfoProvider. That type picks which
 * export-trace key the model's "SelectedTrace" entry maps to, and it is passed on to
 * ADemodSaveMeasDataViewModel. Limits use a fixed-count child of six, as the recall side does.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Serialize;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Types;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.AnalogDemod
{
    class ADemodSaveViewModel : SaveViewModel
    {
        bool _supportLimits;

        public ADemodSaveViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, bool supportLimits) 
            : base(model, parent, viewLocator, serviceContext, false, false)
        {
            _supportLimits = supportLimits;
            // Initialize is called only when the object is exactly this type, never from a derived
            // type's construction.
            if (GetType() == typeof(ADemodSaveViewModel))
            {
                this.Initialize();
            }
        }

        protected override IViewModel CreateMeasDataViewModel(string childName)
        {
            // The demodulation type is fetched from the live measurement each time the child is
            // created, not cached.
            IDemodMeasInfoProvider provider = ((IViewDataEx)this.Model).Measurement.GetInterface<IDemodMeasInfoProvider>();
            DemodType demodType = provider.DemodType;
            // FM stereo maps "SelectedTrace" to the stereo export-trace list and every other type
            // maps it to the plain one. The entry goes into the key map of the same model that the
            // child view model then receives.
            if (demodType == DemodType.FMStereo)
            {
                ((IViewDataEx)this.Model).ValuesInfo.KeyMap.Add("SelectedTrace", "ExportTraceType_Stereo");
            }
            else
            {
                ((IViewDataEx)this.Model).ValuesInfo.KeyMap.Add("SelectedTrace", "ExportTraceType");
            }

            return new ADemodSaveMeasDataViewModel(this.Model as IViewDataEx, this, this.ViewLocator.CreateChild(childName), this.ServiceContext, demodType);
        }

        protected override bool HasCorrections => false;
        protected override bool HasLimits => _supportLimits;

        protected override SaveRecallBaseViewModel CreateLimitViewModel(string childName)
        {
            // Same fixed limit count of six as ADemodRecallViewModel; the child locator is derived
            // from childName.
            return new SaveFixedCountLimitViewModel(this.Model as IViewDataEx, this, this.ViewLocator.CreateChild(childName), this.ServiceContext, 6, false);
        }
    }
}
