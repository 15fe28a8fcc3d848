/*
 * Shows the QPSK EVM IQ polar trace by giving the IQ polar base class the names of the parameters
 * this measurement uses. ParameterKeys supplies those names to the base. The constructor stores
 * the view data and then calls Initialize. Initialize attaches the QPSK EVM marker adapter, runs
 * base initialization with empty values info, and sets up the window title and traces.
 */
using Agilent.SA.Dsp;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.QpskEvm;
using Xsa.Presentation.Common;
using Agilent.SA.Instrument.Shared;
using Keysight.XFramework.Common;
using Agilent.SA.GpsaEngine;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.QpskEvm
{
    class QpskEvmPolarTraceViewModel : IqPolarTraceViewModel
    {
        private IViewDataEx _viewData;

        /// <summary>
        /// The property names stand for data roles and the string values are the parameter names in
        /// this measurement's data. Field initializers run before the base constructor, so
        /// ParameterKeys already returns this set if the base constructor reads it.
        /// </summary>
        private readonly KeyNames _keys = new KeyNames()
        {
            IqChips = "IqChips",
            Interpolation = "Interpolation",
            PointsPerChip = "Points per Chip",
            VecConstln = "VecAndConstln",
            IPolarVector = "I Polar Trace",
            QPolarVector = "Q Polar Trace",
            ChipOffset = "ChipOffset",
            XDelta = "X Delta",
            FullVector = "FullVector",
            IFullPolarVector = "I Full Polar Vector",
            QFullPolarVector = "Q Polar Vector"
        };

        public QpskEvmPolarTraceViewModel(IViewDataEx viewData,
            Keysight.XFramework.Presentation.IViewModel parent,
            Locator locator,
            ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            // Stored before Initialize runs, because Initialize builds the marker adapter from it.
            _viewData = viewData;
            // Unlike the other view models here, this call has no exact-type check, so it also
            // runs when a subclass is being built.
            Initialize();
        }

        protected override KeyNames ParameterKeys
        {
            get { return _keys; }
        }

        protected void Initialize()
        {
            // The adapter is assigned first, before the base initialization, window title and
            // trace setup that follow.
            MarkerAdapter = new QpskEvmPolarMarkerAdapter(_viewData);

            Initialize(new ValuesInfo());

            InitializeWindowTitle();
            InitializeTraces();
        }
    }
}
