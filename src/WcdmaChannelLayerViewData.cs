/*
 * Builds the WCDMA channel-layer entries for a measurement's settings views: labels, numeric,
 * boolean and enum values bound to the measurement's data dictionary, plus a two-level test-model
 * tree for the base-station symbol boundary. The constructor runs a fixed sequence of Add methods,
 * and values are added in that order. Each method first checks its preconditions and returns
 * without adding anything when one fails: a key in ValuesInfo.KeyMap, an entry in the enum type
 * dictionary, a VisibleState flag, or a "Radio Device" entry in Data. Several values get
 * ValueModifiers that set visibility or read-only state from the radio device selection, the
 * symbol rate or an auto flag. AddChannelLayerViewData lets an existing ViewData absorb all of
 * these entries by merging.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Model.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Types;
using Agilent.SA.Measurements.WcdmaEnums;
using Keysight.XFramework;


namespace Xsa.Presentation
{
    public class WcdmaChannelLayerViewData : ViewData
    {
        /// <summary>
        /// Each label constant is used twice: as the lookup key in ValuesInfo.VisibleState and as
        /// the key of the LocalLabel that is added when that flag is true.
        /// </summary>
        public const string LayerLabelForPanel = "LayerLabelForPanel";
        public const string SymbolAnalysisLabel = "SymbolAnalysisLabel";
        public const string SymbolDespreadLabel = "SymbolDespreadLabel";
        public const string LayerLabelForDialog = "LayerLabelForDialog";
        public const string PreDefinedControlChannelLabel = "PreDefinedControlChannelLabel";
        public const string SymbolEvmCompensationLabel = "SymbolEvmCompensationLabel";
        /// <summary>
        /// Key of the LocalValue that holds the cascading test-model tree built in
        /// AddSymbolBoundaryForBs, not of a data-dictionary parameter.
        /// </summary>
        public const string SymbolBoundaryBsCascadingInfoValue = "SymbolBoundaryBsCascadingInfoValue";

        /// <summary>
        /// Measurement and Data must be assigned before any Add call, because every Add method
        /// reads Data or passes it to the value constructors.
        /// </summary>
        public WcdmaChannelLayerViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            Measurement = meas;
            Data = Measurement.DataDictionary;
            AddLayerLabel();
            AddSymbolDespreadLabel();
            AddSymbolAnalysisLabel();
            AddLayerLabelForSetupDialog();
            AddPreDefinedControlChannelLabel();
            AddSymbolEvmCompensationLabel();
            AddSymbolRate();
            AddCodeNumber();
            AddSymbolBoundaryForBs();
            AddSymbolBoundaryForMs();
            AddDpchConfig();
            AddIqBranch();
            AddModScheme();

            AddDtxBurstDetect();
            AddTDpch();
            AddTHsDpcch();
            AddTxDiversity();
            AddActiveThreshold();
            AddMultiChannelEstimator();
            AddTimingEstimation();
            AddPichCodeNumber();
            AddMichCodeNumber();
            AddSCcpchSymbolRate();
            AddSCcpchCodeNumber();
            AddFrequencyCompensation();
            AddPhaseCompensation();
        }

        /// <summary>
        /// Builds a second instance from the given view data's own measurement, values info and
        /// service context, then merges its values into that view data.
        /// </summary>
        public static void AddChannelLayerViewData(ViewData viewData)
        {
            viewData.Merge(new WcdmaChannelLayerViewData(viewData.Measurement, viewData.ValuesInfo, viewData.ServiceContext));
        }

        /// <summary>
        /// Adds the BTS symbol-boundary enum and a tree of its choices. The enum value gets no
        /// choice list of its own; its choices are the leaves of the tree stored under
        /// SymbolBoundaryBsCascadingInfoValue.
        /// </summary>
        private void AddSymbolBoundaryForBs()
        {
            // The "Radio Device" check is needed because the visibility modifier reads
            // DeviceSelection, which looks up that entry.
            if (!Data.Contains("Radio Device"))
                return;

            if (!ValuesInfo.KeyMap.ContainsKey("SymbolBoundaryBs"))
                return;

            var valBoundaryBs = new EnumParamValue(Data, "SymbolBoundaryBs", (IEnumerable<object>)null, ValuesInfo.KeyMap)
            {
                LabelFunc = () =>
                {
                    return SoftpanelResources.SymbolBoundary;
                },
                Modifier = new ValueModifier<ParamValue>((pv => pv.IsVisible = IsBase()), DeviceSelection)
            };
            AddValue(valBoundaryBs);

            // Ties the tree to valBoundaryBs and supplies two level labels. Below the root, the
            // tree has at most two levels: a test-model group and its configuration leaf.
            var testModelNodes = new XCascadingListNodeParams(new Func<string>[] { () => SoftpanelResources.TestModel, () => SoftpanelResources.Configuration }, valBoundaryBs);
            var symbolBoundaryInfoVal = new LocalValue<object>(SymbolBoundaryBsCascadingInfoValue)
            {
                LabelFunc = () =>
                {
                    return SoftpanelResources.SymbolBoundary;
                }
            };

            // The root and the group nodes carry a null key and serve only as containers. Only the
            // leaf nodes carry a TestModelWcdmaBsType value for the enum.
            var rootNode = new XCascadingListNode(null, () => "Func Root", testModelNodes);

            //default
            rootNode.Add(new XCascadingListNode(TestModelWcdmaBsType.Default, () => SoftpanelResources.AutoDetect));

            //Testmodel 1
            var testModelNode = new XCascadingListNode(null, () => SoftpanelResources.TestModel1);
            // Test models 1 and 3 reuse the same configuration label resources, so their parent
            // group node is what tells them apart.
            testModelNode.Add(new XCascadingListNode(TestModelWcdmaBsType.Testmodel1_16, () => SoftpanelResources.DpchSccpch16));
            testModelNode.Add(new XCascadingListNode(TestModelWcdmaBsType.Testmodel1_32, () => SoftpanelResources.DpchSccpch32));
            testModelNode.Add(new XCascadingListNode(TestModelWcdmaBsType.Testmodel1_64, () => SoftpanelResources.DpchSccpch64));
            testModelNode.Add(new XCascadingListNode(TestModelWcdmaBsType.Testmodel1_4, () => SoftpanelResources.DpchSccpch4));
            testModelNode.Add(new XCascadingListNode(TestModelWcdmaBsType.Testmodel1_8, () => SoftpanelResources.DpchSccpch8));
            rootNode.Add(testModelNode);

            //Testmodel 2            
            testModelNode = new XCascadingListNode(null, () => SoftpanelResources.TestModel2);
            testModelNode.Add(new XCascadingListNode(TestModelWcdmaBsType.Testmodel2_16, () => SoftpanelResources.Sccpch));
            rootNode.Add(testModelNode);

            //Testmodel 3
            testModelNode = new XCascadingListNode(null, () => SoftpanelResources.TestModel3);
            testModelNode.Add(new XCascadingListNode(TestModelWcdmaBsType.Testmodel3_16, () => SoftpanelResources.DpchSccpch16));
            testModelNode.Add(new XCascadingListNode(TestModelWcdmaBsType.Testmodel3_32, () => SoftpanelResources.DpchSccpch32));
            testModelNode.Add(new XCascadingListNode(TestModelWcdmaBsType.Testmodel3_4, () => SoftpanelResources.DpchSccpch4));
            testModelNode.Add(new XCascadingListNode(TestModelWcdmaBsType.Testmodel3_8, () => SoftpanelResources.DpchSccpch8));
            rootNode.Add(testModelNode);

            //Testmodel 4
            testModelNode = new XCascadingListNode(null, () => SoftpanelResources.TestModel4);
            testModelNode.Add(new XCascadingListNode(TestModelWcdmaBsType.Testmodel4_Pcpich, () => SoftpanelResources.PCpich));
            testModelNode.Add(new XCascadingListNode(TestModelWcdmaBsType.Testmodel4_Pcpich_Tm4, () => SoftpanelResources.TM4Include));
            rootNode.Add(testModelNode);

            //Testmodel 5
            testModelNode = new XCascadingListNode(null, () => SoftpanelResources.TestModel5);
            testModelNode.Add(new XCascadingListNode(TestModelWcdmaBsType.Testmodel5_HS_PDSCH2_Dpch6, () => SoftpanelResources.HsPdsch2Dpch6));
            testModelNode.Add(new XCascadingListNode(TestModelWcdmaBsType.Testmodel5_HS_PDSCH4_Dpch14, () => SoftpanelResources.HsPdsch4Dpch14));
            testModelNode.Add(new XCascadingListNode(TestModelWcdmaBsType.Testmodel5_HS_PDSCH8_Dpch30, () => SoftpanelResources.HsPdsch8Dpch30));
            testModelNode.Add(new XCascadingListNode(TestModelWcdmaBsType.Testmodel5_HS_PDSCH4_Dpch4, () => SoftpanelResources.HsPdsch4Dpch4));
            rootNode.Add(testModelNode);

            //Testmodel 6
            testModelNode = new XCascadingListNode(null, () => SoftpanelResources.TestModel6);
            testModelNode.Add(new XCascadingListNode(TestModelWcdmaBsType.Testmodel6_HS_PDSCH4_Dpch0, () => SoftpanelResources.HsPdsch4Dpch4));
            testModelNode.Add(new XCascadingListNode(TestModelWcdmaBsType.Testmodel6_HS_PDSCH8_Dpch22, () => SoftpanelResources.HsPdsch8Dpch30));
            rootNode.Add(testModelNode);
            
            // Custom, like the Default (auto-detect) node, is a single-level leaf placed directly
            // under the root.
            rootNode.Add(new XCascadingListNode(TestModelWcdmaBsType.Custom, () => SoftpanelResources.Custom));
            // The finished tree becomes the value of the local entry. It is added after
            // valBoundaryBs, so both exist when the view resolves them.
            symbolBoundaryInfoVal.Value = rootNode;
            AddValue(symbolBoundaryInfoVal);

        }

        /// <summary>
        /// Adds the label only when VisibleState has its key set to true. A missing key also means
        /// no label.
        /// </summary>
        private void AddSymbolAnalysisLabel()
        {
            if (!IsVisible(SymbolAnalysisLabel))
                return;

            var label = new LocalLabel(SymbolAnalysisLabel){LabelFunc = ()=>SoftpanelResources.SymbolAnalysis};
            AddValue(label);
        }

        private void AddSymbolDespreadLabel()
        {
            if (!IsVisible(SymbolDespreadLabel))
                return;

            var label = new LocalLabel(SymbolDespreadLabel) {LabelFunc = () => SoftpanelResources.SymbolDespread};
            AddValue(label);
        }


        private void AddLayerLabel()
        {
            if (!IsVisible(LayerLabelForPanel))
                return;
            
            var layerLabel = new LocalLabel(LayerLabelForPanel)
                                 {
                                     LabelFunc = () => SoftpanelResources.Layer,
                                 };
            AddValue(layerLabel);
        }

        /// <summary>
        /// Symbol rate is a numeric value with symbol-rate unit terms. SymbolRateConverter is
        /// applied here but not to the S-CCPCH symbol rate.
        /// </summary>
        private void AddSymbolRate()
        {
            if (!ValuesInfo.KeyMap.ContainsKey("SymbolRate"))
                return; 
            var valSymRate = new NumericParamValue(Data, "SymbolRate", ValuesInfo.KeyMap, true)
            {
                LabelFunc = () => SoftpanelResources.SymbolRate,
                Units = Units.ParseWithoutSemantics(UnitTerminations.SymbolRateTerms),
                Converter = new SymbolRateConverter()
            };

            AddValue(valSymRate);
        }

        /// <summary>
        /// Plain unitless numeric value, added only when the measurement maps "CodeNumber".
        /// </summary>
        private void AddCodeNumber()
        {
            if (!ValuesInfo.KeyMap.ContainsKey("CodeNumber"))
                return;
            var valCodeNumber = new NumericParamValue(Data, "CodeNumber", ValuesInfo.KeyMap, true)
            {
                LabelFunc = () => SoftpanelResources.CodeNumber,
                Units = Units.NoUnits
            };

            AddValue(valCodeNumber);
        }

        /// <summary>
        /// MS-side symbol boundary with only two choices, auto-detect and custom, unlike the BS
        /// tree.
        /// </summary>
        private void AddSymbolBoundaryForMs()
        {
            if (!Data.Contains("Radio Device"))
                return;

            if (!ValuesInfo.KeyMap.ContainsKey("SymbolBoundaryMs"))
                return;

            var symbolBoundaryMsEnums = new Dictionary<object, LabelProvider>
            {
                {TestModelWcdmaMsType.Default, new LabelProvider {LabelFunc = () => SoftpanelResources.AutoDetect}},
                {TestModelWcdmaMsType.Custom, new LabelProvider {LabelFunc = () => SoftpanelResources.Custom}}
            };
            // Shares the SymbolBoundary label with the BS value. It is visible when the device is
            // not BTS.
            var valBoundaryMs = new EnumParamValue(Data, "SymbolBoundaryMs", symbolBoundaryMsEnums, ValuesInfo.KeyMap)
            {
                LabelFunc = () =>
                {
                    return SoftpanelResources.SymbolBoundary;
                },
                Modifier = new ValueModifier<ParamValue>((pv => pv.IsVisible = !IsBase()), DeviceSelection)
            };
            AddValue(valBoundaryMs);
        }


        /// <summary>
        /// The uplink DPCH/E-DPCH configuration takes its choices from
        /// ValuesInfo.EnumTypeDictionary.
        /// </summary>
        private void AddDpchConfig()
        {
            if (!Data.Contains("Radio Device"))
                return;

            if (!ValuesInfo.KeyMap.ContainsKey("ULDpchConfig"))
                return;
            // Both dictionaries are checked because the indexer below throws on a missing key.
            // Without a choice list the value is skipped entirely.
            if (!ValuesInfo.EnumTypeDictionary.ContainsKey("ULDpchConfig"))
                return;

            var valDpchConfig = new EnumParamValue(Data, "ULDpchConfig",
                                             ValuesInfo.EnumTypeDictionary["ULDpchConfig"],
                                             ValuesInfo.KeyMap)
                                             {
                                                 LabelFunc = () =>
                                                                 {
                                                                     return
                                                                         SoftpanelResources.DpchEdpchConfig;
                                                                 },
                                                 Modifier =
                                                     new ValueModifier<ParamValue>((pv => pv.IsVisible = !IsBase()), DeviceSelection)
                                             };

            AddValue(valDpchConfig);
        }

        /// <summary>
        /// I/Q branch selection with three fixed choices (I, Q, combined). It is only visible for
        /// non-BTS devices.
        /// </summary>
        private void AddIqBranch()
        {
            if (!Data.Contains("Radio Device"))
                return;

            if (!ValuesInfo.KeyMap.ContainsKey("IqBranch"))
                return;

            var iqBranchEnums = new Dictionary<object, LabelProvider>
                               {
                                   {DemodIqBranchType.I, new LabelProvider {LabelFunc = () => SoftpanelResources.I}},
                                   {DemodIqBranchType.Q, new LabelProvider {LabelFunc = () => SoftpanelResources.Q}},
                                   {DemodIqBranchType.IqCombined, new LabelProvider {LabelFunc = () => SoftpanelResources.IqCombined}}
                               };
            var valIq = new EnumParamValue(Data, "IqBranch", iqBranchEnums, ValuesInfo.KeyMap)
                            {
                                LabelFunc = () =>
                                                {
                                                    return
                                                        SoftpanelResources.IqBranch;
                                                },
                                                Modifier =
                                                    new ValueModifier<ParamValue>((pv => pv.IsVisible = !IsBase()), DeviceSelection)
                            };

            AddValue(valIq);
        }

        /// <summary>
        /// Modulation scheme: visible only for BTS, and editable only at one symbol rate.
        /// </summary>
        private void AddModScheme()
        {
            if (!Data.Contains("Radio Device"))
                return;
            // The "SymbolRate" key is required here even though this value does not use it
            // directly. The modifier reads the SymbolRate property, which indexes
            // KeyMap["SymbolRate"] and would throw without it.
            if (!ValuesInfo.KeyMap.ContainsKey("SymbolRate"))
                return;

            if (!ValuesInfo.KeyMap.ContainsKey("ModScheme"))
                return;

            if (!ValuesInfo.EnumTypeDictionary.ContainsKey("ModScheme"))
                return;

            var valModScheme = new EnumParamValue(Data, "ModScheme",
                                                  ValuesInfo.EnumTypeDictionary["ModScheme"],
                                                  ValuesInfo.KeyMap)
            {
                LabelFunc = () => SoftpanelResources.ModScheme,
                Modifier = new ValueModifier<ParamValue>(pv =>
                {
                    pv.IsVisible = IsBase();
                    pv.IsReadOnly = IsNotSymbolRate240ksps();
                }, DeviceSelection, SymbolRate)
            };

            AddValue(valModScheme);
        }

        /// <summary>
        /// Compares the raw integer parameter value to 240000 exactly, so any other rate makes the
        /// scheme read-only.
        /// </summary>
        private bool IsNotSymbolRate240ksps()
        {
            return SymbolRate.Value != 240000;
        }

        /// <summary>
        /// Looks the parameter up again on each access, using the key that KeyMap maps "SymbolRate"
        /// to. Only code guarded by a KeyMap check for "SymbolRate" should use it.
        /// </summary>
        private IIntParameter SymbolRate
        {
            get { return Data.SafeGet<IIntParameter>(ValuesInfo.KeyMap["SymbolRate"]); }
        }


        /// <summary>
        /// Fetched by the literal data key "Radio Device", not through KeyMap, which is why several
        /// methods check Data.Contains("Radio Device") first.
        /// </summary>
        private IEnumParameter<RadioDevice> DeviceSelection
        {
            get { return Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device"); }
        }

        /// <summary>
        /// True only for RadioDevice.BTS. Every other device counts as mobile-side for the
        /// visibility rules in this class.
        /// </summary>
        private bool IsBase()
        {
            return DeviceSelection.Value == RadioDevice.BTS;
        }

        /// <summary>
        /// DTX burst detection is a boolean with a custom label type. It has no device-dependent
        /// visibility.
        /// </summary>
        private void AddDtxBurstDetect()
        {
            if (!ValuesInfo.KeyMap.ContainsKey("DtxBurstDetect"))
                return;

            var valDtx = new BooleanParamValue(Data, "DtxBurstDetect", ValuesInfo.KeyMap, BoolLabelType.None)
            {
                InitLabelType = BoolLabelType.Custom,
                LabelFunc = () =>
                {
                    return
                        SoftpanelResources.
                            DtxBurstDetect;
                }
            };

            AddValue(valDtx);
        }

        /// <summary>
        /// Both "TDpch" and "TDpchAuto" must be mapped, or neither value is added.
        /// </summary>
        private void AddTDpch()
        {
            if (!Data.Contains("Radio Device"))
                return;

            if (!ValuesInfo.KeyMap.ContainsKey("TDpch"))
                return;
            if (!ValuesInfo.KeyMap.ContainsKey("TDpchAuto"))
                return;
            // The numeric tDPCH value is visible only for BTS, like the BS symbol boundary.
            var valTDpch = new NumericParamValue(Data, "TDpch", ValuesInfo.KeyMap, true)
                               {
                                   LabelFunc = () =>
                                                   {
                                                       return
                                                           SoftpanelResources.tDPCH;
                                                   },
                                                   Units = Units.NoUnits,
                                                   Modifier =
                                                       new ValueModifier<ParamValue>((pv => pv.IsVisible = IsBase()), DeviceSelection)
                               };


            // The auto flag has no label function and no visibility modifier. It is added right
            // after the numeric value.
            var valTDpchAuto = new BooleanParamValue(Data, "TDpchAuto", ValuesInfo.KeyMap, BoolLabelType.None)
                                   {
                                       InitLabelType = BoolLabelType.Boolean
                                   };


            AddValue(valTDpch);
            AddValue(valTDpchAuto);

        }

        /// <summary>
        /// T HS-DPCCH is visible only for non-BTS devices, the complement of tDPCH.
        /// </summary>
        private void AddTHsDpcch()
        {
            if (!Data.Contains("Radio Device"))
                return;
            if (!ValuesInfo.KeyMap.ContainsKey("THsDpcch"))
                return;
            var valThsDpcch = new NumericParamValue(Data, "THsDpcch", ValuesInfo.KeyMap, true)
            {
                LabelFunc = () => SoftpanelResources.THsDpcch,
                Modifier = new ValueModifier<ParamValue>(pv => pv.IsVisible = !IsBase(), DeviceSelection)
            };

            AddValue(valThsDpcch);
        }

        /// <summary>
        /// The Tx diversity I/Q axis rotation needs both a mapped key and an enum choice list. It
        /// does not depend on the radio device.
        /// </summary>
        private void AddTxDiversity()
        {
            if (!ValuesInfo.KeyMap.ContainsKey("TxDiversityIqAxisRotationFp"))
                return;

            if (!ValuesInfo.EnumTypeDictionary.ContainsKey("TxDiversityIqAxisRotationFp"))
                return;

            var valTxDiv = new EnumParamValue(Data, "TxDiversityIqAxisRotationFp",
                                              ValuesInfo.EnumTypeDictionary["TxDiversityIqAxisRotationFp"],
                                              ValuesInfo.KeyMap)
                               {
                                   LabelFunc = () =>
                                                   {
                                                       return
                                                           SoftpanelResources.TxDiversityIqAxisRot;
                                                   }
                               };

            AddValue(valTxDiv);
        }

        /// <summary>
        /// Adds the auto flag first and then the threshold, which is hidden while auto is on. Both
        /// keys must be mapped.
        /// </summary>
        private void AddActiveThreshold()
        {
            if (!ValuesInfo.KeyMap.ContainsKey("ActiveSetThreshold"))
                return;
            if (!ValuesInfo.KeyMap.ContainsKey("ActiveSetThresholdAuto"))
                return;

            // The same parameter instance backs the boolean value and serves as the threshold
            // modifier's dependency. The lambda reads its Value, so true gives Hidden and false
            // gives Visible.
            var activeThresholdAuto = Data.SafeGet<IBooleanParameter>(ValuesInfo.KeyMap["ActiveSetThresholdAuto"]);
            AddValue(new BooleanParamValue(activeThresholdAuto, "ActiveSetThresholdAuto", BoolLabelType.None){InitLabelType = BoolLabelType.Boolean});

            var valActiveThreshold = new NumericParamValue(Data, "ActiveSetThreshold", ValuesInfo.KeyMap, true)
                                         {
                                             LabelFunc = () =>
                                                             {
                                                                 return
                                                                     SoftpanelResources.ActiveCodeDetectionThreshold;
                                                             },
                                                             Units = UnitTerminations.DbUnits,
                                                             Modifier = new ValueModifier<ParamValue>(pv => pv.Visibility = activeThresholdAuto.Value ?  VisibilityType.Hidden : VisibilityType.Visible, activeThresholdAuto)
                                         };
            AddValue(valActiveThreshold);
        }

        /// <summary>
        /// Multi-channel estimator is a boolean with a custom label and no visibility rule.
        /// </summary>
        private void AddMultiChannelEstimator()
        {
            if (!ValuesInfo.KeyMap.ContainsKey("MultiChannelEstimator"))
                return;

            var valMultiChAst = new BooleanParamValue(Data, "MultiChannelEstimator", ValuesInfo.KeyMap, BoolLabelType.None)
                               {
                                   InitLabelType = BoolLabelType.Custom,
                                   LabelFunc = () =>
                                                   {
                                                       return
                                                           SoftpanelResources.MultiChannelEstimator;
                                                   }


                               };

            AddValue(valMultiChAst);
        }

        /// <summary>
        /// Unlike DPCH config, a missing enum entry does not skip this value. It falls back to two
        /// fixed choices: channel-by-channel and global.
        /// </summary>
        private void AddTimingEstimation()
        {
            if (!ValuesInfo.KeyMap.ContainsKey("TimingEstimation"))
                return;
         
                      Dictionary<object, LabelProvider> timingEstimation;
            if (ValuesInfo.EnumTypeDictionary.ContainsKey("TimingEstimation"))
                timingEstimation = ValuesInfo.EnumTypeDictionary["TimingEstimation"];
            else
            {
                timingEstimation = new Dictionary<object, LabelProvider>
                                       {
                                           {TimingEstimationType.Ccorder, new LabelProvider{LabelFunc = () => SoftpanelResources.ChannelByChannel}},
                                           {TimingEstimationType.Global, new LabelProvider{LabelFunc = ()=>SoftpanelResources.Global}}
                                       };
            }
           
            var valTimeEstimation = new EnumParamValue(Data, "TimingEstimation",
                                               timingEstimation, ValuesInfo.KeyMap)
                                               {
                                                   LabelFunc = () =>
                                                                   {
                                                                       return
                                                                           SoftpanelResources.
                                                                               TimingEstimation;
                                                                   }
                                               };

            AddValue(valTimeEstimation);
        }

        /// <summary>
        /// PICH code number is a unitless numeric value added when its key is mapped.
        /// </summary>
        private void AddPichCodeNumber()
        {
            if (!ValuesInfo.KeyMap.ContainsKey("PichCodeNumber"))
                return;

            var valCodeNumber = new NumericParamValue(Data, "PichCodeNumber", ValuesInfo.KeyMap, true)
                                    {
                                        LabelFunc = () =>
                                                        {
                                                            return
                                                                SoftpanelResources.PichCodeNumber;
                                                        },
                                        Units = Units.NoUnits
                                    };

            AddValue(valCodeNumber);
        }

        /// <summary>
        /// Needs both the MICH state and number keys. The state boolean is added first, and no
        /// modifier links the two values.
        /// </summary>
        private void AddMichCodeNumber()
        {
            if (!ValuesInfo.KeyMap.ContainsKey("MichCodeNumberState"))
                return;
            if (!ValuesInfo.KeyMap.ContainsKey("MichCodeNumber"))
                return;

            AddValue(new BooleanParamValue(Data, "MichCodeNumberState", ValuesInfo.KeyMap, BoolLabelType.None)
                         {
                             InitLabelType = BoolLabelType.Custom
                         });
            var valCodeNumber = new NumericParamValue(Data, "MichCodeNumber", ValuesInfo.KeyMap, true)
            {
                LabelFunc = () => SoftpanelResources.MichCodeNumber,
                Units = Units.NoUnits
            };

            AddValue(valCodeNumber);
        }

        /// <summary>
        /// S-CCPCH sync symbol rate uses the same unit terms as the main symbol rate but has no
        /// converter.
        /// </summary>
        private void AddSCcpchSymbolRate()
        {
            if (!ValuesInfo.KeyMap.ContainsKey("SccpchSyncSymbolRate"))
                return;
            var valSymRate = new NumericParamValue(Data, "SccpchSyncSymbolRate", ValuesInfo.KeyMap, true)
            {
                LabelFunc = () => SoftpanelResources.SCcpchSymbolRate,
                Units = Units.ParseWithoutSemantics(UnitTerminations.SymbolRateTerms)
            };
            AddValue(valSymRate);
        }

        /// <summary>
        /// S-CCPCH sync code number is unitless and added when its key is mapped.
        /// </summary>
        private void AddSCcpchCodeNumber()
        {
            if (!ValuesInfo.KeyMap.ContainsKey("SccpchSyncCodeNumber"))
                return;
            var valCodeNumber = new NumericParamValue(Data, "SccpchSyncCodeNumber", ValuesInfo.KeyMap, true)
            {
                LabelFunc = () => SoftpanelResources.SCcpchCodeNumber,
                Units = Units.NoUnits
            };

            AddValue(valCodeNumber);
        }

        /// <summary>
        /// Frequency compensation is a boolean with a custom label. This method and the next one
        /// run last in the constructor.
        /// </summary>
        private void AddFrequencyCompensation()
        {
            if (!ValuesInfo.KeyMap.ContainsKey("FrequencyCompensation"))
                return;

            var valFreqComp = new BooleanParamValue(Data, "FrequencyCompensation", ValuesInfo.KeyMap, BoolLabelType.None)
            {
                InitLabelType = BoolLabelType.Custom,
                LabelFunc = () =>
                {
                    return
                        SoftpanelResources.
                            Frequency;
                }
            };
            AddValue(valFreqComp);
        }

        /// <summary>
        /// Phase compensation is a boolean with a custom label, built the same way as frequency
        /// compensation.
        /// </summary>
        private void AddPhaseCompensation()
        {
            if (!ValuesInfo.KeyMap.ContainsKey("PhaseCompensation"))
                return;

            var valPhase = new BooleanParamValue(Data, "PhaseCompensation", ValuesInfo.KeyMap, BoolLabelType.None)
            {
                InitLabelType = BoolLabelType.Custom,
                LabelFunc = () =>
                {
                    return
                        SoftpanelResources.
                            Phase;
                }
            };
            AddValue(valPhase);
        }

        /// <summary>
        /// Shows the same Layer text as the panel label under a separate key, so the two can be
        /// shown or hidden independently.
        /// </summary>
        private void AddLayerLabelForSetupDialog()
        {
            if (!IsVisible(LayerLabelForDialog))
                return;

            var layerLabel = new LocalLabel(LayerLabelForDialog)
            {
                LabelFunc = () => SoftpanelResources.Layer,
            };
            AddValue(layerLabel);
        }

        /// <summary>
        /// A missing key returns false instead of throwing, because the indexer is only reached
        /// after ContainsKey succeeds.
        /// </summary>
        private bool IsVisible(string key)
        {
            return (ValuesInfo.VisibleState.ContainsKey(key) && ValuesInfo.VisibleState[key]);
        }

        /// <summary>
        /// Adds the predefined control channel label when its VisibleState flag is true.
        /// </summary>
        private void AddPreDefinedControlChannelLabel()
        {
            if (!IsVisible(PreDefinedControlChannelLabel))
                return;

            var preDefinedControlChannelLabel = new LocalLabel(PreDefinedControlChannelLabel)
            {
                LabelFunc = () => SoftpanelResources.PreDefinedControlChannel,
            };
            AddValue(preDefinedControlChannelLabel);
        }

        /// <summary>
        /// Adds the symbol EVM compensation label when its VisibleState flag is true.
        /// </summary>
        private void AddSymbolEvmCompensationLabel()
        {
            if (!IsVisible(SymbolEvmCompensationLabel))
                return;

            var symbolEvmCompensationLabel = new LocalLabel(SymbolEvmCompensationLabel)
            {
                LabelFunc = () => SoftpanelResources.SymbolEvmCompensation,
            };
            AddValue(symbolEvmCompensationLabel);
        }
    }
}
