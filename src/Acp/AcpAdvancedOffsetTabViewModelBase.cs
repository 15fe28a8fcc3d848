/*
 * Builds the advanced offset table for ACP configuration tabs: six rows bound through an
 * AcpKeyNames set to per-offset parameter arrays, with columns for state, offset frequency, RBW
 * and VBW with their auto switches, filter type and filter bandwidth. CreateDataTable adds the
 * header bands first, then the columns, and wires the table's selected row to SelectedRowChanged.
 * Per-cell callbacks get the row index and query current parameters through the helper predicates,
 * so each cell follows the measurement method, the RBW/VBW auto states and that row's filter type.
 * Activated re-runs the row selection handler whenever the tab is shown.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.MAC;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using System;
using System.Collections.Generic;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.Acp
{
  /// <summary>
  /// Names that identify each column of the offset table; each value equals its field name.
  /// </summary>
  internal static class AcpAdvancedOffsetTableColumnKeys
  {
    public static string Index = "Index";
    public static string Enabled = "Enabled";
    public static string Frequency = "Frequency";
    public static string ResBw = "ResBw";
    public static string ResBwAuto = "ResBwAuto";
    public static string VideoBw = "VideoBw";
    public static string VideoBwAuto = "VideoBwAuto";
    public static string FilterType = "FilterType";
    public static string FilterBw = "FilterBw";
    public static string InnerPowerRefType = "InnerPowerRefType";
    public static string InnerPowerRefTypeAuto = "InnerPowerRefTypeAuto";
  }

  /// <summary>
  /// Callers pass a table name and the AcpKeyNames set whose parameter names bind every column;
  /// subclasses may override CreateDataTable or AddColumnHeader to change the table.
  /// </summary>
  public abstract class AcpAdvancedOffsetTabViewModelBase : AcpConfigurationTabViewModelBase
  {
    public AcpAdvancedOffsetTabViewModelBase(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
    {
    }

    /// <summary>
    /// Returns a new table on each call; keys is captured by the filter callbacks, so they keep
    /// reading the same parameter names for the table's lifetime.
    /// </summary>
    protected virtual LocalDataTable CreateDataTable(string tableName, AcpKeyNames keys)
    {
      // get frequency terminators
      var useFreqTerm = UnitTerminations.FrequencyTerminations;
      // One Units value parsed from the frequency terminations is shared by the Frequency, ResBw
      // and VideoBw columns.
      var freqMetadataUnits = Keysight.XFramework.Common.Units.ParseWithoutSemantics(useFreqTerm);

      // The row count is fixed at 6 and UpdateResultSource does nothing; cells read values through
      // each column's own function or parameter key. The helpers index the parameter arrays by
      // row, so rows 0 to 5 must exist in each array they read.
      LocalDataTable table = new LocalDataTable(tableName)
      {
        RowCountFunction = () => 6,
        UpdateResultSource = () => { }
      };

      // A subclass override of AddColumnHeader changes the header bands of every table this method
      // builds.
      AddColumnHeader(table);
      
      // All of the sub-item columns are of the table data types.
      table.AddColumn(new TableResultColumn(AcpAdvancedOffsetTableColumnKeys.Index)
      {
        GetFunction = (i) => { return ConversionUtils.ConvertIndexNumberToColumnName(i); }
      });

      // Enabled has no visibility callback, so it stays visible whatever the measurement method.
      table.AddColumn(new TableOnOffViewParameterArrayColumn(AcpAdvancedOffsetTableColumnKeys.Enabled, base.Data)
      {
        LabelFunction = SoftpanelResources.Methods.Enabled,
        ParameterKeyName = keys.OffsetFreqState
      });

      table.AddColumn(new TableNumericViewParameterArrayColumn(AcpAdvancedOffsetTableColumnKeys.Frequency, base.Data)
      {
        Units = freqMetadataUnits,
        FormatString = "{0:A6}Hz",
        LabelFunction = SoftpanelResources.Methods.OffsetFreq,
        ParameterKeyName = keys.OffsetFreq
      });

      // The RBW value and auto columns, and the VBW pair below, are hidden in every row while the
      // method is RBW, FastAclr or FPOW; the row index is ignored, and the disabled message gives
      // the reason.
      table.AddColumn(new TableNumericViewParameterArrayColumn(AcpAdvancedOffsetTableColumnKeys.ResBw, base.Data)
      {
        Units = freqMetadataUnits,
        FormatString = "{0:A6}Hz",
        LabelFunction = SoftpanelResources.Methods.ResBw,
        ParameterKeyName = keys.OffsetRbw,
        CellVisibilityFunction = i => IsMeasMethodRbwOrFastOrFpow() ? VisibilityType.Hidden : VisibilityType.Visible,
        CellDisabledMessageFunction = (i) => SoftpanelResources.Methods.ParamCannotBeChangedInFastOrRbwMode()
      });

      table.AddColumn(new TableOnOffViewParameterArrayColumn(AcpAdvancedOffsetTableColumnKeys.ResBwAuto, base.Data)
      {
        LabelFunction = SoftpanelResources.Methods.Auto,
        ParameterKeyName = keys.OffsetRbwState,
        CellVisibilityFunction = i => IsMeasMethodRbwOrFastOrFpow() ? VisibilityType.Hidden : VisibilityType.Visible,
        CellDisabledMessageFunction = (i) => SoftpanelResources.Methods.ParamCannotBeChangedInFastOrRbwMode()
      });

      table.AddColumn(new TableNumericViewParameterArrayColumn(AcpAdvancedOffsetTableColumnKeys.VideoBw, base.Data)
      {
        Units = freqMetadataUnits,
        FormatString = "{0:A6}Hz",
        LabelFunction = SoftpanelResources.Methods.VideoBw,
        ParameterKeyName = keys.OffsetVbw,
        CellVisibilityFunction = i => IsMeasMethodRbwOrFastOrFpow() ? VisibilityType.Hidden : VisibilityType.Visible,
        CellDisabledMessageFunction = (i) => SoftpanelResources.Methods.ParamCannotBeChangedInFastOrRbwMode()
      });

      table.AddColumn(new TableOnOffViewParameterArrayColumn(AcpAdvancedOffsetTableColumnKeys.VideoBwAuto, base.Data)
      {
        LabelFunction = SoftpanelResources.Methods.Auto,
        ParameterKeyName = keys.OffsetVbwState,
        CellVisibilityFunction = i => IsMeasMethodRbwOrFastOrFpow() ? VisibilityType.Hidden : VisibilityType.Visible,
        CellDisabledMessageFunction = (i) => SoftpanelResources.Methods.ParamCannotBeChangedInFastOrRbwMode()
      });

      // Hidden only in rows where RBW and VBW auto are both on; a row with RBW auto on and VBW
      // auto off still shows it. Only Gaussian and Flattop get labels.
      var filterType = new TableEnumViewParameterArrayColumn(AcpAdvancedOffsetTableColumnKeys.FilterType, base.Data)
      {
        LabelFunction = SoftpanelResources.Methods.FilterType,
        ParameterKeyName = keys.OffsetFilterType,
        EnumLabels = new Dictionary<object, LabelProvider>()
        {
          { FilterType.Gaussian, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.Gaussian } },
          { FilterType.Flattop, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.Flattop } },
        },
        CellVisibilityFunction = i => AreRbwAndVbwStatesAuto(i, keys) ? VisibilityType.Hidden : VisibilityType.Visible,
        CellDisabledMessageFunction = (i) => SoftpanelResources.Methods.ParamCannotBeChangedWhenRbwVbwAutoIsOn()
      };

      table.AddColumn(filterType);

      // Visible only when RBW and VBW auto are not both on and the row's filter type is Gaussian;
      // GetErrorMessageForFilterBw reports whichever condition fails first.
      var filterBw = new TableEnumViewParameterArrayColumn(AcpAdvancedOffsetTableColumnKeys.FilterBw, base.Data)
      {
        LabelFunction = SoftpanelResources.Methods.FilterBandwidth,
        ParameterKeyName = keys.OffsetFilterBw,
        EnumLabels = new Dictionary<object, LabelProvider>()
        {
          { Acpr.FilterBW.Minus3dB, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.Minus3dB } },
          { Acpr.FilterBW.Minus6dB, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.Minus6dB } }
        },
        CellVisibilityFunction = i => IsFilterBwAvailable(i, keys) ? VisibilityType.Visible : VisibilityType.Hidden,
        CellDisabledMessageFunction = (i) => GetErrorMessageForFilterBw(i, keys)

      };

      table.AddColumn(filterBw);

      // Activated calls this same handler directly, with null arguments.
      table.SelectedRowIndexValue.Changed += SelectedRowChanged;

      return table;
    }

    /// <summary>
    /// Returns false when the view data has no AcpMeasurementMethod parameter, leaving the RBW and
    /// VBW columns visible; otherwise the enum value is cast and compared with the three methods.
    /// </summary>
    protected bool IsMeasMethodRbwOrFastOrFpow()
    {
      bool result = false;

      if(Data.Contains("AcpMeasurementMethod"))
      {
        var methodParameter = Data.SafeGet<IEnumParameter>("AcpMeasurementMethod");
        var method = (AclrEnum.MeasurementMethod)methodParameter.Value;

        result = (method == AclrEnum.MeasurementMethod.RBW) || (method == AclrEnum.MeasurementMethod.FastAclr) || (method == AclrEnum.MeasurementMethod.FPOW);
      }

      return result;
    }

    /// <summary>
    /// True only when both state arrays exist and the element at index is on in each; a missing key
    /// gives false. Example: RBW auto true and VBW auto false at row 4 gives false.
    /// </summary>
    protected bool AreRbwAndVbwStatesAuto(int index, AcpKeyNames keys)
    {
      bool result = false;

      if (Data.Contains(keys.OffsetRbwState) && Data.Contains(keys.OffsetVbwState))
      {
        var rbwBool = Data.SafeGet<IBooleanParameterArray>(keys.OffsetRbwState);
        var vbwBool = Data.SafeGet<IBooleanParameterArray>(keys.OffsetVbwState);
        result = rbwBool[index].Value && vbwBool[index].Value;
      }

      return result;
    }

    /// <summary>
    /// A missing filter type key gives false, which keeps the filter bandwidth cell hidden.
    /// </summary>
    protected bool IsFilterTypeGaussian(int index, string keyNameForFilterType)
    {
      bool result = false;

      if (Data.Contains(keyNameForFilterType))
      {
        var filterType = Data.SafeGet<IEnumParameterArray>(keyNameForFilterType);
        result = (FilterType)filterType[index].Value == FilterType.Gaussian;
      }

      return result;
    }

    /// <summary>
    /// Example: RBW auto on, VBW auto off and filter type Gaussian give true; switching that row to
    /// Flattop gives false.
    /// </summary>
    protected bool IsFilterBwAvailable(int index, AcpKeyNames keys)
    {
      return !AreRbwAndVbwStatesAuto(index, keys) && IsFilterTypeGaussian(index, keys.OffsetFilterType);
    }

    /// <summary>
    /// Checks the auto states before the filter type, so a row failing both gets the RBW/VBW auto
    /// message; an available row gets an empty string.
    /// </summary>
    protected string GetErrorMessageForFilterBw(int index, AcpKeyNames keys)
    {
      if (AreRbwAndVbwStatesAuto(index, keys))
      {
        return SoftpanelResources.Methods.ParamCannotBeChangedWhenRbwVbwAutoIsOn();
      }
      
      else if (!IsFilterTypeGaussian(index, keys.OffsetFilterType))
      {
        return SoftpanelResources.Methods.ParamCanBeChangedWhenFilterTypeIsGaussian();
      }
      else {
        return String.Empty;
      }
    }

    protected override void Activated(object view)
    {
      base.Activated(view);

      // This is required here vs the base class just touching the row index value
      // because the base class listens for param changes but that does not occur
      // when the user switches between activations of different tabs w/ the same table.
      SelectedRowChanged(null, null);
    }

    /// <summary>
    /// Adds eleven bands: one each for index, enabled, offset frequency, filter type and filter
    /// bandwidth, and for RBW and VBW a labelled band followed by Auto and Value bands. The index
    /// band has no label.
    /// </summary>
    protected virtual void AddColumnHeader(LocalDataTable table)
    {
      //增加行表头字段
      table.AddBand(new TableBand("IndexBand"));

      table.AddBand(new TableBand("EnabledBand")
      {
        LabelFunction = SoftpanelResources.Methods.Enabled
      });

      table.AddBand(new TableBand("OffsetFreqBand")
      {
        LabelFunction = SoftpanelResources.Methods.OffsetFreq
      });

      table.AddBand(new TableBand("ResBwBand")
      {
        LabelFunction = SoftpanelResources.Methods.ResBw
      });

      
      table.AddBand(new TableBand("ResBwAutoBand")
      {
        LabelFunction = SoftpanelResources.Methods.Auto
      });

      table.AddBand(new TableBand("ResBwValueBand")
      {
        LabelFunction = SoftpanelResources.Methods.Value
      });

      table.AddBand(new TableBand("VideoBwBand")
      {
        LabelFunction = SoftpanelResources.Methods.VideoBw
      });

      table.AddBand(new TableBand("VideoBwAutoBand")
      {
        LabelFunction = SoftpanelResources.Methods.Auto
      });

      table.AddBand(new TableBand("VideoBwValueBand")
      {
        LabelFunction = SoftpanelResources.Methods.Value
      });

      table.AddBand(new TableBand("FilterTypeBand")
      {
        LabelFunction = SoftpanelResources.Methods.FilterType
      });

      table.AddBand(new TableBand("FilterBwBand")
      {
        LabelFunction = SoftpanelResources.Methods.FilterBandwidth
      });
    }
  }
}
