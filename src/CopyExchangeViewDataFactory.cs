/*
 * Adds copy and exchange trace controls to the copy/exchange entry that the base factory builds
 * with no label. The constructor calls AddParameters after the base constructor, so the entry
 * already exists when it is looked up. AddParameters fetches a from-trace selector, a to-trace
 * selector, a copy action and an exchange action from that entry, and adds a bound value for each
 * one it finds. Both buttons turn read-only whenever the two selected traces are equal.
 */
using System;
using Agilent.SA;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{

    //PXA/PSA have Copy Exchange trace functionality in settings
    //the following class adds them for VMA
    class CopyExchangeViewDataFactory : TraceDetectorViewDataFactoryBase
    {
        public CopyExchangeViewDataFactory(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext, LabelStatus.noLabel)
        {
            // AddParameters reads ViewDataList and _traceEnumMemberList, which are set up by the
            // base constructor, so it must run after it.
            AddParameters();
        }

        void AddParameters()
        {
            var fromTrace = ViewDataList[(int)NoLabelViewDataList.CopyExchStartNum].GetParameter<IEnumParameter>(Names.FromTrace);
            // A control is added only when its parameter exists in the entry, so a measurement
            // without From Trace shows no selector for it.
            if (fromTrace != null)
            {
                // Both selectors use the same _traceEnumMemberList, so they offer the same traces.
                EnumParamValue fromTraceEnum = new EnumParamValue(fromTrace, _traceEnumMemberList,
                    Names.FromTrace);
                fromTraceEnum.LabelFunc = SoftpanelResources.Methods.FromTrace;
                ViewDataList[(int)NoLabelViewDataList.CopyExchStartNum].AddValue(fromTraceEnum);
            }

            var toTrace = ViewDataList[(int)NoLabelViewDataList.CopyExchStartNum].GetParameter<IEnumParameter>(Names.ToTrace);
            if (toTrace != null)
            {
                EnumParamValue toTraceEnum = new EnumParamValue(toTrace, _traceEnumMemberList,
                    Names.ToTrace);
                toTraceEnum.LabelFunc = SoftpanelResources.Methods.ToTrace;
                ViewDataList[(int)NoLabelViewDataList.CopyExchStartNum].AddValue(toTraceEnum);
            }

            var copyButton = ViewDataList[(int)NoLabelViewDataList.CopyExchStartNum].GetParameter<ImmediateAction>(Names.TraceCopy);
            if(copyButton != null)
            {
                ActionValue traceCopyButton = new ActionValue(Names.TraceCopy, null);
                traceCopyButton.ImmediateAction = copyButton;
                traceCopyButton.LabelFunc = SoftpanelResources.Methods.Copy;
                // The button is read-only when both selectors hold the same value. For example,
                // From Trace 2 and To Trace 2 disable Copy. The array passes both selectors to the
                // modifier alongside the lambda.
                traceCopyButton.Modifier = new ValueModifier<ActionValue>(currActionValue =>
                {
                    currActionValue.IsReadOnly = (fromTrace.Value).Equals(toTrace.Value);
                }, new object[] { fromTrace, toTrace });
                ViewDataList[(int)NoLabelViewDataList.CopyExchStartNum].AddValue(traceCopyButton);
            }

            var exchangeButton = ViewDataList[(int)NoLabelViewDataList.CopyExchStartNum].GetParameter<ImmediateAction>(Names.TraceExchange);
            if (exchangeButton != null)
            {
                ActionValue traceExchangeButton = new ActionValue(Names.TraceExchange, null);
                traceExchangeButton.ImmediateAction = exchangeButton;
                traceExchangeButton.LabelFunc = SoftpanelResources.Methods.Exchange;
                // This uses the same rule as Copy. Exchanging a trace with itself is blocked too.
                traceExchangeButton.Modifier = new ValueModifier<ActionValue>(currActionValue =>
                {
                    currActionValue.IsReadOnly = (fromTrace.Value).Equals(toTrace.Value);
                }, new object[] { fromTrace, toTrace });
                ViewDataList[(int)NoLabelViewDataList.CopyExchStartNum].AddValue(traceExchangeButton);
            }

        }
    }
}
