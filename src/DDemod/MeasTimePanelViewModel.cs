/*
 * Settings panel for measurement timing. It adds a burst-search label, the values named in the
 * view data, and an action that opens a capture-time diagram dialog. When the caller says sync
 * patterns are supported, it also adds a sync-pattern setup dialog with its opening action, and
 * the burst label changes to mention sync.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    [View(typeof(MeasTimePanelView))]
    public class MeasTimePanelViewModel : SettingsPanelViewModelEx
    {
        public static bool SuppressAddChildCalls { get; set; } = false;

        public MeasTimePanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, bool isSupportSyncPattern)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(MeasTimePanelViewModel))
            {
                Initialize();
            }

            // The constructor flag is captured by the label function, so the label choice is fixed
            // for this panel's lifetime. When the flag is true, the burst-sync text and the search
            // text are joined by a space; otherwise the plain burst-search text is used.
            AddValue(new LocalStringValue("BurstSearchLabel")
            {
                LabelFunc = () => isSupportSyncPattern 
                    ? SoftpanelResources.BurstSyncWithSlash + " " + SoftpanelResources.Search
                    : SoftpanelResources.BurstSearch
            });

            ValueUtils.AddValuesByName(this, ViewData);
            AddCaptureTimeDiagram();

            if (isSupportSyncPattern)
            {
                AddSyncPattern();
            }
        }

        private void AddCaptureTimeDiagram()
        {
            // The dialog view model is built eagerly and added as a child, and the action reopens
            // this one instance each time.
            var captureTimeDiagram = new CaptureTimeDialogViewModel(ViewData, this, ViewLocator.CreateChild("CaptureTimeDiagram"), ServiceContext);
            AddChild(captureTimeDiagram);

            var CaptureTimeDiagramDialogValue = new ActionValue("CaptureTimeDiagramDialog")
            {
                LabelFunc = SoftpanelResources.Methods.CaptureTimeDiagram,
                Action = () => NavigationService.OpenDialog(captureTimeDiagram)
            };

            AddValue(CaptureTimeDiagramDialogValue);
        }

        private void AddSyncPattern()
        {
            var syncPatternDiagram = new SyncPatternSetupViewModel(ViewData, this, ViewLocator.CreateChild("SyncPatternSetup"), ServiceContext);
            AddChild(syncPatternDiagram);

            var syncPatternSetupDialogValue = new ActionValue("SyncPatternSetupDialog")
            {
                LabelFunc = SoftpanelResources.Methods.SyncPattern,
                Action = () => NavigationService.OpenDialog(syncPatternDiagram)
            };

            AddValue(syncPatternSetupDialogValue);
        }
    }
}
