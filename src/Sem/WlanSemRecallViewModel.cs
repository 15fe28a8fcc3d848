using Agilent.SA.Vsa;
namespace Xsa.Presentation.Sem {
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.SaveRecall;

    /// <summary>
    /// WLAN Recall API view model.
    /// </summary>
    internal sealed class WlanSemRecallViewModel : RecallViewModel {
        /// <summary>
        /// Initializes a new instance of the <see cref="WlanSemRecallViewModel" /> class.
        /// </summary>
        /// <param name="viewData">The view data.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="locatorName">Name of the locator.</param>
        public WlanSemRecallViewModel(IViewDataEx viewData, ViewModelBase parent, string locatorName)
            : base(viewData, parent, parent.ViewLocator.CreateChild(locatorName, LocatorTokenFlags.None), parent.ServiceContext) {
            // The class is sealed, so initializing in the constructor cannot run before a subclass
            // is built.
            this.Initialize();
        }

        /// <summary>
        /// Gets a value indicating whether this instance has masks.
        /// </summary>
        /// <value><c>true</c> if this instance has masks; otherwise, <c>false</c>.</value>
        protected override bool HasMasks {
            get {
                // Always true, so the recall screen always offers the mask choice.
                return true;
            }
        }

        /// <summary>
        /// Creates the mask view model.
        /// </summary>
        /// <param name="childName">Name of the child.</param>
        /// <returns>A SaveRecallBaseViewModel.</returns>
        protected override SaveRecallBaseViewModel CreateMaskViewModel(string childName) {
            // Model is passed through as IViewDataEx; the mask view model receives null if Model
            // is not one.
            return new WlanSemRecallMaskViewModel(this.Model as IViewDataEx, this, childName);
        }
    }
}
