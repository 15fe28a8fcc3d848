/*
 * Shows demodulated bits as rows of text and adapts markers for a polar graph. On each Refresh the
 * view model reads element 6 of the ResultTraceArray result and lays the values out as lines of
 * sixty symbols, split into six blocks of ten with a spacer entry between blocks. It then colors
 * the span given by MidambleOffset and MidambleLength in aqua. The highlighting math depends on
 * that exact layout, in which a full line holds 65 entries. The marker adapter labels X in bits
 * and takes graph coordinates and readouts from the measurement's marker data handler.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Pfer
{
  using System.Windows.Media;
  using Keysight.XFramework.Common;
  using Keysight.XFramework.Controls;
  using Keysight.XFramework.Presentation;
  using Keysight.SA.Presentation.Common;
  using MVVM = Keysight.SA.Presentation.Common.MVVM;
  using Keysight.SA.Data;
  using MeasCore;
  using System.Collections.Generic;
  using Keysight.Ccl.Api.UI;
  using Agilent.SA.Measurements.DemodMeasUtil;
  using Agilent.SA.Utils;
  using Agilent.SA.Application.ResourceCatalog;
  using Xsa.Presentation.Controls;
  using System;
  using System.Linq.Expressions;


  /// <summary>
  /// Interaction logic for PferDemodBitsView.xaml
  /// </summary>
  public partial class PferDemodBitsView : View
  {
    public PferDemodBitsView()
    {
      this.InitializeComponent();
    }
  }

  [View(typeof(PferDemodBitsView))]
  internal class PferDemodBitsViewModel : ResultViewModelEx
  {
    private SAListValue<double> _demodBitsData;
    /// <summary>
    /// Reused buffer that CopyToArray fills from the list on each Refresh.
    /// </summary>
    private double[] _demodBitsDouble;

    /// <summary>
    /// A line is six blocks of ten, so a full line has 60 symbols plus five spacer entries.
    /// </summary>
    private const int NUM_OF_SYMBOLS_PER_LINE = 60;
    private const int NUM_OF_BLOCKS_PER_LINE = 6;
    private const int NUM_OF_SYMBOLS_PER_BLOCK = 10;
    private const int NUM_OF_SPACES_PER_BLOCK = 1;
    private const string BlockSpaceString = "    ";

    /// <summary>
    /// Rebuilt on every Refresh; each BitLine holds symbol entries and spacer entries in display
    /// order.
    /// </summary>
    public BitLineContainer Bits { get; set; }

    public PferDemodBitsViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
      : base(viewData, parent, viewLocator, serviceContext)
    {
      this.ResultName = "DemodBits";
      // Initialize runs here only when the object is exactly this type; for a subclass this
      // constructor skips it.
      if (this.GetType() == typeof(PferDemodBitsViewModel))
      {
        this.Initialize();
      }
    }

    protected void Initialize()
    {
      base.Initialize();
      _demodBitsData = this.Data.SafeGet<SAListParameterArray<double>>("ResultTraceArray")[6].Value;
      this.Bits = new BitLineContainer();

      this.WindowTitle.LabelFunc =
            () => this.GetWindowTitle(SoftpanelResources.Methods.DemodBits);

      this.Name.GetFunction = SoftpanelResources.Methods.DemodBits;
    }

    protected override void Refresh()
    {
      base.Refresh();

      // Cleared before any early return, so empty or missing data leaves Bits with no lines.
      this.Bits.Clear();
      
      _demodBitsData = this.Data.SafeGet<SAListParameterArray<double>>("ResultTraceArray")[6].Value;
      if (_demodBitsData == null || _demodBitsData.Length == 0)
      {
        return;
      }

      WcdmaCommonUtil.CopyToArray(_demodBitsData, ref _demodBitsDouble);
      int dataLength = _demodBitsDouble.Length;

      // A result of exactly one value equal to -999 is not turned into bits; any other data,
      // including a single different value, is.
      if (dataLength != 1 || !CompareUtil.CompareEqualsEps(_demodBitsDouble[0], -999d))
      {
        ProvideBits(dataLength);
      }

      this.NotifyOfPropertyChange(() => this.Bits);
    }

    private void ProvideBits(int dataLength)
    {
      // Example: 130 values give 2 full lines plus 10 left over, so 3 lines labelled 0, 60 and
      // 120.
      int bitLineCount = dataLength / NUM_OF_SYMBOLS_PER_LINE;
      int uncompleteBits = dataLength % NUM_OF_SYMBOLS_PER_LINE;
      if (uncompleteBits > 0)
      {
        bitLineCount++;
      }

      for (int i = 0, bitLineIndex = 0; bitLineIndex < bitLineCount && i < dataLength; bitLineIndex++)
      {
        // The label is the index of the line's first symbol in the data.
        string Start = (bitLineIndex * NUM_OF_SYMBOLS_PER_LINE).ToString();
        BitLine bl = new BitLine(Start);

        for (int blockIndex = 0;
             blockIndex < NUM_OF_BLOCKS_PER_LINE && i < dataLength;
             blockIndex++)
        {
          // i is shared by all three loops and advances only here, so it walks the data once
          // across all lines and blocks.
          for (int elementNum = 0; elementNum < NUM_OF_SYMBOLS_PER_BLOCK && i < dataLength; ++i, ++elementNum)
          {
            // Each value is truncated to an int before display.
            int data = (int)_demodBitsDouble[i];

            BitData bd = new BitData(data.ToString(), Colors.White);
            bl.Add(bd);
          }

          // A spacer follows each of the first five blocks, but only while at least two values
          // remain unread.
          if (blockIndex < NUM_OF_BLOCKS_PER_LINE - 1 && i < dataLength - 1)
          {
            BitData bd2 = new BitData(BlockSpaceString, Colors.White);
            bl.Add(bd2);
          }
        }
        Bits.Add(bl);
      }

      // highlight midambles
      SetColorForSyncWord();
    }

    /// <summary>
    /// Converts bit offsets into entry indices by adding one for each spacer before the bit,
    /// because spacers occupy entries in a BitLine.
    /// </summary>
    private void SetColorForSyncWord()
    {
      if (Bits.Count == 1 && Bits[0].Count == 1)
      {
        return;
      }

      int midambleOffset = this.Data.SafeGet<IIntParameter>("MidambleOffset").Value;
      int midambleLength = this.Data.SafeGet<IIntParameter>("MidambleLength").Value;
      if (midambleLength < 1 || midambleOffset < 0)
      {
        return;
      }

      int trainingBitsEndOffset = midambleOffset + midambleLength - 1;
      int trainingBitsStartLineIndex = midambleOffset / NUM_OF_SYMBOLS_PER_LINE;
      if (trainingBitsStartLineIndex < 0)
      {
        return;
      }

      int trainingBitsEndLineIndex = trainingBitsEndOffset / NUM_OF_SYMBOLS_PER_LINE;
      if (trainingBitsEndLineIndex < 0)
      {
        return;
      }

      int lineRange = trainingBitsEndLineIndex - trainingBitsStartLineIndex + 1;
      // Entry index of the first highlighted bit: its position in the line plus one spacer per
      // completed block, e.g. offset 25 gives 25 + 2 = 27.
      int blockIndex = midambleOffset % NUM_OF_SYMBOLS_PER_LINE;
      int tmpNum = blockIndex / NUM_OF_SYMBOLS_PER_BLOCK;
      blockIndex += tmpNum;
      // 65 is the entry count of a full line: 60 symbols and 5 spacers.
      int lineUpdateLimit = 65;
      if (lineRange == 1)
      {
        // Example: offset 20 and length 16 end at bit 35; blockIndex is 22 and one spacer is
        // counted, so entries 22 through 38 turn aqua. If the line has fewer entries than the
        // computed end, nothing is highlighted.
        int tmpBlockCount = (trainingBitsEndOffset - midambleOffset) / NUM_OF_SYMBOLS_PER_BLOCK;
        int totalHighlightRange = midambleLength + tmpBlockCount + blockIndex;
        BitLine bl = Bits[trainingBitsStartLineIndex];
        if (bl.Count < totalHighlightRange)
        {
          return;
        }
        for (int i = blockIndex; i < totalHighlightRange; i++)
        {
          bl[i].Color = Colors.Aqua;
        }
      }
      else if (lineRange > 1)
      {
        for (int lineIndex = trainingBitsStartLineIndex;
             lineIndex <= trainingBitsEndLineIndex;
             lineIndex++)
        {
          // first line
          if (lineIndex == trainingBitsStartLineIndex)
          {
            BitLine bl = Bits[lineIndex];
            // The first line is colored from the start entry to the end of a full line.
            for (int i = blockIndex; i < lineUpdateLimit; i++)
            {
              bl[i].Color = Colors.Aqua;
            }
          }
          // the lines in the middle or full
          else if (lineIndex < trainingBitsEndLineIndex)
          {
            BitLine bl = Bits[lineIndex];
            // Lines between the first and last are colored across all 65 entries.
            for (int i = 0; i < lineUpdateLimit; i++)
            {
              bl[i].Color = Colors.Aqua;
            }
          }
          // last line
          else
          {
            // Position of the last highlighted bit within its line, shifted by the spacers before
            // it; this value bounds the loop for the last line.
            int nonfullLeftOver = trainingBitsEndOffset - lineIndex * NUM_OF_SYMBOLS_PER_LINE;
            tmpNum = nonfullLeftOver / NUM_OF_SYMBOLS_PER_BLOCK;
            nonfullLeftOver += tmpNum;
            BitLine bl = Bits[lineIndex];
            for (int i = 0; i < nonfullLeftOver; i++)
            {
              bl[i].Color = Colors.Aqua;
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Marker adapter for the polar graph: X is a bit position read through the MarkerXValue key,
  /// while graph coordinates and the Y and Z readouts come from the marker data handler.
  /// </summary>
  internal class PferPolarMarkerAdapter : PolarMarkerAdapter
  {
    // handler for polar graph marker
    readonly PferMarkerDataHandler _handler;
    public PferPolarMarkerAdapter(IViewDataEx viewData) : base(viewData)
    {
      XLabel = SoftpanelResources.MarkerBit;
      DeltaXLabel = SoftpanelResources.MarkerDeltaBit;

      //handler for graph maker use
      _handler = (viewData.Measurement as PferMeas).MarkerDataHandler;
      Keys.XPoint = "MarkerXValue";
      Keys.X = "MarkerXValue";
      // Y, Z, GraphX and GraphY get no dictionary keys; graph coordinates and the Y and Z readouts
      // come from the overrides below.
      Keys.Y = string.Empty;
      Keys.Z = string.Empty;
      Keys.XSetter = "MarkerXValue";
      Keys.GraphX = string.Empty;
      Keys.GraphY = string.Empty;
      Keys.ZeroDelta = "ZeroDeltaAction";
      Keys.SettingsDiagram = "SettingsDiagram";
      // Trace number 5 maps to 0; every other trace number maps to -1.
      TraceNumberConverter = n => n == 5 ? 0 : -1;
    }

    private string GetReadoutString(double value)
    {
      {
        // NaN shows as three dashes; any other value is shown with four decimals.
        return double.IsNaN(value) ? "---" : value.ToString("F4");
      }
    }

    // override graph marker handler function to get detail data
    public override double GetGraphX(int index)
    {
      // The real part of the complex value at the marker index is the graph X coordinate;
      // GetGraphY uses the imaginary part.
      return _handler.GetMarkerComplexReal(index);
    }

    public override double GetGraphY(int index)
    {
      return _handler.GetMarkerComplexImag(index);
    }

    protected override string GetXFormattedValue(int index)
    {
      var param = Dictionary.SafeGet<IDoubleParameterArray>(Keys.X)[index];
      // Two decimals followed by the parameter's own suffix.
      return $"{param.Value:f2} {param.FormattedValueSuffix}";
    }

    public override void SetMarkerYProperties(ResultValueEx paramValue)
    {
      base.SetMarkerYProperties(paramValue);

      // The Y readout shows the real part and the Z readout the imaginary part, each at the
      // selected marker number minus one.
      paramValue.GetFunction = () => GetReadoutString(GetGraphX(GetSelectedNumber() - 1));
    }

    public override void SetMarkerZProperties(ResultValueEx paramValue)
    {
      base.SetMarkerZProperties(paramValue);

      paramValue.GetFunction = () => GetReadoutString(GetGraphY(GetSelectedNumber() - 1));
    }

    // overwrite to change the unit to bit
    public override void SetInputMarkerXProperties(NumericParamValue paramValue, Agilent.SA.InstInterfaces.IDataDictionary model)
    {
      base.SetInputMarkerXProperties(paramValue, model);

      // Replaces the base units so the entered X value is shown in bits with two decimals.
      paramValue.Units = new Units("bits");
      paramValue.Converter = new SingleUnitConverter("bits", "{0:F2}");
    }
  }
}
