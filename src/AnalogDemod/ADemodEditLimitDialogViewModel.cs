/*
 * Builds the analog demod edit-limit card. The dialog view model creates one form view model as
 * its child. That form creates a raw demod waveform trace view model, stores it in Result and adds
 * it as its own child. Each constructor runs its Initialize only when the object is exactly that
 * type.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.AnalogDemod
{
    /// <summary>
    /// Edit limit dialog (settings card) for analog demod
    /// </summary>
    internal class ADemodEditLimitDialogViewModel : DialogViewModelEx
    {
        public ADemodEditLimitDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // A derived class fails this exact-type check, so Initialize is not run from here and
            // the derived type has to call it itself.
            if (GetType() == typeof (ADemodEditLimitDialogViewModel))
            {
                Initialize(viewData);
            }
        }

        public override DialogKind Kind
        {
            get { return DialogKind.Card; }
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();
            // The form gets its own child locator named EditLimitForm under this dialog's locator,
            // created after the base dialog is initialized.
            var editLimitFormModel = new ADemodEditLimitFormModel(viewData, this, ViewLocator.CreateChild("EditLimitForm"), ServiceContext);
            AddChild(editLimitFormModel,false,false);
        }
    }

    /// <summary>
    /// Edit Limit viewmodel for AMD measurement.
    /// </summary>
    internal class ADemodEditLimitFormModel : EditLimitFormModelBase
    {
        public ADemodEditLimitFormModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            :base(viewData, parent, viewLocator, serviceContext)
        {
            // As in the dialog, only an exact ADemodEditLimitFormModel initializes here; a
            // subclass must call Initialize on its own.
            if (GetType() == typeof(ADemodEditLimitFormModel))
            {
                Initialize();
            }

           
        }

        protected void Initialize()
        {
            base.Initialize();
            // Result.Value is assigned before AddChild because AddChild reads it; the trace shows
            // limit line circles and hides its menu drop-down.
            Result.Value = new RawDemodWaveformTraceViewModel(ViewData, this, ViewLocator.CreateChild("RawDemodTraceResult"), ServiceContext)
            {
                ShowLimitLineCircle = true,
                IsMenuDropDownVisible = false
            };
            AddChild(Result.Value, true, false);
        }
    }
}
