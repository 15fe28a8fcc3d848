/*
 * Recalls Noise Figure limits through a fixed-count limit view model whose selection control is
 * rebound to the ImportSelectedLimit enum parameter. After the base initialization builds its
 * values, the base SelectedLimitValue is removed and replaced by a value of the same name wrapping
 * that parameter. Changing it copies the parameter's numeric value into LimitSelected.
 */
using System;
using Agilent.SA.Serialize;
using Xsa.Presentation.SaveRecall;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
using Keysight.XFramework;

namespace Xsa.Presentation.NoiseFigure
{
    public class NfigRecallLimitViewModel : RecallFixedCountLimitViewModel
    {
        public NfigRecallLimitViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext,
                                     int numberOfLimits, bool zeroBased = false, Func<string> selectionLabelFunc = null) :
                                        base(model, parent, viewLocator, serviceContext, numberOfLimits, zeroBased, selectionLabelFunc)
        {
            // Set before Initialize, so anything Initialize reads already sees the Any container
            // type.
            DataContainerType = DataContainerType.Any;
            if (GetType() == typeof(NfigRecallLimitViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            IEnumParameter import = ViewData.Data.SafeGet<IEnumParameter>("ImportSelectedLimit");
            // Removing before adding leaves a single value under this name.
            Values.Remove("SelectedLimitValue");
            var importValue = new EnumParamValue(import, null, "SelectedLimitValue")
            {
                LabelFunc = SelectionLabelFunc,
                OnChange = () =>
                {
                    // The enum value is cast to int, so the limit number is the enum's underlying
                    // integer; for example, an entry whose value is 2 selects limit 2.
                    LimitSelected.Value = (int)import.Value;
                }
            };
            this.AddValue(importValue);

        }
    }
}
