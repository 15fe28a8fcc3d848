// Hand-written plain stand-in (host and engine, part Rest: APD, Bluetooth Tx analysis, power control): the host's system
// settings service, which every meas bar asks for its hosting environment.
namespace Keysight.XFramework.Common
{
    /// <summary>The host's system settings (plain stand-in: no setting is stored, so each reads as the default asked with).</summary>
    public class StandInSystemSettingsService : ISystemSettingsService
    {
        public dynamic GetSetting(string name, dynamic @default) => @default;
    }
}
