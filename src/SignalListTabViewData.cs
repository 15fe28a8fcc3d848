/*
 * Builds the panel values for a signal list tab from a measurement's parameter data: a
 * selected-signal number, actions that mark, clear or delete signals, and sort-by, sort-order and
 * auto-sort settings. Each action value forwards to an ImmediateAction stored in the data under
 * the same name as the value's key and invokes its callback with no arguments. The four delete
 * actions instead pass their handler, with a formatted warning message, to WarnDlgThenAction. When
 * all three stop flags exist, every action value shares one modifier that makes it read-only while
 * any flag is false. Detector sort labels are computed on request from detector arrays in the
 * data.
 */
using Keysight.XFramework;
namespace Xsa.Presentation
{
    using System;
    using System.Collections.Generic;
    using Agilent.SA.Application;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements;
    using Agilent.SA.Measurements.FrequencyScan;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// ViewData Class for SignalListTab
    /// </summary>
    internal class SignalListTabViewData : ViewData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SignalListTabViewData"/> class.
        /// </summary>
        /// <param name="meas">IMeasurementEx instance</param>
        /// <param name="info">Values information</param>
        /// <param name="serviceContext">ServiceContext instance</param>
        public SignalListTabViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // One modifier instance is shared by every action value below, so a single rule
            // governs all of their read-only states.
            ValueModifier<ActionValue> modifier;

            // The read-only rule is attached only when all three stop flags are present; if any
            // one is missing, the plain modifier in the else branch is used and the actions get no
            // dependency on these flags.
            if (this.Data.Contains(NameStrings.IsScanStopped) && this.Data.Contains(NameStrings.IsFMStopped) && this.Data.Contains(NameStrings.IsRemeasStopped))
            {

                // The lambda below captures these parameter objects, so it reads their values each
                // time it runs rather than the values seen at construction.
                IBooleanParameter isScanStopped = this.Data.SafeGet<IBooleanParameter>(NameStrings.IsScanStopped);
                IBooleanParameter isFMStopped = this.Data.SafeGet<IBooleanParameter>(NameStrings.IsFMStopped);
                IBooleanParameter isRemeasStopped = this.Data.SafeGet<IBooleanParameter>(NameStrings.IsRemeasStopped);

                modifier = new ValueModifier<ActionValue>((pv) =>
                {
                    // An action is read-only while any flag is false and editable only when all
                    // three are true; e.g. scan stopped true, FM stopped true and remeasure
                    // stopped false gives false || false || true, so the action is read-only.
                    pv.IsReadOnly = !isScanStopped.Value || !isFMStopped.Value || !isRemeasStopped.Value;
                }, isScanStopped, isFMStopped, isRemeasStopped);
            }
            else
            {
                // Fallback when any flag is absent; no read-only rule from the stop flags is
                // attached here.
                modifier = new ValueModifier<ActionValue>();
            }

            // Bound by name to the "Selected Signal" parameter; it is a plain count-like number,
            // so no units are shown.
            var selectSignal = new NumericParamValue(this.Data, "Selected Signal");
            selectSignal.LabelFunc = SoftpanelResources.Methods.SelectSignal;
            selectSignal.Units = Units.NoUnits;

            this.AddValue(selectSignal);

            // Each action key must equal the name its handler looks up in the data; because
            // handlers do nothing when the lookup finds nothing, renaming only one side silently
            // disables the action.
            var markSignalValue = new ActionValue("Mark Current Signal", null) { LabelFunc = SoftpanelResources.Methods.MarkSignal, Action = this.OnMarkSignal, Modifier = modifier };
            this.AddValue(markSignalValue);

            // The three duplicate-marking actions are optional: a caller suppresses each by
            // putting its exact key in ValuesInfo.ExcludeKeys, and an excluded key gets no value
            // at all.
            if (!this.ValuesInfo.ExcludeKeys.Contains("Mark Duplicates Signal"))
            {
                // The label is joined at display time from two resources with a CR LF break, so
                // the title and the scope word appear on separate lines.
                var markAllDupsSignalValue = new ActionValue("Mark Duplicates Signal", null) { LabelFunc = () => SoftpanelResources.MarkDuplicatesTitle + "\r\n" + SoftpanelResources.All, Action = this.OnMarkAllDupsSignal, Modifier = modifier };
                this.AddValue(markAllDupsSignalValue);
            }

