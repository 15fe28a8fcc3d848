/*
 * Builds the WLAN radio-standard view data: an enum value for the standard, plus a cascading list
 * that groups standards by family and bandwidth. Each family node is built only when its license
 * check passes. The root node receives only the non-null nodes, in a fixed order. The finished
 * tree is stored as a local value under a public key, and a static helper merges the whole object
 * into a caller's view data.
 */
using System;
using System.Collections.Generic;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Controls;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Agilent.SA.LogicalLicenseInterfaces;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    public class WlanMeasStandardViewData : ViewData
    {
        /// <summary>
        /// Public name of the local value that holds the cascading tree built by the constructor.
        /// </summary>
        public const string RadioStdCascadingInfoValue = "RadioStdCascadingInfoValue";

        public WlanMeasStandardViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context)
        {
            this.Measurement = meas;
            Data = Measurement.DataDictionary;

            // This value is created first because the cascading-list parameters built below refer
            // to this same object.
            var radioStd = new EnumParamValue(Data, Agilent.SA.Names.WLANRadioStd, null)
            {
                LabelFunc = SoftpanelResources.Methods.RadioStd
            };
            AddValue(radioStd);

            // Pairs two column labels, radio then option, with the radio-standard value. The root
            // node is created with these parameters.
            var chooseLable = new XCascadingListNodeParams(
                new List<Func<string>>
                {SoftpanelResources.Methods.Radio, SoftpanelResources.Methods.Option},
                radioStd);

            // Each family node stays null when its license is missing, and the null checks below
            // use that to leave the family out of the tree.
            XCascadingListNode _80211abgNode = null, _80211nNode = null, _80211jpNode = null,
                _80211acNode = null, _80211ahNode = null, _80211afNode =null, _80211axNode = null;

            // Family header nodes carry a null value; only the leaf nodes carry a
            // WLANRadioStandard value.
            if (WLANMeasUtilities.CheckWLANLicense(WLANType.Wlan80211abgjp))
            {
                _80211abgNode = new XCascadingListNode(null, SoftpanelResources.Methods.Wlan80211abgjp)
                {
                    new XCascadingListNode(WLANRadioStandard.Wlan80211agjp, SoftpanelResources.Methods.Wlan80211agjp),
                    new XCascadingListNode(WLANRadioStandard.Wlan80211bg, SoftpanelResources.Methods.Wlan80211bg),
                    new XCascadingListNode(WLANRadioStandard.Wlan80211g, SoftpanelResources.Methods.Wlan80211g),
                    new XCascadingListNode(WLANRadioStandard.Wlan80211jp, SoftpanelResources.Methods.Wlan80211jp),
                    new XCascadingListNode(WLANRadioStandard.Wlan80211p, SoftpanelResources.Methods.Wlan80211p)
                };
            }

            if (WLANMeasUtilities.CheckWLANLicense(WLANType.Wlan80211n))
            {
                // Bandwidth labels on the leaves are literal strings, while family labels come
                // from the resources.
                _80211nNode = new XCascadingListNode(null, SoftpanelResources.Methods.Wlan80211n)
                {
                    new XCascadingListNode(WLANRadioStandard.Wlan80211n20M, () => "20 MHz"),
                    new XCascadingListNode(WLANRadioStandard.Wlan80211n40M, () => "40 MHz")
                };
            }

            // The ac and ax families list the same five bandwidth choices, including the 80 MHz +
            // 80 MHz pair.
            if (WLANMeasUtilities.CheckWLANLicense(WLANType.Wlan80211ac))
            {
                _80211acNode = new XCascadingListNode(null, SoftpanelResources.Methods.Wlan80211ac)
                {
                    new XCascadingListNode(WLANRadioStandard.Wlan80211ac20, () => "20 MHz"),
                    new XCascadingListNode(WLANRadioStandard.Wlan80211ac40, () => "40 MHz"),
                    new XCascadingListNode(WLANRadioStandard.Wlan80211ac80, () => "80 MHz"),
                    new XCascadingListNode(WLANRadioStandard.Wlan80211ac80plus80, () => "80 MHz + 80 MHz"),
                    new XCascadingListNode(WLANRadioStandard.Wlan80211ac160, () => "160 MHz")
                };
            }

            if (WLANMeasUtilities.CheckWLANLicense(WLANType.Wlan80211ah))
            {
                _80211ahNode = new XCascadingListNode(null, SoftpanelResources.Methods.Wlan80211ah)
                {
                    new XCascadingListNode(WLANRadioStandard.Wlan80211ah1M, () => "1 MHz"),
                    new XCascadingListNode(WLANRadioStandard.Wlan80211ah2M, () => "2 MHz"),
                    new XCascadingListNode(WLANRadioStandard.Wlan80211ah4M, () => "4 MHz"),
                    new XCascadingListNode(WLANRadioStandard.Wlan80211ah8M, () => "8 MHz"),
                    new XCascadingListNode(WLANRadioStandard.Wlan80211ah16M, () => "16 MHz")
                };
            }

            if (WLANMeasUtilities.CheckWLANLicense(WLANType.Wlan80211af))
            {
                _80211afNode = new XCascadingListNode(null, SoftpanelResources.Methods.Wlan80211af)
                {
                    new XCascadingListNode(WLANRadioStandard.Wlan80211af6M, () => "6 MHz"),
                    new XCascadingListNode(WLANRadioStandard.Wlan80211af7M, () => "7 MHz"),
                    new XCascadingListNode(WLANRadioStandard.Wlan80211af8M, () => "8 MHz")
                };
            }

            if (WLANMeasUtilities.CheckWLANLicense(WLANType.Wlan80211ax))
            {
                _80211axNode = new XCascadingListNode(null, SoftpanelResources.Methods.Wlan80211ax)
                {
                    new XCascadingListNode(WLANRadioStandard.Wlan80211ax20, () => "20 MHz"),
                    new XCascadingListNode(WLANRadioStandard.Wlan80211ax40, () => "40 MHz"),
                    new XCascadingListNode(WLANRadioStandard.Wlan80211ax80, () => "80 MHz"),
                    new XCascadingListNode(WLANRadioStandard.Wlan80211ax80plus80, () => "80 MHz + 80 MHz"),
                    new XCascadingListNode(WLANRadioStandard.Wlan80211ax160, () => "160 MHz")
                };
            }

            // The root's label is a fixed string. If no license check passes, the root ends up
            // with no children.
            var rootNode = new XCascadingListNode(null, () => "Func Root", chooseLable);
            // The order of these adds fixes the order of the root's children: abgjp, n, ac, ah,
            // af, ax, whatever mix of licenses is present.
            if (null != _80211abgNode)
                rootNode.Add(_80211abgNode);

            if (null != _80211nNode)
                rootNode.Add(_80211nNode);

            if (null != _80211acNode)
                rootNode.Add(_80211acNode);

            if (null != _80211ahNode)
                rootNode.Add(_80211ahNode);

            if(null != _80211afNode)
                rootNode.Add(_80211afNode);

            if (null != _80211axNode)
                rootNode.Add(_80211axNode);

            // The tree is held in an object-typed local value that uses the same label function as
            // the enum value, so both entries carry the radio-standard label.
            var cascading = new LocalValue<object>(RadioStdCascadingInfoValue)
            {
                LabelFunc = SoftpanelResources.Methods.RadioStd,
                Value = rootNode
            };

            AddValue(cascading);
        }

        /// <summary>
        /// Each call builds a new instance, which runs every license check again, from the given
        /// view data's measurement, values info and context, and then merges it.
        /// </summary>
        public static void AddMeasStandardViewData(ViewData viewData)
        {
            viewData.Merge(new WlanMeasStandardViewData(viewData.Measurement, viewData.ValuesInfo, viewData.ServiceContext));
        }
    }
}
