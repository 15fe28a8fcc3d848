using Keysight.XFramework;
namespace Xsa.Presentation
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Utils;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Class to convert the Meas Bar related fields from the Connector to meas bar view.
    /// </summary>
    public partial class MeasBarViewData : ViewData
    {
        /// <summary>
        /// Update the meas bar amp correction annotation value with the correction states.
        /// </summary>
        protected internal ComputedValue<string> AmpCorrectionAnnotation { get; set; }

        /// <summary>
        /// Update the amplitude corrections data fields from the Connector into the view data.
        /// </summary>
        protected void AddAmpCorrections()
        {
            // All three correction parameters are required; if any is null, no correction values
            // are added.
            if ((this._ampCorrStates == null) || (this._selectedCorrectionSet == null) || (this._applyCorrections == null))
            {
                return;
            }

            var result = new ComputedValue<string>(this.Data, AmpCorrectionAnnotationKey, true, new object[] { _ampCorrStates, _applyCorrections })
            {
                LabelFunc = SoftpanelResources.Methods.AnnotBar_Corrections,
                GetFunction = this.GetCorrectionState
            };
            
            this.AmpCorrectionAnnotation = result;
            this.AddValue(result);

            if (_selectedCorrectionSet != null)
            {
                // Need to limit the max items to how many are supported
                Dictionary<object, LabelProvider> items = new Dictionary<object, LabelProvider>();
                // Eight entries are offered, labelled "1" to "8", as the selectable correction
                // sets.
                for (int i = 1; i <= 8; i++)
                {
                    // Copying i gives each lambda its own value; capturing the loop variable
                    // directly would make every label show 9.
                    int temp = i; // capture the variable i during this iteration of the loop
                    items.Add(i, new LabelProvider() { LabelFunc = () => string.Format(SoftpanelResources.CorrectionFormat, temp) });
                }

                var enumParamValue = new EnumParamValue(_selectedCorrectionSet, items);
                enumParamValue.LabelFunc = SoftpanelResources.Methods.SelectCorrection1;
                this.AddValue(enumParamValue);
            }

            if (_ampCorrStates != null)
            {
                // The selected set is 1-based and the state array is 0-based, hence the minus one.
                // The modifier keeps ActiveIndex in step when the selection changes.
                BooleanParamValue booleanParamValue = new BooleanParamValue(_ampCorrStates, _selectedCorrectionSet.Value - 1, null, BoolLabelType.NoLabel);
                booleanParamValue.InitLabelType = BoolLabelType.CurrValueUsingOnOff;
                booleanParamValue.LabelFunc = SoftpanelResources.Methods.Correction;
                booleanParamValue.Modifier = new ValueModifier<ParamValue>((pv) => { pv.ActiveIndex = _selectedCorrectionSet.Value - 1; }, _selectedCorrectionSet);
                this.AddValue(booleanParamValue);
            }
        }

        /// <summary>
        /// Return state of the Corrections as a string.
        /// </summary>
        /// <returns>The state of the Corrections.</returns>
        protected virtual string GetCorrectionState()
        {
            string correctionState = SoftpanelResources.Off;

            if ((this._applyCorrections != null) && this._applyCorrections.Value)
            {
                // Apply ampl corrections is on, check the individual correction states.
                int onCount = 0;
                // This scans for the first enabled correction, so the text is On if any single
                // correction is on and Off if none are or the array is empty.
                while ((onCount < this._ampCorrStates.Size) && (!this._ampCorrStates[onCount].Value))
                {
                    onCount++;
                }

                if ((onCount < this._ampCorrStates.Size) && this._ampCorrStates[onCount].Value)
                {
                    correctionState = SoftpanelResources.On;
                }
            }

            return correctionState;
        }
    }
}