            if (!this.ValuesInfo.ExcludeKeys.Contains("Emi Mark Upper Duplicates Signal"))
            {
                var markUpperDupsSignalValue = new ActionValue("Emi Mark Upper Duplicates Signal", null) { LabelFunc = () => SoftpanelResources.MarkDuplicatesTitle + "\r\n" + SoftpanelResources.Upper, Action = this.OnMarkUpperDupsSignal, Modifier = modifier };
                this.AddValue(markUpperDupsSignalValue);
            }

            if (!this.ValuesInfo.ExcludeKeys.Contains("Emi Mark Lower Duplicates Signal"))
            {
                var markLowerDupsSignalValue = new ActionValue("Emi Mark Lower Duplicates Signal", null) { LabelFunc = () => SoftpanelResources.MarkDuplicatesTitle + "\r\n" + SoftpanelResources.Lower, Action = this.OnMarkLowerDupsSignal, Modifier = modifier };
                this.AddValue(markLowerDupsSignalValue);
            }

            var clearCurrentSignalMark = new ActionValue("Clear Current Signal Mark", null) { LabelFunc = SoftpanelResources.Methods.ClearMark, Action = this.OnClearMark, Modifier = modifier };
            this.AddValue(clearCurrentSignalMark);

            var markAllSignals = new ActionValue("Mark All Signals", null) { LabelFunc = SoftpanelResources.Methods.MarkAll, Action = this.OnMarkAll, Modifier = modifier };
            this.AddValue(markAllSignals);

            var clearAllSignalsMark = new ActionValue("Clear All Signals Mark", null) { LabelFunc = SoftpanelResources.Methods.ClearAllMarks, Action = this.OnClearAll, Modifier = modifier };
            this.AddValue(clearAllSignalsMark);

            // Detector entries use lambdas, so their headers are rebuilt whenever a label is
            // requested and follow changes to the detector data; indexes 0 to 2 stand for
            // detectors 1 to 3.
            var sortByInfo = new Dictionary<object, LabelProvider>()
            {
                { SortBy.Frequency, new LabelProvider { LabelFunc = SoftpanelResources.Methods.Frequency } },
                { SortBy.Detector1_Amptd, new LabelProvider { LabelFunc = () => this.GetDetHeader(0) } },
                { SortBy.Detector2_Amptd, new LabelProvider { LabelFunc = () => this.GetDetHeader(1) } },
                { SortBy.Detector3_Amptd, new LabelProvider { LabelFunc = () => this.GetDetHeader(2) } },
                { SortBy.Detector1_Delta, new LabelProvider { LabelFunc = () => this.GetDetDeltaHeader(0) } },
                { SortBy.Detector2_Delta, new LabelProvider { LabelFunc = () => this.GetDetDeltaHeader(1) } },
                { SortBy.Detector3_Delta, new LabelProvider { LabelFunc = () => this.GetDetDeltaHeader(2) } }
            };

            // Time is added after the initializer; Dictionary.Add throws on a key already present,
            // so each SortBy member may appear only once here.
            sortByInfo.Add(SortBy.Time, new LabelProvider { LabelFunc = SoftpanelResources.Methods.Time });

            var sortByValue = new EnumParamValue(this.Data, "SortBy", sortByInfo) { LabelFunc = SoftpanelResources.Methods.SortBy };
            this.AddValue(sortByValue);
            // Unlike the sort-by value, this enum value is built by the base class from the
            // SortSignals type without an explicit label map.
            this.AddEnumValue("Sort By Detector Amptd", typeof(SortSignals), SoftpanelResources.Methods.ByDetectorAmptd);

            // Shown as a true/false check box rather than an on/off toggle.
            var autoSortByValue = new BooleanParamValue(this.Data, "Auto Sort") { InitLabelType = BoolLabelType.CheckBoxTrueFalse, LabelFunc = SoftpanelResources.Methods.AutoSort };
            this.AddValue(autoSortByValue);

            // Only Ascending and Descending are offered, with labels taken from EnumDisplayNames.
            var sortOrderInfo = new Dictionary<object, LabelProvider>();
            sortOrderInfo.Add(SortOrder.Ascending, new LabelProvider(EnumDisplayNames.Methods.Ascending));
            sortOrderInfo.Add(SortOrder.Descending, new LabelProvider(EnumDisplayNames.Methods.Descending));

            var sortOrderValue = new EnumParamValue(this.Data, "Sort Order", sortOrderInfo) { LabelFunc = SoftpanelResources.Methods.SortOrder };
            this.AddValue(sortOrderValue);

