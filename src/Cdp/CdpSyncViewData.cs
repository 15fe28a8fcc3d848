/*
 * Sync view data for code-domain measurements. It answers what the WCDMA sync base asks for: which
 * sync type is selected, and which labels the sync type, frequency tolerance and scramble code
 * choices show. The four label tables are built once in the static constructor and wrapped
 * read-only. Every instance returns those same shared tables through the overridden properties.
 * The boolean properties read SyncTypeBs or SyncTypeMs on each call, so they always follow the
 * current setting.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.CodeDomainWcdma;
using Keysight.XFramework.Common;
using Agilent.SA.InstInterfaces;

namespace Xsa.Presentation.Cdp
{
    public class CdpSyncViewData : WcdmaSyncViewData
    {
        /// <summary>
        /// Keys are enum values boxed as object. A value that is not in a table has no label
        /// provider here.
        /// </summary>
        private static readonly IDictionary<object, LabelProvider> SyncTypeBsDictionary;
        private static readonly IDictionary<object, LabelProvider> SyncTypeMsDictionary;
        private static readonly IDictionary<object, LabelProvider> FreqErrTolDictionary;
        private static readonly IDictionary<object, LabelProvider> ScrambleCodeTypeDictionary;

        public CdpSyncViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context)
        {
        }

        #region Local properties

        /// <summary>
        /// Base-station checks read SyncTypeBs. For example, Antenna2Cpich makes
        /// IsCpichOrAntenna2Cpich true and IsSymbolBased false.
        /// </summary>
        protected override bool IsSymbolBased => SyncTypeBs.Value == DemodSyncTypeBs.SymbolBased;

        protected override bool IsCpichOrAntenna2Cpich => SyncTypeBs.Value == DemodSyncTypeBs.Cpich || SyncTypeBs.Value == DemodSyncTypeBs.Antenna2Cpich;

        /// <summary>
        /// Mobile-station checks read SyncTypeMs. Dpcch and EdpcchC8 both count here, while
        /// PrachMessage sets only IsPrach.
        /// </summary>
        protected override bool IsDpcchOrEdpcch => SyncTypeMs.Value == DemodSyncTypeMs.Dpcch || SyncTypeMs.Value == DemodSyncTypeMs.EdpcchC8;

        protected override bool IsPrach => SyncTypeMs.Value == DemodSyncTypeMs.PrachMessage;
        #endregion

        /// <summary>
        /// Each override returns the same static table, whichever instance is asked.
        /// </summary>
        protected override IDictionary<object, LabelProvider> DemodSyncTypeBsLabelDictionary => SyncTypeBsDictionary;

        protected override IDictionary<object, LabelProvider> DemodSyncTypeMsLabelDictionary => SyncTypeMsDictionary;

        protected override IDictionary<object, LabelProvider> FreqErrorTolLabelDictionary => FreqErrTolDictionary;

        protected override IDictionary<object, LabelProvider> ScrambleCodeTypeLabelDictionary => ScrambleCodeTypeDictionary;

        /// <summary>
        /// Runs once before the type is first used, so the read-only fields are set before any
        /// override returns them.
        /// </summary>
        static CdpSyncViewData()
        {
            // Six base-station choices. Only the two TSTD entries also carry a short label.
            var syncTypeBsDictionary = new Dictionary<object, LabelProvider>
            {
                {DemodSyncTypeBs.Cpich, new LabelProvider {LabelFunc = SoftpanelResources.Methods.Cpich}},
                {DemodSyncTypeBs.Sch, new LabelProvider {LabelFunc = SoftpanelResources.Methods.Sch}},
                {DemodSyncTypeBs.SymbolBased, new LabelProvider {LabelFunc = SoftpanelResources.Methods.SymbolBased}},
                {DemodSyncTypeBs.Antenna2Cpich, new LabelProvider {LabelFunc = SoftpanelResources.Methods.Anntena2Cpich}},
                {DemodSyncTypeBs.Antenna1Tstd, new LabelProvider {LabelFunc = SoftpanelResources.Methods.Anntena1TstdSch, ShortLabelFunc = SoftpanelResources.Methods.Anntena1TstdSchShort}},
                {DemodSyncTypeBs.Antenna2Tstd, new LabelProvider {LabelFunc = SoftpanelResources.Methods.Anntena2TstdSch, ShortLabelFunc = SoftpanelResources.Methods.Anntena2TstdSchShort}}
            };

            // The read-only wrapper keeps callers of the label properties from adding or removing
            // entries in the shared table.
            SyncTypeBsDictionary = new ReadOnlyDictionary<object, LabelProvider>(syncTypeBsDictionary);

            // Three mobile-station choices, each with only a full label.
            var syncTypeMsDictionary = new Dictionary<object, LabelProvider>
            {
                {DemodSyncTypeMs.Dpcch, new LabelProvider {LabelFunc = SoftpanelResources.Methods.Dpcch}},
                {DemodSyncTypeMs.PrachMessage, new LabelProvider {LabelFunc = SoftpanelResources.Methods.PrachMessage}},
                {DemodSyncTypeMs.EdpcchC8, new LabelProvider {LabelFunc = SoftpanelResources.Methods.EdpcchC8}}
            };

            SyncTypeMsDictionary = new ReadOnlyDictionary<object, LabelProvider>(syncTypeMsDictionary);

            // Frequency error tolerance offers two choices, Normal and Wide.
            var freqErrTolDictionary = new Dictionary<object, LabelProvider>
            {
                {FrequencyToleranceRangeType.Normal, new LabelProvider {LabelFunc = SoftpanelResources.Methods.Normal}},
                {FrequencyToleranceRangeType.Wide, new LabelProvider {LabelFunc = SoftpanelResources.Methods.Wide}}
            };

            FreqErrTolDictionary = new ReadOnlyDictionary<object, LabelProvider>(freqErrTolDictionary);

            // Three scramble code choices: Standard, Left and Right.
            var scrambleCodeTypeDictionary = new Dictionary<object, LabelProvider>
            {
                {AlternativeScrambleCodeType.Standard, new LabelProvider {LabelFunc = SoftpanelResources.Methods.Standard}},
                {AlternativeScrambleCodeType.Left, new LabelProvider {LabelFunc = SoftpanelResources.Methods.Left}},
                {AlternativeScrambleCodeType.Right, new LabelProvider {LabelFunc = SoftpanelResources.Methods.Right}}
            };

            ScrambleCodeTypeDictionary = new ReadOnlyDictionary<object, LabelProvider>(scrambleCodeTypeDictionary);
        }
    }
}
