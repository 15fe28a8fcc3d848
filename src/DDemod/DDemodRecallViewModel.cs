/*
 * Builds the digital-demod recall menu on top of the base recall view model. When the measurement
 * supports user-defined filters, it adds a demod-info recall child. Its limit-file entry is
 * reported through HasLimits from the constructor flag. The constructor runs Initialize only when
 * the runtime type is exactly this class, so a derived class must call Initialize itself.
 */
using Agilent.SA.Measurements.DDemod;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    internal class DDemodRecallViewModel : RecallViewModel
    {
        private bool _hasLimitLine;

        public DDemodRecallViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, bool hasLimitLine = false) :
            base(viewData, parent, viewLocator, serviceContext, false, false)
        {
            _hasLimitLine = hasLimitLine;
            if (this.GetType() == typeof(DDemodRecallViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // If Model is not an IViewDataEx, the demod-info child is skipped and only the base
            // recall entries remain.
            var ddemodMeasData = Model as IViewDataEx;
            if (ddemodMeasData != null)
            {
                var ddemodMeas = ddemodMeasData.Measurement.GetInterface<IDDemodMeasInfoProvider>();
                if (ddemodMeas.IsUserDefinedFilterAvailable)
                {
                    AddChild(CreateRecallDemodInfoViewModel("RecallDemodInfo"), true, false);
                }
            }
        }

        private IViewModel CreateRecallDemodInfoViewModel(string childName)
        {
            return new RecallDemodInfoViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName), ServiceContext);
        }

        /// <summary>
        /// Returns the hasLimitLine value captured at construction, which is false unless the
        /// caller passes true.
        /// </summary>
        protected override bool HasLimits
        {
            get { return _hasLimitLine; }
        }

        protected override SaveRecallBaseViewModel CreateLimitViewModel(string childName)
        {
            // The recalled limit uses the DDemodLimitVect limit-file type with a fixed-count limit
            // view model.
            return new RecallFixedCountLimitViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName), ServiceContext, Agilent.SA.Serialize.LimitFileType.DDemodLimitVect, false, null);
        }
    }
}
