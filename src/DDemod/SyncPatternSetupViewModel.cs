/*
 * Edits the demodulator's sync pattern through a text input read as binary or hex, chosen by a
 * bits-format setting local to the page. Each input change is stripped of whitespace, checked and
 * turned into Pattern, a binary string with a space after each symbol, and each Pattern change
 * rebuilds the wrapped DisplayValue text. Switching the format rewrites the input from Pattern in
 * the new notation. The conversions and row layout depend on the bits per symbol read from the
 * measurement data, and OK writes Pattern without spaces to the SyncPattern parameter.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.DDemod;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    [View(typeof(SyncPatternSetupView))]
    internal partial class SyncPatternSetupViewModel : DialogPageViewModelEx
    {
        #region Properties
        private LocalStringValue _bitsPerSymbolLsv;
        private LocalStringValue _patternLsv;
        private LocalStringValue _inputLsv;
        private LocalStringValue _displayLsv;
        private IEnumParameter _patternStringFormat;
        /// <summary>
        /// Gates OnBitsFormatChanged; it is cleared only while Activated forces the format to
        /// binary, so that reset does not convert the previous pattern.
        /// </summary>
        private bool _isFormatChanged = true;

        /// <summary>
        /// Shown unchanged as the Hint value; its 6-bit example matches what
        /// ConvertSyncPatternStringHexToBin does.
        /// </summary>
        private string hintText = "The editor enables you to enter bits sync patterns in either binary or hexadecimal. The analyer will verify the input pattern according to the Bits Format you chose.\r\nIn Hexadecimal format, each symbol is represented by 1 to 3 hex digits. The least significant bits make up the symbol and any extra bits are ignored. Thus, for 6 bits per symbol, the binary value of 101101 is encoded in hex as 2D. If you enter AD as the symbol value, it is converted to the same binary value as 2D because the upper 2 bits are ignored. 3-bit-wide symbols are represented by 1 hex digit with the most significant bit ignored.";
        #endregion Properties

        #region Constructors
        public SyncPatternSetupViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            this.Initialize();
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// The page's setup: the bits per symbol (following the modulation format), the input value and the bits
        /// format it is typed in (a format of the page's own, binary or hex), the pattern kept in binary and its
        /// display (each empty until set), the hint and the OK button.
        /// </summary>
        private new void Initialize()
        {
            base.Initialize();
            _bitsPerSymbolLsv = new LocalStringValue("BitsPerSymbol");
            _patternLsv = new LocalStringValue("Pattern") { Default = string.Empty, OnChange = UpdateDisplay };
            _inputLsv = new LocalStringValue("InputValue") { Default = string.Empty, OnChange = OnInputValueChanged };
            _displayLsv = new LocalStringValue("DisplayValue") { Default = string.Empty };
            _patternStringFormat = new EnumParameter(typeof(BitsFormatType));
            // The lambda drops the event arguments; the handler reads PreviousValue and Value from
            // the parameter itself.
            _patternStringFormat.ValueChanged += (sender, e) => OnBitsFormatChanged();
            AddValue(_bitsPerSymbolLsv);
            AddValue(_patternLsv);
            AddValue(_inputLsv);
            AddValue(_displayLsv);
            AddValue(new EnumParamValue(_patternStringFormat, "BitsFormat"));
            AddValue(new LocalStringValue("Hint") { Value = hintText });
            // ChangedAction ties OnModulationFormatChanged to the measurement's ModulationFormat
            // parameter, keeping the shown bits per symbol in step with it.
            AddValue(new DependencyValue(Data, "ModulationFormatDependency", Data.SafeGet<IEnumParameter>("ModulationFormat"))
            {
                ChangedAction = OnModulationFormatChanged
            });
            AddValue(new ActionValue("OK", null) { LabelFunc = SoftpanelResources.Methods.OK, Action = OnOkButtonPressed });
        }

        protected override void Activated(object view)
        {
            base.Activated(view);

            // Cleared around the reset so OnBitsFormatChanged returns at once instead of
            // converting the previous pattern; the label is therefore set here by hand.
            _isFormatChanged = false;
            _patternStringFormat.Value = BitsFormatType.Binary;
            _inputLsv.LabelFunc = () => "Input Value (Binary)";
            _isFormatChanged = true;

            IStringParameter pattern = this.Data.SafeGet<IStringParameter>("SyncPattern");
            // The input starts from the measurement's current SyncPattern, read as binary because
            // the format was just reset.
            _inputLsv.Value = pattern.Value;
        }

        // the pattern value is the value used in analyzing the data, it's always Binary Format
        // and the display value is just use to "mock" the real pattern maybe it's Hex
        private void UpdateDisplay(string value)
        {
            // display
            StringBuilder display = new StringBuilder();

            // display value is the real used Sync Pattern, so just only one string
            int coutOfString = _patternLsv.Value.Length;
            // Each width below is a multiple of bits per symbol plus one, the length of a symbol
            // and its trailing space in Pattern, so rows break only between symbols: 6 bits take 7
            // characters and 77 holds 11, 2 bits take 3 and 81 holds 27, 4 bits take 5 and 80
            // holds 16; other counts keep 80.
            int charPerRow = 80;        // default value
            int bitsPerSymbol = DDemodMeasUtils.GetBitsPerSymbol(this.Data);
            switch (bitsPerSymbol)
            {
                case 6:
                case 10:
                    // 3 positions of each row are taken by whitespaces
                    charPerRow = 77;
                    break;
                case 5:
                    // 2 positions of each row are taken by whitespaces
                    charPerRow = 78;
                    break;
                case 1:
                case 3:
                case 4:
                case 7:
                case 9:
                    charPerRow = 80;
                    break;
                case 2:
                case 8:
                    charPerRow = 81;
                    break;
                default:
                    break;
             }

             // Every row, including a short last one, ends with a line break; at 77 characters per
             // row a 100-character pattern gives rows of 77 and 23, and an empty pattern leaves
             // the display empty.
             int k = 0;
             while (k < coutOfString)
             {
                 if (k + charPerRow < coutOfString)
                 {
                     display.Append(_patternLsv.Value.Substring(k, charPerRow));
                     display.AppendLine();
                 }
                 else
                 {
                     display.Append(_patternLsv.Value.Substring(k, coutOfString - k));
                     display.AppendLine();
                 }
                 k += charPerRow;
             }

             _displayLsv.Value = display.ToString();
        }

        private void OnModulationFormatChanged()
        {
            int bitsPerSymbol = DDemodMeasUtils.GetBitsPerSymbol(this.Data);
            // Only refreshes the shown number; Pattern and the input are not reformatted for the
            // new symbol size.
            _bitsPerSymbolLsv.Value = bitsPerSymbol.ToString();
        }

        private int GetNumOfHexPerSymbol()
        {
            int bitsPerSymbol = DDemodMeasUtils.GetBitsPerSymbol(this.Data);
            int numOfHexDigits = 1;
            // Hex digits needed to hold one symbol: 1 to 4 bits take one digit, 5 to 8 take two, 9
            // or more take three.
            if(bitsPerSymbol > 8)
            {
                numOfHexDigits = 3;
            }
            else if(bitsPerSymbol > 4)
            {
                numOfHexDigits = 2;
            }
            else
            {
                numOfHexDigits = 1;
            }
            return numOfHexDigits;
        }

        private void OnInputValueChanged(string inputString)
        {
            if (_patternStringFormat.Value.Equals(BitsFormatType.Hex))
            {
                // Whitespace anywhere in the input is removed first, so "2D 3F" reads the same as
                // "2D3F".
                string hexString = Regex.Replace(inputString.Trim(), @"\s+", "");
                // Input that is empty after whitespace removal leaves Pattern as it was.
                if(!string.IsNullOrEmpty(hexString))
                {
                    if(DDemodMeasUtils.IsOnlyHexInString(hexString))
                    {
                        int numOfHexPerSymbol = GetNumOfHexPerSymbol();
                        // Drops trailing digits that do not make a whole symbol: at 6 bits per
                        // symbol, two digits each, "2D3" is cut to "2D".
                        int processlen = (int)Math.Floor((Double)hexString.Length / numOfHexPerSymbol) * numOfHexPerSymbol;
                        _patternLsv.Value = ConvertSyncPatternStringHexToBin(hexString.Substring(0, processlen));
                    }
                    else
                    {
                        string msg = "Invalid character found in input string! Only 0~9, a~f and A~F are allowed for Hex Bits Format!";
                        // Invalid input only raises an advisory and leaves Pattern as it was.
                        InstrumentServiceProvider.GetService<IMessageService>().PostAdvisoryMsg(msg);
                    }
                }
            }
            else
            {
                string binString = Regex.Replace(inputString.Trim(), @"\s+", "");
                if(!string.IsNullOrEmpty(binString))
                {
                    if(DDemodMeasUtils.IsOnlyBinaryInString(binString))
                    {
                        // Binary input is capped at 320 characters before it is cut to whole
                        // symbols.
                        int maxLenOfBinString = 320;
                        int lenOfBinString = binString.Length;
                        if(lenOfBinString > maxLenOfBinString)
                        {
                            binString = binString.Substring(0, maxLenOfBinString);
                        }
                        int numOfBinPreSymbol = DDemodMeasUtils.GetBitsPerSymbol(this.Data);
                        // Trailing bits short of a whole symbol are dropped, then each symbol gets
                        // a space after it: at 3 bits per symbol "1011010" becomes "101 101 ".
                        int processlen = (int)Math.Floor((Double)binString.Length / numOfBinPreSymbol) * numOfBinPreSymbol;

                        StringBuilder stringWithWhiteSpace = new StringBuilder();
                        int i = 0;
                        while(i < processlen)
                        {
                            stringWithWhiteSpace.Append(binString.Substring(i, numOfBinPreSymbol));
                            stringWithWhiteSpace.Append(" ");
                            i += numOfBinPreSymbol;
                        }
                        _patternLsv.Value = stringWithWhiteSpace.ToString();
                    }
                    else
                    {
                        string msg = "Invalid character found in input string! Only 0s and 1s are allowed for Binary Bits Format!";
                        InstrumentServiceProvider.GetService<IMessageService>().PostAdvisoryMsg(msg);
                    }
                }
            }
        }

        private void OnBitsFormatChanged()
        {
            if(!_isFormatChanged)
            {
                return;
            }

            if(_patternStringFormat.PreviousValue.Equals(BitsFormatType.Binary) && _patternStringFormat.Value.Equals(BitsFormatType.Hex))
            {
                _inputLsv.LabelFunc = () => "Input Value (Hex)";
                // The input is rebuilt from Pattern rather than from the raw text, so only symbols
                // already accepted carry over.
                _inputLsv.Value = ConvertSyncPatternStringBinToHex(Regex.Replace(_patternLsv.Value.Trim(), @"\s+", ""));
            }

            // Only a Binary-to-Hex or Hex-to-Binary change rewrites the input; any other pair of
            // previous and new values leaves it alone.
            if(_patternStringFormat.PreviousValue.Equals(BitsFormatType.Hex) && _patternStringFormat.Value.Equals(BitsFormatType.Binary))
            {
                _inputLsv.LabelFunc = () => "Input Value (Binary)";
                // Binary input is Pattern with its spaces removed.
                _inputLsv.Value = Regex.Replace(_patternLsv.Value.Trim(), @"\s+", "");
            }
        }

        private void OnOkButtonPressed()
        {
            // handle sync pattern
            IStringParameter pattern = this.Data.SafeGet<IStringParameter>("SyncPattern");
            string result = Regex.Replace(_patternLsv.Value.Trim(), @"\s+", "");
            // An empty pattern is replaced by one symbol of zeros, such as "000000" at 6 bits per
            // symbol, which is written to the format, input, Pattern and SyncPattern alike.
            if(string.IsNullOrEmpty(result))
            {
                int bitsPerSymbol = DDemodMeasUtils.GetBitsPerSymbol(this.Data);
                string defaultPattern = "0".PadLeft(bitsPerSymbol, '0');
                string msg = "The Sync Pattern cannot be empty! The default pattern \"{0}\" will be used!";
                InstrumentServiceProvider.GetService<IMessageService>().PostAdvisoryMsg(string.Format(msg, defaultPattern));

                // The format is set before the input and Pattern, so whatever OnBitsFormatChanged
                // writes is then replaced by the default.
                _patternStringFormat.Value = BitsFormatType.Binary;
                _inputLsv.Value = defaultPattern;
                _patternLsv.Value = defaultPattern;
                pattern.Value = defaultPattern;
            }
            else
            {
                // Pattern as built by the input handlers holds only 0s and 1s once spaces are
                // removed, so those patterns pass this check.
                if(DDemodMeasUtils.IsOnlyBinaryInString(result))
                {
                    int maxLenOfBinString = 320;
                    int lenOfBinString = result.Length;
                    // Keeps the whole string when it has 320 characters or fewer, otherwise its
                    // first 320.
                    pattern.Value = Math.Min(lenOfBinString, maxLenOfBinString) == lenOfBinString ? result : result.Substring(0, maxLenOfBinString);
                }

                // Generate advisory msg
                {
                    string msg = "The input Sync Pattern is Applied!";
                    InstrumentServiceProvider.GetService<IMessageService>().PostAdvisoryMsg(msg);
                }
            }

            this.Close();
        }

        // hex to binary conversion of each bits-per-symbol
        private string ConvertSyncPatternStringHexToBin(string inputHexString)
        {
            // Each hex digit becomes exactly four bits, padded on the left, so "2D" gives
            // "00101101".
            string hexToBitsString = String.Join(String.Empty,  
            inputHexString.Select(  
            c => Convert.ToString(Convert.ToInt32(c.ToString(), 16), 2).PadLeft(4, '0')));

            int bitsPerSymbol = DDemodMeasUtils.GetBitsPerSymbol(this.Data);
            int NumofHex = GetNumOfHexPerSymbol();
 
            int pattern_n = hexToBitsString.Length;
            StringBuilder hexToBinWithWhiteSpace = new StringBuilder();
            // for more than 2 bits per symbol, keep the least significant bits of each symbol's hex digits
            if(bitsPerSymbol > 2)    
            {
                // Steps through the bits one symbol's worth of hex digits at a time and keeps the
                // low bitsPerSymbol bits of each step: at 6 bits "00101101" yields "101101"; at 3
                // bits "D" gives "1101" and keeps "101".
                int i = 4 * NumofHex;
                while(i <= pattern_n)
                {
                    hexToBinWithWhiteSpace.Append(hexToBitsString.Substring(i - bitsPerSymbol, bitsPerSymbol));
                    hexToBinWithWhiteSpace.Append(" ");
                    i = i + 4 * NumofHex;
                } 
            }
            // for 2 bits or 1 bit per symbol, just split the bits with whitespace every bits-per-symbol;
            else 
            {
                // One hex digit packs several symbols here, so its four bits are split evenly: at
                // 2 bits "B" gives "10 11 ", at 1 bit "1 0 1 1 ".
                int i = 0;
                while(i < pattern_n)
                {
                    hexToBinWithWhiteSpace.Append(hexToBitsString.Substring(i, bitsPerSymbol));
                    hexToBinWithWhiteSpace.Append(" ");
                    i = i + bitsPerSymbol;
                } 
            }

            return hexToBinWithWhiteSpace.ToString();
        }
	
        private string ConvertSyncPatternStringBinToHex(string inputBinString)
        {
            string stringWithoutWhiteSpace = inputBinString.Trim();
            int bitsPerSymbol = DDemodMeasUtils.GetBitsPerSymbol(this.Data);

            string formatString;
            // Output digits per group match GetNumOfHexPerSymbol: X3 above 8 bits, X2 above 4, X1
            // otherwise, each zero-padded.
            if(bitsPerSymbol > 8)
            {
                formatString = "{0:X3}";
            }
            else if(bitsPerSymbol > 4)
            {
                formatString = "{0:X2}";
            }
            else
            {
                formatString = "{0:X1}";
            }
           
            int realBitsPerSymbol = bitsPerSymbol;
            // At 2 or 1 bits per symbol one hex digit holds two or four symbols, so the bits are
            // read four at a time.
            if(realBitsPerSymbol == 2)
            {
                realBitsPerSymbol = bitsPerSymbol * 2;
            }
            if(realBitsPerSymbol == 1)
            {
                realBitsPerSymbol = bitsPerSymbol * 4;
            }

            int pattern_n = stringWithoutWhiteSpace.Length;
            StringBuilder binToHexWithWhiteSpace = new StringBuilder();
            int i = realBitsPerSymbol;
            // Groups are read left to right and a trailing group shorter than realBitsPerSymbol is
            // not converted: at 2 bits "101101" gives only "B" from "1011"; at 6 bits "101101" is
            // 45 and prints as "2D", and the digits are joined without spaces.
            while(i <= pattern_n)
            {
                binToHexWithWhiteSpace.AppendFormat(formatString,
                Convert.ToInt16(stringWithoutWhiteSpace.Substring(i - realBitsPerSymbol, realBitsPerSymbol), 2));
                i = i + realBitsPerSymbol;
            }

            return binToHexWithWhiteSpace.ToString();
        }
        #endregion Methods
    }
}
