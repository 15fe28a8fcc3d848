using System;
using System.Collections.Generic;
using System.Linq;
using Keysight.XFramework.Presentation;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Dsp;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Acp
{
    /// <summary>
    /// Inner offset tab: offset-frequency definition choice, base station and mobile offset tables,
    /// and a separate advanced page opened from an action value.
    /// </summary>
    [View(typeof(AcpOffsetTabView))]
    public class AcpInnerOffsetTabViewModel : AcpOffsetTabViewModelBase
    {
        #region Constructor

        public AcpInnerOffsetTabViewModel(IViewDataEx viewData, ValuesInfo valuesInfo, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a derived class can build its own
            // values after its own constructor work instead of getting this class's setup twice.
            if (this.GetType() == typeof(AcpInnerOffsetTabViewModel))
            {
                Initialize(valuesInfo);
            }

            if (AcpConfigurationTabViewModelBase.SuppressAddChildCalls)
            {
                // CCL client(s)can't handle OperationCompleted messages that are out of order with LocalValue.Changed messages.
                return;
            }
        }

        public AcpInnerOffsetTabViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Same exact-type check as the other constructor; this overload reads the values info
            // from the view data itself.
            if (this.GetType() == typeof(AcpInnerOffsetTabViewModel))
            {
                Initialize(viewData.ValuesInfo);
            }

            // SCPI - create a matching list of values by name with the scpi command keyword
            ValueUtils.AddValuesByName(this, viewData);

            // When child hookups are suppressed, the selected-row handler and the trace result
            // index link are skipped, so selecting a row does not drive the trace result.
            if (AcpConfigurationTabViewModelBase.SuppressAddChildCalls)
            {
                // CCL client(s)can't handle OperationCompleted messages that are out of order with LocalValue.Changed messages.
                return;
            }

            ((LocalIntValue)this.Values["SelectedIndex"]).Changed += SelectedRowChanged;
            // The trace result follows this tab's SelectedIndex and treats it as an offset index,
            // so row selection picks the offset whose results are shown.
            TraceResult.SetSelectedIndex((LocalIntValue)this.Values["SelectedIndex"]);
            TraceResult.IsSelectedIndexForOffset(true);
        }
        protected void Initialize(ValuesInfo valuesInfo)
        {
            Initialize();

            // The frequency-define value is added before the tables, and only when the key map has
            // an item for it.
            MapOffsetFrequencyDefine(valuesInfo);

            // Table index 0 holds base station rows and index 1 holds mobile rows; other code that
            // picks the current table depends on this order.
            this.AddLocalDataTable(RadioDeviceBtsIndex, this.CreateDataTable("AcpInnerOffsetDataBts", AcpKeyNames.NamesForBtsInnerOffset));
            this.AddLocalDataTable(RadioDeviceMsIndex, this.CreateDataTable("AcpInnerOffsetDataMs", AcpKeyNames.NamesForMsInnerOffset));

            // InnerOffsetMethodDependency is used by InnerOffsetOptResultsDependency. In InnerOffsetOptResultsDependency, we refresh UI metadata of individual value rather than the metadata of the table because the latter will cause the whole table get refreshed and result in data flickering.
            // As UI metadata of the values related to its measurement resuolts will change along with InnerOffsetMethodDependency, we need to refresh UI metadata of the table after AcpInnerOffsetMethodArray_UI is changed, e.g. upon preset or switching stadna
            this.AddValue(new DependencyValue(null, "InnerOffsetMethodDependency",
                                              true,
                                              this.Data["AcpInnerOffsetMethodArrayBS_UI"],
                                              this.Data["AcpInnerOffsetMethodArrayMS_UI"])
            {
                ChangedAction = () => GetCurrentDataTable().RefreshMetadata()
            });

            AddAdvancedConfigForInnerOffset();
        }

        // Offset tab should have a separate Advanced tab from the Measurement Advanced config.
        private void AddAdvancedConfigForInnerOffset()
        {
            // The advanced page gets its own child locator, so its values are located under this
            // tab and not under the measurement's advanced config.
            AcpAdvancedInnerOffsetTabViewModel offsetAdvancedViewModel = new AcpAdvancedInnerOffsetTabViewModel(
                this.ViewData, this, this.ViewLocator.CreateChild("InnerOffsetAdvancedConfig"), this.ServiceContext);
            this.AddChild(offsetAdvancedViewModel, true, false);
            this.AddValue(new ActionValue("OffsetAdvanced")
            {
                LabelFunc = SoftpanelResources.Methods.Advanced,
                Action = delegate
                {
                    // The view model is built once when the tab is set up, and each press of the
                    // action switches to that same instance.
                    this.SwitchPage(offsetAdvancedViewModel);
                }
            });
        }
        #endregion

        #region IViewModel
        #endregion

        #region Public properties

        public DependencyValue InnerOffsetMethodDependency
        {
            get { return (DependencyValue)this.Values["InnerOffsetMethodDependency"]; }
        }

        public ActionValue OffsetAdvanced
        {
            get { return (ActionValue)this.Values["OffsetAdvanced"]; }
        }

        #endregion

        #region Protected/Internal methods

        protected override void MapOffsetFrequencyDefine(ValuesInfo valuesInfo)
        {
            MappedParameter parameter = new MappedParameter(this.Data, valuesInfo.KeyMap);
            // Keys missing from the key map leave the parameter out, so the tab then shows no
            // frequency-define choice.
            if (parameter.ItemExists("InnerOffsetFrequencyDefine"))
            {
                // Each enum value gets a long label for the list and a short label for compact
                // display; an enum value left out of this dictionary has no label here.
                var labelDictionary = new Dictionary<object, LabelProvider>
                {
                    {InnerOffsetFreqDefineType.CenterToCenter, new LabelProvider(){EnumToLabelFunc = EnumDisplayNames.Methods.OffsetFreqTypeCtrToCtrLong,
                        ShortLabelFunc=()=>{return EnumDisplayNames.OffsetFreqTypeCtrToCtr;}}},
                    {InnerOffsetFreqDefineType.CenterToEdge, new LabelProvider(){EnumToLabelFunc = EnumDisplayNames.Methods.OffsetFreqTypeCtrToEdgeLong,
                        ShortLabelFunc=()=>{return EnumDisplayNames.OffsetFreqTypeCtrToEdge;}}},
                    {InnerOffsetFreqDefineType.EdgeToCenter, new LabelProvider(){EnumToLabelFunc = EnumDisplayNames.Methods.OffsetFreqTypeEdgeToCtrLong,
                        ShortLabelFunc=()=>{return EnumDisplayNames.OffsetFreqTypeEdgeToCtr;}}},
                    {InnerOffsetFreqDefineType.EdgeToEdge, new LabelProvider(){EnumToLabelFunc = EnumDisplayNames.Methods.OffsetFreqTypeEdgeToEdgeLong,
                        ShortLabelFunc=()=>{return EnumDisplayNames.OffsetFreqTypeEdgeToEdge;}}},
                    {InnerOffsetFreqDefineType.SubBlockEdgeTtoCenter, new LabelProvider(){EnumToLabelFunc = EnumDisplayNames.Methods.OffsetFreqTypeSubblockEdgeTtoCenterLong,
                        ShortLabelFunc=()=>{return EnumDisplayNames.OffsetFreqTypeSubblockEdgeTtoCenter;}}},
                    {InnerOffsetFreqDefineType.SubBlockEdgeToEdge, new LabelProvider(){EnumToLabelFunc = EnumDisplayNames.Methods.OffsetFreqTypeSubblockEdgeToEdgeLong,
                        ShortLabelFunc=()=>{return EnumDisplayNames.OffsetFreqTypeSubblockEdgeToEdge;}}}
                };

                AddOffsetFreqDefineParamValue<InnerOffsetFreqDefineType>(valuesInfo, labelDictionary, "InnerOffsetFrequencyDefine");
            }
        }

        #endregion
    }
}
