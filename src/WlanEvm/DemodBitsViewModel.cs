/*
 * Formats demodulated bit lists from the measurement's data parameters into five BitDataContainer
 * blocks for a result view. Initialize looks up the parameters, creates the containers, and
 * registers a dependency on the radio standard. When the standard changes, the dependency's action
 * sets the Is11bg, IsNot11bg and Is11ag flags. Refresh calls UpdateResults only when a view is
 * attached and the display sync root's timestamp has moved. UpdateResults uses the flags to choose
 * which containers to regenerate. On resize and on activation, the number of blocks per line is
 * recomputed from the view's width.
 */
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Agilent.SA.Measurements.WlanEvm;
using Agilent.SA.Application.ResourceCatalog;
using Xsa.Presentation.DDemod;
using Agilent.SA.Vsa;
using Keysight.XFramework.Controls;

namespace Xsa.Presentation.WlanEvm
{
    [View(typeof(DemodBitsView))]
    public class DemodBitsViewModel : ResultViewModelEx
    {

        /// <summary>
        /// The constructor calls this only when the runtime type is exactly DemodBitsViewModel, so
        /// for a derived type the constructor skips it.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            string title = SoftpanelResources.DemodBits;
            // The lambda captures the local title, so the window label is built on demand from the
            // same resource string that Name returns.
            WindowTitle.LabelFunc = () => GetWindowTitle(title);
            Name.GetFunction = () => title;

            _radioStd = Data.SafeGet<IEnumParameter>("WLANRadioStd");
            _measOffset = Data.SafeGet<IIntParameter>(NameStrings.MeasOffset);
            _acturalCarriewNum = Data.SafeGet<IIntParameter>(NameStrings.ActuralCarriewNum);
            _ofdmDataBits = Data.SafeGet<SAListParameter<float>>(NameStrings.DemodBitsV);
            _dsssPreambleBits = Data.SafeGet<SAListParameter<float>>(NameStrings.DsssPreambleV);
            _dsssHeaderBits = Data.SafeGet<SAListParameter<float>>(NameStrings.DsssHeaderV);
            _dsssDataBits = Data.SafeGet<SAListParameter<float>>(NameStrings.DsssDataV);

            // Every container starts at 5 blocks of 8 bits per line, and this_SizeChanged later
            // overwrites only the block count.
            OfdmSignalDemodBits = new BitDataContainer(OfdmSignalDemodBitsTitle) { NumOfBlocksPerLine = 5, NumOfBitsPerBlock = 8 };
            OfdmDataDemodBits = new BitDataContainer(OfdmDataDemodBitsTitle) { NumOfBlocksPerLine = 5, NumOfBitsPerBlock = 8 };
            DsssPreambleDemodBits = new BitDataContainer(DsssPreambleDemodBitsTitle) { NumOfBlocksPerLine = 5, NumOfBitsPerBlock = 8 };
            DsssHeaderDemodBits = new BitDataContainer(DsssHeaderDemodBitsTitle) { NumOfBlocksPerLine = 5, NumOfBitsPerBlock = 8 };
            DsssDataDemodBits = new BitDataContainer(DsssDataDemodBitsTitle) { NumOfBlocksPerLine = 5, NumOfBitsPerBlock = 8 };

            // Ties RadioStdChangedAction to the radio standard parameter, so the branch flags read
            // by UpdateResults follow it.
            AddValue(new DependencyValue(Data, "RadioStdDependency",
                new object[] { _radioStd })
            {
                ChangedAction = RadioStdChangedAction
            });
        }

        private void RadioStdChangedAction()
        {
            // Is11bg and IsNot11bg are always opposite. Is11ag is set on its own, so a standard
            // that is neither type leaves Is11ag false and IsNot11bg true, and UpdateResults falls
            // to its last branch.
            if (Utilities.Is11bg_DSSS(_radioStd))
            {
                Is11bg = true;
                IsNot11bg = false;
            }
            else
            {
                Is11bg = false;
                IsNot11bg = true;
            }
            Is11ag = Utilities.Is11ag_OFDM(_radioStd);
           
            // The three notifications let bindings on these flags update after the standard
            // changes.
            NotifyOfPropertyChange(() => Is11ag);
            NotifyOfPropertyChange(() => IsNot11bg);
            NotifyOfPropertyChange(() => Is11bg);
        }

        protected override void Refresh()
        {
            base.Refresh();

            // Comparing timestamps stops the bit strings from being rebuilt when the display data
            // has not changed. The stored stamp moves only after an update, so refreshes with no
            // view attached do not consume a new result.
            var syncRoot = Measurement.GetInterface<Agilent.SA.InstInterfaces.IDisplaySyncRoot>();
            var timeStamp = syncRoot.TimeStamp;
            if (View != null && timeStamp != _lastUpdatedTimeStamp)
            {
                UpdateResults();
                _lastUpdatedTimeStamp = timeStamp;
            }
        }