            // The handler is not called directly: the lambda resolves the dialog service from the
            // constructor's serviceContext each time the action runs and passes the message, with
            // Environment.NewLine filling the first format placeholder, to WarnDlgThenAction along
            // with the handler.
            var deleteSignalValue = new ActionValue("Delete Current Signal", null) { LabelFunc = SoftpanelResources.Methods.DeleteSignal, Modifier = modifier, Action = () => WarnBeforeActionPopup.WarnDlgThenAction(serviceContext.Get<IDialogService>(), string.Format(MessageResource.MsgDeleteSignal, Environment.NewLine), this.OnDeleteCurrentSignal) };
            this.AddValue(deleteSignalValue);

            var deleteAllSignalsValue = new ActionValue("Delete All Signals", null) { LabelFunc = SoftpanelResources.Methods.DeleteAll, Modifier = modifier, Action = () => WarnBeforeActionPopup.WarnDlgThenAction(serviceContext.Get<IDialogService>(), string.Format(MessageResource.MsgDeleteAllSignal, Environment.NewLine), this.OnDeleteAllSignals) };
            this.AddValue(deleteAllSignalsValue);

            var deleteMarkedValue = new ActionValue("Delete Marked Signals", null) { LabelFunc = SoftpanelResources.Methods.DeleteMarked, Modifier = modifier, Action = () => WarnBeforeActionPopup.WarnDlgThenAction(serviceContext.Get<IDialogService>(), string.Format(MessageResource.MsgDeleteMarkSignal, Environment.NewLine), this.OnDeleteMarkedSignals) };
            this.AddValue(deleteMarkedValue);

