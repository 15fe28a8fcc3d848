// Hand-written plain stand-in (engine, part "engine classes"): the engine's measurement classes that screens take their
// measurement for, each derived from the engine measurement (EngineMeasurement, with every engine interface the screens
// ask for) alone: frequency scan, IF monitor spectrum, disturbance analyzer, strip chart, APD, analog demod, audio, PFER,
// EDGE EVM, swept SA (GPSA), SEM (its result trace holder is the measurement's own), ACP, Bluetooth in-band emissions and
// in-band spurious, and tuned RF level; and the engine's marker data handler classes that screens take a handler for, each derived from the
// common marker data handler (MarkerDataHandlerBase) alone: noise figure, PFER and EDGE EVM (WLAN EVM in its generated
// file). A PFER or EDGE EVM measurement holds a handler of its own class (its generated property), the APD one keeps its
// own; those handlers have none of the engine's immediate marker actions to add to the data.
namespace Agilent.SA.Measurements.FrequencyScan
{
    /// <summary>The engine's frequency scan measurement: an engine measurement.</summary>
    public partial class FreqScanMeasurement : Keysight.XFramework.Presentation.EngineMeasurement
    {
    }
}

namespace Agilent.SA.Measurements.IFMonitorSpectrum
{
    /// <summary>The engine's IF monitor spectrum measurement: an engine measurement.</summary>
    public partial class MonitorSpectrumMeasurement : Keysight.XFramework.Presentation.EngineMeasurement
    {
    }
}

namespace Agilent.SA.Measurements.DisturbanceAnalyzer
{
    /// <summary>The engine's disturbance analyzer measurement: an engine measurement.</summary>
    public partial class DanMeasurement : Keysight.XFramework.Presentation.EngineMeasurement
    {
    }
}

namespace Agilent.SA.Measurements.StripChart
{
    /// <summary>The engine's strip chart measurement: an engine measurement.</summary>
    public partial class StripChartMeasurement : Keysight.XFramework.Presentation.EngineMeasurement
    {
    }
}

namespace Agilent.SA.Measurements.Apd
{
    /// <summary>The engine's APD measurement: an engine measurement, which keeps its own marker data handler.</summary>
    public partial class ApdMeasurement : Keysight.XFramework.Presentation.EngineMeasurement
    {
    }
}

namespace Keysight.XFramework.Presentation
{
    /// <summary>The engine's analog demod measurement: an engine measurement, with its limit handler.</summary>
    public partial class ADemodMeasurement : EngineMeasurement
    {
    }

    /// <summary>The engine's audio measurement: an engine measurement.</summary>
    public partial class AudioMeasurement : EngineMeasurement
    {
    }

    /// <summary>The engine's PFER measurement: an engine measurement, whose marker data handler is a PFER one.</summary>
    public partial class PferMeas : EngineMeasurement
    {
    }

    /// <summary>The engine's PFER marker data handler: a common marker data handler.</summary>
    public partial class PferMarkerDataHandler : Keysight.SA.Data.MarkerDataHandlerBase
    {
        /// <summary>Adds the engine's immediate marker actions to the data (none here).</summary>
        public virtual void AddImmediateActionsToDictionary(Agilent.SA.InstInterfaces.IDataDictionary data) { }
    }
}

namespace Keysight.XFramework.Common
{
    /// <summary>The engine's EDGE EVM measurement: an engine measurement, whose marker data handler is an EDGE EVM one.</summary>
    public partial class EdgeEvmMeasurement : Keysight.XFramework.Presentation.EngineMeasurement
    {
    }

    /// <summary>The engine's EDGE EVM marker data handler: a common marker data handler.</summary>
    public partial class EdgeEvmMarkerDataHandler : Keysight.SA.Data.MarkerDataHandlerBase
    {
        /// <summary>Adds the engine's immediate marker actions to the data (none here).</summary>
        public virtual void AddImmediateActionsToDictionary(Agilent.SA.InstInterfaces.IDataDictionary data) { }
    }
}

namespace Keysight.SA.Data
{
    /// <summary>The engine's noise figure marker data handler: a common marker data handler.</summary>
    public partial class NoiseFigureMarkerDataHandler : MarkerDataHandlerBase
    {
    }
}

namespace Agilent.SA.Measurements
{
    /// <summary>The engine's swept SA measurement: an engine measurement (its engine is the engine measurement's).</summary>
    public partial class GPSAMeasurement : Keysight.XFramework.Presentation.EngineMeasurement
    {
    }

    /// <summary>The engine's ACP measurement: an engine measurement.</summary>
    public partial class AcpMeasurement : Keysight.XFramework.Presentation.EngineMeasurement
    {
    }
}

namespace Keysight.XFramework.Presentation
{
    /// <summary>The engine's SEM measurement: an engine measurement.</summary>
    public partial class SemMeasurement : EngineMeasurement
    {
    }

    /// <summary>The engine's Bluetooth in-band emissions measurement: an engine measurement.</summary>
    public partial class IbemMeasurement : EngineMeasurement
    {
    }

    /// <summary>The engine's Bluetooth in-band spurious measurement: an engine measurement.</summary>
    public partial class IbspMeasurement : EngineMeasurement
    {
    }

    /// <summary>The engine's tuned RF level measurement: an engine measurement.</summary>
    public partial class TunedRfLvlBaseMeasurement : EngineMeasurement
    {
    }
}
