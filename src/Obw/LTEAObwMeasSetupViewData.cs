/*
 * Extends the OBW meas setup values for LTE-A. It adds an auto/manual flag for the limit
 * bandwidth, and replaces the limit and limit-state values with bandwidth-labelled versions. The
 * base constructor calls AddLimit and AddLimitState before this constructor's body runs, so these
 * overrides must not rely on anything set here.
 */
using Agilent.SA.Measurements;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation.Obw
{
  public class LTEAObwMeasSetupViewData : ObwMeasSetupViewData
  {
    #region Initialization
    public LTEAObwMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
      : base(meas, info, context)
    {
      // Runs after every base value is added, so this flag is appended last.
      AddObwLimitState();
    }
    #endregion

    #region Construction Helper Methods
    private void AddObwLimitState()
    {
		AddValue(new BooleanParamValue(Data, "ObwLimitBWAutoMan"));
    }

    protected override void AddLimit()
    {
      // Wraps "Limit" as a frequency parameter named "ObwLimit" with a bandwidth label and
      // frequency units, in place of the base "Limit" value.
      var valueLocalLabel = new NumericParamValue(Data.SafeGet<IFrequencyParameter>("Limit"), "ObwLimit", true);
      valueLocalLabel.LabelFunc = SoftpanelResources.Methods.BandWidth2;
      valueLocalLabel.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
      AddValue(valueLocalLabel);
    }

    protected override void AddLimitState()
    {
		// Exposes "Limit State" as "ObwLimitTest" with an enable-style label, in place of the base
		// on/off value.
		BooleanParamValue valueLocalLabel = new BooleanParamValue(Data.SafeGet<IBooleanParameter>("Limit State"), "ObwLimitTest",BoolLabelType.Enable);
		valueLocalLabel.LabelFunc = SoftpanelResources.Methods.LimitTest;
		AddValue(valueLocalLabel);
    }
    #endregion
  }
}
