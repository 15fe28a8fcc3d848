/*
 * Builds the view models for a measurement's block diagram and for the normalize trace panel.
 * MeasBlockDiagramViewModel takes a set of hardkey names and links each one to the matching view
 * model among its grandparent's children. It turns four of the names into block-enabled flags and
 * registers a fixed list of localized label values, which its properties read back by key.
 * NormalizePanelViewModel loads the panel's values from its view data and adds an open/short
 * calibration action whose read-only state follows the source state parameter. The dialog view
 * model that action opens is created on first use, reused afterwards and disposed with the panel.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;

using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;

using Agilent.SA.IACUI;
using Keysight.XFramework.Presentation.Controls;
using Keysight.SA.Data;
using Agilent.SA.Types;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;



namespace Xsa.Presentation
{
    /// <summary>
    /// Block diagram view model whose view type is the generic argument; the hardkey set passed to
    /// Initialize decides which blocks are linked to panels and which are enabled.
    /// </summary>
    public class MeasBlockDiagramViewModel<viewType> : DiagramViewModelBase where viewType : View
    {
        /// <summary>
        /// Holds typeof(viewType), set once in the constructor and returned by ViewType.
        /// </summary>
        private Type _viewType;
		
		/// <summary> Gets the associated view type. </summary>
		protected override Type ViewType { get { return _viewType; } }

        /// <summary>
        /// The base receives null view data, since every value here is built locally from
        /// resources.
        /// </summary>
        public MeasBlockDiagramViewModel(IViewModel parent, Locator viewLocator, ServiceContext serviceContext, ISet<String> hardkeys)
            : base(null, parent, viewLocator, serviceContext)
        {
            _viewType = typeof(viewType);

            // The check is true only for this exact closed type, so a derived class must call
            // Initialize(hardkeys) itself; otherwise no links, flags or label values are set up.
            if (this.GetType() == typeof(MeasBlockDiagramViewModel<viewType>))
            {
                this.Initialize(hardkeys);
            }
        }

        protected void Initialize(ISet<String> hardkeys)
        {

            // Base setup runs before any block association or AddValue call below.
            this.Initialize();

            // Each hardkey is compared with the leaf token of each grandparent child's locator
            // using ordinal string equality, and the first match wins. A name with no match is
            // skipped without error, so that block stays unlinked.
            foreach (String hardkey in hardkeys)
            {
                // find the view model with given hardkey name
                IViewModel vm = this.Parent.Parent.ChildViewModels.FirstOrDefault( vm1 => {
                        return vm1.ViewLocator.LeafTokenName == hardkey;
                    });
                if (vm != null)
                {
                    // The third argument is true for every link made here.
                    this.AssociateBlockToViewModel(hardkey, vm, true);
                }

            }
            // The flags depend only on set membership, whether or not a view model was found
            // above. For example, hardkeys {"Frequency", "Trace"} set IsFreqBlockEnabled and
            // IsTraceBlockEnabled to true and the bandwidth and trigger flags to false. Contains
            // uses the set's own comparer, so a case-insensitive set would also accept
            // "frequency".
            this.IsBwBlockEnabled = hardkeys.Contains("Bandwidth");
            this.IsTraceBlockEnabled = hardkeys.Contains("Trace");
            this.IsFreqBlockEnabled = hardkeys.Contains("Frequency");
            this.IsTriggerBlockEnabled = hardkeys.Contains("Trigger");

            {
                // Each block registers one LocalStringValue under a key, with a resource method as
                // its label. The key strings must match those the properties below read from
                // Values, and the braces only scope the reused local name.
                var value = new LocalStringValue("InputOutput")
                {
                    LabelFunc = SoftpanelResources.Methods.InputOutput,
                };

                this.AddValue(value);
            }

            {
                var value = new LocalStringValue("Amplitude")
                {
                    LabelFunc = SoftpanelResources.Methods.Amptd,
                };

                this.AddValue(value);
            }

            {
                var value = new LocalStringValue("Frequency")
                {
                    LabelFunc = SoftpanelResources.Methods.Freq,
                };

                this.AddValue(value);
            }

            {
                var value = new LocalStringValue("Sweep")
                {
                    LabelFunc = SoftpanelResources.Methods.Sweep
                };

                this.AddValue(value);
            }

            {
                var value = new LocalStringValue("Trigger")
                {
                    LabelFunc = SoftpanelResources.Methods.Trigger
                };

                this.AddValue(value);
            }

            {
                var value = new LocalStringValue("Trace")
                {
                    LabelFunc = SoftpanelResources.Methods.Trace
                };

                this.AddValue(value);
            }

            {
                var value = new LocalStringValue("Bandwidth")
                {
                    LabelFunc = SoftpanelResources.Methods.BW
                };

                this.AddValue(value);
            }
            {
                var value = new LocalStringValue("MeasSetup")
                {
                    LabelFunc = SoftpanelResources.Methods.MeasSetup
                };

                this.AddValue(value);
            }

            {
                var value = new LocalStringValue("Marker")
                {
                    LabelFunc = SoftpanelResources.Methods.Marker
                };

                this.AddValue(value);
            }

            {
                var value = new LocalStringValue("Display")
                {
                    LabelFunc = SoftpanelResources.Methods.Display
                };

                this.AddValue(value);
            }

            {
                var value = new LocalStringValue("XScale")
                {
                    LabelFunc = SoftpanelResources.Methods.XScale
                };

                this.AddValue(value);
            }

            {
                var value = new LocalStringValue("YScale")
                {
                    LabelFunc = SoftpanelResources.Methods.YScale
                };

                this.AddValue(value);
            }

            {
                // The connector labels from here on use their own resource methods, separate from
                // the block titles above.
                var value = new LocalStringValue("RFInputLabel")
                {
                    LabelFunc = SoftpanelResources.Methods.RFInput2Line
                };

                this.AddValue(value);
            }
            {
                var value = new LocalStringValue("MixerInputLabel")
                {
                    LabelFunc = SoftpanelResources.Methods.MixerInput2Line
                };

                this.AddValue(value);
            }

            {
                var value = new LocalStringValue("IQInputLabel")
                {
                    LabelFunc = SoftpanelResources.Methods.IQInput2Line
                };

                this.AddValue(value);
            }

            {
                var value = new LocalStringValue("LO1OutLabel")
                {
                    LabelFunc = SoftpanelResources.Methods.LO1Out
                };

                this.AddValue(value);
            }

            {
                var value = new LocalStringValue("ExtIFInLabel")
                {
                    LabelFunc = SoftpanelResources.Methods.ExtIFIn
                };

                this.AddValue(value);
            }

            {
                var value = new LocalStringValue("ExtMixerLabel")
                {
                    LabelFunc = SoftpanelResources.Methods.ExternalMixer2Line
                };

                this.AddValue(value);
            }

            // Name is given as a function rather than a string, so the title is fetched from
            // resources each time it is read.
            this.Name.GetFunction =
                () => {
                    return SoftpanelResources.Methods.BlockDiagram();
                };
        }

        /// <summary>
        /// Each label property casts the entry that Initialize added under the same key; it depends
        /// on Initialize having run first.
        /// </summary>
        public LocalStringValue InputOutput
        {
            get
            {
                return (LocalStringValue)this.Values["InputOutput"];
            }
        }

        public LocalStringValue Amplitude
        {
            get
            {
                return (LocalStringValue)this.Values["Amplitude"];
            }
        }

        public LocalStringValue Frequency
        {
            get
            {
                return (LocalStringValue)this.Values["Frequency"];
            }
        }

        public LocalStringValue Sweep
        {
            get
            {
                return (LocalStringValue)this.Values["Sweep"];
            }
        }

        public LocalStringValue Trigger
        {
            get
            {
                return (LocalStringValue)this.Values["Trigger"];
            }
        }

        public LocalStringValue Trace
        {
            get
            {
                return (LocalStringValue)this.Values["Trace"];
            }
        }

        public LocalStringValue Bandwidth
        {
            get
            {
                return (LocalStringValue)this.Values["Bandwidth"];
            }
        }

        public LocalStringValue MeasSetup
        {
            get
            {
                return (LocalStringValue)this.Values["MeasSetup"];
            }
        }

        public LocalStringValue Marker
        {
            get
            {
                return (LocalStringValue)this.Values["Marker"];
            }
        }

        public LocalStringValue Display
        {
            get
            {
                return (LocalStringValue)this.Values["Display"];
            }
        }

        public LocalStringValue XScale
        {
            get
            {
                return (LocalStringValue)this.Values["XScale"];
            }
        }

        public LocalStringValue YScale
        {
            get
            {
                return (LocalStringValue)this.Values["YScale"];
            }
        }
        public LocalStringValue RFInputLabel
        {
            get
            {
                return (LocalStringValue)this.Values["RFInputLabel"];
            }
        }
        public LocalStringValue MixerInputLabel
        {
            get
            {
                return (LocalStringValue)this.Values["MixerInputLabel"];
            }
        }

        public LocalStringValue IQInputLabel
        {
            get
            {
                return (LocalStringValue)this.Values["IQInputLabel"];
            }
        }

        public LocalStringValue LO1OutLabel
        {
            get
            {
                return (LocalStringValue)this.Values["LO1OutLabel"];
            }
        }

        public LocalStringValue ExtIFInLabel
        {
            get
            {
                return (LocalStringValue)this.Values["ExtIFInLabel"];
            }
        }

        public LocalStringValue ExtMixerLabel
        {
            get
            {
                return (LocalStringValue)this.Values["ExtMixerLabel"];
            }
        }

        /// <summary>
        /// The four block flags are assigned once in Initialize from the hardkey set and cannot be
        /// changed from outside the class.
        /// </summary>
        public bool IsBwBlockEnabled
        {
            get;
            private set;
        }

        public bool IsTraceBlockEnabled
        {
            get;
            private set;
        }

        public bool IsFreqBlockEnabled
        {
            get;
            private set;
        }

        public bool IsTriggerBlockEnabled
        {
            get;
            private set;
        }
    }

    /// <summary> A custom view model for the parameter input panel. </summary>
    [View(typeof(NormalizePanelView))]
    public class NormalizePanelViewModel : TraceDetectorViewModelBase
    {
        /// <summary>
        /// Created on the first ShowOpenShortCalDialog call and kept for reuse until Dispose
        /// releases it.
        /// </summary>
        private IViewModel _openShortCalDialogViewModel;
        /// <summary>
        /// Source state parameter taken from the view data; the calibration action's read-only rule
        /// compares its value with SourceMode.OFF.
        /// </summary>
        private IEnumParameter _sourceState;

        public NormalizePanelViewModel(
            IViewDataEx viewData,
            Int32 traceNumber,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, traceNumber, parent, viewLocator, serviceContext)
        {

            // Only the exact type initializes here, so a derived panel must call Initialize
            // itself. Base setup and the name run before any values are added.
            if (this.GetType() == typeof(NormalizePanelViewModel))
            {
                Initialize();
            }

            // Adds the view data's values to this panel by name before the calibration action is
            // built.
            ValueUtils.AddValuesByName(this, viewData, null, null);

            _sourceState = viewData.Data.SafeGetIfExists<IEnumParameter>("SourceState");

            // The action is visible when any one of the three licenses is present. It is read-only
            // whenever the source mode is anything other than OFF, and in that case the supplied
            // disabled message applies.
            var action = new ActionValue(
                valueName: "EscOSCalcControl",
                commands: null)
            {
                LabelFunc = SoftpanelResources.Methods.OpenShortCal,
                Action = ShowOpenShortCalDialog,
                IsVisible = EscUtils.EscLicensed || EscUtils.SteppedTgLicensed || EscUtils.SweptTgLicensed,
                IsReadOnly = (SourceMode)_sourceState.Value != SourceMode.OFF,
                DisabledMessageFunc = SoftpanelResources.Methods.NoCalSourceNotTracking
            };

            // Pairs the same read-only rule with _sourceState, the parameter it reads. With the
            // source OFF the rule yields false and the action can run; any other mode yields true.
            action.Modifier = new ValueModifier<ActionValue>(
                    av => av.IsReadOnly = (SourceMode)_sourceState.Value != SourceMode.OFF,
                    _sourceState);
            AddValue(action);
        }

        protected void Initialize()
        {
            base.Initialize();

            // Name is supplied as a function returning the Normalize resource text.
            this.Name.GetFunction = () =>
            {
                return SoftpanelResources.Normalize;
            };
        }

        /// <summary> Clean up managed resources with the supplied flag. </summary>
        /// <param name="isDisposing"> True if disposing. </param>
        protected override void Dispose(Boolean isDisposing)
        {
            // Base disposal runs first. The dialog view model is disposed only on an explicit
            // dispose, and the field is cleared so a repeated Dispose does not touch it again.
            base.Dispose(isDisposing);
            if (isDisposing && _openShortCalDialogViewModel != null)
            {
                ((IDisposable)_openShortCalDialogViewModel).Dispose();
                _openShortCalDialogViewModel = null;
            }
        }

        private void ShowOpenShortCalDialog()
        {
            // Built once with this panel's view data and a child locator named OpenShortCalDialog.
            // Later calls reopen the same instance, so its state carries over between openings.
            if (_openShortCalDialogViewModel == null)
            {
                _openShortCalDialogViewModel = new Xsa.Presentation.SweptSA.OpenShortCalDialogViewModel(
                    ViewData, 
                    this,
                    this.ViewLocator.CreateChild("OpenShortCalDialog", LocatorTokenFlags.None), 
                    this.ServiceContext);
            }
            NavigationService.OpenDialog(_openShortCalDialogViewModel);
        }

    }
}
