/*
 * Backs a dialog page that shows two sets of six on/off flags and a downlink flag, all read by
 * name from the shared view data. The constructor includes the named values and then keeps the
 * thirteen boolean computed values as typed fields. While the view is active, each cached value's
 * Changed event goes to one handler. The handler matches the value's name to a text or visibility
 * property and raises that property's change notification. The binding then re-reads the getter,
 * which turns the boolean into "ON"/"OFF" or Visible/Collapsed. Activated and Deactivated must
 * stay paired so each subscription is added and removed once.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;


using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Evm
{
    [View(typeof(LteMpdcchDialogView))]
    internal class LteMpdcchDialogViewModel : DialogPageViewModelEx
    {
        /// <summary>
        /// Typed references to the set 0 flags, filled in the constructor from Values so the
        /// handler and getters read them directly; each backs the Set0RbNText property with the
        /// same index.
        /// </summary>
        private ComputedValue<bool> _set0Rb0State;
        private ComputedValue<bool> _set0Rb1State;
        private ComputedValue<bool> _set0Rb2State;
        private ComputedValue<bool> _set0Rb3State;
        private ComputedValue<bool> _set0Rb4State;
        private ComputedValue<bool> _set0Rb5State;

        /// <summary>
        /// Same as set 0, for set 1; each field backs the Set1RbNText property with the matching
        /// index.
        /// </summary>
        private ComputedValue<bool> _set1Rb0State;
        private ComputedValue<bool> _set1Rb1State;
        private ComputedValue<bool> _set1Rb2State;
        private ComputedValue<bool> _set1Rb3State;
        private ComputedValue<bool> _set1Rb4State;
        private ComputedValue<bool> _set1Rb5State;

        /// <summary>
        /// Drives ControlVisibility; a change to it raises notification for that property and not
        /// for any text.
        /// </summary>
        private ComputedValue<bool> _isEmtcDl;

        /// <summary>
        /// Initializes a new instance of the <see cref="LteMpdcchDialogViewModel"/> class.
        /// </summary>
        /// <param name="viewData"></param>
        /// <param name="parent"></param>
        /// <param name="viewLocator"></param>
        /// <param name="serviceContext"></param>
        public LteMpdcchDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only the exact type runs Initialize here, and it runs before the values below are
            // included; a subclass is left to call it itself.
            if (this.GetType() == typeof(LteMpdcchDialogViewModel))
                Initialize();

            // The page's Name text is produced by this resource method when requested.
            Name.GetFunction = SoftpanelResources.Methods.MpdcchAllocation;

            // The state names listed here are also the literal strings OnViewValueChanged compares
            // against, so renaming one means changing both places.
            ValueUtils.IncludeValuesByName(this, viewData, new String[] {"MpdcchInfoTable", "DeleteMpdcch", "AddMpdcch", "SelectedMpdcchIndex", "MpdcchStartSymbolNumber", "MpdcchIncludeAlias",
                "MpdcchSet0Rb0State", "MpdcchSet0Rb1State", "MpdcchSet0Rb2State", "MpdcchSet0Rb3State", "MpdcchSet0Rb4State", "MpdcchSet0Rb5State",
                "MpdcchSet1Rb0State", "MpdcchSet1Rb1State", "MpdcchSet1Rb2State", "MpdcchSet1Rb3State", "MpdcchSet1Rb4State", "MpdcchSet1Rb5State", "IsEmtcDl",
                "MpdcchRb0", "MpdcchRb1", "MpdcchRb2", "MpdcchRb3", "MpdcchRb4", "MpdcchRb5"});

            // The explicit casts throw if an included value is not a ComputedValue<bool>, so a
            // type mismatch shows up at construction and not later in a getter.
            _set0Rb0State = (ComputedValue<bool>)Values["MpdcchSet0Rb0State"];
            _set0Rb1State = (ComputedValue<bool>)Values["MpdcchSet0Rb1State"];
            _set0Rb2State = (ComputedValue<bool>)Values["MpdcchSet0Rb2State"];
            _set0Rb3State = (ComputedValue<bool>)Values["MpdcchSet0Rb3State"];
            _set0Rb4State = (ComputedValue<bool>)Values["MpdcchSet0Rb4State"];
            _set0Rb5State = (ComputedValue<bool>)Values["MpdcchSet0Rb5State"];

            _set1Rb0State = (ComputedValue<bool>)Values["MpdcchSet1Rb0State"];
            _set1Rb1State = (ComputedValue<bool>)Values["MpdcchSet1Rb1State"];
            _set1Rb2State = (ComputedValue<bool>)Values["MpdcchSet1Rb2State"];
            _set1Rb3State = (ComputedValue<bool>)Values["MpdcchSet1Rb3State"];
            _set1Rb4State = (ComputedValue<bool>)Values["MpdcchSet1Rb4State"];
            _set1Rb5State = (ComputedValue<bool>)Values["MpdcchSet1Rb5State"];

            _isEmtcDl = (ComputedValue<bool>)Values["IsEmtcDl"];
        }

        /// <summary>
        /// Attaches the one shared handler to all thirteen cached values; calling Activated twice
        /// without Deactivated in between would attach it twice and raise each notification twice.
        /// </summary>
        protected override void Activated(Object view)
        {
            base.Activated(view);

            _set0Rb0State.Changed += OnViewValueChanged;
            _set0Rb1State.Changed += OnViewValueChanged;
            _set0Rb2State.Changed += OnViewValueChanged;
            _set0Rb3State.Changed += OnViewValueChanged;
            _set0Rb4State.Changed += OnViewValueChanged;
            _set0Rb5State.Changed += OnViewValueChanged;

            _set1Rb0State.Changed += OnViewValueChanged;
            _set1Rb1State.Changed += OnViewValueChanged;
            _set1Rb2State.Changed += OnViewValueChanged;
            _set1Rb3State.Changed += OnViewValueChanged;
            _set1Rb4State.Changed += OnViewValueChanged;
            _set1Rb5State.Changed += OnViewValueChanged;

            _isEmtcDl.Changed += OnViewValueChanged;
        }

        /// <summary>
        /// Dispatches on the sender's Name; since the names are distinct, each change raises at
        /// most one property notification, and an unmatched name raises none.
        /// </summary>
        private void OnViewValueChanged(Object sender, PropertyChangedEventArgs e)
        {
            IViewValue v = sender as IViewValue;
            // Null values and read-only values are ignored, so a read-only flag's text is not
            // refreshed through this path.
            if (v == null || v.Value == null || v.IsReadOnly) { return; }

            // Every subscribed value is a ComputedValue<bool>, so this check only screens out
            // other senders.
            if (sender is ComputedValue<bool>)
            {
                if ((sender as ComputedValue<bool>).Name == "MpdcchSet0Rb0State")
                {
                    NotifyOfPropertyChange(() => Set0Rb0Text);
                }
                if ((sender as ComputedValue<bool>).Name == "MpdcchSet0Rb1State")
                {
                    NotifyOfPropertyChange(() => Set0Rb1Text);
                }
                if ((sender as ComputedValue<bool>).Name == "MpdcchSet0Rb2State")
                {
                    NotifyOfPropertyChange(() => Set0Rb2Text);
                }
                if ((sender as ComputedValue<bool>).Name == "MpdcchSet0Rb3State")
                {
                    NotifyOfPropertyChange(() => Set0Rb3Text);
                }
                if ((sender as ComputedValue<bool>).Name == "MpdcchSet0Rb4State")
                {
                    NotifyOfPropertyChange(() => Set0Rb4Text);
                }
                if ((sender as ComputedValue<bool>).Name == "MpdcchSet0Rb5State")
                {
                    NotifyOfPropertyChange(() => Set0Rb5Text);
                }

                if ((sender as ComputedValue<bool>).Name == "MpdcchSet1Rb0State")
                {
                    NotifyOfPropertyChange(() => Set1Rb0Text);
                }
                if ((sender as ComputedValue<bool>).Name == "MpdcchSet1Rb1State")
                {
                    NotifyOfPropertyChange(() => Set1Rb1Text);
                }
                if ((sender as ComputedValue<bool>).Name == "MpdcchSet1Rb2State")
                {
                    NotifyOfPropertyChange(() => Set1Rb2Text);
                }
                if ((sender as ComputedValue<bool>).Name == "MpdcchSet1Rb3State")
                {
                    NotifyOfPropertyChange(() => Set1Rb3Text);
                }
                if ((sender as ComputedValue<bool>).Name == "MpdcchSet1Rb4State")
                {
                    NotifyOfPropertyChange(() => Set1Rb4Text);
                }
                if ((sender as ComputedValue<bool>).Name == "MpdcchSet1Rb5State")
                {
                    NotifyOfPropertyChange(() => Set1Rb5Text);
                }

                // The downlink flag affects visibility only, not any text property.
                if ((sender as ComputedValue<bool>).Name == "IsEmtcDl")
                {
                    NotifyOfPropertyChange(() => ControlVisibility);
                }
            }
        }

        /// <summary>
        /// Detaches exactly what Activated attached, so the cached values stop referencing this
        /// view model through their Changed events once the view goes away.
        /// </summary>
        protected override void Deactivated(Object view)
        {
            base.Deactivated(view);

            _set0Rb0State.Changed -= OnViewValueChanged;
            _set0Rb1State.Changed -= OnViewValueChanged;
            _set0Rb2State.Changed -= OnViewValueChanged;
            _set0Rb3State.Changed -= OnViewValueChanged;
            _set0Rb4State.Changed -= OnViewValueChanged;
            _set0Rb5State.Changed -= OnViewValueChanged;

            _set1Rb0State.Changed -= OnViewValueChanged;
            _set1Rb1State.Changed -= OnViewValueChanged;
            _set1Rb2State.Changed -= OnViewValueChanged;
            _set1Rb3State.Changed -= OnViewValueChanged;
            _set1Rb4State.Changed -= OnViewValueChanged;
            _set1Rb5State.Changed -= OnViewValueChanged;

            _isEmtcDl.Changed -= OnViewValueChanged;
        }

        /// <summary>
        /// Visible only for a boxed true; false, null or a non-boolean value gives Collapsed, which
        /// also removes the control from layout.
        /// </summary>
        public Visibility ControlVisibility
        {
            get
            {
                // Control should be shown only in LTE-EMTC (eMTC).
                // Otherwise, it should be hidden.
                return (_isEmtcDl.Value as Boolean? == true) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Maps true to "ON" and false to "OFF"; because callers turn null into false, an unknown
        /// state displays as "OFF".
        /// </summary>
        private string StateToText(bool state)
        {
            string text = "ON";
            if(!state)
            {
                text = "OFF";
            }

            return text;
        }

        /// <summary>
        /// Each text getter reads its cached flag live: Value true gives "ON", while false or null
        /// gives "OFF". The view sees new text only after OnViewValueChanged raises this property's
        /// notification.
        /// </summary>
        public string Set0Rb0Text
        {
            get { return StateToText(_set0Rb0State.Value as Boolean? == true); }
        }
        public string Set0Rb1Text
        {
            get { return StateToText(_set0Rb1State.Value as Boolean? == true); }
        }
        public string Set0Rb2Text
        {
            get { return StateToText(_set0Rb2State.Value as Boolean? == true); }
        }
        public string Set0Rb3Text
        {
            get { return StateToText(_set0Rb3State.Value as Boolean? == true); }
        }
        public string Set0Rb4Text
        {
            get { return StateToText(_set0Rb4State.Value as Boolean? == true); }
        }
        public string Set0Rb5Text
        {
            get { return StateToText(_set0Rb5State.Value as Boolean? == true); }
        }

        /// <summary>
        /// Set 1 getters mirror set 0, reading the set 1 fields with the same index.
        /// </summary>
        public string Set1Rb0Text
        {
            get { return StateToText(_set1Rb0State.Value as Boolean? == true); }
        }
        public string Set1Rb1Text
        {
            get { return StateToText(_set1Rb1State.Value as Boolean? == true); }
        }
        public string Set1Rb2Text
        {
            get { return StateToText(_set1Rb2State.Value as Boolean? == true); }
        }
        public string Set1Rb3Text
        {
            get { return StateToText(_set1Rb3State.Value as Boolean? == true); }
        }
        public string Set1Rb4Text
        {
            get { return StateToText(_set1Rb4State.Value as Boolean? == true); }
        }
        public string Set1Rb5Text
        {
            get { return StateToText(_set1Rb5State.Value as Boolean? == true); }
        }
    }
}
