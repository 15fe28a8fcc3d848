/*
 * Builds the settings panel for a measurement by registering labelled parameter values with the
 * base view data, all inside the constructor. It registers an emulation-mode choice, an
 * identification-response choice and five user strings. Each string's visibility follows the
 * emulation mode, and whether it can be edited follows the response mode. An FFT width choice is
 * built from the platform's list of widths, and its change handler writes a width and an auto flag
 * into the measurement's data dictionary. Order matters: the string values look up the two mode
 * values by key while they are being built, so those mode values are added first.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.LogicalLicenseInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Xsa.Presentation.Fsp
{
  internal class FspSettingsViewData : MeasSetupSettingsViewData
  {

    /// <summary>
    /// Everything is registered here in sequence, and later values read earlier ones through
    /// base.Values by their string key, so reordering the AddValue calls can break those lookups.
    /// </summary>
    public FspSettingsViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
    {
    
      var dictData = meas.DataDictionary;
      // The keys in this map are the emulation-mode members that get a display label, and each
      // label is looked up only when the lambda runs.
      this.AddValue(new EnumParamValue(dictData, "Current RSRLC Mode", new Dictionary<object, LabelProvider>
      {
        {
          FSPRLCType.ESU,
          new LabelProvider(() => SoftpanelResources.Methods.ESU1())
        },
        {
          FSPRLCType.FSE,
          new LabelProvider(() => SoftpanelResources.Methods.FSE())
        },
        {
          FSPRLCType.FSP,
          new LabelProvider(() => SoftpanelResources.Methods.FSP())
        },
        {
          FSPRLCType.FSU,
          new LabelProvider(() => SoftpanelResources.Methods.FSU())
        }
      }, null)
      {
        LabelFunc = new Func<string>(SoftpanelResources.Methods.RlbcEmulationMode)
      });
      // This must be registered before the string values below, because their modifiers index
      // base.Values by this key both when they are built and when they run.
      base.AddEnumValue("Current IDN Mode", typeof(IDNResponseModeEnum), new Func<string>(SoftpanelResources.Methods.IdnResponse), null, null);
      this.AddValue(new StringParamValue(base.Data.SafeGet<StringParameter>("RSRLC FSE String"), null)
      {
        LabelFunc = new Func<string>(SoftpanelResources.Methods.User),
        Modifier = new ValueModifier<ParamValue>(delegate (ParamValue p)
        {
          // The string can be edited only when the response mode is UserData. It is shown only
          // when the emulation mode is FSE, so at most one of these strings is visible at a time.
          p.IsReadOnly = ((IDNResponseModeEnum)((ParamValue)base.Values["Current IDN Mode"]).Value) != IDNResponseModeEnum.UserData;
          p.IsVisible = (((FSPRLCType)((ParamValue)base.Values["Current RSRLC Mode"]).Value) == FSPRLCType.FSE);
        }, (object)base.Values["Current IDN Mode"], (object)base.Values["Current RSRLC Mode"])
      });
      // This has the same shape as the FSE string, and only the emulation mode that makes it
      // visible differs.
      this.AddValue(new StringParamValue(base.Data.SafeGet<StringParameter>("RSRLC FSP String"), null)
        {
          LabelFunc = new Func<string>(SoftpanelResources.Methods.User),
          Modifier = new ValueModifier<ParamValue>(delegate (ParamValue p)
          {
            p.IsReadOnly = ((IDNResponseModeEnum)((ParamValue)base.Values["Current IDN Mode"]).Value) != IDNResponseModeEnum.UserData;
            p.IsVisible = (((FSPRLCType)((ParamValue)base.Values["Current RSRLC Mode"]).Value) == FSPRLCType.FSP);
          }, (object)base.Values["Current IDN Mode"], (object)base.Values["Current RSRLC Mode"])
        }
      );
      this.AddValue(new StringParamValue(base.Data.SafeGet<StringParameter>("RSRLC FSU String"), null)
        {
          LabelFunc = new Func<string>(SoftpanelResources.Methods.User),
          Modifier = new ValueModifier<ParamValue>(delegate (ParamValue p)
          {
            p.IsReadOnly = ((IDNResponseModeEnum)((ParamValue)base.Values["Current IDN Mode"]).Value) != IDNResponseModeEnum.UserData;
            p.IsVisible = (((FSPRLCType)((ParamValue)base.Values["Current RSRLC Mode"]).Value) == FSPRLCType.FSU);
          }, (object)base.Values["Current IDN Mode"], (object)base.Values["Current RSRLC Mode"])
        }
      );
      this.AddValue(new StringParamValue(base.Data.SafeGet<StringParameter>("RSRLC ESU String"), null)
      {
        LabelFunc = new Func<string>(SoftpanelResources.Methods.User),
        Modifier = new ValueModifier<ParamValue>(delegate (ParamValue p)
        {
          p.IsReadOnly = ((IDNResponseModeEnum)((ParamValue)base.Values["Current IDN Mode"]).Value) != IDNResponseModeEnum.UserData;
          p.IsVisible = (((FSPRLCType)((ParamValue)base.Values["Current RSRLC Mode"]).Value) == FSPRLCType.ESU);
        }, (object)base.Values["Current IDN Mode"], (object)base.Values["Current RSRLC Mode"])
      }
     );
      // This follows the same pattern and is visible only when the emulation mode is FSL.
      this.AddValue(new StringParamValue(base.Data.SafeGet<StringParameter>("RSRLC FSL String"), null)
      {
        LabelFunc = new Func<string>(SoftpanelResources.Methods.User),
        Modifier = new ValueModifier<ParamValue>(delegate (ParamValue p)
        {
          p.IsReadOnly = ((IDNResponseModeEnum)((ParamValue)base.Values["Current IDN Mode"]).Value) != IDNResponseModeEnum.UserData;
          p.IsVisible = (((FSPRLCType)((ParamValue)base.Values["Current RSRLC Mode"]).Value) == FSPRLCType.FSL);
        }, (object)base.Values["Current IDN Mode"], (object)base.Values["Current RSRLC Mode"])
      }
    );
      // These three add the raw FFT band and width settings, and the FftLimitWidthSel handler
      // below writes the last two.
      AddEnumValue("BandTypeFftAuto", typeof(OnOff), SoftpanelResources.Methods.BandTypeFFT, null, null);
      AddNumericValue("FftLimitWidth", Units.Hz, null, null, null, null);
      AddAutoManualValue("FftLimitWidthAuto", null);

      Hashtable platformDatabase = base.Data.SafeGet<Hashtable>("PlatformDatabase");
      EnumParameter enumParameter = base.Data.SafeGet<EnumParameter>("FftLimitWidthSel");

      // The last entry is taken as the maximum width, which relies on the list being sorted
      // ascending. The list needs at least two entries, because the Count - 2 index below
      // otherwise throws.
      List<double> fftWidths = (List<double>)platformDatabase["FftWidths"];
      double maxIFBw = fftWidths[fftWidths.Count - 1];

      // The higher choices are enabled only if the hardware reaches them. For example, a maximum
      // of 40e6 enables both the 25 MHz and the 40 MHz members.
      if (maxIFBw >= 25e6)
      { enumParameter.GetEnumMemberInfo(MAXFFTWidth.I25MHz).Enabled = true; }
      if (maxIFBw >= 40e6)
      { enumParameter.GetEnumMemberInfo(MAXFFTWidth.I44MHz).Enabled = true; }

      // A value of -1 means there is no intermediate choice. It is replaced only when the
      // second-largest width is above 40 MHz, which keeps it out of the IMix test below.
      double intermedBw = -1.0;
      if (fftWidths[fftWidths.Count - 2] > 40e6)
      {
        intermedBw = fftWidths[fftWidths.Count - 2];
      }

      // Auto and the seven fixed small widths are always listed, and larger entries are appended
      // only when the platform supports them.
      Dictionary<object, LabelProvider> fftLimitWidthIfoMap = new Dictionary<object, LabelProvider>
      {
          { MAXFFTWidth.Auto, new LabelProvider(() => SoftpanelResources.Methods.Auto) },
          { MAXFFTWidth.I4kHz, new LabelProvider(() =>  "<4.01 " + SoftpanelResources.Methods.kHz()) },
          { MAXFFTWidth.I29kHz,  new LabelProvider(() =>  "<28.81 " + SoftpanelResources.Methods.kHz()) },
          { MAXFFTWidth.I168kHz, new LabelProvider(() =>  "<167.4 " + SoftpanelResources.Methods.kHz()) },
          { MAXFFTWidth.I412kHz, new LabelProvider(() =>  "<411.9 " + SoftpanelResources.Methods.kHz()) },
          { MAXFFTWidth.I18MHz,  new LabelProvider(() =>  "≤7.99 " + SoftpanelResources.Methods.MHz()) },
          { MAXFFTWidth.I32MHz,  new LabelProvider(() =>  "≤10 " + SoftpanelResources.Methods.MHz()) },
      };
      if (maxIFBw >= 25e6)
      {
        fftLimitWidthIfoMap.Add(MAXFFTWidth.I25MHz, new LabelProvider(() => "≤25 " + SoftpanelResources.Methods.MHz()));
      }
      // The 40 MHz entry is listed from 40e6 upward, the same threshold at which its enum member
      // is enabled above.
      if (maxIFBw >= 40e6)
      {
        fftLimitWidthIfoMap.Add(MAXFFTWidth.I44MHz, new LabelProvider(() => "≤40 " + SoftpanelResources.Methods.MHz()));
      }

      // For example, widths ending in 85e6 and 160e6 add "≤85 MHz" here and "≤160 MHz" next. A
      // maximum of exactly 40e6 lists the 40 MHz entry but no IMax entry, because this test is
      // strictly greater.
      if (intermedBw > 40e6)
      {
        fftLimitWidthIfoMap.Add(MAXFFTWidth.IMix, new LabelProvider(() => "≤" + (intermedBw / 1e6) + " " + SoftpanelResources.Methods.MHz()));
      }
      if (maxIFBw > 40e6)
      {
        fftLimitWidthIfoMap.Add(MAXFFTWidth.IMax, new LabelProvider(() => "≤" + (maxIFBw / 1e6) + " " + SoftpanelResources.Methods.MHz()));
      }

      // When a choice is made, the handler writes the matching width in Hz and clears auto. Auto,
      // or any unlisted member, sets auto on and leaves the width unchanged.
      this.AddValue(new EnumParamValue(meas.DataDictionary, "FftLimitWidthSel", fftLimitWidthIfoMap, null)
      {
        LabelFunc = new Func<string>(SoftpanelResources.Methods.MaxFftWidth),
        OnChange = delegate
        {
          IEnumParameter sel = meas.DataDictionary.SafeGet<IEnumParameter>("FftLimitWidthSel");
          IBooleanParameter eauto = meas.DataDictionary.SafeGet<IBooleanParameter>("FftLimitWidthAuto");
          IFrequencyParameter width = meas.DataDictionary.SafeGet<IFrequencyParameter>("FftLimitWidth");
          switch ((MAXFFTWidth)sel.Value)
          {
            case MAXFFTWidth.Auto: default: eauto.Value = true; break;
            case MAXFFTWidth.I4kHz: width.Value = 4010.0; eauto.Value = false; break;
            case MAXFFTWidth.I29kHz: width.Value = 28810.0; eauto.Value = false; break;
            case MAXFFTWidth.I168kHz: width.Value = 167400.0; eauto.Value = false; break;
            case MAXFFTWidth.I412kHz: width.Value = 411900.0; eauto.Value = false; break;
            // This numeric width matches the "≤7.99 MHz" label above, and each fixed case pairs
            // with its label the same way.
            case MAXFFTWidth.I18MHz: width.Value = 7990000; eauto.Value = false; break;
            case MAXFFTWidth.I32MHz: width.Value = 10000000; eauto.Value = false; break;
            case MAXFFTWidth.I25MHz: width.Value = 25000000; eauto.Value = false; break;
            case MAXFFTWidth.I44MHz: width.Value = 40000000; eauto.Value = false; break;
            // intermedBw and maxIFBw are captured when the view data is built, so these cases use
            // the platform widths read at construction.
            case MAXFFTWidth.IMix: width.Value = intermedBw; eauto.Value = false; break;
            case MAXFFTWidth.IMax: width.Value = maxIFBw; eauto.Value = false; break;
          }
        }
      });

      // These two are plain on/off toggles with no dependencies on other values.
      AddEnumValue("InvalidCharacterDetection", typeof(OnOff), SoftpanelResources.Methods.InvalidCharacterDetection, null, null);
      AddEnumValue("DataOutOfRangeDetection", typeof(OnOff), SoftpanelResources.Methods.DataOutOfRangeDetection, null, null);

      // This adds an action entry labelled Preferences, keyed "PreferencesDialog", after all the
      // parameter values.
      var preferencesDialogAction = new ActionValue("PreferencesDialog", null);
      preferencesDialogAction.LabelFunc = SoftpanelResources.Methods.Preferences;
      AddValue(preferencesDialogAction);
    }
  }
}
