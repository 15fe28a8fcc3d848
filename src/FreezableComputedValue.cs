/*
 * Holds back this computed value's change notifications while IsFrozen is true. OnChanged only
 * records that a change happened during the freeze. Setting IsFrozen back to false raises one
 * notification through the base if any change arrived in the meantime.
 */
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
   public class FreezableComputedValue<T> : ComputedValue<T>
    {
        private bool _isFrozen = false;
        /// <summary>
        /// Set by OnChanged while frozen. Several changes during one freeze set the same single
        /// flag, so unfreezing raises at most one notification.
        /// </summary>
        private bool _hasPendingChange = false;
        public bool IsFrozen
        {
            get
            {
                return _isFrozen;
            }
            set
            {
                // Assigning the current value again is a no-op, so re-freezing an already frozen
                // value keeps the pending flag untouched.
                if (_isFrozen != value)
                {
                    _isFrozen = value;
                    // special case when unfreezing the freezable computed value:
                    // raise the change that was held back while frozen.
                    if ((!_isFrozen) && _hasPendingChange)
                    {
                        base.OnChanged();
                        _hasPendingChange = false;
                    }
                }
            }
        }

        public FreezableComputedValue(IDataDictionary data, string name, IDictionary<string, string> map = null, params object[] associatedParams)
            : base(data, name, map, associatedParams)
        {
        }

        protected override void OnChanged()
        {
            if (IsFrozen)
            {
                _hasPendingChange = true;
                return;
            }
            base.OnChanged();
        }
    }
}
