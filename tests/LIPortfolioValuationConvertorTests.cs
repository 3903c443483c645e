/*
 * Checks LIPortfolioValuationConvertor across life insurance views: portfolio list, policy
 * details, ULIP plans, premium calendar, premiums due, event list, expected cash flow and
 * insurance summary. Each test builds DataTables or a DataSet with the Tables helpers. It checks
 * parameter names, values and formats, then traces mapping, filtering, joining, sorting and
 * rounding through the output objects. Several cases confirm that a null or empty table gives
 * null, or an empty list for events. A missing optional table leaves only its own part null.
 */
using System;
using System.Data;
using System.Linq;
using Bralerio.AppServices.Info.VMGold.WM;
using Xunit;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM.Tests
{
    public class LIPortfolioValuationConvertorTests
    {
        const string PolicyColumns = "CommDate,MembName,InsuShorName,ProdShorName,Term,PremTerm,SumAssu,InstPrem,ExtrPrem,PaymMode,Nominee,FUPDate,PoliStatus,"
            + "VestBonu,SurrValu,LoanAvai,LoanTake,RiskCove,ISVMPro,PoliKey";
        const string EventColumns = "MembInde,DueDate,MembID,Investor,InvestmentType,Event,Amount,RefNumber,Remarks,OtherInfo,EventType,PayURL,PaymMode,BasicPrem";
        const string CashFlowColumns = "Type,CashflowDate,Month,MonthText,Year,ShorName,CashFlowAmou,ProdShorName,PoliNumb,CommDate,Term,PremTerm,SumAssu,"
            + "GauAmount,NonGauAmount,CashFlowDesc";

        /// <summary>
        /// Builds one policy row with PoliKey 77 and a chosen payment mode code. ISVMPro is the
        /// string "true".
        /// </summary>
        static DataRow Policy(string paymentMode)
        {
            return Tables.Make(PolicyColumns, new object[] { new DateTime(2015, 6, 1), "Asha", "LIC", "Jeevan Anand", 20, 15, 500000.0, 25000.0, 500.0,
                paymentMode, "Ravi", new DateTime(2026, 6, 1), "In Force", 80000.0, 120000.0, 90000.0, 0.0, 580000.0, "true", 77 }).Rows[0];
        }

        [Fact]
        public void LifePortfolio_ParametersPoliciesDetailsAndUlipPlans()
        {
            var parameters = new LIPortfolioValuationConvertor().PortfolioValInputToParameters(new PolicyInputInfo { GroupID = 3, MemberID = 12, FilterBy = 1, PoliKey = 77 });
            Assert.Equal(new[] { "GroupID", "MembID", "FilterBy", "PoliKey" }, parameters.Select(p => p.Name));
            Assert.Equal(new object[] { 3, 12, 1, 77 }, parameters.Select(p => p.Value));

            DataTable policies = Tables.Make("JMembID,ShorName,PoliKey,ProdID,PoliNumb,ProdName,SumAssu,InstPrem,AnnuPremium",
                new object[] { 12, "Asha", 77, 5, "P-77", "Jeevan Anand", 500000.0, 25000.0, 25000.0 },
                new object[] { 13, "Ravi", 78, 6, "P-78", "Term Plan", 10000000.0, 12000.0, 12000.0 });
            var list = new LIPortfolioValuationConvertor().PortfolioValOutput(policies);
            // MemberID is read from the JMembID column.
            Assert.Equal(new[] { 12, 13 }, list.Select(p => p.MemberID));
            Assert.Equal(new[] { "P-77", "P-78" }, list.Select(p => p.PolicyNumber));
            Assert.Equal(12000.0, list[1].AnnuPremium);

            DataTable riders = Tables.Make("Select,RiderName", new object[] { 1, "Accident" }, new object[] { 0, "Waiver" }, new object[] { 1, "Critical Illness" });
            DataTable ulip = Tables.Make("PoliKey,FundName,FundValue,NAV,Units",
                new object[] { 77, "Equity", 1000.5, 10.5, 95.0 }, new object[] { 78, "Other", 9.0, 9.0, 9.0 }, new object[] { 77, "Debt", 2000.0, 20.0, 100.0 });
            // Only ULIP rows whose PoliKey matches the policy's 77 are used, so the "Other" row
            // with PoliKey 78 is ignored.
            PolicyDetailsOutputInfo details = new LIPortfolioValuationConvertor().PolicyDetailsOutput(Policy("H"), riders, ulip);

            PolicyBasicInfo basic = details.PolicyBasicDetails;
            Assert.Equal("Half Yearly", basic.PaymentMode);
            // Only riders with Select set to 1 are kept, joined by commas with no spaces, in table
            // order.
            Assert.Equal("Accident,Critical Illness", basic.Riders);
            Assert.Equal(new DateTime(2026, 6, 1), basic.FUPDate);
            Assert.Equal(new object[] { 20, 15, 500000.0, 25000.0, 500.0 }, new object[] { basic.Term, basic.PPT, basic.SumAssured, basic.BasicPremium, basic.ExtraPremium });
            Assert.Equal("Equity,Debt", basic.UlipPlanDetails.FundName);
            // The matching ULIP rows are summed. FundValue is 1000.5 + 2000, which is 3000.5, and
            // it rounds to the even 3000. NAV is 10.5 + 20, which is 30.5 and is not rounded.
            // Units are 95 + 100, which is 195.
            Assert.Equal(new[] { 3000.0, 30.5, 195.0 }, new[] { basic.UlipPlanDetails.FundValue, basic.UlipPlanDetails.NAV, basic.UlipPlanDetails.UnitBalance });
            Assert.Equal(new[] { 80000.0, 120000.0, 90000.0, 580000.0 },
                new[] { details.PolicyExtraDetails.VestedBonus, details.PolicyExtraDetails.SurrenderValue, details.PolicyExtraDetails.LoanAvailable,
                    details.PolicyExtraDetails.RiskCovered });
            // The string "true" in ISVMPro becomes the bool true.
            Assert.True(details.PolicyExtraDetails.ISVMPro);

            DataTable plans = Tables.Make("PoliKey,MembID,FullName,ProdID,PoliNumb,ProdShorName,FundName,FundValue,premium",
                new object[] { 77, 12, "Asha Rao", 5, "P-77", "Wealth Plus", "Equity", 1000.5, 25000.0 },
                new object[] { 79, 13, "Ravi Rao", 6, "P-79", "Wealth Plus", "Debt", 2001.5, 10000.0 });
            var ulipPlans = new LIPortfolioValuationConvertor().UlipPlanOutput(plans);
            // Fund values round to even whole numbers: 1000.5 becomes 1000 and 2001.5 becomes
            // 2002.
            Assert.Equal(new[] { 1000.0, 2002.0 }, ulipPlans.Select(p => p.UlipPlanDetails.FundValue));
            Assert.Equal(new[] { 12, 13 }, ulipPlans.Select(p => p.MemberID));
            // MemberName is read from FullName, and TotalPremium from the premium column.
            Assert.Equal("Ravi Rao", ulipPlans[1].MemberName);
            Assert.Equal(10000.0, ulipPlans[1].TotalPremium);
        }

        [Fact]
        public void PolicyDetails_PaymentModesRidersAndMissingUlipTable()
        {
            // A local helper that converts a policy with the given mode code, an empty rider table
            // and no ULIP table, and returns only PaymentMode.
            string Mode(string code) => new LIPortfolioValuationConvertor().PolicyDetailsOutput(Policy(code), Tables.Make("Select,RiderName"), null)
                .PolicyBasicDetails.PaymentMode;

            // The codes Y, Q, H, M and S each map to a name. An empty code also gives "Single".
            Assert.Equal(new[] { "Yearly", "Quarterly", "Half Yearly", "Monthly", "Single", "Single" }, new[] { "Y", "Q", "H", "M", "S", "" }.Select(Mode));

            DataTable noneSelected = Tables.Make("Select,RiderName", new object[] { 0, "Waiver" });
            PolicyBasicInfo basic = new LIPortfolioValuationConvertor().PolicyDetailsOutput(Policy("Y"), noneSelected, null).PolicyBasicDetails;
            // When no rider is selected, Riders is the empty string, not null.
            Assert.Equal("", basic.Riders);
            // A null ULIP table still yields an UlipPlanDetails object, but its FundName is null.
            Assert.Null(basic.UlipPlanDetails.FundName);
            Assert.Null(new LIPortfolioValuationConvertor().PortfolioValOutput(null));
            Assert.Null(new LIPortfolioValuationConvertor().UlipPlanOutput(Tables.Make("PoliKey")));
        }

        [Fact]
        public void PremiumCalendar_LapsedAlwaysIncluded_AndMonthlyTotalsRoundedToEven()
        {
            PremiumCalenderInputInfo input = new PremiumCalenderInputInfo { GroupID = 3, MemberID = 12, FilterBy = 2, IncludeLapsed = false, IncludeRecord = true,
                FinancialYear = "2026-27", StartDate = new DateTime(2026, 4, 1), EndDate = new DateTime(2027, 3, 31) };
            var parameters = new LIPortfolioValuationConvertor().PremiumCalenderInputToParameters(input);

            // The call writes true into the caller's IncludeLapsed, so the input object changes,
            // not only the parameter list.
            Assert.True(input.IncludeLapsed);
            Assert.Equal(new[] { "GroupID", "MembID", "FilterBy", "IncludeLapsed", "IncludeRecord", "FinancialYear", "StartDate", "EndDate" }, parameters.Select(p => p.Name));
            // The calendar dates are sent as dd/MMM/yyyy strings, not as DateTime values.
            Assert.Equal(new object[] { 3, 12, 2, true, true, "2026-27", "01/Apr/2026", "31/Mar/2027" }, parameters.Select(p => p.Value));

            DataTable months = Tables.Make("Month,TotalPremium,MonthText", new object[] { 4, 12500.5, "Apr" }, new object[] { 5, 3001.5, "May" });
            var calendar = new LIPortfolioValuationConvertor().PremiumCalenderOutput(months);
            // Monthly totals round to even: 12500.5 becomes 12500 and 3001.5 becomes 3002.
            Assert.Equal(new[] { 12500.0, 3002.0 }, calendar.Select(c => c.Premium));
            Assert.Equal(new[] { "Apr", "May" }, calendar.Select(c => c.MonthText));
            Assert.Null(new LIPortfolioValuationConvertor().PremiumCalenderOutput(null));
        }

        [Fact]
        public void PremiumsDue_DueRowsAndMemberTotals_AMissingTableLeavesItsListNull()
        {
            DataTable due = Tables.Make("DueDate,PoliNumb,ShorName,InstPrem",
                new object[] { new DateTime(2026, 12, 20), "P-77", "Asha", 25000.5 }, new object[] { new DateTime(2027, 1, 5), "P-78", "Ravi", 12001.5 });
            DataTable byMember = Tables.Make("ShorName,InstPrem", new object[] { "Asha", 25000.5 }, new object[] { "Ravi", 12001.5 });

            // The set's first table fills PremiumDueData and its second fills the member-wise
            // list.
            PremiumDueOutputInfo output = new LIPortfolioValuationConvertor().PremiumDueOutput(Tables.Set(due, byMember));

            Assert.Equal(new[] { "P-77", "P-78" }, output.PremiumDueData.Select(p => p.PolicyNumber));
            // Premiums round to even: 25000.5 becomes 25000 and 12001.5 becomes 12002.
            Assert.Equal(new[] { 25000.0, 12002.0 }, output.PremiumDueData.Select(p => p.Premium));
            Assert.Equal(new DateTime(2027, 1, 5), output.PremiumDueData[1].Date);
            Assert.Equal(new[] { "Asha", "Ravi" }, output.PremiumDueMemberwiseData.Select(p => p.Name));
            // The member-wise table has no PoliNumb column, so PolicyNumber stays null.
            Assert.Null(output.PremiumDueMemberwiseData[0].PolicyNumber);

            // due.Copy() gives a table that is not attached to the set built above. With only one
            // table, the member-wise list is null while the due list is still filled.
            PremiumDueOutputInfo onlyDue = new LIPortfolioValuationConvertor().PremiumDueOutput(Tables.Set(due.Copy()));
            Assert.Equal(2, onlyDue.PremiumDueData.Count);
            Assert.Null(onlyDue.PremiumDueMemberwiseData);
            // A null DataSet still returns an output object, with a null due list.
            Assert.Null(new LIPortfolioValuationConvertor().PremiumDueOutput(null).PremiumDueData);
        }

        [Fact]
        public void EventList_ParametersOutstandingParametersAndSortedEvents()
        {
            EventListInputInfo input = new EventListInputInfo { FilterBy = 1, MemberID = "12", GroupID = "3", CallFrom = 1,
                StartDate = new DateTime(2026, 12, 1), EndDate = new DateTime(2027, 1, 31) };
            // The date argument is yesterday. With it, TranDateUpTo is still today's date and
            // NavUpTo is true.
            var parameters = new LIPortfolioValuationConvertor().EventListInputToParameters(input, DateTime.Today.AddDays(-1));

            // The group and member IDs stay strings here, while FilterBy and CallFrom pass as
            // numbers.
            Assert.Equal(new object[] { "3", "12", 1, 1, 1, 0 }, parameters.Take(6).Select(p => p.Value));
            DataView customers = (DataView)parameters.Single(p => p.Name == "TempCustomer").Value;
            // TempCustomer and TempMembers hold the very same DataView instance.
            Assert.Same(customers, parameters.Single(p => p.Name == "TempMembers").Value);
            // With FilterBy 1, the member string "12" is parsed into the int LookUpID 12.
            Assert.Equal(12, customers[0]["LookUpID"]);
            Assert.Equal("01/Dec/2026", parameters.Single(p => p.Name == "PeriodFrom").Value);
            Assert.Equal(DateTime.Today.ToString("dd/MMM/yyyy"), parameters.Single(p => p.Name == "TranDateUpTo").Value);
            Assert.Equal(true, parameters.Single(p => p.Name == "NavUpTo").Value);

            EventListInputInfo groupInput = new EventListInputInfo { FilterBy = 2, MemberID = "12", GroupID = "3", StartDate = input.StartDate, EndDate = input.EndDate };
            var outstanding = new LIPortfolioValuationConvertor().OutstandingEventListInputToParameters(groupInput);
            DataView groupView = (DataView)outstanding.Single(p => p.Name == "TempCustomerGroupTable").Value;
            // With FilterBy 2, the group ID goes to TempCustomerGroupTable as GrouID 3, and
            // TempCustomers also carries 3.
            Assert.Equal(3, groupView[0]["GrouID"]);
            Assert.Null(outstanding.Single(p => p.Name == "TempPolicyHolderTable").Value);
            Assert.Equal(3, ((DataView)outstanding.Single(p => p.Name == "TempCustomers").Value)[0]["LookUpID"]);
            // Both policy flags are true and paging is page 1 with size 0, even though groupInput
            // set none of these.
            Assert.Equal(new object[] { true, true, 1, 0 }, new[] { "RecordOnlyPolicy", "LapsedPolicy", "PageNumber", "PageSize" }
                .Select(n => outstanding.Single(p => p.Name == n).Value));

            DataTable events = Tables.Make(EventColumns,
                new object[] { 2, new DateTime(2027, 1, 5), 13, "Ravi", "Life", "Premium", 2.5, "P-78", "", "", "Premium", "https://pay/78", "Y", 12000.0 },
                new object[] { 1, new DateTime(2027, 1, 9), 12, "Asha", "Life", "Maturity", -2.5, "P-77", "", "", "Maturity", "", "", 0.0 },
                new object[] { 1, new DateTime(2026, 12, 20), 12, "Asha", "Life", "Premium", 25000.4, "P-77", "Due soon", "", "Rider Premium", "", "H", 24000.0 },
                new object[] { 3, new DateTime(2027, 2, 1), 14, "Mira", "Life", "Bonus", null, "P-79", "", "", "Bonus", "", "", 0.0 });

            // Rows come in the order member 2, 1, 1, 3, and are re-sorted by MembInde and then by
            // DueDate. That puts both P-77 events first, 20 December before 9 January.
            var list = new LIPortfolioValuationConvertor().EventListOutput(events);

            Assert.Equal(new[] { "P-77", "P-77", "P-78", "P-79" }, list.Select(e => e.RefNumber));
            Assert.Equal(new[] { new DateTime(2026, 12, 20), new DateTime(2027, 1, 9), new DateTime(2027, 1, 5), new DateTime(2027, 2, 1) }, list.Select(e => e.Date));
            // Amounts round half away from zero: 2.5 becomes 3 and -2.5 becomes -3. 25000.4
            // becomes 25000, and a null amount becomes 0.
            Assert.Equal(new[] { 25000.0, -3.0, 3.0, 0.0 }, list.Select(e => e.Amount));
            // "Premium" and "Rider Premium" gain the suffix " Due". Maturity and Bonus keep their
            // names.
            Assert.Equal(new[] { "Rider Premium Due", "Maturity", "Premium Due", "Bonus" }, list.Select(e => e.EventType));
            Assert.Equal("https://pay/78", list[2].PayURL);
            Assert.Equal(12000.0, list[2].BasicPrem);
        }

        [Fact]
        public void EventList_OtherFiltersLeaveTheLookUpEmpty_TodaysNavIsNull_AndBadIdsThrow()
        {
            EventListInputInfo input = new EventListInputInfo { FilterBy = 0, MemberID = "12", GroupID = "3" };
            // FilterBy 0 puts no member ID into the lookup, and passing the current moment leaves
            // NavUpTo null.
            var parameters = new LIPortfolioValuationConvertor().EventListInputToParameters(input, DateTime.Now);

            DataView customers = (DataView)parameters.Single(p => p.Name == "TempCustomers").Value;
            // The single TempCustomers row holds DBNull in LookUpID.
            Assert.Equal(DBNull.Value, Assert.Single(customers.Cast<DataRowView>())["LookUpID"]);
            Assert.Null(parameters.Single(p => p.Name == "NavUpTo").Value);

            var outstanding = new LIPortfolioValuationConvertor().OutstandingEventListInputToParameters(new EventListInputInfo { FilterBy = 1, MemberID = "12" });
            Assert.Null(outstanding.Single(p => p.Name == "TempCustomerGroupTable").Value);
            // With FilterBy 1, the member goes to TempPolicyHolderTable and the group table is
            // null.
            Assert.Equal(12, ((DataView)outstanding.Single(p => p.Name == "TempPolicyHolderTable").Value)[0]["LookUpID"]);

            // The member string "M12" is not numeric, so parsing it throws FormatException.
            Assert.Throws<FormatException>(() => new LIPortfolioValuationConvertor().EventListInputToParameters(new EventListInputInfo { FilterBy = 1, MemberID = "M12" }, DateTime.Now));
            // Unlike the other outputs, a null event table gives an empty list, not null.
            Assert.Empty(new LIPortfolioValuationConvertor().EventListOutput(null));
        }

        [Fact]
        public void CashFlow_DatesPassAsValues_AndAnnuityRowsTakeTheMonthOfTheirCashFlowDate()
        {
            ExpectedCashFlowInputInfo input = new ExpectedCashFlowInputInfo { GroupID = 3, MemberID = 12, FilterBy = 1, IncludeRecord = true,
                StartDate = new DateTime(2026, 4, 1), EndDate = new DateTime(2036, 3, 31) };
            var parameters = new LIPortfolioValuationConvertor().CashFlowInputToParameters(input);
            Assert.Equal(new[] { "GroupID", "MembID", "FilterBy", "RecordOnly", "StartDate", "EndDate" }, parameters.Select(p => p.Name));
            // Unlike the premium calendar, the cash flow dates pass as DateTime values.
            Assert.Equal(new object[] { 3, 12, 1, true, new DateTime(2026, 4, 1), new DateTime(2036, 3, 31) }, parameters.Select(p => p.Value));

            // The annuity row's Month, MonthText and Year columns (7, Jul, 2031) disagree with its
            // CashflowDate of 15 March 2030.
            DataTable flows = Tables.Make(CashFlowColumns,
                new object[] { "Annuity", new DateTime(2030, 3, 15), 7, "Jul", 2031, "Asha", 12000.0, "Pension Plus", "P-90", new DateTime(2020, 3, 15), 30, 10,
                    500000.0, 10000.0, 2000.0, "Annuity" },
                new object[] { "Maturity", new DateTime(2035, 6, 1), 6, "Jun", 2035, "Ravi", 800000.0, "Jeevan Anand", "P-77", new DateTime(2015, 6, 1), 20, 15,
                    500000.0, 500000.0, 300000.0, "Maturity" });

            var list = new LIPortfolioValuationConvertor().CashFlowOutput(flows);

            // The annuity row takes 3, "Mar" and 2030 from its CashflowDate. The maturity row's
            // columns already agree with its date.
            Assert.Equal(new[] { 3, 6 }, list.Select(f => f.Month));
            Assert.Equal(new[] { "Mar", "Jun" }, list.Select(f => f.MonthText));
            Assert.Equal(new[] { 2030, 2035 }, list.Select(f => f.Year));
            // Amount and EstimatedAmount both come from CashFlowAmou. The guaranteed part comes
            // from GauAmount and the variable part from NonGauAmount.
            Assert.Equal(new[] { 800000.0, 800000.0, 500000.0, 300000.0 },
                new[] { list[1].Amount, list[1].EstimatedAmount, list[1].GuaranteedAmount, list[1].VarialbeAmount });
            Assert.Equal(new DateTime(2035, 6, 1), list[1].CashFlowDate);
            Assert.Equal("Pension Plus", list[0].ProductName);
            Assert.Null(new LIPortfolioValuationConvertor().CashFlowOutput(null));
        }

        [Fact]
        public void InsuranceSummary_KeepsTheLastRow_AndSumsTheAccidentCover()
        {
            DataTable summary = Tables.Make("NoOfPolicy,PoliLap,AnnualPremium,TotalSumAssue,VestBonu,SurrValu,LoanAvail,AcciCover,IllCover,RiskCove,LoanTaken",
                new object[] { 1, "0", 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0 },
                new object[] { 4, "1", 62000.0, 12500000.0, 80000.0, 120000.0, 90000.0, 10.0, 500000.0, 12580000.0, 0.0 });
            DataTable accident = Tables.Make("AcciCover", new object[] { 100000.0 }, new object[] { 50000.0 });

            // The summary table has two rows, and only the last one (4 policies) is kept.
            InsuranceSummaryInfo info = new LIPortfolioValuationConvertor().InsuranceSummaryOutput(summary, accident);

            Assert.Equal(4, info.NoOfPolicies);
            Assert.Equal("1", info.PoliciesLapsed);
            // AccidentalCover is the sum of the accident table, 100000 + 50000, which is 150000.
            // The other values come from the last summary row.
            Assert.Equal(new[] { 62000.0, 12500000.0, 150000.0, 500000.0, 12580000.0 },
                new[] { info.AnnualPremium, info.SumAssured, info.AccidentalCover, info.CriticalIllCover, info.RiskCovered });
            // Without the accident table, AccidentalCover falls back to the summary row's own
            // AcciCover of 10.
            Assert.Equal(10.0, new LIPortfolioValuationConvertor().InsuranceSummaryOutput(summary, null).AccidentalCover);
            // A null summary table gives null, even when accident rows are present.
            Assert.Null(new LIPortfolioValuationConvertor().InsuranceSummaryOutput(null, accident));
        }
    }
}
