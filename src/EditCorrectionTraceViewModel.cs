/*
 * Draws one amplitude-correction curve on a graph and keeps its axes and annotations in step with
 * the correction tables. Parameter references are read from the incoming data dictionary before
 * InitializeDataDictionary replaces it with a new one holding three display flags; after that,
 * lookups by those keys hit the new dictionary. Dependency values rerun the handler build and the
 * axis-range math when a table, the interpolation mode, the frequency limits or the selected
 * correction changes. Refresh then, under the data lock, copies the built spectrum into trace 18
 * and the editable point positions into TouchableCirclePositions.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GPSA;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using System;
using System.Linq;
using Xsa.Presentation.Graph;
using Xsa.Presentation.Graphs.RenderCallbacks;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
  [View(typeof(EditCorrectionTraceView))]
  public class EditCorrectionTraceViewModel : GeneralTraceResultViewModel
  {
    private const int NumberOfXAxisDivisions = 10;
    private const int NumberOfYAxisDivisions = 10;
    protected const int NumberOfSweepPointsAmpCor = 1001;
    private const int AmpCorTraceIndex = 18;

    private IAmpcorHandler _ampcorHandler;

    protected IIntParameter _selectedCorr;

    protected IListParameterArray _ampcorXValues;
    protected IListParameterArray _ampcorYValues;
    protected IEnumParameterArray _frequencyInterpolation;
    protected IFrequencyParameterArray _minFreqUpper;
    protected IFrequencyParameterArray _maxFreqLower;

    private NumericConverter _freqAnnotationConverter;

    public TouchableCircleHandler AmpcorCircleHandler { get; set; }

    public DrawCircleInfo TouchableCirclePositions { get; set; }

    /// <summary>
    /// Runs Initialize only for an instance of exactly this type, so a subclass that never calls
    /// Initialize gets no values, traces or handler.
    /// </summary>
    public EditCorrectionTraceViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext) : base(viewData, info, parent, locator, serviceContext)
    {
      // Derived classes and mid class need to initialize in order
      if (this.GetType() == typeof(EditCorrectionTraceViewModel))
      {
        Initialize(info);
      }
    }

    /// <summary>
    /// The order matters. Data objects must be read before the handler uses the min/max arrays and
    /// before the dictionary is replaced. Values must exist before InitializeTraces sets
    /// ZeroDbCorrectLineState, and before the circle handler reads AmpcorSpan, AmpcorScalePerDiv
    /// and YAxisMax.
    /// </summary>
    protected void Initialize(ValuesInfo info)
    {
      _freqAnnotationConverter = new NumericConverter(Units.Hz);

      InitializeAmpCorDataObjects();
      InitializeAmpCorHandler();
      InitializeDataDictionary();

      MarkerAdapter = null;

      // The base is initialized with a fresh empty ValuesInfo, and every value this view needs is
      // added one by one below.
      ValuesInfo values = new ValuesInfo();
      base.Initialize(values);

      // AmpCor siuation
      base.AddValue(new LocalValue<double>("XAxisMin"));
      base.AddValue(new LocalValue<double>("XAxisMax"));
      base.AddValue(new LocalValue<double>("YAxisMin"));
      base.AddValue(new LocalValue<double>("YAxisMax"));
      // Computed on each read from the X-axis limits, e.g. 0.75 MHz to 3.25 MHz gives 2.5 MHz.
      base.AddValue(new TransformedValue<double>("AmpcorSpan") { GetFunction = () => XAxisMax.Value - XAxisMin.Value });
      // The Y axis always has ten divisions, so -50 to 50 dB gives 10 dB per division.
      base.AddValue(new TransformedValue<double>("AmpcorScalePerDiv") { GetFunction = () => (YAxisMax.Value - YAxisMin.Value) / NumberOfYAxisDivisions });

      base.AddValue(new LocalValue<string>("XStartAnnotation"));
      base.AddValue(new LocalValue<string>("XStopAnnotation"));
      base.AddValue(new LocalValue<string>("YRefAnnotation"));
      base.AddValue(new LocalValue<string>("YDivAnnotation"));

      // Each dependency watches parameters in the new base.Data and calls its change action when
      // they change.
      base.AddValue(new DependencyValue(base.Data, "AmpCorXValuesDependency", true, _ampcorXValues) { ChangedAction = ChangedActionByXValues });
      base.AddValue(new DependencyValue(base.Data, "AmpCorYValuesDependency", true, _ampcorYValues) { ChangedAction = ChangedActionByYValues });
      base.AddValue(new DependencyValue(base.Data, "AmpCorFreqInterPolationDependency", true, _frequencyInterpolation) { ChangedAction = ChangedActionByFreqInterpolation });
      base.AddValue(new DependencyValue(base.Data, "AmpCorSelectedIndexDependency", true, _selectedCorr) { ChangedAction = ChangedActionBySelectedIndex });
      // The frequency-limit dependency watches both limit arrays and reruns the X path, because
      // UpdateAmpcorTrace copies the limits into the handler.
      base.AddValue(new DependencyValue(base.Data, "AmpCorFreqMinMaxDependency", true, _minFreqUpper, _maxFreqLower) { ChangedAction = ChangedActionByFreqMinMax });

      base.AddValue(new LocalValue<double>("ZeroDbCorrectLineValue"));
      base.AddValue(new LocalValue<bool>("ZeroDbCorrectLineState"));
      base.AddValue(new LocalValue<bool>("ZeroDbCorrectLineFixed"));
      base.AddValue(new LocalValue<string>("ZeroDbCorrectLineText") {Value = SoftpanelResources.Methods.ZeroDbCorrec() } );

      InitializeTraces();

      // Reads the selected point and its X/Y lists from the same ViewData keys that
      // UpdateAmpcorLines reads. Span, scale and reference level are handed over as value objects,
      // not numbers.
      AmpcorCircleHandler = new TouchableCircleHandler(base.ViewData, "SelectedAmpcorIndex", "SelectedAmpcorXArray", "SelectedAmpcorYArray", null, null)
      {
        Span = AmpcorSpan,
        ScalePerDiv = AmpcorScalePerDiv,
        ReferenceLevel = YAxisMax,
        IsZeroDbCorrection = true,
        Enabled = true
      };
    }

    /// <summary>
    /// Keeps the graticule, trace-annotation and system-annotation flags from the current
    /// dictionary if present. A missing flag is created with default on, off and off respectively.
    /// The dictionary is then replaced by one holding only these three flags.
    /// </summary>
    private void InitializeDataDictionary()
    {
      IBooleanParameter graticuleState = base.Data["GraticuleState"] as IBooleanParameter;
      IBooleanParameter traceAnnotState = base.Data["TraceAnnotState"] as IBooleanParameter;
      IBooleanParameter systemAnnotState = base.Data["SystemAnnotations"] as IBooleanParameter;

      base.Data = new DataDictionary("EditCorrectTraceView");
      if (graticuleState == null)
      {
        graticuleState = new BooleanParameter();
        graticuleState.Key = "GraticuleState";
        graticuleState.DefaultValue = true;
        graticuleState.Value = graticuleState.DefaultValue;
      }
      base.Data.Add(graticuleState.Key, graticuleState);

      if (traceAnnotState == null)
      {
        traceAnnotState = new BooleanParameter();
        traceAnnotState.Key = "TraceAnnotState";
        traceAnnotState.DefaultValue = false;
        traceAnnotState.Value = traceAnnotState.DefaultValue;
      }
      base.Data.Add(traceAnnotState.Key, traceAnnotState);

      if (systemAnnotState == null)
      {
        systemAnnotState = new BooleanParameter();
        systemAnnotState.Key = "SystemAnnotations";
        systemAnnotState.DefaultValue = false;
        systemAnnotState.Value = systemAnnotState.DefaultValue;
      }
      base.Data.Add(systemAnnotState.Key, systemAnnotState);
    }

    /// <summary>
    /// Builds a handler holding AmpcorDefaultNumber corrections of 1001 points each, all switched
    /// on. Each correction takes its log/linear mode and frequency limits from the parameter
    /// arrays, so InitializeAmpCorDataObjects must have run first.
    /// </summary>
    protected virtual void InitializeAmpCorHandler()
    {
      _ampcorHandler = new AmpcorHandler(AmpcorPhysicsUtil.AmpcorDefaultNumber);
      _ampcorHandler.SetNumPointsAll(NumberOfSweepPointsAmpCor);
      _ampcorHandler.ApplyCorrections = true;
      for (int i = 0; i < AmpcorPhysicsUtil.AmpcorDefaultNumber; i++)
      {
        _ampcorHandler[i].On = true;
        _ampcorHandler[i].LogFreq = IsAmpCorLogFreq(i);
        _ampcorHandler[i].MinFreqUpper = _minFreqUpper[i].Value;
        _ampcorHandler[i].MaxFreqLower = _maxFreqLower[i].Value;
      }
    }

    protected virtual void InitializeAmpCorDataObjects()
    {
      _selectedCorr = base.Data.SafeGet<IIntParameter>("AmpcorSelected");
      _ampcorXValues = base.Data.SafeGet<IListParameterArray>("AmpcorX");
      _ampcorYValues = base.Data.SafeGet<IListParameterArray>("AmpcorY");
      _frequencyInterpolation = base.Data.SafeGet<IEnumParameterArray>("AmpcorFrequencyInterpolation");
      _minFreqUpper = base.Data.SafeGet<IFrequencyParameterArray>("AmpcorMinFreqUp");
      _maxFreqLower = base.Data.SafeGet<IFrequencyParameterArray>("AmpcorMaxFreqLow");
    }

    /// <summary>
    /// Creates traces 0 to 18 so that index 18 exists; only that trace is made visible here.
    /// </summary>
    private void InitializeTraces()
    {
      for (int i = 0; i < 19; i++)
      {
        Traces.Add(new DisplayTrace(i));
      }

      Traces[AmpCorTraceIndex].IsVisible = true;
      ZeroDbCorrectLineState.Value = true;
    }

    private void ChangedActionByXValues()
    {
      UpdateAmpcorTraceByXValues();
      UpdateXAxisValues();
    }

    private void ChangedActionByYValues()
    {
      UpdateAmpcorTraceByYValues();
      UpdateYAxisValues();
    }

    private void ChangedActionByFreqInterpolation()
    {
      UpdateAmpCorTraceByFreqInterpolation();
    }

    /// <summary>
    /// A new selection changes every input at once, so the X, Y and interpolation paths all rerun,
    /// and the handler is rebuilt three times.
    /// </summary>
    private void ChangedActionBySelectedIndex()
    {
      UpdateAmpcorTraceByXValues();
      UpdateXAxisValues();
      UpdateAmpcorTraceByYValues();
      UpdateYAxisValues();
      UpdateAmpCorTraceByFreqInterpolation();
    }

    private void ChangedActionByFreqMinMax()
    {
      UpdateAmpcorTraceByXValues();
      UpdateXAxisValues();
    }

    /// <summary>
    /// Runs with DataObject.SyncRoot held, so the handler and parameter arrays are read as one
    /// consistent snapshot.
    /// </summary>
    protected override void Refresh()
    {
      lock (DataObject.SyncRoot)
      {
        base.Refresh();
        UpdateAmpcorLines();
        UpdateXYAnnotations();

        NotifyOfPropertyChange(() => Traces);
      }
    }

    /// <summary>
    /// The selected index is 1-based and the handler is 0-based, so selection 1 uses handler entry
    /// 0.
    /// </summary>
    protected virtual void UpdateAmpcorLines()
    {
      Ampcor ampcor = _ampcorHandler[_selectedCorr.Value - 1];
      // The offset is 0, so the zero-dB line sits at 0 dB and the added offsets below leave Y
      // unchanged.
      double value = 0;
      // Update Y-Axis Zero dB Correct drawing
      ZeroDbCorrectLineValue.Value = value;
      // True when the table has fewer than two points.
      ZeroDbCorrectLineFixed.Value = IsFixedLineNecessary(); 

      // Update AmpCor Points
      if (ampcor.Spectrum != null && ampcor.Spectrum.Y != null)
      {
        // Skipped when the handler has not yet built a spectrum, which leaves the trace as it was.
        double[] yValue = ampcor.Spectrum.Y;
        double[] correctedYValue = new double[yValue.Length];
        for (int i = 0; i < correctedYValue.Length; i++)
        {
          correctedYValue[i] = yValue[i] + value;
        }
        Traces[AmpCorTraceIndex].Update(ampcor.Spectrum.X, correctedYValue, correctedYValue.Length, correctedYValue.Length, 0);
        Traces[AmpCorTraceIndex].IsVisible = true;
      }

      // Update AmpcorPoints
      int selectedAmpcorIndex = (int)base.ViewData["SelectedAmpcorIndex"].Value;
      IListParameter selectedAmpcorXArray = (IListParameter)base.ViewData["SelectedAmpcorXArray"].Value;
      IListParameter selectedAmpcorYArray = (IListParameter)base.ViewData["SelectedAmpcorYArray"].Value;
      if (selectedAmpcorXArray != null && selectedAmpcorYArray != null)
      {
        double[] touchableCirclePositionsX = (double[])selectedAmpcorXArray.Value.ToArray();
        double[] touchableCirclePositionsY = (double[])selectedAmpcorYArray.Value.ToArray();
        // With no points, TouchableCirclePositions keeps its previous value and no change is
        // raised.
        if (touchableCirclePositionsX.Length != 0)
        {
          for (int i = 0; i < touchableCirclePositionsY.Length; i++)
          {
            touchableCirclePositionsY[i] += value;
          }

          // Update AmpcorPoints Draw
          TouchableCirclePositions = new DrawCircleInfo(
            touchableCirclePositionsX, touchableCirclePositionsY,
            selectedAmpcorIndex, 0, 0, false);

          NotifyOfPropertyChange(() => TouchableCirclePositions);
        }
      }
    }

    /// <summary>
    /// Y annotations use the same ten-division rule as AmpcorScalePerDiv. For example, with the
    /// axis at -50 to 50 dB they read as the reference-level label with "50.000 dB" and the scale
    /// label with "10.000 dB".
    /// </summary>
    private void UpdateXYAnnotations()
    {
      XStartAnnotation.Value = GetXAxisAnnotation(GetXAxisMin());
      XStopAnnotation.Value = GetXAxisAnnotation(GetXAxisMax());

      YRefAnnotation.Value = GetYAxisAnnotation(SoftpanelResources.RefLevel, GetYAxisMax());
      YDivAnnotation.Value = GetYAxisAnnotation(SoftpanelResources.ScalePerDiv, (GetYAxisMax() - GetYAxisMin()) / NumberOfYAxisDivisions);
    }

    private string GetXAxisAnnotation(double value)
    {
      // Formats a frequency in Hz through the converter built in Initialize.
      return _freqAnnotationConverter.ConvertToString(value, ValueConverterCulture.Presentation);
    }

    private string GetYAxisAnnotation(string prefix, double value)
    {
      // Formats with three decimals in the current culture and appends " dB".
      return prefix + " " + value.ToString("F3") + " dB";
    }

    /// <summary>
    /// These overrides give the base class the table-derived ranges instead of its own.
    /// </summary>
    protected override double GetXAxisMax()
    {
      return XAxisMax.Value;
    }

    protected override double GetXAxisMin()
    {
      return XAxisMin.Value;
    }

    protected override double GetYAxisMax()
    {
      return YAxisMax.Value;
    }

    protected override double GetYAxisMin()
    {
      return YAxisMin.Value;
    }

    /// <summary>
    /// Range requests arriving here leave the axes unchanged; only UpdateXAxisValues and
    /// UpdateYAxisValues move them.
    /// </summary>
    protected override void UpdateXRangeOverride(double xStart, double xStop)
    {
      // Do nothing
    }

    protected override void UpdateYRangeOverride(double yStart, double yStop)
    {
      // Do nothing
    }

    /// <summary>
    /// Sets the handler's center and span from the first and last X values, with a 12.5% margin on
    /// each side. For example, 1 MHz to 3 MHz gives center 2 MHz and span 2 MHz + 2 × 0.25 MHz =
    /// 2.5 MHz. A single point gets a 2 MHz span around it. Empty or descending tables leave center
    /// and span untouched, but the trace is still rebuilt.
    /// </summary>
    protected virtual void UpdateAmpcorTraceByXValues()
    {
      double[] xValue = (double[])_ampcorXValues[_selectedCorr.Value - 1].Value.ToArray();

      if (xValue.Length > 1)
      {
        double xStart = xValue[0];
        double xStop = xValue[xValue.Length - 1];
        if (xStop - xStart >= 0)
        {
          double span = Math.Abs(xStop - xStart) * 0.125;
          _ampcorHandler[_selectedCorr.Value - 1].CenterFreq = (xStart + xStop) / 2;
          _ampcorHandler[_selectedCorr.Value - 1].Span = xStop - xStart + span * 2;
        }
      }
      else if (xValue.Length == 1)
      {
        double span = 1000000;
        _ampcorHandler[_selectedCorr.Value - 1].CenterFreq = xValue[0];
        _ampcorHandler[_selectedCorr.Value - 1].Span = span * 2;
      }

      UpdateAmpcorTrace(_selectedCorr.Value - 1);
    }

    private void UpdateAmpcorTraceByYValues()
    {
      UpdateAmpcorTrace(_selectedCorr.Value - 1);
    }

    protected virtual void UpdateAmpCorTraceByFreqInterpolation()
    {
      _ampcorHandler[_selectedCorr.Value - 1].LogFreq = IsAmpCorLogFreq(_selectedCorr.Value - 1);
      UpdateAmpcorTrace(_selectedCorr.Value - 1);
    }

    /// <summary>
    /// The limits are copied first. If the X and Y lists differ in length, the method returns
    /// before XY is set, so the previous curve stays in the handler with the new limits.
    /// </summary>
    protected virtual void UpdateAmpcorTrace(int index)
    {
      _ampcorHandler[index].MinFreqUpper = _minFreqUpper[index].Value;
      _ampcorHandler[index].MaxFreqLower = _maxFreqLower[index].Value;

      double[] xValue = (double[])_ampcorXValues[index].Value.ToArray();
      double[] yValue = (double[])_ampcorYValues[index].Value.ToArray();
      if (xValue.Length != yValue.Length)
      {
        return;
      }

      XYList xys = new XYList(0.0);
      for (int i = 0; i < xValue.Length; i++)
      {
        xys.Add(new XYPair(xValue[i], yValue[i]));
      }

      _ampcorHandler[index].XY = xys;
      _ampcorHandler[index].BuildFromXY();
    }

    /// <summary>
    /// Uses the same 12.5% margin as UpdateAmpcorTraceByXValues, so 1 MHz to 3 MHz gives an axis of
    /// 0.75 MHz to 3.25 MHz, matching the 2.5 MHz handler span. A single point gives a zero-width
    /// axis, whereas the handler gets 2 MHz. An empty table gives 0 to 0, and a descending table
    /// leaves the axis unchanged.
    /// </summary>
    private void UpdateXAxisValues()
    {
      double[] xValue = (double[])_ampcorXValues[_selectedCorr.Value - 1].Value.ToArray();
      if (xValue.Length > 1)
      {
        double xStart = xValue[0];
        double xStop = xValue[xValue.Length - 1];
        if (xStop - xStart >= 0)
        {
          double span = Math.Abs(xStop - xStart) * 0.125;

          XAxisMin.Value = xStart - span;
          XAxisMax.Value = xStop + span;
        }
      }
      else if (xValue.Length == 1)
      {
        double span = 0d;
        XAxisMin.Value = xValue[0] - span;
        XAxisMax.Value = xValue[0] + span;
      }
      else
      {
        XAxisMin.Value = 0d;
        XAxisMax.Value = 0d;
      }
    }

    /// <summary>
    /// Picks a symmetric axis of ±5 × span, where span ends up equal to the scale per division.
    /// Above 25 dB the span grows by 5 up to 30, then by 10: a peak of 37 stops at 10 (±50), and a
    /// peak of 180 stops at 40 (±200). Below 25 dB the span shrinks by alternately dividing by 5
    /// and by 2: a peak of 3 gives span 1 (±5), and a peak of 0.3 gives 0.1 (±0.5). An empty table
    /// or an all-zero table gives ±50.
    /// </summary>
    protected virtual void UpdateYAxisValues()
    {
      double[] yValue = (double[])_ampcorYValues[_selectedCorr.Value - 1].Value.ToArray();

      if (yValue.Length > 0)
      {
        // Infinite values are skipped, as in the correction group's view.
        double maxAbsValue = double.IsInfinity(yValue[0]) ? 0.0 : Math.Abs(yValue[0]);
        for (int i = 1; i < yValue.Length; i++)
        {
          double tempAbsValue = double.IsInfinity(yValue[i]) ? 0.0 : Math.Abs(yValue[i]);
          if (maxAbsValue < tempAbsValue)
          {
            maxAbsValue = tempAbsValue;
          }
        }

        if (maxAbsValue == 0)
        {
          YAxisMin.Value = -50;
          YAxisMax.Value = 50;
          return;
        }

        double span = 5d;
        if (maxAbsValue >= span * 5)
        {
          while (maxAbsValue >= span * 5)
          {
            if (span < 30)
            {
              span += 5;
            }
            else
            {
              span += 10;
            }
          }
        }
        else
        {
          bool isEven = false;
          double tempSpan = span;
          do
          {
            span = tempSpan;
            if (isEven)
            {
              tempSpan /= 2;
            }
            else
            {
              tempSpan /= 5;
            }
            isEven = !isEven;
          }
          while (maxAbsValue < tempSpan * 5);
        }

        YAxisMin.Value = -span * 5;
        YAxisMax.Value = span * 5;
      }
      else
      {
        YAxisMin.Value = -50;
        YAxisMax.Value = 50;
      }
    }

    /// <summary>
    /// Fewer than two points cannot form a sloped curve, and UpdateAmpcorLines stores this result
    /// in ZeroDbCorrectLineFixed.
    /// </summary>
    protected bool IsFixedLineNecessary()
    {
      double[] xValue = (double[])_ampcorXValues[_selectedCorr.Value - 1].Value.ToArray();
      if (xValue.Length < 2)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// True only when the interpolation enum is Logarithmic; any other value means linear.
    /// </summary>
    private bool IsAmpCorLogFreq(int selectedCorrIndex)
    {
      if ((EnumLogLin)_frequencyInterpolation[selectedCorrIndex].Value == EnumLogLin.Logarithmic)
      {
        return true;
      }

      return false;
    }

    #region BNC
    /// <summary>
    /// Each property looks up its value by name in Values, so it is valid only after Initialize has
    /// added it.
    /// </summary>
    public LocalValue<double> XAxisMin { get { return (LocalValue<double>)Values[nameof(XAxisMin)]; } }
    public LocalValue<double> XAxisMax { get { return (LocalValue<double>)Values[nameof(XAxisMax)]; } }
    public LocalValue<double> YAxisMin { get { return (LocalValue<double>)Values[nameof(YAxisMin)]; } }
    public LocalValue<double> YAxisMax { get { return (LocalValue<double>)Values[nameof(YAxisMax)]; } }
    public TransformedValue<double> AmpcorSpan { get { return (TransformedValue<double>)Values[nameof(AmpcorSpan)]; } }
    public TransformedValue<double> AmpcorScalePerDiv { get { return (TransformedValue<double>)Values[nameof(AmpcorScalePerDiv)]; } }
    public LocalValue<string> XStartAnnotation { get { return (LocalValue<string>)Values[nameof(XStartAnnotation)]; } }
    public LocalValue<string> XStopAnnotation { get { return (LocalValue<string>)Values[nameof(XStopAnnotation)]; } }
    public LocalValue<string> YRefAnnotation { get { return (LocalValue<string>)Values[nameof(YRefAnnotation)]; } }
    public LocalValue<string> YDivAnnotation { get { return (LocalValue<string>)Values[nameof(YDivAnnotation)]; } }
    public DependencyValue AmpCorXValuesDependency { get { return (DependencyValue)Values[nameof(AmpCorXValuesDependency)]; } }
    public DependencyValue AmpCorYValuesDependency { get { return (DependencyValue)Values[nameof(AmpCorYValuesDependency)]; } }
    public DependencyValue AmpCorFreqInterPolationDependency { get { return (DependencyValue)Values[nameof(AmpCorFreqInterPolationDependency)]; } }
    public DependencyValue AmpCorSelectedIndexDependency { get { return (DependencyValue)Values[nameof(AmpCorSelectedIndexDependency)]; } }
    public DependencyValue AmpCorFreqMinMaxDependency { get { return (DependencyValue)Values[nameof(AmpCorFreqMinMaxDependency)]; } }
    public LocalValue<double> ZeroDbCorrectLineValue { get { return (LocalValue<double>)Values[nameof(ZeroDbCorrectLineValue)]; } } 
    public LocalValue<bool> ZeroDbCorrectLineState { get { return (LocalValue<bool>)Values[nameof(ZeroDbCorrectLineState)]; } }
    public LocalValue<bool> ZeroDbCorrectLineFixed { get { return (LocalValue<bool>)Values[nameof(ZeroDbCorrectLineFixed)]; } }
    public LocalValue<string> ZeroDbCorrectLineText { get { return (LocalValue<string>)Values[nameof(ZeroDbCorrectLineText)]; } }
    #endregion

  }
}
