/*
 * Builds the digital-demod save menu on top of the base save view model. It mirrors the recall
 * side: it adds a demod-info save child when the measurement supports user-defined filters, and
 * reports the constructor's limit flag through HasLimits. Initialize runs from the constructor
 * only when the runtime type is exactly this class.
 */
using Xsa.Presentation.SaveRecall;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Measurements.DDemod;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    internal class DDemodSaveViewModel : SaveViewModel
    {
        private bool _hasLimitLine;

        public DDemodSaveViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, bool hasLimitLine = false) :
            base(model, parent, viewLocator, serviceContext, false, false)
        {
            _hasLimitLine = hasLimitLine;
            if (this.GetType() == typeof(DDemodSaveViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // If Model is not an IViewDataEx, no demod-info child is added.
            var ddemodMeasData = Model as IViewDataEx;
            if (ddemodMeasData != null)
            {
                var ddemodMeas = ddemodMeasData.Measurement.GetInterface<IDDemodMeasInfoProvider>();
                if (ddemodMeas.IsUserDefinedFilterAvailable)
                {
                    AddChild(CreateSaveDemodInfoViewModel("SaveDemodInfo"), true, false);
                }
            }
        }

        private IViewModel CreateSaveDemodInfoViewModel(string childName)
        {
            return new SaveDemodInfoViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName), ServiceContext);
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
            // Limits are saved as the DDemodLimitVect limit-file type through a fixed-count limit
            // view model.
            return new SaveFixedCountLimitViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName), ServiceContext,
                        Agilent.SA.Serialize.LimitFileType.DDemodLimitVect, false, null);
        }
    }
}
