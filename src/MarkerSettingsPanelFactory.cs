/*
 * Builds the marker Settings panel the same way: each Register method appends a creator function
 * to the inherited ParamValueCreators list, and each creator, given a marker number, wraps a
 * data-dictionary object in a named view value. Mode, Y and Z bind that marker's element of an
 * array, while the marker table, coupling and compatibility settings bind one scalar parameter
 * that every marker's panel shares. The zero-delta and all-markers-off buttons each bind a single
 * ImmediateAction. The Get methods and SetMarkerTableKeyVisibility work on already built values in
 * ViewParameterList, matched by Name. The constructor flag and the registered activation callback
 * shape the view model that InstantiateViewModel creates.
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
  public class MarkerSettingsPanelFactory : MarkerPanelFactoryBase
  {
    /// <summary>
    /// Set once in the constructor; when true, each created view model has its SettingsDiagram
    /// value removed.
    /// </summary>
    private bool _skipSettingDiagram;
    /// <summary>
    /// Null until RegisterActivationCallback runs, and read at view model creation, so the callback
    /// must be registered before panels are instantiated to reach them.
    /// </summary>
    private Action<IViewModel> _activationCallback;

    public MarkerSettingsPanelFactory(IDataDictionary dataDictionary, bool skipSettingDiagram = false)
      : base(dataDictionary)
    {
      _skipSettingDiagram = skipSettingDiagram;
    }

    protected override Keysight.XFramework.Presentation.ViewModelBase InstantiateViewModel(int markerNumber, IViewModel parent, ServiceContext serviceContext)
    {
      // Passes the callback as it stands at this moment; assigning a new one later does not reach
      // view models already built.
      var markerSettingsViewModel = new MarkerSettingsViewModel(markerNumber, parent, parent.ViewLocator.CreateChild("Settings"), serviceContext, _activationCallback);
      if (_skipSettingDiagram)
      {
        markerSettingsViewModel.Values.Remove("SettingsDiagram");
      }
      return markerSettingsViewModel;
    }

    /// <summary>
    /// Besides registering the mode enum, this stores the Off entry and the optional Delta entry in
    /// inherited fields. A second call overwrites both, and omitting markerDeltaEnumEntry resets
    /// the Delta entry to null.
    /// </summary>
    public void RegisterMarkerModeKey(string keyOfDataObject, List<object> markerModeEntries, Enum markerOffEnumEntry, Enum markerDeltaEnumEntry = null)
    {
      _markerOffEnumEntry = markerOffEnumEntry;
      _markerDeltaEnumEntry = markerDeltaEnumEntry;

      Func<int, ParamValue> createMarkerModeViewParameter = markerNumber =>
                                                              {
                                                                var markerMode = DataDictionary.SafeGet<IEnumParameterArray>(keyOfDataObject)[markerNumber];
                                                                return new EnumParamValue(markerMode, markerModeEntries, "MarkerModeEnum") { LabelFunc = SoftpanelResources.Methods.MarkerMode };
                                                              };
      ParamValueCreators.Add(createMarkerModeViewParameter);
    }

    /// <summary>
    /// Same lookup by fixed Name as the other getters: First throws if the mode value was never
    /// registered or built for that marker.
    /// </summary>
    public EnumParamValue GetMarkerModeViewParameter(int markerNumber)
    {
      return (EnumParamValue)ViewParameterList[markerNumber].First(vp => vp.Name == "MarkerModeEnum");
    }

    /// <summary>
    /// Each marker gets its own ActionValue, but all of them share the one ImmediateAction fetched
    /// by key. Triggering zero delta from any marker's panel therefore runs the same action.
    /// </summary>
    public void RegisterZeroDeltaKey(string keyOfImmediateAction)
    {
      Func<int, IViewValue> createZeroDeltaViewParameter = markerNumber =>
                                                                   {
                                                                     var zeroDelta = new ActionValue("ZeroDelta");
                                                                     zeroDelta.ImmediateAction = DataDictionary.SafeGet<ImmediateAction>(keyOfImmediateAction);
                                                                     zeroDelta.LabelFunc = SoftpanelResources.Methods.ZeroDelta;

                                                                     return zeroDelta;
                                                                   };
      ParamValueCreators.Add(createZeroDeltaViewParameter);
    }

    /// <summary>
    /// The marker table switch is a single IBooleanParameter, not an array. markerNumber is ignored
    /// and every marker's panel binds the same parameter, so a change through one panel changes the
    /// value all of them show.
    /// </summary>
    public void RegisterMarkerTableKey(string keyOfDataObject)
    {
      Func<int, ParamValue> createMarkerTableViewParameter = markerNumber =>
                                                     {
                                                       var markerTable = DataDictionary.SafeGet<IBooleanParameter>(keyOfDataObject);
                                                       return new BooleanParamValue(markerTable, "MarkerTable", BoolLabelType.Selection)
                                                                {
                                                                  InitLabelType = BoolLabelType.OnOff,
                                                                  LabelFunc = SoftpanelResources.Methods.MarkerTable
                                                                };
                                                     };
      ParamValueCreators.Add(createMarkerTableViewParameter);
    }

    public BooleanParamValue GetMarkerTableViewParameter(int markerNumber)
    {
      return (BooleanParamValue)ViewParameterList[markerNumber].First(vp => vp.Name == "MarkerTable");
    }

    /// <summary>
    /// labelFunc, when given, replaces the default amplitude label. Units are parsed from the
    /// amplitude terminations without semantics.
    /// </summary>
    public void RegisterMarkerYKey(string keyOfDataObject, Func<string> labelFunc = null)
    {
      Func<int, ParamValue> createMarkerYViewParameter = markerNumber =>
                                                     {
                                                       var markerY = DataDictionary.SafeGet<IDoubleParameterArray>(keyOfDataObject)[markerNumber];
                                                       return new NumericParamValue(markerY, "MarkerY", true)
                                                       {
                                                           LabelFunc = labelFunc ?? SoftpanelResources.Methods.MarkerAmplitude,
                                                           Units = Units.ParseWithoutSemantics(UnitTerminations.AmplitudeTerminations)
                                                       };
                                                     };
      ParamValueCreators.Add(createMarkerYViewParameter);
    }

    public NumericParamValue GetMarkerYViewParameter(int markerNumber)
    {
      return (NumericParamValue)ViewParameterList[markerNumber].First(vp => vp.Name == "MarkerY");
    }

    /// <summary>
    /// Walks every built marker list. FirstOrDefault combined with the type pattern skips lists
    /// that have no MarkerTable BooleanParamValue instead of throwing. Only values already built
    /// are changed, so markers created after this call keep their initial visibility.
    /// </summary>
    public void SetMarkerTableKeyVisibility(bool state)
    {
      for (var i = 0; i < ViewParameterList.Count; i++)
      {
        if (ViewParameterList[i].FirstOrDefault(vp => vp.Name == "MarkerTable") is BooleanParamValue paramValue)
          paramValue.Visibility = state ? VisibilityType.Visible : VisibilityType.Collapsed;
      }
    }

    /// <summary>
    /// T is the concrete array type used for the dictionary lookup; the result is then indexed
    /// through INumericParameterArray, so any numeric array type can be registered. The value is
    /// shown without units.
    /// </summary>
    public void RegisterMarkerZKey<T>(string keyOfDataObject) where T : class, INumericParameterArray
    {
      Func<int, ParamValue> createMarkerZViewParameter = markerNumber =>
                                                         {
                                                           var markerZPosition = ((INumericParameterArray)DataDictionary.SafeGet<T>(keyOfDataObject))[markerNumber];
                                                           return new NumericParamValue(markerZPosition, "MarkerZPosUI", true)
                                                           {
                                                               LabelFunc = SoftpanelResources.Methods.MarkerZ,
                                                               Units = Units.NoUnits
                                                           };
                                                         };
      ParamValueCreators.Add(createMarkerZViewParameter);
    }

    public NumericParamValue GetMarkerZViewParameter(int markerNumber)
    {
      return (NumericParamValue)ViewParameterList[markerNumber].First(vp => vp.Name == "MarkerZPosUI");
    }

    /// <summary>
    /// Like zero delta: a new ActionValue per marker, all sharing the same ImmediateAction under
    /// keyOfImmediateAction.
    /// </summary>
    public void RegisterAllMarkerOffKey(string keyOfImmediateAction)
    {
      Func<int, IViewValue> createAllMarkerOffViewParameter = markerNumber =>
                                                               {
                                                                 var allMarkerOff = new ActionValue("AllMarkerOff");
                                                                 allMarkerOff.ImmediateAction = DataDictionary.SafeGet<ImmediateAction>(keyOfImmediateAction);
                                                                 allMarkerOff.LabelFunc = SoftpanelResources.Methods.AllMarkersOff;

                                                                 return allMarkerOff;
                                                               };
      ParamValueCreators.Add(createAllMarkerOffViewParameter);
    }

    /// <summary>
    /// Coupling is one shared IBooleanParameter, so every marker's panel binds and shows the same
    /// on/off state regardless of markerNumber.
    /// </summary>
    public void RegisterMarkerCouplingKey(string keyOfDataObject)
    {
      Func<int, ParamValue> createMarkerCouplingViewParameter = markerNumber =>
                                                     {
                                                       var markerCoupling = DataDictionary.SafeGet<IBooleanParameter>(keyOfDataObject);
                                                       return new BooleanParamValue(markerCoupling, "CoupleMarkers", BoolLabelType.Selection)
                                                                {
                                                                  InitLabelType = BoolLabelType.OnOff,
                                                                  LabelFunc = SoftpanelResources.Methods.CoupleMarkersSingleLine
                                                                };
                                                     };
      ParamValueCreators.Add(createMarkerCouplingViewParameter);
    }

    /// <summary>
    /// Also a single shared parameter, an IOnOffParameter. It passes null as the choice list,
    /// unlike the other enum values here, which pass an explicit list or dictionary.
    /// </summary>
    public void RegisterMarkerCompatibilityKey(string keyOfDataObject)
    {
      Func<int, ParamValue> createMarkerCompatibilityViewParameter = markerNumber =>
                                                              {
                                                                var markerCompatibility = DataDictionary.SafeGet<IOnOffParameter>(keyOfDataObject);
                                                                return new EnumParamValue(markerCompatibility, null, "MarkerCompatibility")
                                                                         {
                                                                           LabelFunc = SoftpanelResources.Methods.MarkerCompatibilityOneLine
                                                                         };
                                                              };
      ParamValueCreators.Add(createMarkerCompatibilityViewParameter);
    }

    /// <summary>
    /// Only stores the callback, replacing any earlier one; it takes effect for view models created
    /// after this call.
    /// </summary>
    public void RegisterActivationCallback(Action<IViewModel> callback)
    {
      _activationCallback = callback;
    }
  }
}
