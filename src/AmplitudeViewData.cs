/*
 * Builds the amplitude panel's child view data and registers each one in the ViewDataCollection
 * inherited from ViewData. The constructor first creates the Y-scale entry through an overridable
 * factory method. It then adds either a power-range entry or an attenuation entry, depending on
 * IoUtils.RFInputPowerRangingAvailable. A range entry is added only when the supported-inputs
 * parameter reports baseband IQ. Last comes a signal-path entry, reusing one passed in through
 * info.MiscItems under AmplitudeSignalPathViewData when one is present.
 */
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Agilent.SA.Utils;
using System.Collections.Generic;
using Agilent.SA.Vsa;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    internal class AmplitudeViewData : ViewData
    {
		public AmplitudeViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
            // Assigning through the YScale setter rather than the field is what puts the entry
            // into ViewDataCollection.
            YScale = CreateAmplitudeYScaleViewData(meas, info, serviceContext);

            if (IoUtils.RFInputPowerRangingAvailable)
            {
				PowerRange = new PowerRangeViewData(meas, info, serviceContext);
                ViewDataCollection.Add(PowerRange);
            }
            else
            {
				Attenuation = new AttenuationViewData(meas, info, serviceContext);
                ViewDataCollection.Add(Attenuation);
            }

            // The as cast yields null when the entry is not an ISupportedInputParameter, and that
            // skips the Range entry.
            var inputParam = Data["SupportedInputs"] as ISupportedInputParameter;

            if(inputParam != null && inputParam.SupportsBBIQ)
            {
				Range = new RangeViewData(meas, info, serviceContext);
                ViewDataCollection.Add(Range);
            }

			SignalPath = GetSignalPathIfAvailable(info);

			// Without a shared instance in MiscItems, this panel builds its own signal-path view
			// data.
			if (SignalPath == null)
			{
				SignalPath = new SignalPathViewData(meas, info, serviceContext);
			}
			ViewDataCollection.Add(SignalPath);
        }

		protected virtual IViewDataEx CreateAmplitudeYScaleViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
        {
			return new AmplitudeYScaleViewData(meas, info, serviceContext);
        }

        private IViewDataEx _yscaleViewData;
        public IViewDataEx YScale
        {
            get
            {
                return _yscaleViewData;
            }
            set
            {
                // Replacing the Y scale removes the previous entry from ViewDataCollection before
                // the new one is added. Swapping scales this way never leaves two Y-scale entries
                // from this setter in the collection.
                if (_yscaleViewData != null && ViewDataCollection.Contains(_yscaleViewData))
				{
					ViewDataCollection.Remove(_yscaleViewData);
				}
                _yscaleViewData = value;
				if (!ViewDataCollection.Contains(_yscaleViewData))
				{
					ViewDataCollection.Add(_yscaleViewData);
				}
            }
        }

        public AttenuationViewData Attenuation { get; private set; }

        public RangeViewData Range { get; private set; }

        public SignalPathViewData SignalPath { get; private set; }

        public PowerRangeViewData PowerRange { get; private set; }

        #region Constants

        public static readonly string AmplitudeSignalPathViewData = "AmplitudeSignalPathViewData";

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns null when MiscItems is null or lacks the key. A stored object of another type
        /// makes the cast throw InvalidCastException.
        /// </summary>
        private SignalPathViewData GetSignalPathIfAvailable(ValuesInfo info)
        {
            SignalPathViewData signalPathViewData = null;
            if (info.MiscItems != null && info.MiscItems.ContainsKey(AmplitudeSignalPathViewData))
            {
                signalPathViewData = (SignalPathViewData)info.MiscItems[AmplitudeSignalPathViewData];
            }

            return signalPathViewData;
        }

        #endregion

		internal const string AttenuationTab = "Attenuation";
		internal const string RangeTab = "Range";
		internal const string SignalPathTab = "Signal Path";
		internal const string YScaleTab = "YScale";
		internal const string PowerRangeTab = "PowerRange";
	}
}
