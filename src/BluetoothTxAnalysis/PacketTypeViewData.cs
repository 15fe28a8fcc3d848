/*
 * Builds the view data for choosing a Bluetooth packet type, made of two values. The first is an
 * enum value bound to the measurement's "UIacketType" parameter. The second is a local value
 * holding a cascading list tree whose leaves carry PacketTypeEnum members, grouped under Auto
 * Detect, Basic, EDR and LE branches. The LE branch depends on licensing and is built once, in the
 * constructor. AddPacketTypeViewData builds an instance from an existing ViewData's measurement,
 * values info and service context and merges it in. After that, other view models can fetch both
 * values by key.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.MAC;
using Agilent.SA.Measurements;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using System;
using System.Resources;
using PacketTypeEnum = Agilent.SA.MAC.BTEnums.PacketTypeEnum;
using Keysight.XFramework;

namespace Xsa.Presentation.BluetoothTxAnalysis
{
    public class PacketTypeViewData : ViewData
    {
        /// <summary>
        /// Key of the local value that holds the cascading tree; the measurement bar block F view
        /// model uses this constant to fetch the tree.
        /// </summary>
        public const string PackeTypeCascadingInfoValue = "PackeTypeCascadingInfoValue";
        /// <summary>
        /// The LE branch, built by CreatLENode in the constructor and appended as the last child of
        /// the root.
        /// </summary>
        private XCascadingListNode _leNode;

        public PacketTypeViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            // Measurement and Data must be set before any value is created, because the
            // EnumParamValue below reads its parameter from Data.
            Measurement = meas;
            Data = Measurement.DataDictionary;

            //for CascadingList
            var packetTypeEnum = new EnumParamValue(Data, "UIacketType");
            packetTypeEnum.LabelFunc = SoftpanelResources.Methods.PacketType;
            AddValue(packetTypeEnum);
            // Pairs the two label functions, packet type and configuration, with packetTypeEnum,
            // linking the tree to that enum value.
            var Params = new XCascadingListNodeParams(new Func<string>[]
                {
                    SoftpanelResources.Methods.PacketType, SoftpanelResources.Methods.Configuration
                }, packetTypeEnum);
            _leNode = CreatLENode();
            // This value is local rather than backed by a measurement parameter; its only content
            // is the node tree assigned below.
            LocalValue<object> packeTypeCascadingInfoValue = new LocalValue<object>(PackeTypeCascadingInfoValue);
            packeTypeCascadingInfoValue.LabelFunc = SoftpanelResources.Methods.PacketType;
            // Nodes with a null value only group their children, while leaf nodes carry the
            // PacketTypeEnum member. The root label "Func Root" is a fixed string, not a resource.
            XCascadingListNode root = new XCascadingListNode(null, () => "Func Root", Params)
            {
                new XCascadingListNode(PacketTypeEnum.AutoDetect, SoftpanelResources.Methods.AutoDetect),
                new XCascadingListNode(null, SoftpanelResources.Methods.Basic)
                {
                    new XCascadingListNode(PacketTypeEnum.DH1, SoftpanelResources.Methods.DH1),
                    new XCascadingListNode(PacketTypeEnum.DH3, SoftpanelResources.Methods.DH3),
                    new XCascadingListNode(PacketTypeEnum.DH5, SoftpanelResources.Methods.DH5),
                    new XCascadingListNode(PacketTypeEnum.DM1, SoftpanelResources.Methods.DM1),
                    new XCascadingListNode(PacketTypeEnum.DM3, SoftpanelResources.Methods.DM3),
                    new XCascadingListNode(PacketTypeEnum.DM5, SoftpanelResources.Methods.DM5)
                },
                new XCascadingListNode(null, SoftpanelResources.Methods.EDR)
                {
                    new XCascadingListNode(PacketTypeEnum.DH1EDR2, SoftpanelResources.Methods.DH1EDR2),
                    new XCascadingListNode(PacketTypeEnum.DH3EDR2, SoftpanelResources.Methods.DH3EDR2),
                    new XCascadingListNode(PacketTypeEnum.DH5EDR2, SoftpanelResources.Methods. DH5EDR2),
                    new XCascadingListNode(PacketTypeEnum.EV3EDR2, SoftpanelResources.Methods.EV3EDR2),
                    new XCascadingListNode(PacketTypeEnum.EV5EDR2, SoftpanelResources.Methods.EV5EDR2),
                    new XCascadingListNode(PacketTypeEnum.DH1EDR3, SoftpanelResources.Methods.DH1EDR3),
                    new XCascadingListNode(PacketTypeEnum.DH3EDR3, SoftpanelResources.Methods.DH3EDR3),
                    new XCascadingListNode(PacketTypeEnum.DH5EDR3, SoftpanelResources.Methods.DH5EDR3),
                    new XCascadingListNode(PacketTypeEnum.EV3EDR3, SoftpanelResources.Methods.EV3EDR3),
                    new XCascadingListNode(PacketTypeEnum.EV5EDR3, SoftpanelResources.Methods.EV5EDR3),
                },
                _leNode
            };
            // The whole tree becomes the value of the local value, so a consumer receives the root
            // node and walks its children.
            packeTypeCascadingInfoValue.Value = root;
            AddValue(packeTypeCascadingInfoValue);
        }

        /// <summary>
        /// Returns a new LE group node whose children depend on the license check. The check runs
        /// only when this is called from the constructor, so the tree is not rebuilt if licensing
        /// changes later.
        /// </summary>
        private XCascadingListNode CreatLENode()
        {
            // With the BluetoothTxTestLegacy license the LE branch offers LE1MRef, LE2MRef and
            // LECodeRef; without it, only LERef.
            if (BluetoothUtilities.IsLicensed(Agilent.SA.LogicalLicenseInterfaces.BluetoothType.BluetoothTxTestLegacy))
            {
                XCascadingListNode leNode = new XCascadingListNode(null, SoftpanelResources.Methods.LE);
                leNode.Add(new XCascadingListNode(PacketTypeEnum.LE1MRef, SoftpanelResources.Methods.LE1MRef));
                leNode.Add(new XCascadingListNode(PacketTypeEnum.LE2MRef, SoftpanelResources.Methods.LE2MRef));
                leNode.Add(new XCascadingListNode(PacketTypeEnum.LECodeRef, SoftpanelResources.Methods.LECodeRef));
                return leNode;
            }
            else
            {
                XCascadingListNode leNode = new XCascadingListNode(null, SoftpanelResources.Methods.LE);
                leNode.Add(new XCascadingListNode(PacketTypeEnum.LERef, SoftpanelResources.Methods.LERef));
                return leNode;
            }
        }

        /// <summary>
        /// Merges a new instance into the given view data, so both packet type values appear among
        /// viewData's values under their keys.
        /// </summary>
        public static void AddPacketTypeViewData(ViewData viewData)
        {
            viewData.Merge(new PacketTypeViewData(viewData.Measurement, viewData.ValuesInfo, viewData.ServiceContext));
        }
    }
}
