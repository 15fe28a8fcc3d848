/*
 * Saves a capture of the screen as a picture file. The page only saves, and its default file name
 * uses the prefix "Screen_" and the extension ".png". SaveFile closes the page, captures the
 * screen through the ScreenCaptureManager service and hands the captured bitmap to the save
 * service. Errors come back through an out parameter and are logged, not thrown.
 */
using System;
using System.Diagnostics;
using Agilent.SA.SystemInternal;
using Agilent.SA.Types;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.SaveRecall
{
    /// <summary>The screen image page of the save panel: it captures the screen and saves it as a picture.</summary>
    [View(typeof(SaveRecallSelectionPanelView))]
    internal class SaveScreenImageViewModel : SaveRecallBaseViewModel
    {
        public SaveScreenImageViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for this exact type, so a subclass's constructor can
            // finish first.
            if (GetType() == typeof(SaveScreenImageViewModel))
            {
                Initialize();
            }
        }

        protected override bool IsSave
        {
            get { return true; }
        }

        protected override string DefaultPrefix
        {
            get { return "Screen_"; }
        }

        protected override string DefaultExtension
        {
            get { return ".png"; }
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSaveRecallPanel("SaveScreenImageSaveRecallPanel", "SaveScreenImageSaveToFile", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.SaveAs_Slider);
        }

        protected override void SaveFile(string fullFileName)
        {
            // The page is closed before the capture, so the screen is captured only after the page
            // has been asked to close.
            Close();
            var screenCapture = GetService<ScreenCaptureManager>();
            screenCapture.CaptureScreen();
            Exception ex;
            // The name is passed by ref, so the service may change it before the error message
            // uses it; ex stays null when the save succeeds.
            _saveRecallServiceWpf.SaveScreenImageToFile(screenCapture.CapturedBitmap, ref fullFileName, false, out ex);
            if (ex != null)
            {
                MessageLogger.Instance.PublishException("Error saving " + fullFileName, ex, EventLogEntryType.Error);
            }
        }
    }
}
