/*
 * Builds the marker Properties panel by collecting per-marker creator functions: each Register
 * method wraps one setting in a Func taking a marker number and appends it to the inherited
 * ParamValueCreators list. The panel's contents and their order therefore follow which Register
 * calls were made and in what sequence. When a creator runs, it looks up a data object by key in
 * the data dictionary and takes that marker's element from a parameter array. It then wraps that
 * element in an EnumParamValue, BooleanParamValue, ComputedValue or ActionValue carrying a fixed
 * Name, and GetMarkerPropertiesTraceViewParameter later finds a built value in ViewParameterList
 * by that Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
  public class MarkerPropertiesPanelFactory : MarkerPanelFactoryBase
  {
    public MarkerPropertiesPanelFactory(IDataDictionary dataDictionary) : base(dataDictionary)
    {
    }

    protected override Keysight.XFramework.Presentation.ViewModelBase InstantiateViewModel(int markerNumber, IViewModel parent, ServiceContext serviceContext)
    {
      // Creates the view model under a child view locator named "Properties"; parent is
      // dereferenced for its ViewLocator, so it cannot be null here.
      return new MarkerPropertiesViewModel(markerNumber, parent, parent.ViewLocator.CreateChild("Properties"), serviceContext, true);
    }

    /// <summary>
    /// Registers a "Relative To" choice for each marker, bound to that marker's element of the int
    /// parameter array under keyOfDataObject. The dictionary lookup runs each time the creator
    /// runs, not at registration, so the key only has to exist by the time panels are built.
    /// </summary>
    public void RegisterReferenceMarkerKey(string keyOfDataObject)
    {
      Func<int, ParamValue> createReferenceMarkerViewParameter = markerNumber =>
                                                                   {
                                                                     var markers = new Dictionary<object, LabelProvider>();
                                                                     for (var j = 1; j <= 12; ++j)
                                                                     {
                                                                       // Copies j for each iteration because a for-loop
                                                                       // variable is one variable shared by all iterations;
                                                                       // without the copy every label closure would read
                                                                       // its final value, 13.
                                                                       var k = j;
                                                                       // markerNumber is a zero-based index while choices
                                                                       // are numbered from 1, hence the +1. For
                                                                       // markerNumber 2 the entry for Marker 3 is left out,
                                                                       // leaving 11 choices keyed by the boxed ints 1, 2, 4
                                                                       // through 12.
                                                                       if (j != markerNumber + 1)
                                                                         markers.Add(j, new LabelProvider { LabelFunc = () => SoftpanelResources.Marker + " " + k });
                                                                     }

                                                                     // Indexes the array by markerNumber, so the array
                                                                     // needs an element for every marker number the
                                                                     // creators are run with.
                                                                     IIntParameter markerReference = DataDictionary.SafeGet<IIntParameterArray>(keyOfDataObject)[markerNumber];
                                                                     return new EnumParamValue(markerReference, markers, "ReferenceMarkerNumber") { LabelFunc = SoftpanelResources.Methods.RelativeTo };
                                                                   };

      ParamValueCreators.Add(createReferenceMarkerViewParameter);
    }

    /// <summary>
    /// Adds two creators in this order: the X axis scale enum, whose choices are the caller's
    /// markerModeEntries list, and its Auto/Man boolean from a separate array key. Both read the
    /// same markerNumber index from their own arrays.
    /// </summary>
    public void RegisterXAxisScaleKey(string keyOfXAxisScaleDataObject, List<object> markerModeEntries, string keyOfAutManDataObject)
    {
      Func<int, ParamValue> createXAxisScaleViewParameter = markerNumber =>
                                                              {
                                                                var xAxisScale = DataDictionary.SafeGet<IEnumParameterArray>(keyOfXAxisScaleDataObject)[markerNumber];
                                                                return new EnumParamValue(xAxisScale, markerModeEntries, "MarkerXAxisScale") { LabelFunc = SoftpanelResources.Methods.XAxisScale };
                                                              };
      Func<int, ParamValue> createXAxisScaleAutomanViewParameter = markerNumber =>
                                                    {
                                                      var markerXAxisScaleAutoMan = DataDictionary.SafeGet<IBooleanParameterArray>(keyOfAutManDataObject)[markerNumber];
                                                      return new BooleanParamValue(markerXAxisScaleAutoMan,
                                                                                    "MarkerXAxisScaleAutoMan",
                                                                                     BoolLabelType.AutoMan);
                                                    };

      ParamValueCreators.Add(createXAxisScaleViewParameter);
      ParamValueCreators.Add(createXAxisScaleAutomanViewParameter);
    }

    /// <summary>
    /// Binds each marker's element of a boolean array with Selection labels and OnOff as the
    /// initial label type; RegisterAutoInitializeKey below follows the same pattern.
    /// </summary>
    public void RegisterMarkerLinesKey(string keyOfDataObject)
    {
      Func<int, ParamValue> createMarkerLinesViewParameter = markerNumber =>
                                                     {
                                                       var markerLines = DataDictionary.SafeGet<IBooleanParameterArray>(keyOfDataObject)[markerNumber];
                                                       return new BooleanParamValue(markerLines, "MarkerLines", BoolLabelType.Selection)
                                                                {
                                                                  InitLabelType = BoolLabelType.OnOff,
                                                                  LabelFunc = SoftpanelResources.Methods.Lines
                                                                };
                                                     };
      ParamValueCreators.Add(createMarkerLinesViewParameter);
    }

    public void RegisterAutoInitializeKey(string keyOfDataObject)
    {
      Func<int, ParamValue> createAutoInitializeViewParameter = markerNumber =>
                                                     {
                                                       var autoInitialize = DataDictionary.SafeGet<IBooleanParameterArray>(keyOfDataObject)[markerNumber];
                                                       return new BooleanParamValue(autoInitialize, "MarkerAutoInitialize", BoolLabelType.Selection)
                                                                {
                                                                  InitLabelType = BoolLabelType.OnOff,
                                                                  LabelFunc = SoftpanelResources.Methods.AutoInitialize
                                                                };
                                                     };
      ParamValueCreators.Add(createAutoInitializeViewParameter);
    }

    /// <summary>
    /// Registers the trace selector. labelFuncKey, when given, replaces the default MarkerTrace
    /// panel label. Choice labels come from customTraceFormat when it is supplied; otherwise they
    /// come from labelEntry, or the default TraceFormat string, formatted with the trace number.
    /// </summary>
    public void RegisterMarkerTraceKey(string keyOfIntParamArrayDataObject, List<string> customTraceFormat = null, Func<string> labelFuncKey = null, string labelEntry = null)
    {
      //MarkerTraceIntNumber
      Func<int, ParamValue> createMarkerTraceViewParameter = markerNumber =>
                                                              {
                                                                var markerTraces = DataDictionary.SafeGet<IIntParameterArray>(keyOfIntParamArrayDataObject);
                                                                var markerTracesDict = new Dictionary<object, LabelProvider>();
                                                                // The MaxValue of element 0 sets the choice count
                                                                // for every marker, not each marker's own element.
                                                                // With a MaxValue of 0 or less the loop adds nothing
                                                                // and the enum has no choices.
                                                                var numberOfTraceChoices = markerTraces[0].MaxValue;
                                                                for (var traceNumber = 1; traceNumber <= numberOfTraceChoices; ++traceNumber)
                                                                {
                                                                  var tNum = traceNumber - 1;      //The labels count from 1 as do the trace #s, but the index # is 0-based, so rather than searching for trace number - 1 we can save a lot of time by just doing the subtraction beforehand.
                                                                  // customTraceFormat needs at least
                                                                  // numberOfTraceChoices entries, read by zero-based
                                                                  // tNum. Labels are evaluated lazily, so with
                                                                  // MaxValue 6 and only 4 names the index error
                                                                  // appears only when the label for choice 5 is read.
                                                                  if (customTraceFormat == null)
                                                                    markerTracesDict.Add(traceNumber, new LabelProvider { LabelFunc = () => string.Format(labelEntry ?? SoftpanelResources.TraceFormat, tNum + 1) });
                                                                  else
                                                                    markerTracesDict.Add(traceNumber, new LabelProvider { LabelFunc = () => customTraceFormat[tNum] });
                                                                }

                                                                // The selected marker's element is taken after the
                                                                // choices are built from element 0, so all markers
                                                                // share the same choice list shape.
                                                                var markerTrace = markerTraces[markerNumber];
                                                                return new EnumParamValue(markerTrace, markerTracesDict, "MarkerTraceIntNumber") { LabelFunc = labelFuncKey ?? SoftpanelResources.Methods.MarkerTrace };
                                                              };
      ParamValueCreators.Add(createMarkerTraceViewParameter);
    }

    /// <summary>
    /// Finds the trace value by its fixed Name in that marker's built list. First throws
    /// InvalidOperationException if no such value exists, for instance when RegisterMarkerTraceKey
    /// was never called. The cast requires the value to be an EnumParamValue.
    /// </summary>
    public EnumParamValue GetMarkerPropertiesTraceViewParameter(int markerNumber)
    {
      return (EnumParamValue)ViewParameterList[markerNumber].First(vp => vp.Name == "MarkerTraceIntNumber");
    }

    /// <summary>
    /// Registers the delta marker scale enum per marker, with deltaMarkerEntries as its choices;
    /// the array is looked up when the creator runs.
    /// </summary>
    public void RegisterDeltaMarkerScaleKey(string keyOfEnumParamArrayDataObject, List<object> deltaMarkerEntries)
    {
      Func<int, ParamValue> createMarkerTraceViewParameter = markerNumber =>
                                                   {
                                                     var deltaMarkerScale = DataDictionary.SafeGet<IEnumParameterArray>(keyOfEnumParamArrayDataObject)[markerNumber];
                                                     return new EnumParamValue(deltaMarkerScale, deltaMarkerEntries, "DeltaMarkerScale") { LabelFunc = SoftpanelResources.Methods.DeltaMarkerScaleOneLine };
                                                   };
      ParamValueCreators.Add(createMarkerTraceViewParameter);
    }

    /// <summary>
    /// Unlike the other Register methods, this one resolves the parameter array immediately at
    /// registration, so dataObjectKey must already be in the dictionary when it is called. Each
    /// marker's ComputedValue gets its text by calling labelFunc with that marker's index.
    /// </summary>
    public void RegisterMarkerTraceLabel(string dataObjectKey, Func<int, string> labelFunc)
    {
      var traceNameParameters = DataDictionary.SafeGet<IParameterArray>(dataObjectKey);
      ParamValueCreators.Add(markerIndex => new ComputedValue<string>(DataDictionary, "MarkerTraceLabel", false, traceNameParameters[markerIndex])
        {
          GetFunction = () => labelFunc(markerIndex)
        });
    }

    /// <summary>
    /// Adds a button whose action calls back with the marker index captured by the creator, so one
    /// Action&lt;int&gt; serves every marker's button.
    /// </summary>
    public void RegisterMarkerTraceButton(Action<int> action)
    {
      ParamValueCreators.Add(markerIndex =>
        new ActionValue("MarkerTraceAction")
          {
            Action = () => action(markerIndex),
            LabelFunc = SoftpanelResources.Methods.MarkerTrace
          });
    }
  }
}
