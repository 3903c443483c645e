/*
 * One expected cash flow line for a policy, with guaranteed, estimated and variable amounts as
 * separate doubles next to Amount.
 */
using System;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class ExpectedCashFlowInfo
    {
        public double Amount { get; set; }
        public DateTime CashFlowDate { get; set; }
        public string CashFlowDescription { get; set; }
        public DateTime CommDate { get; set; }
        public double EstimatedAmount { get; set; }
        public double GuaranteedAmount { get; set; }
        /// <summary>
        /// Month and Year are ints kept beside MonthText and CashFlowDate. They repeat parts of a
        /// date, so whoever fills them must keep them in step.
        /// </summary>
        public int Month { get; set; }
        public string MonthText { get; set; }
        public string Name { get; set; }
        public string PolicyNumber { get; set; }
        public int PPT { get; set; }
        public string ProductName { get; set; }
        public double SumAssured { get; set; }
        public int Term { get; set; }
        public double VarialbeAmount { get; set; }
        public int Year { get; set; }
    }
}
