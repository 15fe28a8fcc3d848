/*
 * Shows the time settings panel, whose values are added by name from the view data, together with
 * a capture time diagram reached through a dialog action. The diagram view model is built once in
 * the constructor on a child locator, shares the same view data, and is registered as a child of
 * the panel. The action opens that same instance each time.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.DemodMeasUtil;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Cdp
{
    public partial class CdpTimePanelView
    {
        public CdpTimePanelView()
        {
            InitializeComponent();
        }
    }

    [View(typeof(CdpTimePanelView))]
    internal class CdpTimePanelViewModel : SettingsPanelViewModelEx
    {
        public CdpTimePanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only the exact type initializes here, leaving initialization to a derived type's own
            // constructor.
            if (GetType() == typeof(CdpTimePanelViewModel))
            {
                Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.Time;
            ValueUtils.AddValuesByName(this, viewData);
            AddCaptureTimeDiagram(viewData);
        }

        /// <summary>
        /// The diagram view model is created once and captured by the action. Reopening the dialog
        /// therefore reuses the same instance, bound to the same view data as the panel.
        /// </summary>
        private void AddCaptureTimeDiagram(IViewDataEx viewData)
        {
            Locator captureTimeDiagram = ViewLocator.CreateChild("CaptureTimeDiagram", LocatorTokenFlags.None);
            CdpTimeTabViewModel captureTimeViewModel = new CdpTimeTabViewModel(viewData, this, captureTimeDiagram, ServiceContext);
            AddChild(captureTimeViewModel, true, false);
            Values.Add(new ActionValue("CaptureTimeDiagramDialog")
            {
                LabelFunc = SoftpanelResources.Methods.CaptureTimeDiagram,
                Action = () => NavigationService.OpenDialog(captureTimeViewModel)
            });
        }
    }
}
