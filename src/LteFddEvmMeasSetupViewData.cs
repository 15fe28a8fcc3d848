/*
 * Supplies the FDD-specific parts of the EVM setup view on top of the shared
 * LteEvmMeasSetupViewData. It overrides which PMCH indexes are valid and adds a PDCCH allocation
 * "Const" flag with its own table column. It also gives each PDCCH allocation row a read-only rule
 * that uses that flag.
 */
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;

namespace Xsa.Presentation
{
    public class LteFddEvmMeasSetupViewData : LteEvmMeasSetupViewData
    {
        /// <summary>
        /// Validity table by PMCH index. For example, indexes 1–3 and 6–9 are valid, while 0, 4 and
        /// 5 are not.
        /// </summary>
        private Boolean[] _validPMCHIndexArray = new bool[]
            {false, true, true, true, false, false, true, true, true, true};

        public LteFddEvmMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
        }

        /// <summary>
        /// An index outside 0–9 returns false rather than throwing.
        /// </summary>
        protected override bool IsPmchIndexValid(int index)
        {
            if (index < 0 || index >= _validPMCHIndexArray.Length)
            {
                return false;
            }

            return _validPMCHIndexArray[index];
        }


        /// <summary>
        /// The Const value is added before the base call, so it is already in Values when the base
        /// builds the table. The table and its "PDCCHAllocTable" entry must exist after the base
        /// call, or the cast below fails.
        /// </summary>
        protected override void AddPDCCHAllocSymbol4SubFrameAndMBSFNConfigTable()
        {
            //PDCCH construct
            BooleanParamValue pdcchAllocConst = new BooleanParamValue(_activeCcProvider,
                "DemodLTEPdcchAllocConst");
            pdcchAllocConst.InitLabelType = BoolLabelType.CmdAlways;
            pdcchAllocConst.LabelFunc = SoftpanelResources.Methods.PDCCHAllocConst;
            pdcchAllocConst.Modifier = _modDlVisible;
            AddValue(pdcchAllocConst);

            // PDCCH Alloc
            base.AddPDCCHAllocSymbol4SubFrameAndMBSFNConfigTable();

            // Const
            LocalDataTable tbl = (LocalDataTable) Values["PDCCHAllocTable"];
            tbl.AddColumn(new EnumViewValueWrapperColumn("Const", Values, new string[]
            {
                "DemodLTEPdcchAllocConst"
            })
            {
                LabelFunction = SoftpanelResources.Methods.Const
            });
        }

        /// <summary>
        /// An allocation row is shown only for downlink. It is read-only whenever auto-detect is
        /// on. With auto-detect off, only row 0 stays editable while Const is set. For example,
        /// with auto-detect false and Const true, index 0 is editable and index 2 is read-only.
        /// </summary>
        protected override ValueModifier<ParamValue> GetPDCCHAllocValueModifier(int index)
        {
            BooleanParamValue allocAutoDetect = (BooleanParamValue) Values["DemodLTEPDCCHAllocAutoDetect"];
            BooleanParamValue allocConst = (BooleanParamValue) Values["DemodLTEPdcchAllocConst"];

            return new ValueModifier<ParamValue>((ParamValue pv) =>
            {
                pv.IsVisible = (LteLinkType) _direction.Value == LteLinkType.Downlink;
                pv.IsReadOnly = (bool) allocAutoDetect.Value ||
                                (!(bool) allocAutoDetect.Value && index != 0 && (bool) allocConst.Value);
            }, new object[] {_direction, allocAutoDetect, allocConst});
        }
    }
}
