/*
 * Builds the external mixer setup dialog as a chain of view models: the dialog owns a setup page,
 * and the setup page owns a presets page. The setup page takes its values from the mixer setup
 * section of the input/output view data. It turns a detected-status flag into two complementary
 * image properties and wires a presets action that switches to the presets page. The presets page
 * adds one button per mixer band preset; pressing a button writes the chosen selection into the
 * shared band parameter and then activates the parent page again.
 */
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Controls.Infrastructure;
using Keysight.XFramework.Presentation;
using System;
using System.Windows;
using System.Windows.Controls;
using Xsa.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{ 
    /// <summary>
    /// Outer dialog holder; its only job is the title and creating the setup page as its child.
    /// </summary>
    internal class ExternalMixSetupDialogViewModel : DialogViewModel
    {

        public ExternalMixSetupDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(ExternalMixSetupDialogViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = () => SoftpanelResources.ExternalMixerPanelTitle;

            // The setup page is registered under the "MixerPresetsDialog" key and resolves its own
            // view and values when it is created.
            AddChild<ExternalMixSetupDialogPageViewModel>("MixerPresetsDialog", false);
        }
    }
    /// <summary>
    /// Setup page of the dialog; its Values dictionary is filled from view data before anything
    /// below reads entries from it by name.
    /// </summary>
    [View(typeof(ExternalMixSetupDialogView))]
    internal class ExternalMixSetupDialogPageViewModel : DialogPageViewModelEx
    {
        private LocalBoolValue _statusImage;

        public ExternalMixSetupDialogPageViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            
            if (GetType() == typeof(ExternalMixSetupDialogPageViewModel))
            {
                // The view data is cast with as, so Initialize expects view data that is an
                // InputOutputViewData.
                Initialize(viewData as InputOutputViewData);
            }
        }

        protected void Initialize(InputOutputViewData iovd)
        {
            base.Initialize();
            Name.GetFunction = () => SoftpanelResources.ExternalMixerPanelTitle;
            // Values must be loaded before AddParameters and the status image lookup, since both
            // read entries such as "MixerPresetsDialogAction" and "DetectedStatusImage" from
            // Values.
            ValueUtils.AddValuesByName(this, iovd.InputExtMixerSetupPage);
            AddParameters();
            _statusImage = Values["DetectedStatusImage"] as LocalBoolValue;
            // Listening to the flag keeps both image properties in step with it; without this
            // handler the view would not refresh IsOkImage or IsWarnImage when the detected status
            // changes.
            if (_statusImage != null) _statusImage.Changed += OnStatusImageChanged;
        }

        private void OnStatusImageChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Both properties are raised because they are derived from the same flag.
            NotifyOfPropertyChange(() => IsOkImage);
            NotifyOfPropertyChange(() => IsWarnImage);
        }

        public bool IsOkImage
        {
            get { return ((Values["DetectedStatusImage"] as LocalBoolValue)).Value; }
        }

        public bool IsWarnImage
        {
            // Always the opposite of IsOkImage, so exactly one of the two images is shown.
            get { return !((Values["DetectedStatusImage"] as LocalBoolValue)).Value; }
        }

        private void AddParameters()
        {
            // The presets page is built once here and shares this page's view data and service
            // context; its locator is a child named "MixerPresetsDialog".
            var localMixerPresetsDialogViewModel = new MixerPresetsDialogPageViewModel(ViewData, this, ViewLocator.CreateChild("MixerPresetsDialog", default(LocatorTokenFlags)), ServiceContext);

            var an = Values["MixerPresetsDialogAction"] as ActionValue;
            an.LabelFunc = SoftpanelResources.Methods.MixerPresets;
            // The lambda captures the one presets page instance, so every press of the action
            // switches to that same page rather than to a new one.
            an.Action = () => SwitchPage(localMixerPresetsDialogViewModel);
            AddChild(localMixerPresetsDialogViewModel, true, false);
            
        }
        

        /// <summary>
        /// Exposes the "HarmonicTable" entry from Values; it is null if that entry is missing or is
        /// not a LocalDataTable.
        /// </summary>
        public LocalDataTable HarmonicTable
        {
            get
            {
                return Values["HarmonicTable"] as LocalDataTable;
            }
        }
    }
    /// <summary>
    /// Presets page: each band preset is an action button that sets the shared band parameter and
    /// returns control to the parent.
    /// </summary>
    [View(typeof(MixerPresetsDialogView))]
    internal class MixerPresetsDialogPageViewModel : DialogPageViewModelEx
    {
        private IEnumParameter localBand;

        public MixerPresetsDialogPageViewModel(IViewDataEx viewdata, IViewModel parent, Locator viewlocator, ServiceContext serviceContext)
            : base(viewdata, parent, viewlocator, serviceContext)
        {

            if (GetType() == typeof(MixerPresetsDialogPageViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            AddParameters();
            Name.GetFunction = () => SoftpanelResources.MixerPresetsTitle;
        }
        private void AddParameters()
        {
            // Must be read before any button can run, since every button action writes to
            // localBand.
            localBand = Data["ExtMixBand"] as IEnumParameter;

            // Each line pairs an action name with a label and a mixer selection; the enum suffixes
            // do not follow the list order, so change name and selection together. Example:
            // "11970-A-Band" writes ExternalHarmonicMixer1, and "A-Band" writes
            // ExternalHarmonicMixer6, though both show the A label.
            AddBandAButton("11970-A-Band", BandFormatLabel("A"), ExtMixSelection.ExternalHarmonicMixer1); 
            AddBandAButton("11970-Q-Band", BandFormatLabel("Q"), ExtMixSelection.ExternalHarmonicMixer2);
            AddBandAButton("11970-U-Band", BandFormatLabel("U"), ExtMixSelection.ExternalHarmonicMixer4);  
            AddBandAButton("11970-V-Band", BandFormatLabel("V"), ExtMixSelection.ExternalHarmonicMixer3);   
            AddBandAButton("11970-W-Band", BandFormatLabel("W"), ExtMixSelection.ExternalHarmonicMixer5);   

            AddBandAButton("A-Band", BandFormatLabel("A"), ExtMixSelection.ExternalHarmonicMixer6);
            AddBandAButton("K-Band", BandFormatLabel("K"), ExtMixSelection.ExternalHarmonicMixer12);
            AddBandAButton("Q-Band", BandFormatLabel("Q"), ExtMixSelection.ExternalHarmonicMixer13);
            AddBandAButton("U-Band", BandFormatLabel("U"), ExtMixSelection.ExternalHarmonicMixer14);   
            AddBandAButton("V-Band", BandFormatLabel("V"), ExtMixSelection.ExternalHarmonicMixer15);  
            AddBandAButton("E-Band", BandFormatLabel("E"), ExtMixSelection.ExternalHarmonicMixer8);
            AddBandAButton("W-Band", BandFormatLabel("W"), ExtMixSelection.ExternalHarmonicMixer16);
            AddBandAButton("F-Band", BandFormatLabel("F"), ExtMixSelection.ExternalHarmonicMixer9);
            AddBandAButton("D-Band", BandFormatLabel("D"), ExtMixSelection.ExternalHarmonicMixer7);
            AddBandAButton("G-Band", BandFormatLabel("G"), ExtMixSelection.ExternalHarmonicMixer10);
            AddBandAButton("Y-Band", BandFormatLabel("Y"), ExtMixSelection.ExternalHarmonicMixer17);
            AddBandAButton("J-Band", BandFormatLabel("J"), ExtMixSelection.ExternalHarmonicMixer11);
            // The extended entries use the plain Extended resource instead of a band-letter label.
            AddBandAButton("EXT-Band", SoftpanelResources.Extended, ExtMixSelection.ExternalHarmonicMixer18);
            AddBandAButton("K-BandDouble", BandFormatLabel("K"), ExtMixSelection.ExternalHarmonicMixer23);
            AddBandAButton("Q-BandDoulbe", BandFormatLabel("Q"), ExtMixSelection.ExternalHarmonicMixer24);
            AddBandAButton("V-BandDouble", BandFormatLabel("V"), ExtMixSelection.ExternalHarmonicMixer25);
            AddBandAButton("W-BandDouble", BandFormatLabel("W"), ExtMixSelection.ExternalHarmonicMixer26);
            AddBandAButton("F-BandDouble", BandFormatLabel("F"), ExtMixSelection.ExternalHarmonicMixer20);
            AddBandAButton("D-BandDouble", BandFormatLabel("D"), ExtMixSelection.ExternalHarmonicMixer19);
            AddBandAButton("G-BandDouble", BandFormatLabel("G"), ExtMixSelection.ExternalHarmonicMixer21);
            AddBandAButton("Y-BandDouble", BandFormatLabel("Y"), ExtMixSelection.ExternalHarmonicMixer27);
            AddBandAButton("J-BandDouble", BandFormatLabel("J"), ExtMixSelection.ExternalHarmonicMixer22);
            AddBandAButton("EXT-BandDouble", SoftpanelResources.Extended, ExtMixSelection.ExternalHarmonicMixer28);
            AddBandAButton("A-MultiBand", BandFormatLabel("A"), ExtMixSelection.ExternalHarmonicMixer29);
            AddBandAButton("E-MultiBand", BandFormatLabel("E"), ExtMixSelection.ExternalHarmonicMixer30);
            AddBandAButton("U-MultiBand", BandFormatLabel("U"), ExtMixSelection.ExternalHarmonicMixer31);
            AddBandAButton("11970-A-Compat-Band", BandFormatLabel("A Compat"), ExtMixSelection.ExternalHarmonicMixer43);
            AddBandAButton("11970-Q-Compat-Band", BandFormatLabel("Q Compat"), ExtMixSelection.ExternalHarmonicMixer44);
            AddBandAButton("11970-V-Compat-Band", BandFormatLabel("V Compat"), ExtMixSelection.ExternalHarmonicMixer45);
            

        }

        private void AddBandAButton(string actionName, string label, ExtMixSelection val)
        {
            // The label is formatted once when the button is made and captured as a fixed string,
            // so LabelFunc does not re-read the resources later. The action sets the band first
            // and only then activates the parent page.
            AddValue(new ActionValue(actionName) { LabelFunc = () => label,
                                                   Action = () => { localBand.Value = val; Parent.Activate(); } });
        }
        private string BandFormatLabel( string letter)
        {
            // Puts the letter into the BandFormat resource pattern; for "Q Compat" the whole
            // phrase goes in where the letter would be.
            return string.Format(SoftpanelResources.BandFormat, letter);        
        }
    }
}
