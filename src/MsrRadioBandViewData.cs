/*
 * Builds the view data for MSR radio band setup: the OperatingBand enum, a cascading list for
 * choosing it, and numeric values for start frequency, stop frequency and band category, each
 * paired with an auto/manual value. The cascading list is built once in the constructor and stored
 * as a LocalValue<object>. Its root holds a None entry for OperatingBand.NoBand and three group
 * nodes, whose leaves carry an OperatingBand value and a two-line label. Root and group nodes
 * carry a null value, so only the None entry and the band leaves hold an OperatingBand.
 */
using System;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Controls;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;

using Agilent.SA.Utils;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    internal class MsrRadioBandViewData : ViewData
    {
        /// <summary>
        /// Second-line text for each band leaf, shown under the band's GUI name. There are no
        /// constants for bands 15 and 16, and the list below adds no leaves for them.
        /// </summary>
        private const string Band1SupplementalLabel = "(2110 - 2170 MHz)";
        private const string Band2SupplementalLabel = "(1930 - 1990 MHz)";
        private const string Band3SupplementalLabel = "(1805 - 1880 MHz)";
        private const string Band4SupplementalLabel = "(2110 - 2155 MHz)";
        private const string Band5SupplementalLabel = "(869 - 894 MHz)";
        private const string Band6SupplementalLabel = "(875 - 885 MHz)";
        private const string Band7SupplementalLabel = "(2620 - 2690 MHz)";
        private const string Band8SupplementalLabel = "(925 - 960 MHz)";
        private const string Band9SupplementalLabel = "(1844.9 - 1879.9 MHz)";
        private const string Band10SupplementalLabel = "(2110 - 2170 MHz)";
        private const string Band11SupplementalLabel = "(1475.9 - 1495.9 MHz)";
        private const string Band12SupplementalLabel = "(729 - 746 MHz)";
        private const string Band13SupplementalLabel = "(746 - 756 MHz)";
        private const string Band14SupplementalLabel = "(758 - 768 MHz)";
        private const string Band17SupplementalLabel = "(734 - 746 MHz)";
        private const string Band18SupplementalLabel = "(860 - 875 MHz)";
        private const string Band19SupplementalLabel = "(875 - 890 MHz)";
        private const string Band20SupplementalLabel = "(791 - 821 MHz)";
        private const string Band21SupplementalLabel = "(1495.9 - 1510.9 MHz)";
        private const string Band22SupplementalLabel = "(3510 - 3590 MHz)";
        private const string Band23SupplementalLabel = "(2180 - 2200 MHz)";
        private const string Band24SupplementalLabel = "(1525 - 1559 MHz)";
        private const string Band25SupplementalLabel = "(1930 - 1995 MHz)";

        public MsrRadioBandViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            AddEnumValue("OperatingBand", typeof(OperatingBand), SoftpanelResources.Methods.OperatingBand);

            // The tree is created once here. Its labels are functions, so resource text such as
            // Band is read each time a label is produced rather than fixed when the tree is built.
            AddValue(new LocalValue<object>("OperatingBandCascadingList")
            {
                Value = CreateOperatingBandCascadingListNode()
            });

            // Start frequency, stop frequency and band category each pair a numeric value with a
            // value of the same name plus the Auto suffix.
            AddNumericValue("OBStartFreq", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.OBStartFreq);
            AddAutoManualValue("OBStartFreqAuto");
            AddNumericValue("OBStopFreq", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.OBStopFreq);
            AddAutoManualValue("OBStopFreqAuto");
            // Band category has no units, unlike the two frequency values.
            AddNumericValue("BandCategory", Units.NoUnits, SoftpanelResources.Methods.BandCategory);
            AddAutoManualValue("BandCategoryAuto");
        }

        /// <summary>
        /// Builds a three-level tree: the root, then group nodes, then band leaves. The root params
        /// supply two label functions: one returns an empty string and the other the OperatingBand
        /// resource.
        /// </summary>
        private static XCascadingListNode CreateOperatingBandCascadingListNode()
        {
            var cnodeParams = new XCascadingListNodeParams(
                new Func<string>[]
                {
                    () => string.Empty,
                    SoftpanelResources.Methods.OperatingBand
                });
            // The root's value is null; the None child added next carries OperatingBand.NoBand.
            var root = new XCascadingListNode(null, SoftpanelResources.Methods.RootString, cnodeParams);

            root.Add(new XCascadingListNode(OperatingBand.NoBand, SoftpanelResources.Methods.None, null));

            // Each group label joins the Band resource with a fixed range text, such as Band + "
            // 1-10". The group itself has a null value and no params.
            root.Add(
                new XCascadingListNode(
                    null,
                        () => SoftpanelResources.Band + " 1-10")
                        {
                            CreateBandCascadingListNode(OperatingBand.Band1, Band1SupplementalLabel),
                            CreateBandCascadingListNode(OperatingBand.Band2, Band2SupplementalLabel),
                            CreateBandCascadingListNode(OperatingBand.Band3, Band3SupplementalLabel),
                            CreateBandCascadingListNode(OperatingBand.Band4, Band4SupplementalLabel),
                            CreateBandCascadingListNode(OperatingBand.Band5, Band5SupplementalLabel),
                            CreateBandCascadingListNode(OperatingBand.Band6, Band6SupplementalLabel),
                            CreateBandCascadingListNode(OperatingBand.Band7, Band7SupplementalLabel),
                            CreateBandCascadingListNode(OperatingBand.Band8, Band8SupplementalLabel),
                            CreateBandCascadingListNode(OperatingBand.Band9, Band9SupplementalLabel),
                            CreateBandCascadingListNode(OperatingBand.Band10, Band10SupplementalLabel)
                        });

            // This group holds eight leaves: Band11 to Band14 and Band17 to Band20.
            root.Add(
                new XCascadingListNode(
                    null, 
                        () => SoftpanelResources.Band + " 11-20")
                        {
                            CreateBandCascadingListNode(OperatingBand.Band11, Band11SupplementalLabel),
                            CreateBandCascadingListNode(OperatingBand.Band12, Band12SupplementalLabel),
                            CreateBandCascadingListNode(OperatingBand.Band13, Band13SupplementalLabel),
                            CreateBandCascadingListNode(OperatingBand.Band14, Band14SupplementalLabel),
                            CreateBandCascadingListNode(OperatingBand.Band17, Band17SupplementalLabel),
                            CreateBandCascadingListNode(OperatingBand.Band18, Band18SupplementalLabel),
                            CreateBandCascadingListNode(OperatingBand.Band19, Band19SupplementalLabel),
                            CreateBandCascadingListNode(OperatingBand.Band20, Band20SupplementalLabel)
                        });

            // The last group holds Band21 to Band25.
            root.Add(
                new XCascadingListNode(
                    null, 
                        () => SoftpanelResources.Band + " 21-25")
                        {
                            CreateBandCascadingListNode(OperatingBand.Band21, Band21SupplementalLabel),
                            CreateBandCascadingListNode(OperatingBand.Band22, Band22SupplementalLabel),
                            CreateBandCascadingListNode(OperatingBand.Band23, Band23SupplementalLabel),
                            CreateBandCascadingListNode(OperatingBand.Band24, Band24SupplementalLabel),
                            CreateBandCascadingListNode(OperatingBand.Band25, Band25SupplementalLabel)
                        });

            return root;
        }

        /// <summary>
        /// Creates a leaf whose value is the band and whose label joins the band's GUI name and the
        /// supplemental range with a newline. The lambda captures band and supplementalLabel, so
        /// each leaf keeps its own pair. For Band5 the label is its GUI name, a line break, then
        /// "(869 - 894 MHz)".
        /// </summary>
        private static XCascadingListNode CreateBandCascadingListNode(OperatingBand band, string supplementalLabel)
        {
            return new XCascadingListNode(band, () => EnumUtils.GetGuiName(band) + "\n" + supplementalLabel, null);
        }
    }
}
