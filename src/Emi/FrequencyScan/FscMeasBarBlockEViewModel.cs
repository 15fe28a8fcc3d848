/*
 * Builds the frequency-scan measurement bar block shown with MeasBarBlockEView, collecting scan
 * type, scan sequence and remeasure values, three dependency entries, then average and trigger
 * entries. As in the sibling blocks, the constructor calls Initialize only when the object is
 * exactly this type, so a subclass must run it itself after its own construction.
 */
using System;
using Xsa.Presentation;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Measurements.FrequencyScan;
using Agilent.SA.Vsa;
using Xsa.Presentation.Acp;

namespace Xsa.Presentation.Emi.FrequencyScan
{
    internal class FscMeasBarBlockEViewModel : MeasBarBlockViewModel
    {
        public FscMeasBarBlockEViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(FscMeasBarBlockEViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();

            AddViewValues();
            AddAverage();
            AddTrigger();
        }

        protected override Type ViewType { get { return typeof(MeasBarBlockEView); } }

        private void AddViewValues()
        {
            // Annotation entries are keyed by literal strings, while the settings they sit beside
            // use NameStrings constants; any lookup that yields null is skipped.
            IViewValue vv = MeasBarViewData.Values["ScanTypeAnnotation"];
            if (vv != null)
                AddValue(vv);
            vv = MeasBarViewData.Values[NameStrings.ScanType];
            if (vv != null)
                AddValue(vv);

            vv = MeasBarViewData.Values["ScanSeqAnnotation"];
            if (vv != null)
                AddValue(vv);
            vv = MeasBarViewData.Values[NameStrings.ScanSequence];
            if (vv != null)
                AddValue(vv);

            vv = MeasBarViewData.Values[NameStrings.RemeasureType];
            if (vv != null)
                AddValue(vv);

            // The three entries whose keys end in Dependency go through the same null check and
            // AddValue as the visible settings.
            vv = MeasBarViewData.Values["ActiveViewNameDependency"];
            if (vv != null)
                AddValue(vv);
            vv = MeasBarViewData.Values["ScanCounterDependency"];
            if (vv != null)
                AddValue(vv);
            vv = MeasBarViewData.Values["NumberOfScansDependency"];
            if (vv != null)
                AddValue(vv);

        }

    }

}
