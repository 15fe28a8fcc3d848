/*
 * Holds the helpers shared by ACP reference panels. Each helper adds one value only when its key
 * exists through the mapped parameter. The total power reference, PSD reference and PSD unit
 * helpers read AcpMeasurementType through the same mapping and attach modifiers that recompute
 * their read-only state from it; they expect that key to be present whenever their own key is. A
 * static flag lets derived constructors skip adding child view models.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.Acpr;
using Agilent.SA.Measurements.PowerRefTypeStateFactory;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Types;
using Methods = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.Acp
{
    public abstract partial class AcpReferencePanelViewModelBase : SettingsPanelViewModelEx
    {
        /// <summary>
        /// Static, so the value is shared by every panel instance of every derived type; derived
        /// constructors read it before adding children.
        /// </summary>
        public static bool SuppressAddChildCalls { get; set; }

        protected AcpReferencePanelViewModelBase(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext) { }

        protected void AddMeasurementType(ValuesInfo valuesInfo, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists("AcpMeasurementType"))
            {
                // Each measurement type has a long label and a short label.
                var choicesDict = new Dictionary<object, LabelProvider>
                {
                    { MeasurementType.TotalPowerReference, new LabelProvider { LabelFunc = Methods.TotalPowerReference, ShortLabelFunc = Methods.TotalPowerRef } },
                    { MeasurementType.PsdReference, new LabelProvider { LabelFunc = Methods.PsdReference, ShortLabelFunc = Methods.PsdRef } }
                };

                // Unlike the per-device values, no index parameter is passed, so a single
                // measurement type is shown.
                Values.Add(new EnumParamValue(Data, "AcpMeasurementType", choicesDict, valuesInfo.KeyMap) { LabelFunc = Methods.MeasurementType});
            }
        }

        /// <summary>
        /// The total power reference is editable only while the type is total power reference and
        /// read-only under any other type; the modifier refreshes this whenever the measurement type
        /// changes.
        /// </summary>
        protected void AddTotalPowerReference(IParameter indexParam, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists("AcpTotalPowerReference"))
            {
                var measurementType = mappedParameter.GetParameter("AcpMeasurementType");

                var v = new NumericParamValue(Data, "AcpTotalPowerReference", indexParam, ViewData.ValuesInfo.KeyMap, true)
                {
                    LabelFunc = Methods.TotalPowerRef,
                    Units = UnitTerminations.DbmOnlyUnits,
                    UseParamEnabled = false,
                    IsReadOnly = ((MeasurementType)measurementType.Value) != MeasurementType.TotalPowerReference,
                    Modifier = new ValueModifier<ParamValue>(pv => pv.IsReadOnly = ((MeasurementType)measurementType.Value) != MeasurementType.TotalPowerReference, measurementType),
                    DisabledMessageFunc = Methods.FuncUnavailableWithThisMeasType
                };

                AddValue(v);
            }
        }

        /// <summary>
        /// The PSD reference is shown in the chosen PSD unit and is editable only while the type is PSD reference;
        /// the modifier refreshes both whenever the measurement type or the PSD unit changes.
        /// </summary>
        protected void AddPsdReference(IParameter indexParam, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists("AcpPsdReference"))
            {
                var measurementType = mappedParameter.GetParameter("AcpMeasurementType");
                // The key contains a space. The same parameter feeds the unit converter and is
                // watched by the modifier.
                var psdUnit = mappedParameter.GetParameter("PSD Unit");

                var v = new NumericParamValue(Data, "AcpPsdReference", indexParam, ViewData.ValuesInfo.KeyMap, true)
                {
                    LabelFunc = Methods.PsdRef,
                    Units = Units.NoUnits,
                    Converter = new PsdRefUnitConverter(psdUnit),
                    UseParamEnabled = false,
                    Modifier = new ValueModifier<ParamValue>(pv =>
                    {
                        pv.IsReadOnly = ((MeasurementType)measurementType.Value) != MeasurementType.PsdReference;
                        // Forces a redisplay, so a PSD unit change, which leaves the read-only
                        // state as it was, still redraws the number in the new unit.
                        pv.NotifyChange();
                    }, measurementType, psdUnit),
                    DisabledMessageFunc = Methods.FuncUnavailableWithThisMeasType
                };

                AddValue(v);
            }
        }

        protected void AddPsdUnit(ValuesInfo valuesInfo, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists("PSD Unit"))
            {
                var measurementType = mappedParameter.GetParameter("AcpMeasurementType");

                var choicesDict = new Dictionary<object, LabelProvider>
                {
                    { PowerSpectralDensityUnit.DbmPerHz, new LabelProvider { LabelFunc = Methods.DbmPerHz } },
                    { PowerSpectralDensityUnit.DbmPerMHz, new LabelProvider { LabelFunc = Methods.DbmPerMHz } }
                };

                Values.Add(new EnumParamValue(Data, "PSD Unit", choicesDict, valuesInfo.KeyMap)
                { LabelFunc = Methods.PsdUnit,
                    IsReadOnly = ((MeasurementType)measurementType.Value) != MeasurementType.PsdReference,
                    Modifier = new ValueModifier<ParamValue>(pv =>
                    {
                        pv.IsReadOnly = !((MeasurementType)measurementType.Value == MeasurementType.PsdReference);
                        // The disabled message is assigned only inside the modifier, so it exists
                        // only after the modifier has run at least once.
                        pv.DisabledMessageFunc = Methods.FuncUnavailableWithThisMeasType;

                    }, measurementType)

                });
            }
        }
    }
}
