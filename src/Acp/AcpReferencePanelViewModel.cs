/*
 * Builds the ACP reference settings panel. The constructor adds carrier, reference,
 * measurement-type and PSD values in a fixed order. Each value is added only when its key exists
 * through the view's key map; the power reference type is the one exception and is checked
 * directly in Data. Values that differ per radio device take the RadioDeviceIndex parameter, which
 * picks their array element. Unless the static suppress flag is set, the constructor then adds a
 * configuration dialog as a child, together with an action value that opens it.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.PowerRefTypeStateFactory;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Methods = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Acp
{
    [View(typeof(AcpReferencePanelView))]
    public class AcpReferencePanelViewModel : AcpReferencePanelViewModelBase
    {
        public AcpReferencePanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only when the object is exactly this class; a subclass that
            // constructs through this constructor does not get Initialize called from it.
            if (GetType() == typeof(AcpReferencePanelViewModel))
            {
                Initialize();
            }

            Name.GetFunction = Methods.Reference;

            // Passed to every per-device value, so each one shows the element of its parameter
            // array for the selected radio device.
            var indexParam = Data.SafeGet<IIntParameter>("RadioDeviceIndex");

            // Resolves keys through the view's KeyMap; the ItemExists checks below use it so that
            // absent keys skip their value instead of failing.
            var mappedParameter = new MappedParameter(Data, viewData.ValuesInfo.KeyMap);

            // Values are appended in the order of these calls.
            AddNumberOfCarriers(indexParam, mappedParameter);
            AddReferenceCarrier(indexParam, mappedParameter);
            AddReferenceCarrierState(indexParam, mappedParameter);
            AddReferenceCarrierFrequency(indexParam, mappedParameter);
            AddReferenceCarrierFrequencyState(indexParam, mappedParameter);
            AddMeasurementType(viewData.ValuesInfo, mappedParameter);
            AddPowerReferenceType(indexParam);
            AddTotalPowerReference(indexParam, mappedParameter);
            AddPsdReference(indexParam, mappedParameter);
            AddPsdUnit(viewData.ValuesInfo, mappedParameter);

            // The flag is static, so setting it affects every panel. When it is set, neither the
            // configuration dialog child nor its action value is added.
            if (SuppressAddChildCalls)
            {
                return;
            }

            AddConfigurationTable(viewData.ValuesInfo);
        }

        private void AddNumberOfCarriers(IParameter indexParam, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists("AcpNumberOfCarriers"))
            {
                var v = new NumericParamValue(Data, "AcpNumberOfCarriers", indexParam, ViewData.ValuesInfo.KeyMap, true)
                {
                    LabelFunc = Methods.NumberOfCarriers,
                    Units = Units.NoUnits
                };

                AddValue(v);
            }
        }

        private void AddReferenceCarrier(IParameter indexParam, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists("AcpReferenceCarrier"))
            {
                // Carrier counts are stored per radio device and indexed by the same index
                // parameter.
                var numOfCarriersArray = mappedParameter.GetParameterArray("AcpNumberOfCarriers");

                var v = new NumericParamValue(Data, "AcpReferenceCarrier", indexParam, ViewData.ValuesInfo.KeyMap, true)
                {
                    LabelFunc = Methods.ReferenceCarrier,
                    Units = Units.NoUnits,
                    UseParamEnabled = false,
                    Modifier = new ValueModifier<ParamValue>(pv => pv.IsReadOnly = (int)numOfCarriersArray[(int)indexParam.Value].Value <= 1, numOfCarriersArray[(int)indexParam.Value]),
                    DisabledMessageFunc = Methods.RefCarrNotAvailWhenNumOfCarrIsOne
                };

                AddValue(v);
            }
        }

        private void AddReferenceCarrierState(IParameter indexParam, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists("AcpReferenceCarrierMode"))
            {
                // A per-device on/off toggle for the reference carrier mode.
                var v = new BooleanParamValue(Data, "AcpReferenceCarrierMode", indexParam, ViewData.ValuesInfo.KeyMap,
                    BoolLabelType.OnOffLabel);

                AddValue(v);
            }
        }

        private void AddReferenceCarrierFrequency(IParameter indexParam, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists("AcpReferenceCarrierFrequency"))
            {
                var v = new NumericParamValue(Data, "AcpReferenceCarrierFrequency", indexParam, ViewData.ValuesInfo.KeyMap, true)
                {
                    LabelFunc = Methods.RefCarrierFreqLong,
                    Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations)
                };

                AddValue(v);
            }
        }

        private void AddReferenceCarrierFrequencyState(IParameter indexParam, MappedParameter mappedParameter)
        {
            // The frequency state toggle depends on its own mode key.
            if (mappedParameter.ItemExists("AcpReferenceCarrierFrequencyMode"))
            {
                var v = new BooleanParamValue(Data, "AcpReferenceCarrierFrequencyMode", indexParam, ViewData.ValuesInfo.KeyMap,
                    BoolLabelType.OnOffLabel);

                AddValue(v);
            }
        }

        private void AddPowerReferenceType(IParameter indexParam)
        {
            // Maps each PowerRefType choice to the label the panel shows for it.
            var choicesDict = new System.Collections.Generic.Dictionary<object, LabelProvider>
                {
                    { PowerRefType.ReferenceCarrier, new LabelProvider { LabelFunc = Methods.RefCarrier } },
                    { PowerRefType.ManualPower, new LabelProvider { LabelFunc = Methods.ManualPower } },
                    { PowerRefType.TotalMulticarriers, new LabelProvider { LabelFunc = Methods.TotalMulticarriers } }
                };

            // Unlike the other values, this checks Data directly instead of the mapped key, and
            // appends through Values.Add rather than AddValue.
            if (Data.Contains("PowerReferenceType"))
            {
                Values.Add(new EnumParamValue(Data, "PowerReferenceType", indexParam, typeof(PowerRefType), choicesDict) { LabelFunc = Methods.PowerRef });
            }
        }

        private void AddConfigurationTable(ValuesInfo valuesInfo)
        {
            // The dialog is created once per panel and registered as a child; the action below
            // always opens this same instance.
            var configDialog = new AcpConfigurationDialogViewModel(Measurement, valuesInfo, this, ViewLocator.CreateChild("ConfigurationDialog"), ServiceContext);
            AddChild(configDialog);
            // The action value has no backing parameter; selecting it opens the configuration
            // dialog.
            Values.Add(new ActionValue("ConfigurationTable", null) { LabelFunc = Methods.AcpConfigTable, Action = () => NavigationService.OpenDialog(configDialog) });
        }
    }
}
