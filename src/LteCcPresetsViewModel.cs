/*
 * Builds the carrier configuration presets page. It caches the ETC1 and ETC2 parameters from the
 * data model and adds the ETC1 and ETC2 detail pages as children. Each detail page is paired with
 * an action that switches to it and a computed text value that summarizes its settings. The two
 * label functions turn the cached parameters into short strings of carrier count, bandwidths and,
 * for ETC2, carrier side. The cached fields must be filled before the computed values are created,
 * because they are passed in as inputs and read by the label functions.
 */
using System;
using System.Diagnostics;
using Xsa.Presentation;
using Xsa.Presentation.Acp;
using Xsa.Presentation.Ccdf;
using Xsa.Presentation.Chp;
using Xsa.Presentation.MonitorSpectrum;
using Xsa.Presentation.Obw;
using Xsa.Presentation.Pvt;
using Xsa.Presentation.Sem;
using Xsa.Presentation.SpuriousEmission;
using Xsa.Presentation.Waveform;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.LteAdvEvm;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA;
using Keysight.SA.Data;
using Keysight.SA.Hooks;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Model.Common;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Graph.DrawEngine;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(LteCcPresetsView))]
    public class LteCcPresetsViewModel : LteCcConfigViewModelBase
    {
        // Variables
        private IIntParameter _etc1MaxCarriers;
        /// <summary>
        /// Wide and narrow ETC1 channel bandwidths; the label function reads both as LteBWType
        /// values.
        /// </summary>
        private IEnumParameter _etc1ChannelBw;
        private IEnumParameter _etc1ChannelBwNarrow;

        private IIntParameter _etc2MaxCarriers;
        /// <summary>
        /// The whole ETC2 bandwidth array, which the label function walks by index. The five fields
        /// below hold its first five entries as inputs to the computed value.
        /// </summary>
        private IEnumParameterArray _etc2CarrierArrayBw;
        private IEnumParameter _etc2CarrierArrayBw0;
        private IEnumParameter _etc2CarrierArrayBw1;
        private IEnumParameter _etc2CarrierArrayBw2;
        private IEnumParameter _etc2CarrierArrayBw3;
        private IEnumParameter _etc2CarrierArrayBw4;
        /// <summary>
        /// This is read as a ComponentCarrierSide and becomes "Neg" or "Pos" at the end of the ETC2
        /// label.
        /// </summary>
        private IEnumParameter _etc2CarrierSide;

        /// <summary>
        /// Actions that switch to the ETC1 and ETC2 detail pages.
        /// </summary>
        private ActionValue _etc1Attributes;
        private ActionValue _etc2Attributes;

        // Properties
        public string ETCAttributesHeader
        {
            // The header text comes straight from the resources on each read.
            get { return SoftpanelResources.ETCAttributesHeader; }
        }

        // Functions

        public LteCcPresetsViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(LteCcPresetsViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // This runs after base.Initialize, which may already have added a trace child. The
            // parameters are fetched by name from the data model.
            _etc1MaxCarriers = Data.SafeGet<IIntParameter>("ETC1MaxCarriers");
            _etc1ChannelBw = Data.SafeGet<IEnumParameter>("ETC1ChannelBw");
            _etc1ChannelBwNarrow = Data.SafeGet<IEnumParameter>("ETC1ChannelBwNarrow");

            // ETC2Attributes listbox entries
            _etc2MaxCarriers = Data.SafeGet<IIntParameter>("ETC2MaxCarriers");
            _etc2CarrierArrayBw = Data.SafeGet<IEnumParameterArray>("ETC2CarrierBwArray");
            // Indexing entries 0 to 4 assumes the ETC2 bandwidth array has at least five elements.
            _etc2CarrierArrayBw0 = Data.SafeGet<IEnumParameterArray>("ETC2CarrierBwArray")[0];
            _etc2CarrierArrayBw1 = Data.SafeGet<IEnumParameterArray>("ETC2CarrierBwArray")[1];
            _etc2CarrierArrayBw2 = Data.SafeGet<IEnumParameterArray>("ETC2CarrierBwArray")[2];
            _etc2CarrierArrayBw3 = Data.SafeGet<IEnumParameterArray>("ETC2CarrierBwArray")[3];
            _etc2CarrierArrayBw4 = Data.SafeGet<IEnumParameterArray>("ETC2CarrierBwArray")[4];
            _etc2CarrierSide = Data.SafeGet<IEnumParameter>("ETC2CarrierSide");

            // Switch Pages ETC1
            LteCcPresetEtc1ViewModel ccpETC1VM = new LteCcPresetEtc1ViewModel(ViewData, this, ViewLocator.CreateChild("CcPresetEtc1"), ServiceContext);
            // Each detail page is itself a LteCcConfigViewModelBase, so building it also runs the
            // base trace setup for that page.
            AddChild(ccpETC1VM, true, false);
            _etc1Attributes = new ActionValue("ETC1", null) { LabelFunc = SoftpanelResources.Methods.ETC1 };
            // The lambda captures the page created above, so the action always switches to that
            // same instance.
            _etc1Attributes.Action = () => { SwitchPage(ccpETC1VM); };
            AddValue(_etc1Attributes);

            // The summary value is given the same three parameters its label function reads, and
            // ETC1AttributesLabelFunction supplies the text.
            AddValue(new ComputedValue<string>(Data, "ETC1AttributesSettings", true, _etc1MaxCarriers, _etc1ChannelBw, _etc1ChannelBwNarrow)
            {
                GetFunction = ETC1AttributesLabelFunction
            });

            // Switch Pages ETC2
            LteCcPresetEtc2ViewModel ccpETC2VM = new LteCcPresetEtc2ViewModel(ViewData, this, ViewLocator.CreateChild("CcPresetEtc2"), ServiceContext);
            AddChild(ccpETC2VM, true, false);
            _etc2Attributes = new ActionValue("ETC2", null) { LabelFunc = SoftpanelResources.Methods.ETC2 };
            _etc2Attributes.Action = () => { SwitchPage(ccpETC2VM); };
            AddValue(_etc2Attributes);

            // The ETC2 summary takes the carrier count, the first five bandwidth entries and the
            // carrier side as inputs.
            AddValue(new ComputedValue<string>(Data, "ETC2AttributesSettings", true, _etc2MaxCarriers, _etc2CarrierArrayBw0, _etc2CarrierArrayBw1, _etc2CarrierArrayBw2, _etc2CarrierArrayBw3, _etc2CarrierArrayBw4, _etc2CarrierSide)
            {
                GetFunction = ETC2AttributesLabelFunction
            });

            // The remaining shared preset values are included by name after both detail pages and
            // their summaries are in place.
            ValueUtils.IncludeValuesByName(this, ViewData, "MaxBsRfBw", "ChanSpacingDelta", "ETC3ChannelBw", "ComponentCarrierConfigPreset");
            Name.GetFunction = SoftpanelResources.Methods.CarrierConfigPresets;
        }

        /// <summary>
        /// Example: 3 carriers, 5 MHz wide and 1.4 MHz narrow give "3CCs,5MHz,1.4MHz". A single
        /// carrier starts the string with "1CC," instead.
        /// </summary>
        private string ETC1AttributesLabelFunction()
        {
            String myETC1Attr = "";

            // Counts below 2, including 0 or negative values, take the singular "CC" suffix.
            if (_etc1MaxCarriers.Value < 2)
            {
                myETC1Attr += _etc1MaxCarriers.Value.ToString() + "CC,";
            }
            else
            {
                myETC1Attr += _etc1MaxCarriers.Value.ToString() + "CCs,";
            }

            // Any value outside the listed bandwidths falls to default and prints as 1.4MHz, the
            // same as Hz1_4M. A comma follows so the narrow bandwidth can be appended.
            switch ((LteBWType)_etc1ChannelBw.Value)
            {
                case LteBWType.Hz1_4M:
                default:
                    myETC1Attr += "1.4MHz,";
                    break;
                case LteBWType.Hz3M:
                    myETC1Attr += "3MHz,";
                    break;
                case LteBWType.Hz5M:
                    myETC1Attr += "5MHz,";
                    break;
                case LteBWType.Hz10M:
                    myETC1Attr += "10MHz,";
                    break;
                case LteBWType.Hz15M:
                    myETC1Attr += "15MHz,";
                    break;
                case LteBWType.Hz20M:
                    myETC1Attr += "20MHz,";
                    break;
            }

            // The narrow bandwidth uses the same mapping, without a trailing comma because it ends
            // the string.
            switch ((LteBWType)_etc1ChannelBwNarrow.Value)
            {
                case LteBWType.Hz1_4M:
                default:
                    myETC1Attr += "1.4MHz";
                    break;
                case LteBWType.Hz3M:
                    myETC1Attr += "3MHz";
                    break;
                case LteBWType.Hz5M:
                    myETC1Attr += "5MHz";
                    break;
                case LteBWType.Hz10M:
                    myETC1Attr += "10MHz";
                    break;
                case LteBWType.Hz15M:
                    myETC1Attr += "15MHz";
                    break;
                case LteBWType.Hz20M:
                    myETC1Attr += "20MHz";
                    break;
            }

            return myETC1Attr;
        }

        /// <summary>
        /// Example: 2 carriers with bandwidths 5, 10, 20, 3 and 3 MHz and a positive side give
        /// "2CCs,5MHz,10MHz,20MHz,\r\n3MHz,3MHz,Pos".
        /// </summary>
        private string ETC2AttributesLabelFunction()
        {
            String myETC2Attr = "";
            if (_etc2MaxCarriers.Value < 2)
            {
                myETC2Attr += _etc2MaxCarriers.Value.ToString() + "CC,";
            }
            else
            {
                myETC2Attr += _etc2MaxCarriers.Value.ToString() + "CCs,";
            }
            // Every entry up to the array's Size is printed, each followed by a comma, with the
            // same 1.4MHz default for unknown values.
            for (int idx = 0; idx < _etc2CarrierArrayBw.Size; idx++)
            {
                switch ((LteBWType)_etc2CarrierArrayBw[idx].Value)
                {
                    case LteBWType.Hz1_4M:
                    default:
                        myETC2Attr += "1.4MHz,";
                        break;
                    case LteBWType.Hz3M:
                        myETC2Attr += "3MHz,";
                        break;
                    case LteBWType.Hz5M:
                        myETC2Attr += "5MHz,";
                        break;
                    case LteBWType.Hz10M:
                        myETC2Attr += "10MHz,";
                        break;
                    case LteBWType.Hz15M:
                        myETC2Attr += "15MHz,";
                        break;
                    case LteBWType.Hz20M:
                        myETC2Attr += "20MHz,";
                        break;
                }

                // A line break is added after every third entry (idx 2, 5, ...), so five
                // bandwidths split into lines of three and two.
                if ((idx + 1) % 3 == 0)
                {
                    myETC2Attr += "\r\n";
                }
            }

            // Only Negative prints "Neg"; any other side value prints "Pos".
            if ((ComponentCarrierSide)_etc2CarrierSide.Value == ComponentCarrierSide.Negative )
            {
                myETC2Attr += "Neg";
            }
            else
            {
                myETC2Attr += "Pos";
            }

            return myETC2Attr;
        }
    }
}
