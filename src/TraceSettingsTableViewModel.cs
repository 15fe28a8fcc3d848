/*
 * Builds a dialog page with a table that has one row per trace and one column per trace setting,
 * where each column is added only when the values info supplies the keys it needs. Initialize
 * fills the table in a fixed order: the row header, the band headers, then the trace type,
 * view/blank, detector, detector auto and the three math columns. Columns are bound to instrument
 * parameters through names looked up in KeyMap, with enum types and labels from EnumTypes and
 * EnumTypeDictionary and on/off switches from MiscItems. A local SelectedIndex value tracks the
 * chosen row and, when trace index sync is on, is kept in step with a SelectedTrace integer
 * parameter that counts from one.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using System.Linq;
using Xsa.Presentation.SweptSA;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(TraceSettingsTableView))]
    public class TraceSettingsTableViewModel : DialogPageViewModelEx
    {
        public TraceSettingsTableViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only when the instance is exactly this type, so the constructor
            // of a derived type skips it.
            if (this.GetType() == typeof(TraceSettingsTableViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            this.Name.GetFunction = () => SoftpanelResources.TraceSettingsTable;

            // The touch setting label is created only when KeyMap has that key, so the
            // TouchSetting property has a value to read only in that case.
            if (ViewData.ValuesInfo.KeyMap.ContainsKey("TouchSetting"))
            {
                AddTouchSettingLocalLabelParamValue();
            }

            // With no NUM_TRACES entry the table shows a single row; the count is captured once
            // here and the row count function returns it unchanged afterwards.
            int numberOfTraces = 1;
            if (ViewData.ValuesInfo.MiscItems.ContainsKey("NUM_TRACES"))
            {
                numberOfTraces = (int)ViewData.ValuesInfo.MiscItems["NUM_TRACES"];
            }

            // The table must be added to Values before the Add calls below, because each of them
            // reaches it through the TraceSettingTable property.
            this.AddValue(new LocalDataTable("TraceSettingTable")
                {
                    RowCountFunction = () => numberOfTraces,
                    UpdateResultSource = () => { },
                });
            this.AddRowHeader();
            this.AddColumnHeader();
            this.AddTraceTypeParameters();
            this.AddViewBlankParameters();
            this.AddDetectorParameters();
            this.AddDetectorAutoParameters();
            this.AddMathParameters();

            // add a throwaway int that we can keep track of row changed events
            var selectedRow = new LocalIntValue("SelectedIndex");
            // Any change of the selected row is passed to SelectedRowChanged, which writes the
            // one-based trace number back to the SelectedTrace parameter when sync is on.
            selectedRow.OnChange = value => this.SelectedRowChanged(null, null);
            this.AddValue(selectedRow);

            // synchronize changes to the SelectedTrace parameter with the argument for the :TRACE:SEL command
            if (this.ViewData.ValuesInfo.KeyMap.ContainsKey("SelectedTrace") &&
                this.ViewData.ValuesInfo.MiscItems.ContainsKey("TraceIndexSync") &&
                (bool)this.ViewData.ValuesInfo.MiscItems["TraceIndexSync"])
            {
                // This is the reverse direction of SelectedRowChanged: when the SelectedTrace
                // parameter changes, the row index becomes its value minus one, so trace 3 selects
                // row 2.
                this.AddValue(
                    new DependencyValue(
                    this.Data, 
                    "SelectedTraceDependency", 
                    true, 
                    this.ViewData.ValuesInfo.KeyMap["SelectedTrace"])
                    {
                        ChangedAction = () => this.Values["SelectedIndex"].Value = this.Data.SafeGet<IIntParameter>(this.ViewData.ValuesInfo.KeyMap["SelectedTrace"]).Value - 1
                    });
            }
        }
        #region Local Value properties

        /// <summary>
        /// The Values keys read by these properties must match the names given when the values were
        /// added in Initialize.
        /// </summary>
        public LocalDataTable TraceSettingTable 
        {
            get { return (LocalDataTable)this.Values["TraceSettingTable"]; }
        }

        public LocalIntValue SelectedIndex
        {
            get { return (LocalIntValue)this.Values["SelectedIndex"]; }
        }

        public LocalLabel TouchSetting
        {
            get { return (LocalLabel)this.Values["TouchSetting"]; }
        }

        #endregion

        #region Add Columns

        /// <summary>
        /// Adds the first column, which labels each row with its trace name and colors it with that
        /// trace's color.
        /// </summary>
        private void AddRowHeader()
        {
            List<string> names = null;

            // Without a TraceTableNames list, rows are labeled by formatting the one-based row
            // number, and row i uses color index i.
            if (this.ViewData.ValuesInfo.MiscItems.ContainsKey("TraceTableNames"))
            {
                names = (List<string>)this.ViewData.ValuesInfo.MiscItems["TraceTableNames"];
            }

            // Add Row Header Column
            this.TraceSettingTable.AddColumn(new TableResultColumn("RowHeader")
            {
                GetFunction = i =>
                {
                    if (names == null)
                    {
                        return string.Format(SoftpanelResources.Methods.TraceFormat(), i + 1);
                    }
                    else
                    {
                        return names[i];
                    }
                },
                StyleFunc = i =>
                {
                    // With names given, the color index comes from the last character of the row's
                    // name, so a name ending in "3" gives index 2; if that character is not a
                    // digit, TryParse leaves 0 and the index becomes -1.
                    int traceNum = i;
                    if (names != null)
                    {
                        int traceletter;
                        string lastChar = names[i].Substring(names[i].Length - 1, 1);
                        int.TryParse(lastChar, out traceletter);
                        traceNum = traceletter - 1;
                    }
                    return TraceDetectorUtils.GetTraceColor(traceNum, View);
                }
            });
        }

        /// <summary>
        /// Adds the band headers in their display order; the bands are added whether or not the
        /// matching columns are added later.
        /// </summary>
        private void AddColumnHeader()
        {
            this.TraceSettingTable.AddBand(new TableBand("TraceTypeBand")
            {
                LabelFunction = SoftpanelResources.Methods.TraceType
            });

            this.TraceSettingTable.AddBand(new TableBand("ViewBlankBand")
            {
                LabelFunction = SoftpanelResources.Methods.ViewBlankTitle
            });

            this.TraceSettingTable.AddBand(new TableBand("DetectorBand")
            {
                LabelFunction = SoftpanelResources.Methods.Detector
            });

            this.TraceSettingTable.AddBand(new TableBand("ValueBand")
            {
                LabelFunction = SoftpanelResources.Methods.Value
            });

            this.TraceSettingTable.AddBand(new TableBand("AutoBand")
            {
                LabelFunction = SoftpanelResources.Methods.Auto
            });

            this.TraceSettingTable.AddBand(new TableBand("MathBand")
            {
                LabelFunction = SoftpanelResources.Methods.Math
            });

            this.TraceSettingTable.AddBand(new TableBand("FunctionBand")
            {
                LabelFunction = SoftpanelResources.Methods.Function
            });

            this.TraceSettingTable.AddBand(new TableBand("SourceBand")
            {
                LabelFunction = SoftpanelResources.Methods.Operand1
            });

            this.TraceSettingTable.AddBand(new TableBand("DestBand")
            {
                LabelFunction = SoftpanelResources.Methods.Operand2
            });
        }

        /// <summary>
        /// When EnumTypeDictionary has both keys, the TraceTypeLabels entry wins because it is
        /// checked second; with neither, the column gets null labels.
        /// </summary>
        private void AddTraceTypeParameters()
        {
            Dictionary<object, LabelProvider> traceTypeLabels = null;
            if (this.ViewData.ValuesInfo.EnumTypeDictionary.ContainsKey("TraceType"))
            {
                traceTypeLabels = this.ViewData.ValuesInfo.EnumTypeDictionary["TraceType"];
            }

            if (this.ViewData.ValuesInfo.EnumTypeDictionary.ContainsKey("TraceTypeLabels"))
            {
                traceTypeLabels = this.ViewData.ValuesInfo.EnumTypeDictionary["TraceTypeLabels"];
            }

            this.TraceSettingTable.AddColumn(new TableEnumViewParameterArrayColumn(TraceSettingsTableColumnKeys.TraceType, this.Data)
            {
                LabelFunction = SoftpanelResources.Methods.TraceType,
                ParameterKeyName = this.ViewData.ValuesInfo.KeyMap["TraceTypeArray"],
                EnumLabels = traceTypeLabels,
            });
        }
        /// <summary>
        /// The view/blank column needs both the update array and the visible array, and is added
        /// only when both keys are present and both lookups give non-null parameters.
        /// </summary>
        private void AddViewBlankParameters()
        {
            IBooleanParameterArray traceUpdateParam = null;
            IBooleanParameterArray traceVisibleParam = null;
            if (this.ViewData.ValuesInfo.KeyMap.Keys.Contains("TraceUpdateArray"))
            {
                traceUpdateParam = this.ViewData.Data.SafeGet<IBooleanParameterArray>(this.ViewData.ValuesInfo.KeyMap["TraceUpdateArray"]);
            }
            if (this.ViewData.ValuesInfo.KeyMap.Keys.Contains("TraceVisibleArray"))
            {
                traceVisibleParam = this.ViewData.Data.SafeGet<IBooleanParameterArray>(this.ViewData.ValuesInfo.KeyMap["TraceVisibleArray"]);
            }
            if (traceUpdateParam != null && traceVisibleParam != null)
            {
                this.TraceSettingTable.AddColumn(new TableTraceModeParameterArrayColumn(TraceSettingsTableColumnKeys.ViewBlank, this.Data, traceUpdateParam, traceVisibleParam)
                {
                    LabelFunction = SoftpanelResources.Methods.ViewBlankTitle,
                    ParameterKeyName = this.GetParameterKeyName("TraceViewBlank"),
                });
            }
        }

        /// <summary>
        /// Adds the detector parameters to the trace settings table
        /// </summary>
        private void AddDetectorParameters()
        {
            // An array detector key is preferred over the single one; with neither key present no
            // detector column is added.
            if (this.ViewData.ValuesInfo.KeyMap.ContainsKey("DetectorArray"))
            {
                this.AddDetectorParamToTraceSettingTable("DetectorArray");
            }
            else if (this.ViewData.ValuesInfo.KeyMap.ContainsKey("Detector"))
            {
                this.AddDetectorParamToTraceSettingTable("Detector");
            }
        }

        /// <summary>
        /// Adds the detector enum parameters to the trace settings table.
        /// Uses the DetectorEnumFunction to get the column for multiple detectors if 
        /// it is supplied, otherwise generates the column here
        /// </summary>
        /// <param name="key">Key of Detector Param to add </param>
        private void AddDetectorParamToTraceSettingTable(string key)
        {
            IEnumerable<KeyValuePair<object, LabelProvider>> enumLabels = null;
            IEnumerable<object> enumEntries = null;

            // Exactly one of enumEntries and enumLabels is filled: entries read from the data when
            // UseDetectorEnumEntries is true, labels from the values info otherwise.
            if(this.ViewData.ValuesInfo.MiscItems.ContainsKey("UseDetectorEnumEntries") &&
              (bool)this.ViewData.ValuesInfo.MiscItems["UseDetectorEnumEntries"])
            {
                enumEntries = TraceDetectorUtils.GetDetectorEnumEntries(this.Data);
            }
            else
            {
                enumLabels = TraceDetectorUtils.GetDetectorEnumLabels(key, this.ViewData.ValuesInfo, false);
            }
            
            // More than one detector selects an array column with one value per row; a missing
            // NumDetectors entry, or a count of 0 or 1, selects the single-parameter column.
            bool multiTrace = this.ViewData.ValuesInfo.MiscItems.ContainsKey("NumDetectors") &&
                (int)this.ViewData.ValuesInfo.MiscItems["NumDetectors"] > 1;

            // Determine Column type
            if (multiTrace)
            {
                // Get Detector Column from DetectorEnumFunction in MiscItems
                if(this.ViewData.ValuesInfo.MiscItems.ContainsKey("DetectorEnumFunction"))
                {
                    // A supplied DetectorEnumFunction is invoked and its column added as it is, so
                    // the labels and entries computed above are not used on this path.
                    this.TraceSettingTable.AddColumn(((Func<EnumViewValueWrapperColumn>)this.ViewData.ValuesInfo.MiscItems["DetectorEnumFunction"])());
                }
                else
                {
                    this.TraceSettingTable.AddColumn(new TableEnumViewParameterArrayColumn(TraceSettingsTableColumnKeys.Detector, this.Data)
                    {
                        EnumType = typeof(Detector),
                        LabelFunction = SoftpanelResources.Methods.Detector,
                        ParameterKeyName = this.ViewData.ValuesInfo.KeyMap[key],
                        EnumLabels = enumLabels,
                        EnumEntries = enumEntries,
                    });

                }
            }
            else
            {
                // single trace
                this.TraceSettingTable.AddColumn(new TableEnumViewParameterColumn(TraceSettingsTableColumnKeys.Detector, this.Data)
                {
                    EnumType = typeof(Detector),
                    LabelFunction = SoftpanelResources.Methods.Detector(),
                    ParameterKeyName = this.ViewData.ValuesInfo.KeyMap[key],
                    EnumLabels = enumLabels,
                    EnumEntries = enumEntries,
                });
            }
        }

        private void AddDetectorAutoParameters()
        {
            // The array key is preferred; the single key is spelled "Detector Auto" with a space,
            // and with neither key no auto column is added.
            if (this.ViewData.ValuesInfo.KeyMap.ContainsKey("DetectorAutoArray"))
            {
                this.AddDetectorAutoToTraceSettingTable("DetectorAutoArray");
            }
            else if (this.ViewData.ValuesInfo.KeyMap.ContainsKey("Detector Auto"))
            {
                this.AddDetectorAutoToTraceSettingTable("Detector Auto");
            }
        }

        private void AddDetectorAutoToTraceSettingTable(string key)
        {
            // Uses the same NumDetectors test as the detector column, so the detector and auto
            // columns are both array or both single.
            bool multiTrace = this.ViewData.ValuesInfo.MiscItems.ContainsKey("NumDetectors") &&
                (int)this.ViewData.ValuesInfo.MiscItems["NumDetectors"] > 1;

            if (multiTrace)
            {
                this.TraceSettingTable.AddColumn(new TableOnOffViewParameterArrayColumn(TraceSettingsTableColumnKeys.DetectorAuto, this.Data)
                {
                    LabelFunction = SoftpanelResources.Methods.Auto,
                    ParameterKeyName = this.ViewData.ValuesInfo.KeyMap[key],
                });
            }
            else
            {
                // The wrapper is added to Values so that its Changed event exists for the column
                // to subscribe to; the column reads and writes the parameter directly.
                var detectorAutoValue = new BooleanParamValue(this.Data.SafeGet<IBooleanParameter>(this.ViewData.ValuesInfo.KeyMap[key]));
                this.AddValue(detectorAutoValue);
                this.TraceSettingTable.AddColumn(new TableBooleanColumn(TraceSettingsTableColumnKeys.DetectorAuto)
                {
                    LabelFunction = SoftpanelResources.Methods.Auto,
                    GetFunction = i =>
                    {
                        // The row index is ignored, so every row reads and writes the same single
                        // parameter, looked up again by key on each call.
                        IBooleanParameter param = this.Data.SafeGet<IBooleanParameter>(this.ViewData.ValuesInfo.KeyMap[key]);
                        return param.Value;
                    },
                    SetFunction = (i, value) =>
                    {
                        IBooleanParameter param = this.Data.SafeGet<IBooleanParameter>(this.ViewData.ValuesInfo.KeyMap[key]);
                        param.Value = value;
                    },
                    AttachAction = (i, handler) => detectorAutoValue.Changed += handler,
                    DetachAction = (i, handler) => detectorAutoValue.Changed -= handler
                });
            }
        }

        /// <summary>
        /// Each math column is added on its own only when its key is in KeyMap, so any of the three
        /// may be absent.
        /// </summary>
        private void AddMathParameters()
        {
            this.AddMathFunctionParameters();
            this.AddMathSourceParameters();
            this.AddMathDestParameters();
        }

        private void AddMathFunctionParameters()
        {
            if (this.ViewData.ValuesInfo.KeyMap.ContainsKey("MathFunction"))
            {
                // The enum type and labels come from the helpers below, which give null when
                // EnumTypes or EnumTypeDictionary lacks the key.
                this.TraceSettingTable.AddColumn(new TableEnumViewParameterArrayColumn(TraceSettingsTableColumnKeys.MathFunction, this.Data)
                {
                    LabelFunction = SoftpanelResources.Methods.Function,
                    ParameterKeyName = this.GetParameterKeyName("MathFunction"),
                    EnumType = this.GetEnumType("MathFunction"),
                    EnumLabels = this.GetEnumLabels("MathFunction"),
                });
            }
        }

        private void AddMathSourceParameters()
        {
            if (this.ViewData.ValuesInfo.KeyMap.ContainsKey("MathSource"))
            {
                this.TraceSettingTable.AddColumn(new TableEnumViewParameterArrayColumn(TraceSettingsTableColumnKeys.MathSource, this.Data)
                {
                    LabelFunction = SoftpanelResources.Methods.Source,
                    ParameterKeyName = this.GetParameterKeyName("MathSource"),
                    EnumType = this.GetEnumType("MathSource"),
                    EnumLabels = this.GetEnumLabels("MathSource"),
                });
            }
        }

        private void AddMathDestParameters()
        {
            if (this.ViewData.ValuesInfo.KeyMap.ContainsKey("MathDest"))
            {
                this.TraceSettingTable.AddColumn(new TableEnumViewParameterArrayColumn(TraceSettingsTableColumnKeys.MathDest, this.Data)
                {
                    LabelFunction = SoftpanelResources.Methods.Dest,
                    ParameterKeyName = this.GetParameterKeyName("MathDest"),
                    EnumType = this.GetEnumType("MathDest"),
                    EnumLabels = this.GetEnumLabels("MathDest"),
                });
            }
        }

        #endregion

        #region calback methods

        /// <summary>
        /// The three helpers below return null for a missing key instead of indexing the map, so a
        /// column can be configured with null settings.
        /// </summary>
        private string GetParameterKeyName(string key)
        {
            if (!this.ViewData.ValuesInfo.KeyMap.ContainsKey(key))
            {
                return null;
            }

            return this.ViewData.ValuesInfo.KeyMap[key];
        }
        private Type GetEnumType(string key)
        {
            if (!this.ViewData.ValuesInfo.EnumTypes.ContainsKey(key))
            {
                return null;
            }

            return this.ViewData.ValuesInfo.EnumTypes[key];
        }

        private IEnumerable<KeyValuePair<object, LabelProvider>> GetEnumLabels(string key)
        {
            if (!this.ViewData.ValuesInfo.EnumTypeDictionary.ContainsKey(key))
            {
                return null;
            }

            return this.ViewData.ValuesInfo.EnumTypeDictionary[key];
        }

        /// <summary>
        /// The sender and event arguments are not used; Initialize calls this with nulls whenever
        /// SelectedIndex changes.
        /// </summary>
        protected void SelectedRowChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // synchronize changes to the SelectedTrace parameter with the argument for the :TRACe:SELect command
            if (this.ViewData.ValuesInfo.KeyMap.ContainsKey("SelectedTrace") &&
                this.ViewData.ValuesInfo.MiscItems.ContainsKey("TraceIndexSync") &&
                (bool)this.ViewData.ValuesInfo.MiscItems["TraceIndexSync"])
            {
                    IIntParameter traceParam = this.Data.SafeGet<IIntParameter>(this.ViewData.ValuesInfo.KeyMap["SelectedTrace"]);
                    // Row indexes count from zero and trace numbers from one, so row 0 writes 1 to
                    // SelectedTrace.
                    traceParam.Value = this.SelectedIndex.Value + 1;
            }
        }

        #endregion
        
        #region view lifecycle
        /// <summary>
        /// Adds nothing to the base activation, which receives the view unchanged.
        /// </summary>
        protected override void Activated(object view)
        {
            base.Activated(view);
        }
        #endregion
        
        #region private helper methods
        private void AddTouchSettingLocalLabelParamValue()
        {
            // The key "TouchSetting" is the one the TouchSetting property reads back from Values.
            var touchSettingLabel = new LocalLabel("TouchSetting");
            touchSettingLabel.LabelFunc = SoftpanelResources.Methods.TouchSetting;
            this.AddValue(touchSettingLabel);
        }
        #endregion
    }
}
