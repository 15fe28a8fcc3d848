/*
 * Builds the LTE-A ACP reference panel: measurement type, power reference type, reference carrier,
 * total power and PSD reference values, a PSD unit and an action that opens the configuration
 * dialog. The power reference type and measurement type values drive ValueModifiers that switch
 * read-only on the dependent fields. The constructor reads values back from Values by name right
 * after adding them, so the order of the Add calls matters.
 */
using System.Collections.Generic;
using Keysight.SA.Data;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.MAC;
using Agilent.SA.Measurements;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Acp
{
  [View(typeof(AcpReferencePanelView))]
  public class LTEAAcpReferencePanelViewModel : AcpReferencePanelViewModelBase
  {
    public LTEAAcpReferencePanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
    {
      {
        // Initialize runs here only when the runtime type is exactly this class, so a derived
        // panel's construction skips this call.
        if (GetType() == typeof(LTEAAcpReferencePanelViewModel))
        {
          Initialize();
        }

        Name.GetFunction = SoftpanelResources.Methods.Reference;
        
        // Passed as the index parameter to the power reference type, reference carrier, total
        // power and PSD reference values.
        var radioDeviceIndexParam = Data.SafeGet<IIntParameter>("RadioDeviceIndex");

        var keyMap = new MappedParameter(Data, viewData.ValuesInfo.KeyMap);
        
        AddMeasurementType(viewData.ValuesInfo, keyMap);
        AddPowerReferenceType(radioDeviceIndexParam);
        
        // Read back right after AddPowerReferenceType adds it, then handed to the reference
        // carrier so its modifier can watch it.
        var powerRefType = (EnumParamValue)Values["PowerReferenceType"];

        AddReferenceCarrier(radioDeviceIndexParam, keyMap, powerRefType);
        
        AddTotalPowerReference(radioDeviceIndexParam, keyMap);

        // Both lookups depend on AddMeasurementType and AddTotalPowerReference above having added
        // these names.
        var measurementType = (EnumParamValue)Values["AcpMeasurementType"];
        var totalPowerReference = (NumericParamValue)Values["AcpTotalPowerReference"];

        // The modifier reruns when powerRefType or measurementType changes. The field is editable
        // only for Carrier with the total power measurement type, and read-only otherwise.
        totalPowerReference.Modifier = new ValueModifier<ParamValue>(pv =>
        {
          // Example: MaxCarrier makes the field read-only whatever the measurement type; Carrier
          // with PSD also does; only Carrier with type 0 leaves it editable.
          pv.IsReadOnly =
            // Read-only unless PowerRefType is carrier(3) and the total power measurement type(0) is selected
            (PowerRefTypeStateFactory.PowerRefType)powerRefType.Value != PowerRefTypeStateFactory.PowerRefType.Carrier
            || (PowerRefTypeStateFactory.PowerRefType)powerRefType.Value == (PowerRefTypeStateFactory.PowerRefType.Carrier)
            && (Acpr.MeasurementType)measurementType?.Value != (Acpr.MeasurementType)0;
        }, powerRefType, measurementType);
        totalPowerReference.DisabledMessageFunc = SoftpanelResources.Methods.FuncUnavailableWithThisMeasTypeAndPowerRefType;

        AddPsdReference(radioDeviceIndexParam, keyMap);

        var psdReference = (NumericParamValue)Values["AcpPsdReference"];
        psdReference.Modifier = new ValueModifier<ParamValue>(pv =>
        {
          // With Carrier selected, switching the measurement type between total power and PSD
          // moves the editable field between the two references; any other power reference type
          // locks both.
          pv.IsReadOnly =
            // Read-only unless PowerRefType is carrier(3) and the PSD measurement type(1) is selected
            (PowerRefTypeStateFactory.PowerRefType)powerRefType.Value != PowerRefTypeStateFactory.PowerRefType.Carrier
            || (PowerRefTypeStateFactory.PowerRefType)powerRefType.Value == (PowerRefTypeStateFactory.PowerRefType.Carrier)
            && (Acpr.MeasurementType)measurementType?.Value != Acpr.MeasurementType.Psd;
        }, powerRefType, measurementType);
        psdReference.DisabledMessageFunc = SoftpanelResources.Methods.FuncUnavailableWithThisMeasTypeAndPowerRefType;

        AddPsdUnit(viewData.ValuesInfo, keyMap);
      }

      // When SuppressAddChildCalls is set, construction stops here, so no configuration dialog or
      // ConfigurationTable action is created.
      if (SuppressAddChildCalls) 
        return;

      AddConfigurationTable(viewData.ValuesInfo);
    }

    private void AddConfigurationTable(ValuesInfo valuesInfo)
    {
      // One dialog per panel, registered as a child and reopened by every press of the
      // ConfigurationTable action.
      var configDialog = new LteAcpConfigDialogViewModel(this.Measurement, valuesInfo, this, this.ViewLocator.CreateChild("ConfigurationDialog"), this.ServiceContext);
      base.AddChild(configDialog);
      Values.Add(new ActionValue("ConfigurationTable")
      {
        LabelFunc = SoftpanelResources.Methods.AcpConfigTable,
        Action = () => NavigationService.OpenDialog(configDialog)
      });
    }

    private void AddReferenceCarrier(IParameter indexParam, MappedParameter mappedParameter, EnumParamValue powerRefType)
    {
      // Added only when the key map contains AcpReferenceCarrier.
      if (mappedParameter.ItemExists("AcpReferenceCarrier"))
      {
        NumericParamValue referenceCarrier = new NumericParamValue(Data, "AcpReferenceCarrier", indexParam, ViewData.ValuesInfo.KeyMap, true);
        referenceCarrier.LabelFunc = SoftpanelResources.Methods.CarrierIndex;
        referenceCarrier.Units = Units.NoUnits;
        referenceCarrier.UseParamEnabled = false;
        // Editable only while the power reference type is CarrierIndex; reruns whenever that value
        // changes.
        referenceCarrier.Modifier = new ValueModifier<ParamValue>(pv =>
        {
          pv.IsReadOnly = !((PowerRefTypeStateFactory.PowerRefType)powerRefType.Value == PowerRefTypeStateFactory.PowerRefType.CarrierIndex);
        }, powerRefType);
        referenceCarrier.DisabledMessageFunc = SoftpanelResources.Methods.RefCarrNotAvailWhenTypeNotCarrierIndx;
        AddValue(referenceCarrier);
      }
    }

    private void AddPowerReferenceType(IParameter indexParam)
    {
      // Six choices; the Carrier member is labelled Manual, and three long names also get short
      // labels.
      Dictionary<object, LabelProvider> enumLabels = new Dictionary<object, LabelProvider>()
      {
        { PowerRefTypeStateFactory.PowerRefType.LandRCarriers, new LabelProvider { LabelFunc = SoftpanelResources.Methods.LandRCarriers, ShortLabelFunc = SoftpanelResources.Methods.LandRCar } },
        { PowerRefTypeStateFactory.PowerRefType.MaxCarrier, new LabelProvider { LabelFunc = SoftpanelResources.Methods.MaxPwrCarrier } },
        { PowerRefTypeStateFactory.PowerRefType.CarrierIndex, new LabelProvider { LabelFunc = SoftpanelResources.Methods.CarrierIndex } },
        { PowerRefTypeStateFactory.PowerRefType.Carrier, new LabelProvider { LabelFunc = SoftpanelResources.Methods.Manual } },
        { PowerRefTypeStateFactory.PowerRefType.MaxCarrierInSubBlock, new LabelProvider { LabelFunc = SoftpanelResources.Methods.MaxPwrCarrierInSubBlock, ShortLabelFunc = SoftpanelResources.Methods.MaxPwrCarInSB } },
        { PowerRefTypeStateFactory.PowerRefType.AggregatedChannBandwidth, new LabelProvider { LabelFunc = SoftpanelResources.Methods.AggregatedChanBandwidth, ShortLabelFunc = SoftpanelResources.Methods.AggrChanBw } }
      };

      // Added to Values as PowerReferenceType, the name the constructor reads it back by.
      EnumParamValue powerReferenceType = new EnumParamValue(Data, "PowerReferenceType", indexParam, typeof(PowerRefTypeStateFactory.PowerRefType), enumLabels);
      powerReferenceType.LabelFunc = SoftpanelResources.Methods.PowerRef;
      Values.Add(powerReferenceType);
    }
  }
}
