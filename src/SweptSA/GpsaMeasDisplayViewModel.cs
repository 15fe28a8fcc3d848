/*
 * Builds the settings-panel view model for the measurement display. On construction it pulls the
 * panel's values from the view data and adds a color-adjust dialog and action for the spectrogram;
 * it adds a second pair for the powergram only when the data has a "PowergramHue" parameter. A
 * dependency on the Span parameter re-raises change notification for the frequency-line and
 * time-line visibility properties, and both properties read Span back from Values. The Toggle
 * methods walk Values and show or hide entries by parameter key or value name, so callers choose
 * which display's controls appear.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Linq;
using System.Windows;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SweptSA
{
  [View(typeof(GpsaMeasDisplayView))]
  public class GpsaMeasDisplayViewModel : SettingsPanelViewModelEx
  {
    /// <summary>
    /// Spectrogram color-adjust dialog, created in every Initialize call.
    /// </summary>
    private ColorAdjustDialogViewModel _dialogViewModel;
    /// <summary>
    /// Stays null when Data has no "PowergramHue", so ColorAdjustDialogPgram can return null.
    /// </summary>
    private ColorAdjustDialogViewModel _dialogPgramViewModel;
    public GpsaMeasDisplayViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
    {
      // The exact-type check runs Initialize only for this class itself, leaving a derived type to
      // call Initialize from its own constructor.
      if (GetType() == typeof(GpsaMeasDisplayViewModel))
        Initialize();
    }

    /// <summary>
    /// Values must be filled from ViewData first, because FreqLineVisibility and TimeLineVisibility
    /// look up "Span" in Values.
    /// </summary>
    protected void Initialize()
    {
      base.Initialize();
      ValueUtils.AddValuesByName(this, ViewData);
      Name.GetFunction = () => SoftpanelResources.MeasDisplay;

      _dialogViewModel = new ColorAdjustDialogViewModel(ViewData, this, ViewLocator.CreateChild("ColorAdjustDialog", 0), ServiceContext);
      // The five names bind the shared color-adjust page to the spectrogram's hue, reference and
      // bottom hue positions, auto-adjust action and color-bar update parameters.
      _dialogViewModel.ColorAdjustPageViewModel.SetParameters("SpectrogramHue", "SpectrogramRefHuePosition", "SpectrogramBottomHuePosition", "SpectrogramAutoAdjustHuePosition", "SpectrogramColorBarUpdate");
      base.AddChild(_dialogViewModel, true, false);
      // ToggleSpectrogramVisibility finds this action by the name "ColorAdjustAction".
      Values.Add(new ActionValue("ColorAdjustAction") {LabelFunc = SoftpanelResources.Methods.ColorAdjust, Action = () => NavigationService.OpenDialog(_dialogViewModel)});

      // Without a PowergramHue parameter, ColorAdjustActionPgram is never added, and
      // TogglePowergramVisibility then has no action to change.
      if (Data.Contains("PowergramHue"))
      {
        _dialogPgramViewModel = new ColorAdjustDialogViewModel(ViewData, this, ViewLocator.CreateChild("ColorAdjustDialogPgram", 0), ServiceContext);
        _dialogPgramViewModel.ColorAdjustPageViewModel.SetParameters("PowergramHue", "PowergramRefHuePosition", "PowergramBottomHuePosition", "PowergramAutoAdjustHuePosition", "PowergramColorBarUpdate");
        base.AddChild(_dialogPgramViewModel, true, false);
        Values.Add(new ActionValue("ColorAdjustActionPgram") {LabelFunc = SoftpanelResources.Methods.ColorAdjust, Action = () => NavigationService.OpenDialog(_dialogPgramViewModel)});
      }

      // Each Span change re-announces both line-visibility properties, so bound views switch
      // between frequency and time lines when span moves to or from zero.
      Values.Add(new DependencyValue(Data, "SpanChangedDependency", Data["Span"]) {
        ChangedAction = () =>
        {
          NotifyOfPropertyChange(() => FreqLineVisibility);
          NotifyOfPropertyChange(() => TimeLineVisibility);
        }
      });
    }

    /// <summary>
    /// Gives every matching entry the same visibility: the four shared update and coupling
    /// controls, the two marker values named by the arguments, and the spectrogram color-adjust
    /// action. Other values are left as they are. The default names match the markers
    /// SweptDisplayViewData creates for trace slot 0.
    /// </summary>
    public void ToggleSpectrogramVisibility(bool isVisible, string traceMarker = "TraceMarker",
      string traceMarkerTimeUi = "TraceMarkerTimeUI")
    {
      foreach (var item in Values)
      {
        var paramValue = item as ParamValue;
        var actionValue = item as ActionValue;
        if (paramValue != null)
        {
          // Shared controls are matched by parameter key, but markers are matched by value name,
          // because SweptDisplayViewData builds every marker from the same parameter arrays and
          // tells them apart only by name.
          if (paramValue.Parameter.Key == "CoupleTraceMarker")
            paramValue.IsVisible = isVisible;
          else if (paramValue.Parameter.Key == "UpdateFrequency")
            paramValue.IsVisible = isVisible;
          else if (paramValue.Parameter.Key == "UpdateFrequencyAuto")
            paramValue.IsVisible = isVisible;
          else if (paramValue.Parameter.Key == "LimitSpectrogramUpdate")
            paramValue.IsVisible = isVisible;
          else if (paramValue.Name == traceMarker)
            paramValue.IsVisible = isVisible;
          else if (paramValue.Name == traceMarkerTimeUi)
            paramValue.IsVisible = isVisible;
        }
        else if (actionValue != null)
        {
          if (actionValue.Name == "ColorAdjustAction")
            actionValue.IsVisible = isVisible;
        }
      }
    }

    /// <summary>
    /// Applies the spectrogram toggle to the real-time marker pair, which SweptDisplayViewData
    /// names for trace slot 2.
    /// </summary>
    public void ToggleRtSpectrogramVisibility(bool isVisible)
    {
      ToggleSpectrogramVisibility(isVisible, "TraceMarkerRt", "TraceMarkerTimeUIRt");
    }

    /// <summary>
    /// Touches the same four shared controls as ToggleSpectrogramVisibility. If both methods are
    /// called with different flags, those controls keep the value from the later call.
    /// </summary>
    public void TogglePowergramVisibility(bool isVisible, string traceMarker = "TraceMarkerPgram",
      string traceMarkerTimeUi = "TraceMarkerTimeUIPgram")
    {
      foreach (var item in Values)
      {
        var paramValue = item as ParamValue;
        var actionValue = item as ActionValue;
        if (paramValue != null)
        {
          if (paramValue.Parameter.Key == "CoupleTraceMarker")
            paramValue.IsVisible = isVisible;
          else if (paramValue.Parameter.Key == "UpdateFrequency")
            paramValue.IsVisible = isVisible;
          else if (paramValue.Parameter.Key == "UpdateFrequencyAuto")
            paramValue.IsVisible = isVisible;
          else if (paramValue.Parameter.Key == "LimitSpectrogramUpdate")
            paramValue.IsVisible = isVisible;
          else if (paramValue.Name == traceMarker)
            paramValue.IsVisible = isVisible;
          else if (paramValue.Name == traceMarkerTimeUi)
            paramValue.IsVisible = isVisible;
        }
        else if (actionValue != null)
        {
          if (actionValue.Name == "ColorAdjustActionPgram")
            actionValue.IsVisible = isVisible;
        }
      }
    }

    /// <summary>
    /// Applies the powergram toggle to the real-time powergram marker pair, which
    /// SweptDisplayViewData names for trace slot 3.
    /// </summary>
    public void ToggleRtPgramVisibility(bool isVisible)
    {
      TogglePowergramVisibility(isVisible, "TraceMarkerRtPgram", "TraceMarkerTimeUIRtPgram");
    }

    /// <summary>
    /// Shows or hides the density-display controls: persistence, histogram hue positions and
    /// weight, palette and auto density levels. "AutoDensityLevels" is matched both as a parameter
    /// key and as an action name.
    /// </summary>
    public void ToggleDensityVisibility(bool isVisible)
    {
      foreach (var item in Values)
      {
        var paramValue = item as ParamValue;
        var actionValue = item as ActionValue;
        if (paramValue != null)
        {
          if (paramValue.Parameter.Key == "Persistence")
            paramValue.IsVisible = isVisible;
          else if (paramValue.Parameter.Key == "MaxPersistence")
            paramValue.IsVisible = isVisible;
          else if (paramValue.Parameter.Key == "HistogramHuePosition")
            paramValue.IsVisible = isVisible;
          else if (paramValue.Parameter.Key == "HistogramBottomHuePosition")
            paramValue.IsVisible = isVisible;
          else if (paramValue.Parameter.Key == "HistogramWeight")
            paramValue.IsVisible = isVisible;
          else if (paramValue.Parameter.Key == "RtsaColorPalette")
            paramValue.IsVisible = isVisible;
          else if (paramValue.Parameter.Key == "AutoDensityLevels")
            paramValue.IsVisible = isVisible;
        }
        else if (actionValue != null)
        {
          if(actionValue.Name == "AutoDensityLevels")
            actionValue.IsVisible = isVisible;
        }
      }
    }

    /// <summary>
    /// Only the coupled trace position switch is affected.
    /// </summary>
    public void ToggleSpectrogramPowergramVisibility(bool isVisible)
    {
      foreach (var item in Values)
      {
        var paramValue = item as ParamValue;
        if (paramValue != null)
        {
          if (paramValue.Parameter.Key == "CoupleTracePosition")
            paramValue.IsVisible = isVisible;
        }
      }
    }

    public Visibility FreqLineVisibility
    {
      get
      {
        // A missing Span collapses both lines. Otherwise, for example, Span 0 gives a collapsed
        // frequency line and a visible time line, while Span 1e6 gives the reverse.
        var spanValue = Values["Span"];
        if (spanValue == null)
          return Visibility.Collapsed;
        if ((double)spanValue.Value == 0)
          return Visibility.Collapsed;
        return Visibility.Visible;
      }
    }

    public Visibility TimeLineVisibility
    {
      get
      {
        // Mirrors FreqLineVisibility, except that both properties return Collapsed when Span is
        // missing.
        var spanValue = Values["Span"];
        if (spanValue == null)
          return Visibility.Collapsed;
        if ((double)spanValue.Value == 0)
          return Visibility.Visible;
        return Visibility.Collapsed;
      }
    }

    public ColorAdjustDialogViewModel ColorAdjustDialogViewModel => _dialogViewModel;
    /// <summary>
    /// Null when the data had no PowergramHue at Initialize.
    /// </summary>
    public ColorAdjustDialogViewModel ColorAdjustDialogPgram => _dialogPgramViewModel;
  }
}
