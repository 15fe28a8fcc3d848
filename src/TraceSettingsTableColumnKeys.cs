/*
 * Defines the key strings for the trace settings table columns, where each key's value is the same
 * text as its field name.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.SA.Hooks;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
	public static class TraceSettingsTableColumnKeys
	{
		public static string Index = "Index";
		public static string TraceType = "TraceType";
		public static string ViewBlank = "ViewBlank";
		public static string Detector = "Detector";
		public static string DetectorAuto = "DetectorAuto";
		public static string MathFunction = "MathFunction";
		public static string MathSource = "MathSource";
		public static string MathDest = "MathDest";
	}
}
