/*
 * Supplies row objects for mapping tables whose columns are element-indexed array parameters of
 * the active component carrier. MappingViewData records the row count when it is created and
 * builds each row only when the indexer first asks for it, using the supplied factory. IsDirty
 * shows when the live row count no longer matches that recorded count. ResourceMappingRow and
 * UserMappingRow each wrap one array index as view values. ResourceMappingRow also switches its
 * boost-level parameter and its visibility when the resource type or modulation changes.
 */
using System;
using System.Threading;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.CustomOfdm
{
    /// <summary>
    /// T is limited to reference types because the indexer fills empty array slots with
    /// LazyInitializer, and this overload needs null to mean "not created yet".
    /// </summary>
    public class MappingViewData<T> where T : class
    {
        public MappingViewData(NumericParamValue rowCount, Func<int, T> createRowFunc)
        {
            _rowCount = rowCount;
            // The count is recorded once, and the row array is sized from it, so indexes at or
            // above the recorded count throw even if the live count has grown.
            _rowCountCache = (int)rowCount.Value;

            _createRowFunc = createRowFunc;

            _rows = new T[_rowCountCache];
        }

        public bool IsDirty
        {
            get
            {
                // True once the live count differs from the recorded one; for example, a recorded
                // 4 against a live 6 gives true.
                return _rowCountCache != (int)_rowCount.Value;
            }
        }

        internal T this[int index]
        {
            get
            {
                // Each slot is created on first access and then reused; with concurrent callers
                // the factory may run more than once, but only one result is stored.
                return LazyInitializer.EnsureInitialized(ref _rows[index], () => this.CreateRow(index));
            }
        }

        private T CreateRow(int index)
        {
            return _createRowFunc(index);
        }

        #region Fields

        private NumericParamValue _rowCount;
        private int _rowCountCache;

        private T[] _rows;
        Func<int, T> _createRowFunc;

        #endregion
    }

    public class ResourceMappingRow
    {
        public EnumParamValue ResourceType { get; private set; }

        public StringParamValue SymbolIndex { get; private set; }

        public StringParamValue SubcarrIndex { get; private set; }

        public EnumParamValue Modulation { get; private set; }

        public NumericParamValue BoostLevel { get; private set; }

        private IUiDataProvider<IDataDictionary> _activeCcProvider;
        private int _index;

        public ResourceMappingRow(IUiDataProvider<IDataDictionary> activeCcProvider, int index)
        {
            _activeCcProvider = activeCcProvider;
            _index = index;

            this.CreateViewValues();
        }

        /// <summary>
        /// Creation order matters: Modulation's modifier depends on ResourceType, and BoostLevel's
        /// modifier and GetBoostLevelParam read both values, so both must already exist.
        /// </summary>
        private void CreateViewValues()
        {
            this.ResourceType = new EnumParamValue(_activeCcProvider, "DemodFlexOfdmResourceTypeArray", _index, typeof(OfdmResourceType));
            this.SymbolIndex = new StringParamValue(_activeCcProvider, "DemodFlexOfdmSymbolIndexArray", _index);
            this.SubcarrIndex = new StringParamValue(_activeCcProvider, "DemodFlexOfdmSubcarrIndexArray", _index);

            // When ModulationEVMMapping resource, we need to hide "None".
            this.Modulation = new EnumParamValue(_activeCcProvider, "DemodFlexOfdmModulationArray", _index, typeof(OfdmModulationType))
            {
                Modifier = new ValueModifier<ParamValue>(this.UpdateModulationVisibility, this.ResourceType)
            };

            // BoostLevel's FormatString, Units, Converter changes on OfdmResourceType or ModulationType are changed.
            this.BoostLevel = new NumericParamValue(this.GetBoostLevelParam(), "BoostLevel", true)
            {
                FormatString = "{0:F3}",
                Modifier = new ValueModifier<ParamValue>(
                (pv) =>
                {
                    // The parameter is swapped first so that the visibility check and the display
                    // use the boost parameter for the current modulation and resource type.
                    pv.SafeSwapParam(this.GetBoostLevelParam());
                    this.UpdateBoostLevelVisibility(pv);
                }, this.Modulation, this.ResourceType)
            };
        }

        private void UpdateModulationVisibility(ParamValue pv)
        {
            OfdmResourceType resourceType = (OfdmResourceType)this.ResourceType.Value;
            // Modulation is hidden for the two mapping resource types and shown for every other
            // type.
            if (resourceType == OfdmResourceType.ModulationEvmMapping || resourceType == OfdmResourceType.BoostLevelMapping)
            {
                pv.IsVisible = false;
            }
            else
            {
                pv.IsVisible = true;
            }
        }

        private void UpdateBoostLevelVisibility(ParamValue pv)
        {
            OfdmResourceType resourceType = (OfdmResourceType)this.ResourceType.Value;
            // BoostLevel is shown for Pilot, and for DataPayload or CellIdModPayload only when a
            // modulation other than None is chosen. It is hidden for every other resource type.
            switch (resourceType)
            {
                case OfdmResourceType.UnmodulatedCarr:
                case OfdmResourceType.ModulationEvmMapping:
                case OfdmResourceType.BoostLevelMapping:
                    pv.IsVisible = false;
                    break;

                case OfdmResourceType.Pilot:
                    pv.IsVisible = true;
                    break;

                case OfdmResourceType.DataPayload:
                case OfdmResourceType.CellIdModPayload:
                    pv.IsVisible = (OfdmModulationType)this.Modulation.Value != OfdmModulationType.None;
                    break;

                default:
                    pv.IsVisible = false;
                    break;
            }
        }

        private IDoubleParameter GetBoostLevelParam()
        {
            OfdmModulationType modulationType = (OfdmModulationType)this.Modulation.Value;
            IDataDictionary activeDictionary = _activeCcProvider.Data;

            // Boost levels are stored per modulation, so the enum's integer value picks the array
            // element. A Pilot row then switches to the separate pilot boost parameter.
            IDoubleParameter boostLevelParam = activeDictionary.SafeGet<IDoubleParameterArray>("DemodFlexOfdmModBoostLvlArray")[(int)modulationType];

            OfdmResourceType resourceType = (OfdmResourceType)this.ResourceType.Value;
            if (resourceType == OfdmResourceType.Pilot)
            {
                boostLevelParam = activeDictionary.SafeGet<DoubleParameter>("DemodFlexOfdmBoostUnknownPilots");
            }

            return boostLevelParam;
        }
    }

    /// <summary>
    /// Wraps element _index of the user, symbol index, subcarrier index and boost-level arrays of
    /// the active carrier. Unlike ResourceMappingRow, it has no modifiers, so nothing changes with
    /// other values.
    /// </summary>
    public class UserMappingRow
    {
        public StringParamValue User { get; private set; }

        public StringParamValue SymbolIndex { get; private set; }

        public StringParamValue SubcarrIndex { get; private set; }

        public NumericParamValue BoostLevel { get; private set; }

        private IUiDataProvider<IDataDictionary> _activeCcProvider;
        private int _index;

        public UserMappingRow(IUiDataProvider<IDataDictionary> activeCcProvider, int index)
        {
            _activeCcProvider = activeCcProvider;
            _index = index;

            this.CreateViewValues();
        }

        private void CreateViewValues()
        {
            this.User = new StringParamValue(_activeCcProvider, "DemodFlexOfdmUsersArray", _index);
            this.SymbolIndex = new StringParamValue(_activeCcProvider, "DemodFlexOfdmUserSymbolIndexArray", _index);
            this.SubcarrIndex = new StringParamValue(_activeCcProvider, "DemodFlexOfdmUserSubcarrIndexArray", _index);
            // Boost level is shown to three decimal places, and no converter or units are given
            // here.
            this.BoostLevel = new NumericParamValue(_activeCcProvider, "DemodFlexOfdmUserBoostLvlArray", _index, null, true)
            {
                FormatString = "{0:F3}"
            };
        }
    }
}
