/*
 * Supplies the Rho-specific label tables and sync-type tests that the shared WCDMA sync view data
 * uses. Four static read-only dictionaries map the values of the base-station sync type, mobile
 * sync type, frequency tolerance range and alternative scramble code enums to label providers. The
 * overridden dictionary properties hand these tables to the base class. The Is* properties cast
 * the current value of SyncTypeBs or SyncTypeMs to its enum and test it against specific members,
 * which gives the base class the answers for the current sync type.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.WcdmaEnums;
using Keysight.SA.Data;
using Xsa.Presentation;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Rho
{
    public class RhoSyncViewData : WcdmaSyncViewData
    {
        /// <summary>
        /// Static and wrapped in ReadOnlyDictionary, so one table is shared by every instance and
        /// calls such as Add through IDictionary throw. Of the seven base-station sync types, only
        /// the two TSTD SCH entries also carry a short label.
        /// </summary>
        private static readonly IDictionary<object, LabelProvider> SyncTypeBsDictionary =
            new ReadOnlyDictionary<object, LabelProvider>(new Dictionary<object, LabelProvider>()
                {
                    {DemodSyncTypeBs.CPICH, new LabelProvider {LabelFunc = SoftpanelResources.Methods.Cpich}},
                    {DemodSyncTypeBs.SCH, new LabelProvider {LabelFunc = SoftpanelResources.Methods.Sch}},
                    {
                        DemodSyncTypeBs.SYMBOL_BASED,
                        new LabelProvider {LabelFunc = SoftpanelResources.Methods.SymbolBased}
                    },
                    {
                        DemodSyncTypeBs.ANTENNA2_CPICH,
                        new LabelProvider {LabelFunc = SoftpanelResources.Methods.Anntena2Cpich}
                    },
                    {
                        DemodSyncTypeBs.STTD_DIFF,
                        new LabelProvider {LabelFunc = SoftpanelResources.Methods.SttdDiff}
                    },
                    {
                        DemodSyncTypeBs.ANTENNA1_TSTD_SCH,
                        new LabelProvider
                            {
                                LabelFunc = SoftpanelResources.Methods.Anntena1TstdSch,
                                ShortLabelFunc = SoftpanelResources.Methods.Anntena1TstdSchShort
                            }
                    },
                    {
                        DemodSyncTypeBs.ANTENNA2_TSTD_SCH,
                        new LabelProvider
                            {LabelFunc = SoftpanelResources.Methods.Anntena2TstdSch, ShortLabelFunc = SoftpanelResources.Methods.Anntena2TstdSchShort}
                    }
                });

        /// <summary>
        /// Labels for the four mobile sync types; IsDpcchOrEdpcch and IsPrach each cover two of
        /// them.
        /// </summary>
        private static readonly IDictionary<object, LabelProvider> SyncTypeMsDictionary =
            new ReadOnlyDictionary<object, LabelProvider>(new Dictionary<object, LabelProvider>()
                {
                    {DemodSyncTypeMs.DPCCH, new LabelProvider {LabelFunc = SoftpanelResources.Methods.Dpcch}},
                    {DemodSyncTypeMs.EDPCCH_C8, new LabelProvider {LabelFunc = SoftpanelResources.Methods.EdpcchC8}},
                    {
                        DemodSyncTypeMs.PRACH_MESSAGE,
                        new LabelProvider {LabelFunc = SoftpanelResources.Methods.PrachMessage}
                    },
                    {
                        DemodSyncTypeMs.PRACH_PREAMBLE,
                        new LabelProvider {LabelFunc = SoftpanelResources.Methods.PrachPreamble}
                    }
                });

        /// <summary>
        /// Frequency error tolerance has two choices: Normal and Wide.
        /// </summary>
        private static readonly IDictionary<object, LabelProvider> FreqErrTolDictionary =
            new ReadOnlyDictionary<object, LabelProvider>(new Dictionary<object, LabelProvider>()
                {
                    {
                        FrequencyToleranceRangeType.Normal,
                        new LabelProvider {LabelFunc = SoftpanelResources.Methods.Normal}
                    },
                    {FrequencyToleranceRangeType.Wide, new LabelProvider {LabelFunc = SoftpanelResources.Methods.Wide}}
                });

        /// <summary>
        /// Alternative scramble code has three choices: Standard, Left and Right.
        /// </summary>
        private static readonly IDictionary<object, LabelProvider> ScrambleCodeTypeDictionary =
            new ReadOnlyDictionary<object, LabelProvider>(new Dictionary<object, LabelProvider>
                {
                    {
                        AlternativeScrambleCodeType.Standard,
                        new LabelProvider {LabelFunc = SoftpanelResources.Methods.Standard}
                    },
                    {AlternativeScrambleCodeType.Left, new LabelProvider {LabelFunc = SoftpanelResources.Methods.Left}},
                    {
                        AlternativeScrambleCodeType.Right,
                        new LabelProvider {LabelFunc = SoftpanelResources.Methods.Right}
                    }
                });

        /// <summary>
        /// Adds nothing beyond the base; all Rho behavior comes from the overrides below.
        /// </summary>
        public RhoSyncViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext context)
            : base(meas, info, context)
        {
        }

        protected override bool IsSymbolBased
        {
            // True only for SYMBOL_BASED; every other base-station sync type gives false.
            get { return (DemodSyncTypeBs)((IDataObject)SyncTypeBs).Value == DemodSyncTypeBs.SYMBOL_BASED; }
        }

        protected override bool IsCpichOrAntenna2Cpich
        {
            get
            {
                // True for CPICH and ANTENNA2_CPICH; SCH, SYMBOL_BASED, STTD_DIFF and both TSTD
                // SCH types give false.
                return (DemodSyncTypeBs)((IDataObject)SyncTypeBs).Value == DemodSyncTypeBs.CPICH ||
                       (DemodSyncTypeBs)((IDataObject)SyncTypeBs).Value == DemodSyncTypeBs.ANTENNA2_CPICH;
            }
        }

        protected override bool IsDpcchOrEdpcch
        {
            get
            {
                // True for DPCCH and EDPCCH_C8, and false for both PRACH types.
                return (DemodSyncTypeMs)((IDataObject)SyncTypeMs).Value == DemodSyncTypeMs.DPCCH ||
                       (DemodSyncTypeMs)((IDataObject)SyncTypeMs).Value == DemodSyncTypeMs.EDPCCH_C8;
            }
        }

        protected override bool IsPrach
        {
            get
            {
                // True for PRACH_MESSAGE and PRACH_PREAMBLE, which makes it the complement of
                // IsDpcchOrEdpcch over the four mobile sync types.
                return (DemodSyncTypeMs)((IDataObject)SyncTypeMs).Value == DemodSyncTypeMs.PRACH_MESSAGE ||
                       (DemodSyncTypeMs)((IDataObject)SyncTypeMs).Value == DemodSyncTypeMs.PRACH_PREAMBLE;
            }
        }

        /// <summary>
        /// Returns the same static table on every call rather than building a new one.
        /// </summary>
        protected override IDictionary<object, LabelProvider> DemodSyncTypeBsLabelDictionary
        {
            get { return SyncTypeBsDictionary; }
        }

        protected override IDictionary<object, LabelProvider> DemodSyncTypeMsLabelDictionary
        {
            get { return SyncTypeMsDictionary; }
        }

        protected override IDictionary<object, LabelProvider> FreqErrorTolLabelDictionary
        {
            get { return FreqErrTolDictionary; }
        }

        protected override IDictionary<object, LabelProvider> ScrambleCodeTypeLabelDictionary
        {
            get { return ScrambleCodeTypeDictionary; }
        }
    }
}