        private void UpdateResults()
        {
            if (Is11bg)
            {
                DDemodDisplayUtils.GenerateBitsString(DsssPreambleDemodBits, _dsssPreambleBits.Value, 0, 0, false);
                DDemodDisplayUtils.GenerateBitsString(DsssHeaderDemodBits, _dsssHeaderBits.Value, 0, 0, false);
                DDemodDisplayUtils.GenerateBitsString(DsssDataDemodBits, _dsssDataBits.Value, 0, 0, false);
                NotifyOfPropertyChange(() => DsssPreambleDemodBits);
                NotifyOfPropertyChange(() => DsssHeaderDemodBits);
                NotifyOfPropertyChange(() => DsssDataDemodBits);
            }
            else if (Is11ag)
            {
                // One list, _ofdmDataBits, feeds both OFDM containers. Its first
                // _acturalCarriewNum entries go to the signal container and the rest to the data
                // container. For example, with 48 and a list length of 200, the ranges are 0 to 48
                // and 48 to 200.
                int start = 0;//For 11ag
                int end = _acturalCarriewNum.Value;
                // With a measurement offset of 1 or more, the signal range becomes 0 to 0, the
                // same arguments that the other branches pass.
                if (_measOffset.Value >= 1)
                {
                    start = 0;
                    end = 0;
                }

                int dataStart = _acturalCarriewNum.Value;
                int dataEnd = _ofdmDataBits.Value.Length;
                DDemodDisplayUtils.GenerateBitsString(OfdmSignalDemodBits, _ofdmDataBits.Value, start, end, false);
                DDemodDisplayUtils.GenerateBitsString(OfdmDataDemodBits, _ofdmDataBits.Value, dataStart, dataEnd, false);
                NotifyOfPropertyChange(() => OfdmSignalDemodBits);
                NotifyOfPropertyChange(() => OfdmDataDemodBits);
            }
            else
            {
                // For a standard that is neither DSSS nor 802.11a/g, only the OFDM data container
                // is regenerated, with 0 and 0 as the range.
                DDemodDisplayUtils.GenerateBitsString(OfdmDataDemodBits, _ofdmDataBits.Value, 0, 0, false);
                NotifyOfPropertyChange(() => OfdmDataDemodBits);
            }
        }

        public DemodBitsViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // ResultName is set before Initialize runs.
            ResultName = "DemodBits";
            if (GetType() == typeof(DemodBitsViewModel))
                Initialize();
        }

        /// <summary>
        /// This starts at the default DateTime, so the first refresh with a view updates unless the
        /// sync root reports that same value.
        /// </summary>
        private DateTime _lastUpdatedTimeStamp;
        private const string OfdmSignalDemodBitsTitle = "OFDM Signal";
        private const string OfdmDataDemodBitsTitle = "OFDM Data";
        private const string DsssPreambleDemodBitsTitle = "PLCP Preamble";
        private const string DsssHeaderDemodBitsTitle = "PLCP Header";
        private const string DsssDataDemodBitsTitle = "PLCP Data";
        private SAListParameter<float> _ofdmDataBits;
        private SAListParameter<float> _dsssPreambleBits;
        private SAListParameter<float> _dsssHeaderBits;
        private SAListParameter<float> _dsssDataBits;
        private IIntParameter _measOffset;
        private IIntParameter _acturalCarriewNum;
        private IEnumParameter _radioStd;
        public BitDataContainer OfdmSignalDemodBits { get; set; }
        public BitDataContainer OfdmDataDemodBits { get; set; }
        public BitDataContainer DsssPreambleDemodBits { get; set; }
        public BitDataContainer DsssHeaderDemodBits { get; set; }
        public BitDataContainer DsssDataDemodBits { get; set; }
        public bool Is11ag { get; private set; }
        public bool Is11bg { get; private set; }
        public bool IsNot11bg { get; private set; }

        [Binding]
        public void this_SizeChanged(object sender, EventArgs e)
        {
            // Subtracts a 60-unit margin from the width and allows 100 units per block, rounded
            // down. A width of 560 gives 5 blocks, and 345 gives 2.
            int maxBlockPerLine = (int)Math.Floor((double)((double)View.ActualWidth - 60) / 100);
            OfdmSignalDemodBits.NumOfBlocksPerLine = maxBlockPerLine;
            OfdmDataDemodBits.NumOfBlocksPerLine = maxBlockPerLine;
            DsssPreambleDemodBits.NumOfBlocksPerLine = maxBlockPerLine;
            DsssHeaderDemodBits.NumOfBlocksPerLine = maxBlockPerLine;
            DsssDataDemodBits.NumOfBlocksPerLine = maxBlockPerLine;
        }

        /// <summary>
        /// The block counts are recomputed from the current width before the base activation runs,
        /// so they match the view from activation and not only after a resize.
        /// </summary>
        protected override void Activated(object view)
        {
            this_SizeChanged(this, new EventArgs());
            base.Activated(view);
        }
    }
}
