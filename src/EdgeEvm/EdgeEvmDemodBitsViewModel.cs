/*
 * Renders demodulated symbols as rows of hexadecimal text and colors the sync word (midamble)
 * span. Refresh reads the symbol trace, picks one-digit or two-digit formatting from the
 * modulation scheme and fills Bits through CreateDemodBitTable. That method appends lines of
 * blocks separated by spacer entries, then calls SetColorForSyncWord. The coloring maps the
 * midamble offset and length, read from measurement parameters, onto entry positions that allow
 * for those spacers. Bits is cleared on each refresh, and the change is signalled once it is
 * rebuilt, including when no data is present.
 */
using System;
using System.Linq;
using System.Windows.Media;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.DemodMeasUtil;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation.Controls;
using Xsa.Presentation.Controls;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.EdgeEvm
{
	[View(typeof(EdgeEvmDemodBitsView))]
	internal class EdgeEvmDemodBitsViewModel : ResultViewModelEx
	{
		#region constructor
		public EdgeEvmDemodBitsViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			ResultName = "DemodBits";

			if (GetType() == typeof(EdgeEvmDemodBitsViewModel))
			{
				Initialize();
			}
		}

		protected void Initialize()
		{
			base.Initialize();

			// Refresh takes its symbol traces from fixed positions of this array.
			_traceArray = Data.SafeGet<SAListParameterArray<double>>("TraceArray");

			Bits = new BitLineContainer();
			
			WindowTitle.LabelFunc = () => { return GetWindowTitle(SoftpanelResources.Methods.DemodBits);  };
			Name.GetFunction = SoftpanelResources.Methods.DemodBits;
		}

		#endregion

		#region Private Variables

		SAListParameterArray<double> _traceArray;
		double[] _demodBits0;
		double[] _demodBits1;
		/// <summary>
		/// Layout for one-digit symbols: 60 per line in blocks of 10, so 6 blocks and 5 spacer
		/// entries make 65 entries per full line.
		/// </summary>
		const int NUM_OF_SYMBOLS_PER_LINE = 60;
		const int NUM_OF_SYMBOLS_PER_BLOCK = 10;
		const int NUM_OF_SPACES_PER_BLOCK = 1;
		/// <summary>
		/// Layout for two-digit (X2) symbols: 30 per line in blocks of 5, so 6 blocks and 35
		/// entries per full line.
		/// </summary>
		public const int NUM_OF_2BYTE_SYMBOLS_PER_LINE = 30;
		public const int NUM_OF_2BYTE_SYMBOLS_PER_BLOCK = 5;
		/// <summary>
		/// Text of the spacer entry; it takes one position, matching NUM_OF_SPACES_PER_BLOCK.
		/// </summary>
		private const string BlockSpaceString = "    ";
		#endregion

		#region Public Members

		public BitLineContainer Bits { get; set; }

		#endregion


		#region Private Functions

		protected override void Refresh()
		{
			base.Refresh();
			// Clearing first means an empty or missing trace leaves an empty table rather than
			// stale rows.
			Bits.Clear();

			SAListValue<double> d0 = (SAListValue<double>)_traceArray[7].Value;

			// A trace of zero or one value is treated as no data.
			if (d0 == null || d0.Length <= 1)
			{
				NotifyOfPropertyChange(() => Bits);
				return;
			}

			WcdmaCommonUtil.CopyToArray(d0, ref _demodBits0);

			string curModScheme = Data.SafeGet<IStringParameter>("SresModScheme").Value;

			// The listed schemes show one hex digit per symbol; any other scheme falls to the
			// default and shows two digits.
			switch (curModScheme)
			{
				case "NB 8PSK":
				case "HB QPSK":
				case "NB 16QAM":
				case "HB 16QAM":
				case "NB GMSK":
				case "SYNC GMSK":
				case "RACH GMSK":
					CreateDemodBitTable(_demodBits0, 1, Bits);
					break;
				// AQPSK builds two tables from traces 16 and 17, appended one after the other in
				// Bits; the second table's sync word is offset by the lines already present.
				case "NB AQPSK":
					SAListValue<double> d1 = (SAListValue<double>)_traceArray[16].Value;
					SAListValue<double> d2 = (SAListValue<double>)_traceArray[17].Value;

					WcdmaCommonUtil.CopyToArray(d1, ref _demodBits0);
					WcdmaCommonUtil.CopyToArray(d2, ref _demodBits1);

					CreateDemodBitTable(_demodBits0, 1, Bits);
					CreateDemodBitTable(_demodBits1, 1, Bits);
					break;
				default:
					CreateDemodBitTable(_demodBits0, 2, Bits);
					break;
			}

			NotifyOfPropertyChange(() => Bits);
		}

		private void CreateDemodBitTable(double[] demodBits, int symbolExpression, BitLineContainer bitLineContainer)
		{
			// Lines already in the container are passed on so that the sync word is placed in this
			// table and not in an earlier one.
			int bitLineOffset = bitLineContainer.Count;

			int numOfSymbolsPerLine = NUM_OF_SYMBOLS_PER_LINE;
			int numOfSymbolsPerBlock = NUM_OF_SYMBOLS_PER_BLOCK;

			string symbolExpressionType = "X";
			if (symbolExpression == 2)
			{
				numOfSymbolsPerLine = NUM_OF_2BYTE_SYMBOLS_PER_LINE;
				numOfSymbolsPerBlock = NUM_OF_2BYTE_SYMBOLS_PER_BLOCK;
				symbolExpressionType = "X2";
			}

			int numOfBlocksPerLine = numOfSymbolsPerLine / numOfSymbolsPerBlock;

			int demoBitNum = demodBits.Length;
			// The line count rounds up: 148 symbols at 60 per line gives 2 full lines plus 28
			// symbols, so 3 lines.
			int lineNum = demoBitNum / numOfSymbolsPerLine;
			int remainder = demoBitNum % numOfSymbolsPerLine;
			if (remainder > 0)
				lineNum++;

			for (int bitIdx = 0, numOfLines = 0; numOfLines < lineNum && bitIdx < demoBitNum; numOfLines++)
			{
				// Each row is labelled with the index of its first symbol, e.g. 0, 60, 120.
				string syNumDescription = (numOfLines * numOfSymbolsPerLine).ToString();
				BitLine bitLine = new BitLine(syNumDescription);

				for (int blockIdx = 0; blockIdx < numOfBlocksPerLine && bitIdx < demoBitNum; blockIdx++)
				{
					for (int symbolIdx = 0; symbolIdx < numOfSymbolsPerBlock && bitIdx < demoBitNum; bitIdx++, symbolIdx++)
					{
						// Symbol values are truncated to int and shown in hex, e.g. 10 becomes "A"
						// with X or "0A" with X2.
						int symDec = (int)demodBits[bitIdx];
						BitData bitData = new BitData(symDec.ToString(symbolExpressionType), Colors.White);
						bitLine.Add(bitData);
					}
					// A spacer follows every block except the line's last, and only while at least
					// two symbols remain, so a full 60-symbol line holds 65 entries.
					if (blockIdx < numOfBlocksPerLine - 1 && bitIdx < demoBitNum - 1)
					{
						BitData bitData = new BitData(BlockSpaceString, Colors.White);
						bitLine.Add(bitData);
					}
				}
				bitLineContainer.Add(bitLine);
			}

			SetColorForSyncWord(numOfSymbolsPerLine, numOfSymbolsPerBlock, numOfBlocksPerLine, bitLineContainer, bitLineOffset);
		}

		private void SetColorForSyncWord(int numOfSymbolsPerLine, int numOfSymbolsPerBlock, int numOfBlocksPerLine,
			BitLineContainer bitLineContainer, int bitLineOffset)
		{
			// A single line holding a single entry gets no coloring.
			if (bitLineContainer.Count == 1 && bitLineContainer[0].Count == 1)
			{
				return;
			}

			//sync word symbol start index
			int syncWordStartIdx = (int)Data.SafeGet<IDoubleParameter>("SresMidambleOffset").Value + bitLineOffset * numOfSymbolsPerLine;
			//sync word length
			int syncWordLength = (int)Data.SafeGet<IDoubleParameter>("SresMidambleLength").Value;

			//wrong sync word, draw nothing
			if (syncWordLength < 1 || syncWordStartIdx < 0)
			{
				return;
			}

			//sync word symbol end index
			int syncWordEndIdx = syncWordStartIdx + syncWordLength;

			int startLineNum = syncWordStartIdx / numOfSymbolsPerLine;
			if (startLineNum < 0)
			{
				return;
			}

			int endLineNum = syncWordEndIdx / numOfSymbolsPerLine;
			if (endLineNum < 0)
			{
				return;
			}
			//sync word spans lines count
			int spanLineCount = endLineNum - startLineNum + 1;

			//sync word start symbol index within its start line
			int syncWordStartIdxWithinStartLine = syncWordStartIdx % numOfSymbolsPerLine;
			//number of blocks before sync word in its start line
			int blockCountBeforeSyncWordStart = syncWordStartIdxWithinStartLine / numOfSymbolsPerBlock;
			//number of spaces before sync word in its start line
			int spaceCountBeforeSyncWordStart = blockCountBeforeSyncWordStart * NUM_OF_SPACES_PER_BLOCK;
			//get absolute symbol index within start line, it involves blank spaces
			syncWordStartIdxWithinStartLine = syncWordStartIdxWithinStartLine + spaceCountBeforeSyncWordStart;
			// Entry count of a full line including spacers: 60 + 5 = 65 for X, 30 + 5 = 35 for X2.
			int maxEndIdx = numOfSymbolsPerLine + (numOfBlocksPerLine - 1) * NUM_OF_SPACES_PER_BLOCK;

			//no span, sync word only spans one line
			if (spanLineCount == 1)
			{
				//number of blocks after sync word in its start line
				int blockCountAfterSyncWordEnd = (syncWordEndIdx - syncWordStartIdx) / numOfSymbolsPerBlock;
				//number of spaces after sync word in its start line
				int spaceCountAfterSyncWordEnd = blockCountAfterSyncWordEnd * NUM_OF_SPACES_PER_BLOCK;

				// Example: offset 61, length 26, 60 per line gives start column 1 with no spacer
				// before it and 26 / 10 = 2 spacers inside, so end 1 + 26 + 2 = 29, and entries 1
				// to 28 cover symbols 1 to 26.
				int absSyncWordEndIdxInStartLine = syncWordLength + spaceCountAfterSyncWordEnd + syncWordStartIdxWithinStartLine;
				BitLine bitLine = bitLineContainer[startLineNum];
				// Coloring is skipped when the line is too short to hold the computed span.
				if ((bitLine.Count < absSyncWordEndIdxInStartLine))
				{
					return;
				}

				for (int idx = syncWordStartIdxWithinStartLine; idx < absSyncWordEndIdxInStartLine; idx++)
				{
					bitLine[idx].Color = Colors.Aqua;
				}
				return;
			}

			if (spanLineCount > 1)
			{
				for (int lineNumber = startLineNum; lineNumber <= endLineNum; lineNumber++)
				{
					if (lineNumber == startLineNum)
					{
						BitLine startLine = bitLineContainer[lineNumber];
						// The start line is colored from the sync word's adjusted start through
						// the end of a full line.
						for (int idxInStartLine = maxEndIdx, symbolIdx = syncWordStartIdxWithinStartLine;
							symbolIdx < idxInStartLine; symbolIdx++)
						{
							startLine[symbolIdx].Color = Colors.Aqua;
						}
					}
					else if (lineNumber < endLineNum)
					{
						BitLine fullLine = bitLineContainer[lineNumber];
						// Lines strictly between the start and end lines are colored across a full
						// line's width.
						for (int symbolIdx = 0; symbolIdx < maxEndIdx; symbolIdx++)
						{
							fullLine[symbolIdx].Color = Colors.Aqua;
						}
					}
					else
					{
						int absEndSyncWordIdxInEndLine = syncWordEndIdx - lineNumber * numOfSymbolsPerLine;
						blockCountBeforeSyncWordStart = absEndSyncWordIdxInEndLine / numOfSymbolsPerBlock;
						absEndSyncWordIdxInEndLine = absEndSyncWordIdxInEndLine + blockCountBeforeSyncWordStart;
						BitLine endLine = bitLineContainer[lineNumber];

						for (int symbolIdx = 0; symbolIdx < absEndSyncWordIdxInEndLine; symbolIdx++)
						{
							endLine[symbolIdx].Color = Colors.Aqua;
						}
					}
				}
			}
		}

		#endregion

	}

}
