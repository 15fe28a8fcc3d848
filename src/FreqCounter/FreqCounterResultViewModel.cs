/*
 * Shows the counted RF frequency as a single text label in result window 1. Initialize reads the
 * "FreqCounter" parameter from the data and registers a label. GetResult builds that label's text,
 * and a modifier holding the same parameter refreshes the label's metadata. GetResult formats the
 * number through FormattedValue. FormattedValue splits the value's default string at its first "."
 * and hands the whole part to SplitInteger and the fractional part to SplitFraction.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using ViewModelEx = Keysight.XFramework.Presentation.ViewModelBase;
using InputValue = Keysight.XFramework.Common.InputValue;
using Locator = Keysight.XFramework.Common.Locator;
using ViewAttribute = Keysight.XFramework.Presentation.ViewAttribute;
using ViewModelBase = Keysight.XFramework.Presentation.ViewModelBase;
using ValueMetadataBase = Keysight.XFramework.Presentation.ValueMetadataBase;
using IViewModel = Keysight.XFramework.Presentation.IViewModel;
using IDiagnosticsService = Keysight.XFramework.Common.IDiagnosticsService;
using MetadataBase = Keysight.XFramework.Presentation.MetadataBase;
using System.Text;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.FreqCounter
{
    [View(typeof(FreqCounterResultView))]
    public class FreqCounterResultViewModel : ResultViewModelEx
    {
        /// <summary>
        /// Set once in Initialize; both the label's modifier and the text formatting read it.
        /// </summary>
        private IFrequencyParameter _freqCounter;
        /// <summary>
        /// Shared buffer that GetResult clears on every call, so each label text starts empty.
        /// </summary>
        private StringBuilder _sb = new StringBuilder();
        public FreqCounterResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext) : base(viewData, parent, locator, serviceContext)
        {
            if (GetType() == typeof(FreqCounterResultViewModel))
            {
                Initialize();
            }
        }

        private void Initialize()
        {
            base.Initialize();
            ResultName = SoftpanelResources.Result;
            ResultNumber = 1;

            WindowTitle.LabelFunc = () => { return GetWindowTitle(SoftpanelResources.Methods.Result); };
            Name.GetFunction = SoftpanelResources.Methods.Result;

            _freqCounter = Data.SafeGet<IFrequencyParameter>("FreqCounter");
            ConfigureResultsTable();
        }

        private void ConfigureResultsTable()
        {
            LocalLabelEx value = new LocalLabelEx("FreqCounterResult");
            value.LabelFunc = GetResult;
            // The modifier refreshes the label's metadata and is constructed with the frequency
            // parameter object.
            value.Modifier = new ValueModifier<LocalLabelEx>(pv => { pv.RefreshMetadata(); }, _freqCounter);
            AddValue(value);
        }

        private string GetResult()
        {
            _sb.Clear();
            // Joins two resource strings, the formatted number and a literal "Hz" unit.
            _sb.Append(SoftpanelResources.RF).Append(" ").Append(SoftpanelResources.Frequency).Append(": ").Append(FormattedValue()).Append(" ").Append("Hz");

            return _sb.ToString();
        }

        /// <summary>
        /// Example: 1234567.5 prints as "1234567.5", splits into "1234567" and "5", and becomes "1
        /// 234 567.500". A string without "." is returned ungrouped.
        /// </summary>
        private string FormattedValue()
        {
            StringBuilder sb = new StringBuilder();

            string value = ((IParameter<double>)_freqCounter).Value.ToString();
            int idx = value.IndexOf(".");
            if(idx < 0)
            {
                return value;
            }
            string wholevalue = value.Substring(0, idx);
            string fractionalvalue = value.Substring(idx + 1);

            return sb.Append(SplitInteger(wholevalue)).Append(".").Append(SplitFraction(fractionalvalue)).ToString();   
        }

        /// <summary>
        /// Groups digits in threes from the left end after a leading remainder. For "1234567" the
        /// remainder is 1 and the count is 2, giving "1 234 567". For "123" it gives "123" with no
        /// leading space.
        /// </summary>
        private string SplitInteger(string integer)
        {
            StringBuilder sb = new StringBuilder();
            int lengthRemainder = integer.Length % 3;
            int innerCount = integer.Length / 3;
            if(lengthRemainder != 0)
            {
                sb.Append(integer.Substring(0, lengthRemainder)).Append(" ");
            }
            int startPos = lengthRemainder;
            for(int j = 0; j < innerCount; j++)
            {
                sb.Append(integer.Substring(startPos,3));
                if(j!=innerCount - 1)
                {
                    sb.Append(" ");
                }
                
                startPos = startPos + 3;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Forces three fractional digits: "5" becomes "500", "25" becomes "250", and "123456" is
        /// cut to "123" without rounding.
        /// </summary>
        private string SplitFraction(string fraction)
        {
            StringBuilder sb = new StringBuilder();
            if(fraction.Length == 1)
            {
                sb.Append(fraction).Append("00");
                return sb.ToString();
            }
            else if(fraction.Length == 2)
            {
                sb.Append(fraction).Append("0");
                return sb.ToString();
            }
            else
            {
                sb.Append(fraction.Substring(0,3));
                return sb.ToString();
            }
        }
    }
}