            var deleteUnmarkedValue = new ActionValue("Delete Unmarked Signals", null) { LabelFunc = SoftpanelResources.Methods.DeleteUnmarked, Modifier = modifier, Action = () => WarnBeforeActionPopup.WarnDlgThenAction(serviceContext.Get<IDialogService>(), string.Format(MessageResource.MsgDeleteUnMarkSignal, Environment.NewLine), this.OnDeleteUnmarkedSignals) };
            this.AddValue(deleteUnmarkedValue);
        }

        /// <summary>
        /// Mark the currently selected signal in the list.
        /// </summary>
        private void OnMarkSignal()
        {
            // Every handler below follows this pattern: fetch the ImmediateAction under the
            // action's key, skip silently if it or its callback is missing, and invoke the
            // callback with an empty argument array, which fits only a parameterless callback; a
            // callback expecting arguments would throw on DynamicInvoke.
            ImmediateAction action = this.Data.SafeGet<ImmediateAction>("Mark Current Signal");
            if (action != null && action.CallbackDelegate != null)
            {
                action.CallbackDelegate.DynamicInvoke(new object[] { });
            }
        }

        /// <summary>
        /// Mark the all duplicate signal in the list.
        /// </summary>
        private void OnMarkAllDupsSignal()
        {
            // Key matches the optional value registered only when "Mark Duplicates Signal" is not
            // excluded.
            ImmediateAction action = this.Data.SafeGet<ImmediateAction>("Mark Duplicates Signal");
            if (action != null && action.CallbackDelegate != null)
            {
                action.CallbackDelegate.DynamicInvoke(new object[] { });
            }
        }

        /// <summary>
        /// Mark the upper duplicate signal in the list.
        /// </summary>
        private void OnMarkUpperDupsSignal()
        {
            // The "Emi" prefix in this key must match both the exclude key and the data entry
            // name.
            ImmediateAction action = this.Data.SafeGet<ImmediateAction>("Emi Mark Upper Duplicates Signal");
            if (action != null && action.CallbackDelegate != null)
            {
                action.CallbackDelegate.DynamicInvoke(new object[] { });
            }
        }

        /// <summary>
        /// Mark the lower duplicate signal in the list.
        /// </summary>
        private void OnMarkLowerDupsSignal()
        {
            // Same lookup as the upper variant, differing only in the key name.
            ImmediateAction action = this.Data.SafeGet<ImmediateAction>("Emi Mark Lower Duplicates Signal");
            if (action != null && action.CallbackDelegate != null)
            {
                action.CallbackDelegate.DynamicInvoke(new object[] { });
            }
        }

        /// <summary>
        /// Clears the marking of the currently selected signal in the list.
        /// </summary>
        private void OnClearMark()
        {
            // Acts on whichever signal the data currently treats as selected; this class does not
            // pass an index.
            ImmediateAction action = this.Data.SafeGet<ImmediateAction>("Clear Current Signal Mark");
            if (action != null && action.CallbackDelegate != null)
            {
                action.CallbackDelegate.DynamicInvoke(new object[] { });
            }
        }

        /// <summary>
        /// Marks all signals in the list.
        /// </summary>
        private void OnMarkAll()
        {
            // Marks through the data's callback; the list contents are not touched here.
            ImmediateAction action = this.Data.SafeGet<ImmediateAction>("Mark All Signals");
            if (action != null && action.CallbackDelegate != null)
            {
                action.CallbackDelegate.DynamicInvoke(new object[] { });
            }
        }

        /// <summary>
        /// Clears the marking of all signals in the list.
        /// </summary>
        private void OnClearAll()
        {
            // Counterpart of OnMarkAll, using the "Clear All Signals Mark" entry.
            ImmediateAction action = this.Data.SafeGet<ImmediateAction>("Clear All Signals Mark");
            if (action != null && action.CallbackDelegate != null)
            {
                action.CallbackDelegate.DynamicInvoke(new object[] { });
            }
        }

        /// <summary>
        /// Deletes the currently selected signal in the list.
        /// </summary>
        private void OnDeleteCurrentSignal()
        {
            // Reached only through the WarnDlgThenAction wrapper set up in the constructor.
            ImmediateAction action = this.Data.SafeGet<ImmediateAction>("Delete Current Signal");
            if (action != null && action.CallbackDelegate != null)
            {
                action.CallbackDelegate.DynamicInvoke(new object[] { });
            }
        }

        /// <summary>
        /// Deletes all signals in the list.
        /// </summary>
        private void OnDeleteAllSignals()
        {
            // Also reached only through the warning wrapper, with the delete-all message.
            ImmediateAction action = this.Data.SafeGet<ImmediateAction>("Delete All Signals");
            if (action != null && action.CallbackDelegate != null)
            {
                action.CallbackDelegate.DynamicInvoke(new object[] { });
            }
        }

        /// <summary>
        /// Deletes the signals in the list marked.
        /// </summary>
        private void OnDeleteMarkedSignals()
        {
            // Invoked through the wrapper with the delete-marked message.
            ImmediateAction action = this.Data.SafeGet<ImmediateAction>("Delete Marked Signals");
            if (action != null && action.CallbackDelegate != null)
            {
                action.CallbackDelegate.DynamicInvoke(new object[] { });
            }
        }

        /// <summary>
        /// Deletes the signals in the list unmarked.
        /// </summary>
        private void OnDeleteUnmarkedSignals()
        {
            // Invoked through the wrapper with the delete-unmarked message; this is the last of
            // the forwarding handlers.
            ImmediateAction action = this.Data.SafeGet<ImmediateAction>("Delete Unmarked Signals");
            if (action != null && action.CallbackDelegate != null)
            {
                action.CallbackDelegate.DynamicInvoke(new object[] { });
            }
        }

        /// <summary>
        /// Gets detector header
        /// </summary>
        /// <param name="index">Index of detector</param>
        /// <returns>Specific header</returns>
        private string GetDetHeader(int index)
        {
            // Detector names are read from the data on every call, so the header reflects the
            // current detector setup.
            IEnumParameterArray detNameArray = this.Data.SafeGet<IEnumParameterArray>("MAMDetector");
            // The index is zero-based but the header is one-based; e.g. index 2 formats DetN with
            // 3, then appends " - " and the label EmiUtilities returns for detector index 2.
            return string.Format(SoftpanelResources.DetN, index + 1) + " - " + EmiUtilities.GetDetLabel(index, detNameArray);
        }

        /// <summary>
        /// Gets detector delta header
        /// </summary>
        /// <param name="index">Index of detector</param>
        /// <returns>Corresponding delta header</returns>
        private string GetDetDeltaHeader(int index)
        {
            IEnumParameterArray detNameArray = this.Data.SafeGet<IEnumParameterArray>("MAMDetector");
            // The delta header also needs the link-line array, which GetDetDeltaLabel receives
            // together with the detector names.
            IIntParameterArray linkLine = this.Data.SafeGet<IIntParameterArray>("Signal List Det LLine");

            // Uses the same one-based numbering as GetDetHeader, so amplitude and delta headers
            // for one detector share a prefix.
            return string.Format(SoftpanelResources.DetN, index + 1) + " - " + EmiUtilities.GetDetDeltaLabel(index, detNameArray, linkLine);
        }

        /// <summary>
        /// Gets detector
        /// </summary>
        /// <param name="detNumber">Detector number</param>
        /// <returns>Corresponding detector</returns>
        private string GetDetector(int detNumber)
        {
            // The number is appended to the resource text with no separator; e.g. detNumber 2
            // yields the resource text followed directly by "2".
            return SoftpanelResources.Methods.Detector() + detNumber.ToString();
        }
    }
}
