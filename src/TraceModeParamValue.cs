/*
 * Presents two per-trace boolean parameter arrays, update and visible, as one four-state
 * TraceViewBlank value for the trace at the active index. Reading Value decodes the flag pair at
 * that index into Active, View, Blank or Background, and writing Value encodes the chosen state
 * back into both flags inside an undo/redo transaction. Attach and Detach are reference counted:
 * the first attach subscribes to every parameter in both arrays and attaches the modifier, and the
 * matching final detach removes them. Each parameter change runs OnChange and then raises
 * PropertyChanged through ConditionalInvoke. The optional viewBlank array decides read-only state
 * from its Enabled flag at the active index.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Threading;

namespace Xsa.Presentation
{
    public class TraceModeParamValue : ValueMetadataBase, IViewValue, System.ComponentModel.INotifyPropertyChanged, IViewValueLifecycleStatus, IViewValueLifecycleNotifications, IViewValueServices, IEnumViewValue, IUiDispatchService
    {
        /// <summary>
        /// Index into all three parameter arrays; Value reads and writes only this trace's flags.
        /// </summary>
        private int _activeIndex;
        private readonly IBooleanParameterArray _traceUpdate;

        private readonly IBooleanParameterArray _traceVisible;

        private readonly IEnumParameterArray _viewBlank;

        /// <summary>
        /// The four selectable states exposed through Values, in the order Active, View, Blank,
        /// Background.
        /// </summary>
        private readonly List<EnumMemberInfo> _enumMemberList;
        private readonly ValueConverter _valueConverter;
        /// <summary>
        /// Counts outstanding lifecycle attaches, so that nested attaches subscribe only once.
        /// </summary>
        private int _attachCount;
        /// <summary>
        /// Optional callback run before NotifyChange on each observed change.
        /// </summary>
        public Action OnChange;
        private ValueModifier<TraceModeParamValue> _modifier;


        public TraceModeParamValue(string mapKey, int activeIndex, IBooleanParameterArray traceUpdate, IBooleanParameterArray traceVisible, IEnumParameterArray viewBlank = null)
            : base(mapKey)
        {
            this._activeIndex = activeIndex;
            this._traceUpdate = traceUpdate;
            this._traceVisible = traceVisible;
            this._viewBlank = viewBlank;
            // Shared converter that maps between TraceViewBlank members and their display names
            // for ValueAsString.
            this._valueConverter = TraceViewBlankEnumConverter.Instance;

            this._enumMemberList = new List<EnumMemberInfo>
            {
                new EnumMemberInfo(TraceViewBlank.Active, true, true),
                new EnumMemberInfo(TraceViewBlank.View, true, true),
                new EnumMemberInfo(TraceViewBlank.Blank, true, true),
                new EnumMemberInfo(TraceViewBlank.Background, true, true)
            };
            // With no viewBlank array the value starts writable.
            this.IsReadOnly = IsViewBlankEnabled(activeIndex, viewBlank);

            // The modifier re-evaluates read-only whenever viewBlank changes, using the current
            // ActiveIndex.
            Modifier = new ValueModifier<TraceModeParamValue>(delegate (TraceModeParamValue pv)
            {
                pv.IsReadOnly = IsViewBlankEnabled(pv.ActiveIndex, viewBlank);
            }, viewBlank);
        }

        /// <summary>
        /// Returns true, which callers store as IsReadOnly, only when viewBlank is given and its
        /// entry at index is not Enabled; a null viewBlank always yields false.
        /// </summary>
        private bool IsViewBlankEnabled(int index, IEnumParameterArray viewBlank = null)
        {
            var isEnabled = false;
            if (viewBlank != null)
            {
                isEnabled = !viewBlank[index].Enabled;
            }

            return isEnabled;
        }

        /// <summary>
        /// Truth table at the active index: update and visible give Active, update alone gives
        /// Background, visible alone gives View, and neither gives Blank.
        /// </summary>
        protected virtual TraceViewBlank GetTraceViewBlank()
        {
            var trace = this._activeIndex;
            var update = this._traceUpdate[trace].Value;
            var visible = this._traceVisible[trace].Value;

            if (update)
            {
                if (visible)
                {
                    return TraceViewBlank.Active;
                }
                return TraceViewBlank.Background;
            }
            if (visible)
            {
                return TraceViewBlank.View;
            }
            return TraceViewBlank.Blank;
        }

        /// <summary>
        /// Inverse of GetTraceViewBlank: writes update first, then visible, as two separate
        /// parameter writes. A value outside the four cases changes nothing.
        /// </summary>
        protected virtual void SetTraceUpdateAndVisible(TraceViewBlank traceViewBlank)
        {
            switch (traceViewBlank)
            {
                case TraceViewBlank.Active:
                    this._traceUpdate[this._activeIndex].Value = true;
                    this._traceVisible[this._activeIndex].Value = true;
                    break;
                case TraceViewBlank.View:
                    this._traceUpdate[this._activeIndex].Value = false;
                    this._traceVisible[this._activeIndex].Value = true;
                    break;
                case TraceViewBlank.Blank:
                    this._traceUpdate[this._activeIndex].Value = false;
                    this._traceVisible[this._activeIndex].Value = false;
                    break;
                case TraceViewBlank.Background:
                    this._traceUpdate[this._activeIndex].Value = true;
                    this._traceVisible[this._activeIndex].Value = false;
                    break;
            }
        }

        public virtual string ValueAsString
        {
            // The getter yields the enum's own ToString name, while the setter expects a display
            // name that the converter recognizes.
            get => Value.ToString();
            set => Value = this._valueConverter.ConvertFromString(value, typeof(TraceViewBlank));
        }

        public virtual object Value
        {
            get => GetTraceViewBlank();
            set
            {
                // When no IUndoRedoManager service is available, the null-conditional call skips
                // the write, so the flags stay unchanged.
                InstrumentServiceProvider.GetService<IUndoRedoManager>()
                    ?.TransactChange(SoftpanelResources.Methods.ViewBlankTitle, () => SetTraceUpdateAndVisible((TraceViewBlank)value));
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler Changed;

        public Type Type { get; private set; }

        public ValueConverter Converter => this._valueConverter;

        public void Refresh()
        {
        }

        /// <summary>
        /// Chooses between the ValueChanged and AfterValueChanged events for subscriptions. It must
        /// keep the same value from Attach to Detach, because removal uses the flag's current value
        /// to pick which event to unsubscribe from.
        /// </summary>
        protected bool UseValueChanged { get; set; }

        void IViewValueLifecycleNotifications.Attach()
        {
            // Only the transition from zero to one attach subscribes; later attaches only raise
            // the count.
            if (Interlocked.Increment(ref _attachCount) == 1)
            {
                Attach();
            }
        }

        /// <summary>
        /// Subscribes to both arrays, and to the modifier if one exists, before forcing an initial
        /// refresh.
        /// </summary>
        protected virtual void Attach()
        {
            this.AddValueChangedHandler(this._traceUpdate, ValueChangedHandler, AfterValueChangedHandler);
            this.AddValueChangedHandler(this._traceVisible, ValueChangedHandler, AfterValueChangedHandler);
            if (_modifier != null)
            {
                _modifier.Attach(this);
            }
            // When starting up there can be changes to the trace parameters before we can observe them, but we need to make sure we have an
            // accurate enabled state in that case, so we'll simulate an AfterValueChanged in order to set the enabled state correctly.
            AfterValueChangedHandler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Adds the matching handler to every parameter in the array; a null array is skipped.
        /// </summary>
        protected void AddValueChangedHandler(IParameterArray paramArray, EventHandler valueChangedHandler, EventHandler afterValueChangedHandler)
        {
            if (paramArray != null)
            {
                if (this.UseValueChanged)
                {
                    foreach (IParameter p in paramArray)
                    {
                        p.ValueChanged += valueChangedHandler;
                    }
                }
                else
                {
                    foreach (IParameter p in paramArray)
                    {
                        p.AfterValueChanged += afterValueChangedHandler;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors AddValueChangedHandler, removing from the event selected by the current
        /// UseValueChanged.
        /// </summary>
        protected void RemoveValueChangedHandler(IParameterArray paramArray, EventHandler valueChangedHandler, EventHandler afterValueChangedHandler)
        {
            if (paramArray != null)
            {
                if (this.UseValueChanged)
                {
                    foreach (IParameter p in paramArray)
                    {
                        p.ValueChanged -= valueChangedHandler;
                    }
                }
                else
                {
                    foreach (IParameter p in paramArray)
                    {
                        p.AfterValueChanged -= afterValueChangedHandler;
                    }
                }
            }
        }

        void IViewValueLifecycleNotifications.Detach()
        {
            // The count is decremented through a helper bounded at zero, and teardown runs only
            // when that helper returns 1, pairing this call with the attach that subscribed.
            int attachCount = Keysight.XFramework.Controls.Infrastructure.UIHelper.BoundedInterlockedDerement(ref _attachCount, 0);
            if (attachCount == 1)
            {
                Detach();
            }
        }

        protected virtual void Detach()
        {
            this.RemoveValueChangedHandler(this._traceUpdate, ValueChangedHandler, AfterValueChangedHandler);
            this.RemoveValueChangedHandler(this._traceVisible, ValueChangedHandler, AfterValueChangedHandler);
            if (_modifier != null)
            {
                _modifier.Detach();
            }
        }

        /// <summary>
        /// True while at least one attach is outstanding.
        /// </summary>
        public bool IsAttached => _attachCount > 0;

        public void NotifyChange()
        {
            // An empty property name signals that all properties may have changed, so bound views
            // re-read Value.
            this.ConditionalInvoke(() => this.Changed?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(string.Empty)));
        }

        /// <summary>
        /// Routes PropertyChanged subscriptions to the Changed event, so both names share one
        /// handler list.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {   
            add => this.Changed += value;
            remove => this.Changed -= value;
        }

        protected void ValueChangedHandler(object sender, EventArgs e)
        {
            this.OnChange?.Invoke();
            this.NotifyChange();
        }

        /// <summary>
        /// Same body as ValueChangedHandler; which of the two receives events depends on
        /// UseValueChanged.
        /// </summary>
        protected void AfterValueChangedHandler(object sender, EventArgs e)
        {
            this.OnChange?.Invoke();
            this.NotifyChange();
        }

        public IEnumerable<EnumMemberInfo> Values => this._enumMemberList;

        public int ActiveIndex
        {
            get => this._activeIndex;
            // Switching from trace 0 to trace 2 makes Value decode trace 2's flags, so read-only
            // state is recomputed for index 2 and a change is raised for bound views.
            set
            {
                if (this._activeIndex != value)
                {
                    this._activeIndex = value;
                    this.IsReadOnly = IsViewBlankEnabled(value, this._viewBlank);
                    // Force an update of the enabled state
                    ValueChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        void IUiDispatchService.ConditionalDispatch(Action action)
        {
            this.ConditionalInvoke(action);
        }

        public new ValueModifier<TraceModeParamValue> Modifier
        {
            get
            {
                return ValueUtils.GetModifier(this, ref _modifier);
            }
            set
            {
                this.ConditionalInvoke(() => ValueUtils.SetModifier(this, ref _modifier, value));
            }
        }        
    }
}
