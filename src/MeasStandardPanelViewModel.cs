/*
 * Builds the measurement standard settings panel. Initialization adds the view data's values and a
 * local CisprVisible flag that starts false. Then, unless the static SuppressAddChildCalls is set,
 * it creates a radio standard presets dialog as a child, adds an action that opens it, and names
 * the panel. Derived classes can replace the dialog through the virtual CreateDialog and
 * AddRadioStandardPresetsDialog. Disposing releases the dialog after the base has been disposed.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
    using System;
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    [View(typeof(MeasStandardPanelView))]
    public class MeasStandardPanelViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// Static, so setting it affects every instance initialized afterwards; when it is true,
        /// Initialize also skips setting the panel name.
        /// </summary>
        public static bool SuppressAddChildCalls { get; set; }

        public LocalBoolValue CisprVisible
        {
            get { return (LocalBoolValue)Values["CisprVisible"]; }
        }

        private IViewModel RadioStandardPresetsDialog { get; set; }

        public MeasStandardPanelViewModel(IViewDataEx viewdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewdata, parent, viewLocator, serviceContext)
        {
            // Only an exact instance of this class initializes here; derived classes skip this
            // call.
            if (GetType() == typeof(MeasStandardPanelViewModel))
            {
                this.Initialize(viewdata);
            }
        }

        protected void Initialize(IViewDataEx viewData)
        {
            this.Initialize();

            this.AddValuesByName(viewData);

            var val = new LocalBoolValue("CisprVisible")
                      { Value = false, 
                      Default=false 
            };

            this.AddValue(val);

            if (SuppressAddChildCalls)
            {
                return;
            }

            this.AddRadioStandardPresetsDialog();

            this.Name.GetFunction = () => SoftpanelResources.MeasStandard;
               
        }

        protected virtual void AddRadioStandardPresetsDialog()
        {
             this.RadioStandardPresetsDialog = this.CreateDialog();
             this.AddChild(this.RadioStandardPresetsDialog, false);

            var val = new ActionValue("RadioStandardPresetsDialog",null);
             val.LabelFunc = SoftpanelResources.Methods.RadioStandardPresets;
             // The action opens the single dialog instance created above rather than creating a
             // new one each time.
             val.Action = () => this.NavigationService.OpenDialog(this.RadioStandardPresetsDialog);
             this.AddValue(val);

        }

        protected virtual IViewModel CreateDialog()
        {
            return new RadioStandardPresetsDialogViewModelWrapper(
                this.ViewData, this, this.ViewLocator.CreateChild("RadioStandardPresetsDialog"), this.ServiceContext);
        }

        protected override void Dispose(bool isDisposing)
        {
            base.Dispose(isDisposing);
            // The dialog is null when its creation was suppressed or after an earlier dispose, and
            // in those cases this step does nothing.
            if (isDisposing && (this.RadioStandardPresetsDialog != null))
            {
                ((IDisposable)this.RadioStandardPresetsDialog).Dispose();
                this.RadioStandardPresetsDialog = null;
            }
        }
    }
}
