/*
 * Fills block F of the GSM measurement bar with annotation values grouped by topic: ARFCN and
 * frequency, averaging, BTS type and radio standard, burst type and burst sync. Initialize runs
 * the base setup first and then each group in a fixed order, which is the order in which the
 * values are added.
 */
using System;
using Xsa.Presentation;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.InterPlugin;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;
using Xsa.Presentation.AnalogDemod;

namespace Xsa.Presentation
{
    internal class GsmMeasBarBlockFViewModel : MeasBarBlockViewModel
    {
        #region constructors
        public GsmMeasBarBlockFViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only the exact type initializes here. A subclass such as the ORFS block skips this
            // step and calls its own Initialize, which chains back to this one, so no value is
            // added twice.
            if (GetType() == typeof(GsmMeasBarBlockFViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// This method hides the base Initialize rather than overriding it, so only the constructor
        /// path reaches it.
        /// </summary>
        protected new void Initialize()
        {
            base.Initialize();
            AddArfcn();
            AddAverageHold();
            AddAverageState();
            AddBtsTypeAndRadioStandard();
            AddBurstType();
            AddBurstSync();
        }

        private void AddArfcn()
        {
            AddViewValueIfAvailable("GsmARFCNAnnotationKey");
            AddViewValueIfAvailable("ARFCN");
            AddViewValueIfAvailable("CenterFrequency");
        }

        private void AddBtsTypeAndRadioStandard()
        {
            AddViewValueIfAvailable("GsmRadioStandardBandAnnotationKey");
            AddViewValueIfAvailable("Radio Device");
            AddViewValueIfAvailable("BTSType");
            AddViewValueIfAvailable("RadioBand");
        }

        private void AddBurstType()
        {
            AddViewValueIfAvailable("GsmBurstTypeAnnotationKey");
            AddViewValueIfAvailable("BurstType");
        }

        private void AddBurstSync()
        {
            AddViewValueIfAvailable("GsmBurstSyncAnnotationKey");
            AddViewValueIfAvailable("BurstSync");
            AddViewValueIfAvailable("PferBurstSync");
        }

        protected override Type ViewType
        {
            get { return typeof (MeasBarBlockFView); }
        }
        #endregion
    }
}
