/*
 * Presents an integer parameter that holds a 1-based trace number as an enum-valued view value.
 * Reads map the stored number to the enum member at that position in the list, writes store the
 * enum's integer value, and the converter turns the same list into display text. Change events
 * from the parameter are hooked only while at least one view is attached, and are counted so
 * several attaches share one subscription. Each parameter change runs the optional OnChange
 * callback and then raises Changed, which also serves as PropertyChanged.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Instrument.Shared;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls.Infrastructure;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Xsa.Presentation
{
    /// <summary>
    /// This class is used for getting trace(start with 1 in IntParameter to 
    /// Traces(start with 0) and Setting of trace.
    /// </summary>
    public class FromToTraceParamValue : ValueMetadataBase, IViewValue, System.ComponentModel.INotifyPropertyChanged, IViewValueLifecycleStatus, IViewValueLifecycleNotifications, IViewValueServices, IEnumViewValue, IUiDispatchService
    {
        /// <summary>
        /// Holds the trace number as 1-based; the enum list below is indexed from 0.
        /// </summary>
        private readonly IIntParameter _fromToTrace;
        private readonly List<EnumMemberInfo> _enumMemberList;
        private readonly ValueConverter _valueConverter;
        private int _attachCount;
        public Action OnChange;

        private ValueModifier<FromToTraceParamValue> _modifier;

        public FromToTraceParamValue(string mapKey, IIntParameter fromToTrace, List<EnumMemberInfo> enumMemberList)
            : base(mapKey)
        {
            _enumMemberList = enumMemberList;
            _fromToTrace = fromToTrace;
            _valueConverter = new FromToTraceEnumConverter(enumMemberList);
        }

        protected virtual object GetTrace()
        {
            // Example: a stored value of 3 returns the member at index 2; 0 or any value above the
            // list count returns null.
            var trc = _fromToTrace.Value - 1;
            if (trc >= 0 && trc < _enumMemberList.Count)
                return _enumMemberList[trc].Value;
            return null;
        }

        protected virtual void SetTrace(object trace)
        {
            // The enum's integer value is written as is, so reading back through GetTrace returns
            // the same member only if each member's integer equals its 1-based position in the
            // list.
            _fromToTrace.Value = (int)trace;
        }

        public virtual string ValueAsString
        {
            get
            {
                return Value.ToString();
            }

            set
            {
            }
        }

        public virtual object Value
        {
            get { return GetTrace(); }
            // Casting to Enum means a value that is not an enum throws before SetTrace runs.
            set { SetTrace((Enum)value); }
        }

        public System.Type Type { get; private set; }

        public ValueConverter Converter
        {
            get { return _valueConverter; }
        }

       
        #region Dynamic option source support

        public void Refresh()
        {
        }
        #endregion

        /// <summary>
        /// Chooses which parameter event is used; it must not change between Attach and Detach, or
        /// removal would target the other event and leave the handler attached.
        /// </summary>
        protected bool UseValueChanged { get; set; }

        void IViewValueLifecycleNotifications.Attach()
        {
            // Only the first attach subscribes; later attaches only raise the count.
            if (Interlocked.Increment(ref _attachCount) == 1)
            {
                // Add handler for value changes.
                Attach();
            }
        }

        protected virtual void Attach()
        {
            // The modifier is attached along with the handlers and detached with them in Detach.
            AddValueChangedHandler(_fromToTrace, ValueChangedHandler, AfterValueChangedHandler);

            if (_modifier != null)
            {
                _modifier.Attach(this);
            }          
        }

        protected void AddValueChangedHandler(IParameter param, EventHandler valueChangedHandler, EventHandler afterValueChangedHandler)
        {
            if (param != null)
            {
                if (UseValueChanged)
                {
                    param.ValueChanged += valueChangedHandler;
                }
                else
                {
                    param.AfterValueChanged += afterValueChangedHandler;
                }
            }
        }

        protected void RemoveValueChangedHandler(IParameter param, EventHandler valueChangedHandler, EventHandler afterValueChangedHandler)
        {
            if (param != null)
            {
                if (UseValueChanged)
                {
                    param.ValueChanged -= valueChangedHandler;
                }
                else
                {
                    param.AfterValueChanged -= afterValueChangedHandler;
                }
            }
        }

        void IViewValueLifecycleNotifications.Detach()
        {
            // The count is bounded at 0 by the helper, and handlers are removed only when it
            // returns 1, which pairs with the single subscription made on the first attach.
            int detachCount = UIHelper.BoundedInterlockedDerement(ref _attachCount, 0);
            if (detachCount == 1)
            {
                // Remove handler for value changes.
                Detach();
            }
        }

        protected virtual void Detach()
        {
            RemoveValueChangedHandler(_fromToTrace, ValueChangedHandler, AfterValueChangedHandler);
           
            if (_modifier != null)
            {
                _modifier.Detach();
            }

        }

        public bool IsAttached
        {
            get { return _attachCount > 0; }
        }

        public void NotifyChange()
        {
            ValueUtilities.ConditionalInvoke(this, () =>
            {
                var changed = Changed;
                // An empty property name tells listeners that every property may have changed.
                if (changed != null) changed(this, new System.ComponentModel.PropertyChangedEventArgs(String.Empty));
            });
        }

        public event System.ComponentModel.PropertyChangedEventHandler Changed;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // PropertyChanged has no backing store of its own, so subscribers of either event
                // share the Changed delegate.
                Changed += value;
            }
            remove
            {
                Changed -= value;
            }
        }

        protected void ValueChangedHandler(object sender, EventArgs e)
        {
            // The callback runs before listeners are notified, so work done in OnChange is visible
            // to them.
            if (OnChange != null) OnChange();
            NotifyChange();
        }

        protected void AfterValueChangedHandler(object sender, EventArgs e)
        {
            if (OnChange != null) OnChange();
            NotifyChange();
        }
        #region IViewValue Members
        public IEnumerable<EnumMemberInfo> Values
        {
            get { return _enumMemberList; }
        }
        #endregion

        void IUiDispatchService.ConditionalDispatch(Action action)
        {
            ValueUtilities.ConditionalInvoke(this, action);
        }

        public ValueModifier<FromToTraceParamValue> Modifier


        {
            get
            {
                return ValueUtils.GetModifier<FromToTraceParamValue>(this, ref _modifier);
            }
            set
            {
                // The modifier is swapped inside ConditionalInvoke, the same path used to raise
                // change notifications.
                ValueUtilities.ConditionalInvoke(this, () =>
                    ValueUtils.SetModifier<FromToTraceParamValue>(this, ref _modifier, value));
            }
        }
    }
}
