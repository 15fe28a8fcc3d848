using System;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Serialize;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    /// <summary>
    /// Base for LTE panels; shows or locks values according to the link direction, Downlink or
    /// Uplink.
    /// </summary>
    public abstract class LteViewDataBase : ViewData
    {
        public LteViewDataBase(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();

            // Both parameters must be read before the modifiers below, which capture _direction.
            _direction = Data.SafeGet<IEnumParameter>("DemodLTELinkType");
            _standard = Data.SafeGet<IEnumParameter>("ModeLTEPresetToStandardState");

            // Each modifier is tied to _direction, so it is applied again whenever the link
            // direction changes.
            _modDlVisible = new ValueModifier<ParamValue>((ParamValue pv) => { DownlinkVisible(pv, _direction); }, _direction);
            _modUlVisible = new ValueModifier<ParamValue>((ParamValue pv) => { UplinkVisible(pv, _direction); }, _direction);
            // Read-only in Downlink, editable in Uplink.
            _modDlReadonly = new ValueModifier<ParamValue>((ParamValue pv) => { pv.IsReadOnly = ((LteLinkType)_direction.Value == LteLinkType.Downlink); }, _direction);
            _modActionDlVisible = new ValueModifier<ActionValue>((ActionValue av) => { av.IsVisible = ((LteLinkType)_direction.Value == LteLinkType.Downlink); }, _direction);
            _modActionUlVisible = new ValueModifier<ActionValue>((ActionValue av) => { av.IsVisible = ((LteLinkType)_direction.Value == LteLinkType.Uplink); }, _direction);

            _slotIntervalUnits = new Units("slots");
            _slotIntervalConverter = new NumericConverter(_slotIntervalUnits);
        }

        /// <summary>
        /// Adds a Downlink visibility rule to an existing modifier and returns it so calls can be
        /// chained.
        /// </summary>
        protected ValueModifier<ParamValue> AddDownlinkVisible(ValueModifier<ParamValue> modifier)
        {
            modifier.AddAction((ParamValue pv) => DownlinkVisible(pv, _direction), _direction);
            return modifier;
        }

        protected ValueModifier<ActionValue> AddDownlinkVisible(ValueModifier<ActionValue> modifier)
        {
            modifier.AddAction((ActionValue pv) => DownlinkVisible(pv, _direction), _direction);
            return modifier;
        }

        protected ValueModifier<ParamValue> AddUplinkVisible(ValueModifier<ParamValue> modifier)
        {
            modifier.AddAction((ParamValue pv) => UplinkVisible(pv, _direction), _direction);
            return modifier;
        }

        protected ValueModifier<ActionValue> AddUplinkVisible(ValueModifier<ActionValue> modifier)
        {
            modifier.AddAction((ActionValue pv) => UplinkVisible(pv, _direction), _direction);
            return modifier;
        }

        // This is called out specifically because the way ValueModifier works, .NET will do a 
        //   static specific override, and not a generic one.
        protected ValueModifier<LocalValueEx<T>> AddUplinkVisible<T>(ValueModifier<LocalValueEx<T>> modifier)
        {
            modifier.AddAction((LocalValueEx<T> pv) => UplinkVisible<T>(pv, _direction), _direction);
            return modifier;
        }

        // There's an overload here to set the IsVisible to direction == DL, based on
        //   the class of the argument
        protected static void DownlinkVisible(ParamValue pv, IEnumParameter direction)
        {
            pv.IsVisible = ((LteLinkType)direction.Value == LteLinkType.Downlink);
        }

        protected static void DownlinkVisible(ActionValue pv, IEnumParameter direction)
        {
            pv.IsVisible = ((LteLinkType)direction.Value == LteLinkType.Downlink);
        }

        // There's an overload here to set the IsVisible to direction == UL, based on
        //   the class of the argument
        protected static void UplinkVisible(ParamValue pv, IEnumParameter direction)
        {
            pv.IsVisible = ((LteLinkType)direction.Value == LteLinkType.Uplink);
        }

        // There's an overload here to set the IsVisible to direction == UL, based on
        //   the class of the argument
        protected static void UplinkVisible(ActionValue pv, IEnumParameter direction)
        {
            pv.IsVisible = ((LteLinkType)direction.Value == LteLinkType.Uplink);
        }

        // There's an overload here to set the IsVisible to direction == UL, based on
        //   the class of the argument
        protected static void UplinkVisible(LocalLabelEx pv, IEnumParameter direction)
        {
            pv.IsVisible = ((LteLinkType)direction.Value == LteLinkType.Uplink);
        }

        // There's an overload here to set the IsVisible to direction == UL, based on
        //   the class of the argument
        protected static void UplinkVisible<T>(LocalValueEx<T> pv, IEnumParameter direction)
        {
            pv.IsVisible = ((LteLinkType)direction.Value == LteLinkType.Uplink);
        }

        // There's an overload here for direction == UL, based on the class of the argument
        protected static void UplinkEnabled(ParamValue pv, IEnumParameter direction)
        {
            // Editable only in Uplink; read-only in every other direction.
            pv.IsReadOnly = !((LteLinkType)direction.Value == LteLinkType.Uplink);
        }

        protected static void UplinkEnabled(ActionValue pv, IEnumParameter direction)
        {
            pv.IsReadOnly = !((LteLinkType)direction.Value == LteLinkType.Uplink);
        }

        protected static void UplinkEnabled<T>(LocalValueEx<T> pv, IEnumParameter direction)
        {
            pv.IsReadOnly = !((LteLinkType)direction.Value == LteLinkType.Uplink);
        }

       /// <summary>
       /// Adds a table column that wraps the enum value named nameStr from Values, under the given
       /// UI name and label.
       /// </summary>
       protected void AddEnumColumn(LocalDataTable ldt, string nameStr, string uiName, Func<string> lblFunc)
        {
            var valueWrapperColumn = new EnumViewValueWrapperColumn(uiName, Values, nameStr);
            valueWrapperColumn.LabelFunction = lblFunc;
            ldt.AddColumn(valueWrapperColumn);
        }

        protected IEnumParameter _direction;
        protected IEnumParameter _standard;
        protected ValueModifier<ParamValue> _modDlVisible;
        protected ValueModifier<ParamValue> _modUlVisible;
        protected ValueModifier<ParamValue> _modDlReadonly;
        protected ValueModifier<ActionValue> _modActionDlVisible;
        protected ValueModifier<ActionValue> _modActionUlVisible;
        protected Units _slotIntervalUnits;
        protected ValueConverter _slotIntervalConverter;
    }
}
