using System.Collections.Generic;
using System.Globalization;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Rho
{
    /// <summary>
    /// Polar trace screen for RHO; supplies its own parameter names and a subtitle with channel and
    /// slot details.
    /// </summary>
    internal class RhoPolarTraceViewModel : IqPolarTraceViewModel
    {
        #region Fields
        /// <summary>
        /// The parameter names for the RHO polar traces.
        /// </summary>
        private readonly KeyNames keys = new KeyNames
        {
            IqChips = "IqChips",
            Interpolation = "Interpolation",
            PointsPerChip = "Points/Chip",
            VecConstln = "VecAndConstln",
            IPolarVector = "I Polar Vector",
            QPolarVector = "Q Polar Vector",
            ChipOffset = "ChipOffset",
            XDelta = "X Delta",
            FullVector = "FullVector",
            IFullPolarVector = "I Full Polar Vector",
            QFullPolarVector = "Q Full Polar Vector"
        };
        #endregion

        #region Constructors
        /// <summary>
        /// Creates and initializes an instance of the <see cref="RhoPolarTraceViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The mediator between this view model and the Data Dictionary.</param>
        /// <param name="parent">The view models parent.</param>
        /// <param name="locator">An object that can find other objects from their names.</param>
        /// <param name="serviceContext">Provides thread and IDataDictionaryModificationHelper information.</param>
        public RhoPolarTraceViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext) :
            base(viewData, parent, locator, serviceContext)
        {
            // Runs after the base constructor so the base is fully built before the marker adapter
            // and traces are set up.
            Initialize();
        }

        /// <summary>
        /// The custom parameter key names.
        /// </summary>
        protected override KeyNames ParameterKeys
        {
            get
            {
                // Returns the same key set on every call, so the base always sees one set of
                // names.
                return this.keys;
            }
        }


        #endregion


        protected void Initialize()
        {
            // The marker adapter is set before base initialization so the base can use it.
            MarkerAdapter = new RhoPolarMarkerAdapter(ViewData);

            base.Initialize(new ValuesInfo());
            
            InitializeWindowTitle();
            InitializeTraces();

            // The subtitle text is rebuilt on every read, so it follows changes in channel count
            // and slot number.
            var activeChannelValue = new ResultValueEx("ActiveChannel")
            {
                GetFunction = () => GetSubscriptionUnderText()
            };
            AddValue(activeChannelValue);
        }

        public ResultValueEx ActiveChannel { get { return (ResultValueEx)Values["ActiveChannel"]; } }

        private string GetSubscriptionUnderText()
        {
            // Both values are read even for a PRACH preamble, where they are then replaced by
            // dashes.
            var numChannels = ((IParameter < int >) Data.SafeGet<IIntParameter>("Number of Active Channels Meas Offset")).Value;
            var firstSlotNumber = ((IParameter < int >) Data.SafeGet<IIntParameter>("First Slot Number")).Value;
            string res;
            // For a PRACH preamble EVM, the channel count and slot number are shown as "---".
            if (IsPrachPreambleEvm(Data))
            {
                res = SoftpanelResources.ActiveChannels + ": " + "---" + "     " + SoftpanelResources.SlotSharp + " " + "---";
            }
            else
            {
                res = SoftpanelResources.ActiveChannels + ": " + numChannels.ToString(CultureInfo.InvariantCulture) +
                      "     " + SoftpanelResources.SlotSharp + " " + firstSlotNumber.ToString(CultureInfo.InvariantCulture);
            }
            return res;
        }

        /// <summary>
        /// True only for a non-BTS radio device whose MS sync type is the PRACH preamble.
        /// </summary>
        public static bool IsPrachPreambleEvm(IDataDictionary data)
        {
            var radioDevice = data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device");
            bool isBts =  radioDevice.Value == RadioDevice.Bts;
            var syncType = (WcdmaEnums.DemodSyncTypeMs)DDUtil.ExtractEnumVal(data, "Sync Type for MS");
            return !isBts && syncType == WcdmaEnums.DemodSyncTypeMs.Prach;
        }
    }
}
