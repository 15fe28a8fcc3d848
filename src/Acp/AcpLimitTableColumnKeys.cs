/*
 * Column identifier strings for an ACP limit table: row index, enable flag, frequency, absolute
 * limit, the two relative limits and the fail mask.
 */
using System;

using Keysight.XFramework;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;

namespace Xsa.Presentation.Acp
{
    public static class AcpLimitTableColumnKeys
    {
        public static string Index = "Index";
        public static string Enabled = "Enabled";
        public static string Frequency = "Frequency";
        public static string AbsLimit = "AbsLimit";
        public static string RelLimitCar = "RelLimitCar";
        public static string RelLimitPsd = "RelLimitPsd";
        public static string FailMask = "FailMask";
    }
}
