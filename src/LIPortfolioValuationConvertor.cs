/*
 * Turns request objects into named parameter lists (ProcessParameters) and turns returned
 * DataTable or DataSet rows into info objects for life-insurance portfolio, premium, cash-flow and
 * event views. The input converters copy fields from the input info, add fixed values, and format
 * most dates as "dd/MMM/yyyy" strings. The output converters read columns by name through a
 * ValueConvertor created for each call and build one info object per row. Most output converters
 * return null, not an empty list, when the table is null or has no rows; EventListOutput and
 * PremiumDueOutput do not. Every method rethrows whatever it catches.
 */
using Bralerio.Shared.VMGold.Common;
using Bralerio.Shared.Report;
using System;
using System.Collections.Generic;
using Bralerio.AppServices.Info.VMGold.WM;
using System.Data;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    /// <summary>
    /// Has no fields, so an instance keeps no state between calls and its methods can be called in
    /// any order.
    /// </summary>
    public class LIPortfolioValuationConvertor
    {
        #region Input Convertor
        /// <summary>
        /// Stores four input values under fixed parameter names. The names need not match the
        /// property names: MemberID is stored as "MembID".
        /// </summary>
        public Shared.Report.ProcessParameters PortfolioValInputToParameters(PolicyInputInfo inputInfo)
        {
            Shared.Report.ProcessParameters paramObj = null;

            try
            {
                paramObj = new Shared.Report.ProcessParameters();
                paramObj.Add(new ProcessParameter("GroupID", inputInfo.GroupID));
                paramObj.Add(new ProcessParameter("MembID", inputInfo.MemberID));
                paramObj.Add(new ProcessParameter("FilterBy", inputInfo.FilterBy));
                paramObj.Add(new ProcessParameter("PoliKey", inputInfo.PoliKey));
                return paramObj;
            }
            catch
            {
                // A bare throw rethrows the original exception with its stack trace, so callers
                // see the failure exactly as it was raised; the same pattern closes every method
                // here.
                throw;
            }
        }

        public Shared.Report.ProcessParameters PremiumCalenderInputToParameters(PremiumCalenderInputInfo inputInfo)
        {
            Shared.Report.ProcessParameters paramObj = null;

            try
            {

                // Overwrites IncludeLapsed on the caller's object before it is read, so lapsed
                // policies are always requested and the caller's object keeps true after the call.
                inputInfo.IncludeLapsed = true;
                paramObj = new Shared.Report.ProcessParameters();
                paramObj.Add(new ProcessParameter("GroupID", inputInfo.GroupID));
                paramObj.Add(new ProcessParameter("MembID", inputInfo.MemberID));
                paramObj.Add(new ProcessParameter("FilterBy", inputInfo.FilterBy));
                paramObj.Add(new ProcessParameter("IncludeLapsed", inputInfo.IncludeLapsed));
                paramObj.Add(new ProcessParameter("IncludeRecord", inputInfo.IncludeRecord));
                paramObj.Add(new ProcessParameter("FinancialYear", inputInfo.FinancialYear));
                // The "MMM" part uses the current culture's month abbreviation, so under an
                // English culture day 5 of March becomes "05/Mar/" followed by the four-digit
                // year; other cultures give other month text.
                paramObj.Add(new ProcessParameter("StartDate", inputInfo.StartDate.ToString("dd/MMM/yyyy")));
                paramObj.Add(new ProcessParameter("EndDate", inputInfo.EndDate.ToString("dd/MMM/yyyy")));
                return paramObj;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the parameter set for the event list. The member or group is passed as a one-row,
        /// one-column table view. navUptoDate sets both NavDateUpTo and the NavUpTo flag, while the
        /// transaction cut-off is always today.
        /// </summary>
        public Shared.Report.ProcessParameters EventListInputToParameters(EventListInputInfo inputInfo, DateTime navUptoDate)
        {
            Shared.Report.ProcessParameters paramObj = null;
            DataView dView = null;
            DataRow dRow = null;
            DataTable blankTbl = null;
            
            try
            {
                paramObj = new Shared.Report.ProcessParameters();
                // The lookup table always has exactly one row with an int column LookUpID; the
                // view over it is passed under three parameter names below.
                blankTbl = new DataTable();
                dView = new DataView();
                blankTbl.Columns.Add("LookUpID", typeof(int));
                dRow = blankTbl.NewRow();
                // FilterBy 1 selects the member and FilterBy 2 the group. For any other value the
                // row is still added, but LookUpID stays DBNull.
                if (inputInfo.FilterBy == 1)
                {
                    // Convert.ToInt32 throws if the ID cannot be converted, and that exception
                    // propagates to the caller.
                    dRow["LookUpID"] = Convert.ToInt32(inputInfo.MemberID);
                }
                else if (inputInfo.FilterBy == 2)
                {
                    dRow["LookUpID"] = Convert.ToInt32(inputInfo.GroupID);
                }
                blankTbl.Rows.Add(dRow);
                dView = blankTbl.DefaultView;

                // The parameters below after FilterBy and CallFrm are mostly fixed values that do
                // not depend on inputInfo; several are passed as explicit null.
                paramObj.Add(new ProcessParameter("GroupID", inputInfo.GroupID));
                paramObj.Add(new ProcessParameter("MembID", inputInfo.MemberID));
                paramObj.Add(new ProcessParameter("FilterBy", inputInfo.FilterBy));
                paramObj.Add(new ProcessParameter("CallFrm", inputInfo.CallFrom));
                paramObj.Add(new ProcessParameter("InvestorType", 1));
                paramObj.Add(new ProcessParameter("PolicyType", 0));
                // The same DataView instance is shared by TempCustomer, TempCustomers and
                // TempMembers, so a change made through one of them is seen through all three.
                paramObj.Add(new ProcessParameter("TempCustomer", dView));
                paramObj.Add(new ProcessParameter("TempCustomers", dView));
                paramObj.Add(new ProcessParameter("TempMembers", dView));
                paramObj.Add(new ProcessParameter("TempBranches", null));
                paramObj.Add(new ProcessParameter("TempSaleChannels", null));
                paramObj.Add(new ProcessParameter("TempDistributor", null));
                paramObj.Add(new ProcessParameter("callByMail", 1));
                paramObj.Add(new ProcessParameter("ChangFromPrev", 1));
                paramObj.Add(new ProcessParameter("CalculateXIRR", true));
                paramObj.Add(new ProcessParameter("tranPeriodCheck", true));
                // Uses the machine's current date, not navUptoDate, so the transaction cut-off
                // moves with the day the method runs.
                paramObj.Add(new ProcessParameter("TranDateUpTo", DateTime.Today.ToString("dd/MMM/yyyy")));
                paramObj.Add(new ProcessParameter("userID", 0));
                paramObj.Add(new ProcessParameter("AppID", 0));
                paramObj.Add(new ProcessParameter("orderBy", 'F'));
                paramObj.Add(new ProcessParameter("NavDateUpTo", navUptoDate.ToString("dd/MMM/yyyy")));
                // Per the existing note, policies are shown even during redemption.
                paramObj.Add(new ProcessParameter("IsNotRedeemed", true)); ///<Showing all the Polis while Redeemption also
                paramObj.Add(new ProcessParameter("PeriodFrom", inputInfo.StartDate.ToString("dd/MMM/yyyy")));
                paramObj.Add(new ProcessParameter("PeriodTo", inputInfo.EndDate.ToString("dd/MMM/yyyy")));

                // Compares calendar days only, by formatting both dates as dd/MM/yyyy. A
                // navUptoDate that falls on today gives NavUpTo null. Any other day, earlier or
                // later, gives true: yesterday at 23:00 gives true, today at 00:01 gives null.
                if (navUptoDate.ToString("dd/MM/yyyy").Equals(DateTime.Now.ToString("dd/MM/yyyy")))
                {
                    paramObj.Add(new ProcessParameter("NavUpTo", null));
                }
                else
                {
                    paramObj.Add(new ProcessParameter("NavUpTo", true));
                }
                // Always set to 1, whatever the input.
                paramObj.Add(new ProcessParameter("ShowPartialFolioNo", 1));
                
                return paramObj;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the parameter set for outstanding events. It uses the same one-row LookUpID view
        /// as the event list and, for a group filter, a second one-row view holding the group ID.
        /// Exactly one of TempCustomerGroupTable and TempPolicyHolderTable gets a view; the other
        /// gets null.
        /// </summary>
        public Shared.Report.ProcessParameters OutstandingEventListInputToParameters(EventListInputInfo inputInfo)
        {
            Shared.Report.ProcessParameters paramObj = null;
            // dViewGroup starts as null so it is definitely assigned when read below, and it stays
            // null unless FilterBy is 2.
            DataView dView, dViewGroup = null;
            DataRow dRow;
            DataTable blankTbl, dtGrpVwBlankData;
            bool LapsedPolicy, RecordOnlyPolicy, PolicyNumberFilter;
            int PageNumber;

            try
            {
                paramObj = new Shared.Report.ProcessParameters();
                blankTbl = new DataTable();
                dView = new DataView();
                blankTbl.Columns.Add("LookUpID", typeof(int));
                dRow = blankTbl.NewRow();
                // As in EventListInputToParameters, a FilterBy other than 1 or 2 leaves LookUpID
                // as DBNull in the single row.
                if (inputInfo.FilterBy == 1)
                {
                    dRow["LookUpID"] = Convert.ToInt32(inputInfo.MemberID);
                }
                else if (inputInfo.FilterBy == 2)
                {
                    dRow["LookUpID"] = Convert.ToInt32(inputInfo.GroupID);
                }
                blankTbl.Rows.Add(dRow);
                dView = blankTbl.DefaultView;

                ///<condiction to create default table object of Group
                if(inputInfo.FilterBy == 2)
                {
                    // The group table has one int column named "GrouID" and one row holding
                    // GroupID converted to int; Convert.ToInt32 throws if that conversion fails.
                    dtGrpVwBlankData = new DataTable();
                    dtGrpVwBlankData.Columns.Add("GrouID", typeof(int));
                    dtGrpVwBlankData.Rows.Add(Convert.ToInt32(inputInfo.GroupID));
                    dViewGroup = dtGrpVwBlankData.DefaultView;
                }
                // These fixed settings request page 1 with page size 0, include lapsed and
                // record-only policies, and set ShowLicData to false.
                PageNumber = 1;
                LapsedPolicy = true;
                RecordOnlyPolicy = true;
                PolicyNumberFilter = false;
                // StartDate and EndDate are each sent twice, as PeriodFrom/PeriodTo and as
                // StartDate/EndDate, with the same formatted value.
                paramObj.Add(new ProcessParameter("PeriodFrom", inputInfo.StartDate.ToString("dd/MMM/yyyy")));
                paramObj.Add(new ProcessParameter("PeriodTo", inputInfo.EndDate.ToString("dd/MMM/yyyy")));
                paramObj.Add(new ProcessParameter("TempCustomers", dView));
                paramObj.Add(new ProcessParameter("FilterBy", inputInfo.FilterBy));
                paramObj.Add(new ProcessParameter("CallFrm", 0));
                paramObj.Add(new ProcessParameter("GroupID", inputInfo.GroupID));
                paramObj.Add(new ProcessParameter("ShowLicData", PolicyNumberFilter));
                paramObj.Add(new ProcessParameter("StartDate", inputInfo.StartDate.ToString("dd/MMM/yyyy")));
                paramObj.Add(new ProcessParameter("EndDate", inputInfo.EndDate.ToString("dd/MMM/yyyy")));
                paramObj.Add(new ProcessParameter("InsureID", 0));
                paramObj.Add(new ProcessParameter("Type", null));
                // With FilterBy 2 the group view goes here and the policy-holder table is null.
                // With FilterBy 1, or any other value, the LookUpID view goes to
                // TempPolicyHolderTable instead.
                paramObj.Add(new ProcessParameter("TempCustomerGroupTable", inputInfo.FilterBy == 2 ? dViewGroup : null));
                paramObj.Add(new ProcessParameter("TempPolicyHolderTable", inputInfo.FilterBy == 2 ? null : dView));
                paramObj.Add(new ProcessParameter("TempPolicyNumber", null));
                paramObj.Add(new ProcessParameter("TempInsurerTable", null));
                paramObj.Add(new ProcessParameter("TempBranchTable", null));
                paramObj.Add(new ProcessParameter("TempSaleChnlTable", null));
                paramObj.Add(new ProcessParameter("TempAgencyTable", null));
                paramObj.Add(new ProcessParameter("RecordOnlyPolicy", RecordOnlyPolicy));
                paramObj.Add(new ProcessParameter("LapsedPolicy", LapsedPolicy));
                paramObj.Add(new ProcessParameter("PageNumber", PageNumber));
                paramObj.Add(new ProcessParameter("PageSize", 0));
                paramObj.Add(new ProcessParameter("CeaseDate", null));
                paramObj.Add(new ProcessParameter("TempCustomerTable", null));
                // Per the existing note, false restricts the result to pending transactions.
                paramObj.Add(new ProcessParameter("Intimation", false)); ///<Condition to show only pending transtion
                paramObj.Add(new ProcessParameter("Frequency", null)); 
                paramObj.Add(new ProcessParameter("callByMail", null));
                return paramObj;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region
        /////To get Output and convert it in View Info 
        public Shared.Report.ProcessParameters CashFlowInputToParameters(ExpectedCashFlowInputInfo inputInfo)
        {
            // Unlike the other input converters, StartDate and EndDate are passed as the values
            // held by inputInfo rather than formatted strings, and IncludeRecord is stored under
            // the name "RecordOnly".
            Shared.Report.ProcessParameters paramObj = null;

            try
            {
                paramObj = new Shared.Report.ProcessParameters();
                paramObj.Add(new ProcessParameter("GroupID", inputInfo.GroupID));
                paramObj.Add(new ProcessParameter("MembID", inputInfo.MemberID));
                paramObj.Add(new ProcessParameter("FilterBy", inputInfo.FilterBy));
                paramObj.Add(new ProcessParameter("RecordOnly", inputInfo.IncludeRecord));
                paramObj.Add(new ProcessParameter("StartDate", inputInfo.StartDate));
                paramObj.Add(new ProcessParameter("EndDate", inputInfo.EndDate));
                return paramObj;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps one policy row into basic and extra detail objects. It then adds a comma-joined
        /// rider list from rows of dtRiderdetails whose Select column is 1 and, when ulipDetails is
        /// given, fund totals from its rows with this row's PoliKey.
        /// </summary>
        public PolicyDetailsOutputInfo PolicyDetailsOutput(DataRow policyRow, DataTable dtRiderdetails, DataTable ulipDetails)
        {
            PolicyBasicInfo oPolicyDetailsOutput = null;
            PolicyExtraInfo oPolicyDetailsExtra = null;
            PolicyDetailsOutputInfo FinalObj = null;
            ValueConvertor vc = null;
            DataRow[] dr = null;
            string riders = string.Empty;
            string fundName = string.Empty;
            double totalFundValue = 0, totalNAV = 0 , totalUnits = 0;
            try
            {
                FinalObj = new PolicyDetailsOutputInfo();
                // These two objects are replaced by oPolicyDetailsOutput and oPolicyDetailsExtra
                // further down, so the result ends up holding the objects filled from policyRow.
                FinalObj.PolicyBasicDetails = new PolicyBasicInfo();
                FinalObj.PolicyExtraDetails = new PolicyExtraInfo();
                vc = new ValueConvertor();
                oPolicyDetailsOutput = new PolicyBasicInfo();
                oPolicyDetailsExtra = new PolicyExtraInfo();
                // Created up front so the fund fields can be set below without a null check. When
                // ulipDetails is null, this object keeps its default values.
                oPolicyDetailsOutput.UlipPlanDetails = new UlipPlanInfo();

                oPolicyDetailsOutput.CommDate = vc.GetDateTimeValue(policyRow["CommDate"]);
                oPolicyDetailsOutput.MemberName = vc.GetStringValue(policyRow["MembName"]);
                oPolicyDetailsOutput.Insurer = vc.GetStringValue(policyRow["InsuShorName"]);
                oPolicyDetailsOutput.Plan = vc.GetStringValue(policyRow["ProdShorName"]);
                oPolicyDetailsOutput.Term = vc.GetInt32Value(policyRow["Term"]);
                oPolicyDetailsOutput.PPT = vc.GetInt32Value(policyRow["PremTerm"]);
                oPolicyDetailsOutput.SumAssured = vc.GetDoubleValue(policyRow["SumAssu"]);
                oPolicyDetailsOutput.BasicPremium = vc.GetDoubleValue(policyRow["InstPrem"]);
                oPolicyDetailsOutput.ExtraPremium = vc.GetDoubleValue(policyRow["ExtrPrem"]);
                // Maps the mode code: "Y" gives Yearly, "Q" Quarterly, "H" Half Yearly and "M"
                // Monthly. Any other value, including an empty one, gives "Single". The match is
                // exact and case-sensitive, so "y" also gives "Single".
                oPolicyDetailsOutput.PaymentMode = vc.GetStringValue(policyRow["PaymMode"]) == "Y" ? "Yearly" : Convert.ToString(policyRow["PaymMode"]) == "Q" ? "Quarterly" : Convert.ToString(policyRow["PaymMode"]) == "H" ? "Half Yearly" :
                    Convert.ToString(policyRow["PaymMode"]) == "M" ? "Monthly" : "Single";
                oPolicyDetailsOutput.Nominee = vc.GetStringValue(policyRow["Nominee"]);
                oPolicyDetailsOutput.FUPDate = vc.GetDateTimeValue(policyRow["FUPDate"]);
                oPolicyDetailsOutput.PolicyStatus = vc.GetStringValue(policyRow["PoliStatus"]);
                oPolicyDetailsExtra.VestedBonus = vc.GetDoubleValue(policyRow["VestBonu"]);
                oPolicyDetailsExtra.SurrenderValue = vc.GetDoubleValue(policyRow["SurrValu"]);
                oPolicyDetailsExtra.LoanAvailable = vc.GetDoubleValue(policyRow["LoanAvai"]);
                oPolicyDetailsExtra.LoanTaken = vc.GetDoubleValue(policyRow["LoanTake"]);
                oPolicyDetailsExtra.RiskCovered = vc.GetDoubleValue(policyRow["RiskCove"]);
                oPolicyDetailsExtra.ISVMPro = vc.GetBooleanValue(policyRow["ISVMPro"]);

                
                    // dtRiderdetails is read without a null check, so callers must pass a table,
                    // possibly with no rows. An empty table leaves riders as the empty string.
                    if (dtRiderdetails.Rows.Count > 0 )
                    {
                        // The filter expression keeps only rows whose column named Select equals
                        // 1, and those rows keep the table's order.
                        dr = dtRiderdetails.Select("Select=1");
                        if (dr.Length != 0)
                        {
                            foreach (DataRow rider in dr)
                            {
                                // Joins names with a bare comma and no space: riders A and B give
                                // "A,B". A rider whose name is empty leaves riders empty, so the
                                // next name starts the list again without a comma.
                                if (riders == string.Empty)
                                {
                                    riders = Convert.ToString(rider["RiderName"]);
                                }
                                else
                                {
                                    riders = riders + ',' + Convert.ToString(rider["RiderName"]);
                                }
                            }
                        }                       
                    }
                    oPolicyDetailsOutput.Riders = riders;
                    

                FinalObj.PolicyBasicDetails = oPolicyDetailsOutput;
                FinalObj.PolicyExtraDetails = oPolicyDetailsExtra;

                // Only runs when a fund table is supplied. If no row matches this PoliKey, the
                // fund fields are still written, as 0 and an empty name.
                if (ulipDetails != null)
                {
                // The key is turned into an int before being put into the filter, so the
                // expression compares numbers, as in "PoliKey=42".
                dr = ulipDetails.Select("PoliKey=" + vc.GetInt32Value(policyRow["PoliKey"]));

                if (dr.Length != 0)
                {
                    // Fund names are joined like the rider names. FundValue, NAV and Units are
                    // each summed across the matching funds: two funds with NAV 10.5 and 20.25
                    // give a NAV of 30.75.
                    foreach (DataRow fund in dr)
                    {
                        if (fundName == string.Empty)
                        {
                            fundName = Convert.ToString(fund["FundName"]);
                        }
                        else
                        {
                            fundName = fundName + ',' + Convert.ToString(fund["FundName"]);
                        }
                        totalFundValue = totalFundValue + vc.GetDoubleValue(fund["FundValue"]);
                        totalNAV = totalNAV + vc.GetDoubleValue(fund["NAV"]);
                        totalUnits = totalUnits + vc.GetDoubleValue(fund["Units"]);
                    }
                }
                    // Only the summed fund value is rounded. Math.Round with no mode rounds halves
                    // to even, so 3000.5 becomes 3000 and 3001.5 becomes 3002; NAV and unit totals
                    // keep their decimals.
                    oPolicyDetailsOutput.UlipPlanDetails.FundValue = Math.Round(totalFundValue);
                    oPolicyDetailsOutput.UlipPlanDetails.FundName = fundName;
                    oPolicyDetailsOutput.UlipPlanDetails.NAV = totalNAV;
                    oPolicyDetailsOutput.UlipPlanDetails.UnitBalance = totalUnits;
                }
 
                return FinalObj;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns one PolicyBasicInfo per row, in table order, or null when the table is null or
        /// empty. Member ID is read from the JMembID column and the annualised premium from
        /// AnnuPremium.
        /// </summary>
        public List<PolicyBasicInfo> PortfolioValOutput(DataTable dtOutputData)
        {
            List<PolicyBasicInfo> policyValDetails = null;
            PolicyBasicInfo policyValDetail = null;
            ValueConvertor vc = null;

            try
            {
                if (dtOutputData != null && dtOutputData.Rows.Count > 0)
                {
                    vc = new ValueConvertor();
                    policyValDetails = new List<PolicyBasicInfo>();
                    
                    foreach (DataRow dr in dtOutputData.Rows)
                    {
                        policyValDetail = new PolicyBasicInfo();
                        policyValDetail.MemberID = vc.GetInt32Value(dr["JMembID"]);
                        policyValDetail.MemberName = vc.GetStringValue(dr["ShorName"]);
                        policyValDetail.PoliKey = vc.GetInt32Value(dr["PoliKey"]);
                        policyValDetail.ProductID = vc.GetInt32Value(dr["ProdID"]);
                        policyValDetail.PolicyNumber = vc.GetStringValue(dr["PoliNumb"]);
                        policyValDetail.Plan = vc.GetStringValue(dr["ProdName"]);
                        policyValDetail.SumAssured = vc.GetDoubleValue(dr["SumAssu"]);
                        policyValDetail.Premium = vc.GetDoubleValue(dr["InstPrem"]);
                        policyValDetail.AnnuPremium = vc.GetDoubleValue(dr["AnnuPremium"]);
                        policyValDetails.Add(policyValDetail);
                        policyValDetail = null;
                    }

                }
                return policyValDetails;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns one PolicyBasicInfo per row with its UlipPlanDetails filled from the same row,
        /// or null when the table is null or empty. The premium column goes to TotalPremium, not
        /// Premium.
        /// </summary>
        public List<PolicyBasicInfo> UlipPlanOutput(DataTable dtOutputData)
        {
            List<PolicyBasicInfo> policyValDetails = null;
            PolicyBasicInfo policyValDetail = null;
            ValueConvertor vc = null;

            try
            {
                if (dtOutputData != null && dtOutputData.Rows.Count > 0)
                {
                    vc = new ValueConvertor();
                    policyValDetails = new List<PolicyBasicInfo>();

                    foreach (DataRow dr in dtOutputData.Rows)
                    {
                        policyValDetail = new PolicyBasicInfo();
                        policyValDetail.UlipPlanDetails = new UlipPlanInfo();
                        policyValDetail.PoliKey = vc.GetInt32Value(dr["PoliKey"]);
                        policyValDetail.MemberID = vc.GetInt32Value(dr["MembID"]);
                        policyValDetail.MemberName = vc.GetStringValue(dr["FullName"]);
                        policyValDetail.PoliKey = vc.GetInt32Value(dr["PoliKey"]);
                        policyValDetail.ProductID = vc.GetInt32Value(dr["ProdID"]);
                        policyValDetail.PolicyNumber = vc.GetStringValue(dr["PoliNumb"]);
                        policyValDetail.Plan = vc.GetStringValue(dr["ProdShorName"]);
                        policyValDetail.UlipPlanDetails.FundName = vc.GetStringValue(dr["FundName"]);
                        // The fund value is rounded to a whole number, with halves going to the
                        // even neighbour.
                        policyValDetail.UlipPlanDetails.FundValue = Math.Round(vc.GetDoubleValue(dr["FundValue"]));
                        policyValDetail.TotalPremium = vc.GetDoubleValue(dr["premium"]);

                        policyValDetails.Add(policyValDetail);
                        policyValDetail = null;
                    }

                }
                return policyValDetails;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns one entry per row, in table order, or null for a null or empty table.
        /// </summary>
        public List<PremiumCalenderInfo> PremiumCalenderOutput(DataTable dtOutputData)
        {
            List<PremiumCalenderInfo> premiumDetails = null;
            PremiumCalenderInfo premiumDetail = null;
            ValueConvertor vc = null;

            try
            {
                if (dtOutputData != null && dtOutputData.Rows.Count > 0)
                {
                    vc = new ValueConvertor();
                    premiumDetails = new List<PremiumCalenderInfo>();

                    foreach (DataRow dr in dtOutputData.Rows)
                    {
                        premiumDetail = new PremiumCalenderInfo();
                        premiumDetail.Month = vc.GetInt32Value(dr["Month"]);
                        // Rounds to zero decimals with halves going to even, so 1500.5 becomes
                        // 1500 and 1501.5 becomes 1502.
                        premiumDetail.Premium = Math.Round(vc.GetDoubleValue(dr["TotalPremium"]),0);
                        premiumDetail.MonthText = vc.GetStringValue(dr["MonthText"]);
                        premiumDetails.Add(premiumDetail);
                        premiumDetail = null;
                    }
                }
                return premiumDetails;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reads a DataSet whose first table holds individual premium dues and whose second holds
        /// member-wise totals. It always returns an output object. Each list is null when its table
        /// is missing or empty: a DataSet with only one table gives null member-wise data.
        /// </summary>
        public PremiumDueOutputInfo PremiumDueOutput(DataSet dsOutputData)
        {
            List<PremiumDueInfo> premiumDetails = null;
            List<PremiumDueInfo> premiumMemberwiseDetails = null;
            PremiumDueInfo premiumDetail = null;
            ValueConvertor vc = null;
            PremiumDueOutputInfo outputinfo = null;
            DataTable PremiumTbl = null;
            DataTable PremiumMemberwiseTbl = null;
            try
            {
                outputinfo = new PremiumDueOutputInfo();
                if(dsOutputData != null)
                {
                   PremiumTbl = dsOutputData.Tables.Count > 0 ? dsOutputData.Tables[0] : null;
                   PremiumMemberwiseTbl = dsOutputData.Tables.Count > 1 ? dsOutputData.Tables[1] : null;
                }

                if (PremiumTbl != null && PremiumTbl.Rows.Count > 0)
                {
                    vc = new ValueConvertor();
                    premiumDetails = new List<PremiumDueInfo>();

                    foreach (DataRow dr in PremiumTbl.Rows)
                    {
                        premiumDetail = new PremiumDueInfo();
                        premiumDetail.Date = vc.GetDateTimeValue(dr["DueDate"]);
                        premiumDetail.PolicyNumber = vc.GetStringValue(dr["PoliNumb"]);
                        premiumDetail.Name = vc.GetStringValue(dr["ShorName"]);
                        // Premiums are rounded to whole numbers, with halves going to even.
                        premiumDetail.Premium = Math.Round(vc.GetDoubleValue(dr["InstPrem"]));
                        premiumDetails.Add(premiumDetail);
                        premiumDetail = null;
                    }
                }

                outputinfo.PremiumDueData = premiumDetails;

                if (PremiumMemberwiseTbl != null && PremiumMemberwiseTbl.Rows.Count > 0)
                {
                    // Creating the converter again is needed because vc is still null when the
                    // first table was missing or empty.
                    vc = new ValueConvertor();
                    premiumMemberwiseDetails = new List<PremiumDueInfo>();

                    foreach (DataRow dr in PremiumMemberwiseTbl.Rows)
                    {
                        premiumDetail = new PremiumDueInfo();
                        // Member-wise entries carry only a name and a rounded premium; Date and
                        // PolicyNumber keep their defaults.
                        premiumDetail.Name = vc.GetStringValue(dr["ShorName"]);
                        premiumDetail.Premium = Math.Round(vc.GetDoubleValue(dr["InstPrem"]));
                        premiumMemberwiseDetails.Add(premiumDetail);
                        premiumDetail = null;
                    }
                }

                outputinfo.PremiumDueMemberwiseData = premiumMemberwiseDetails;
                return outputinfo;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns one ExpectedCashFlowInfo per row, in table order, or null for a null or empty
        /// table. Month, MonthText and Year come from the cash-flow date for Annuity rows and from
        /// their own columns for every other type.
        /// </summary>
        public List<ExpectedCashFlowInfo> CashFlowOutput(DataTable dtOutputData)
        {
            List<ExpectedCashFlowInfo> ecfDetails = null;
            ExpectedCashFlowInfo ecfDetail = null;
            ValueConvertor vc = null;

            try
            {
                if (dtOutputData != null && dtOutputData.Rows.Count > 0)
                {
                    vc = new ValueConvertor();
                    ecfDetails = new List<ExpectedCashFlowInfo>();

                    foreach (DataRow dr in dtOutputData.Rows)
                    {
                        ecfDetail = new ExpectedCashFlowInfo();
                        // For Annuity rows, Month, MonthText and Year come from CashflowDate. Other
                        // rows read Month, MonthText and Year straight from their columns.
                        if (vc.GetStringValue( dr["Type"]) == "Annuity")
                        {
                            // Month comes from the two-digit "MM" text parsed back to an int, so
                            // March gives "03" and then 3. MonthText uses the current culture's
                            // abbreviation, such as "Mar" under an English culture.
                            DateTime newdate = vc.GetDateTimeValue(dr["CashflowDate"]);
                            string curMonth = newdate.ToString("MM");
                            string Year = newdate.Year.ToString();
                            string _monthName = string.Format("{0:MMM}", newdate);
                            ecfDetail.Month = Convert.ToInt32(curMonth);
                            ecfDetail.MonthText = _monthName;
                            ecfDetail.Year = Convert.ToInt32(Year);
                        }
                        else
                        {
                            ecfDetail.Month = vc.GetInt32Value(dr["Month"]);
                            ecfDetail.MonthText = vc.GetStringValue(dr["MonthText"]);
                            ecfDetail.Year = vc.GetInt32Value(dr["Year"]);
                        }
                         
                        // Amount and EstimatedAmount both come from the CashFlowAmou column, so
                        // the two always hold the same value.
                        ecfDetail.Name = vc.GetStringValue(dr["ShorName"]);
                        ecfDetail.Amount = vc.GetDoubleValue(dr["CashFlowAmou"]);
                        ecfDetail.ProductName = vc.GetStringValue(dr["ProdShorName"]);
                        ecfDetail.PolicyNumber = vc.GetStringValue(dr["PoliNumb"]);
                        ecfDetail.CommDate = vc.GetDateTimeValue(dr["CommDate"]);
                        ecfDetail.Term = vc.GetInt32Value(dr["Term"]);
                        ecfDetail.PPT = vc.GetInt32Value(dr["PremTerm"]);
                        ecfDetail.SumAssured = vc.GetDoubleValue(dr["SumAssu"]);
                        ecfDetail.CashFlowDate = vc.GetDateTimeValue(dr["CashFlowDate"]);
                        ecfDetail.EstimatedAmount = vc.GetDoubleValue(dr["CashFlowAmou"]);
                        // GauAmount goes to GuaranteedAmount and NonGauAmount goes to
                        // VarialbeAmount.
                        ecfDetail.GuaranteedAmount = vc.GetDoubleValue(dr["GauAmount"]);
                        ecfDetail.VarialbeAmount = vc.GetDoubleValue(dr["NonGauAmount"]);
                        ecfDetail.CashFlowDescription = vc.GetStringValue(dr["CashFlowDesc"]);
                        ecfDetails.Add(ecfDetail);
                        ecfDetail = null;
                    }
                }
                return ecfDetails;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds a single summary from the first table and can replace its accidental cover with a
        /// total taken from the second table. Returns null when the first table is null or empty,
        /// even if the second has rows.
        /// </summary>
        public InsuranceSummaryInfo InsuranceSummaryOutput(DataTable dtOutputData , DataTable dtOutAccicove)
        {
            InsuranceSummaryInfo insSummaryDetail = null;
            ValueConvertor vc = null;
            double totalAccidentalCover = 0;
            try
            {
                if (dtOutputData != null && dtOutputData.Rows.Count > 0)
                {
                    vc = new ValueConvertor();

                    foreach (DataRow dr in dtOutputData.Rows)
                    {
                        // A new object is created for each row, so with several rows the returned
                        // summary holds only the last row's values.
                        insSummaryDetail = new InsuranceSummaryInfo();

                        insSummaryDetail.NoOfPolicies = vc.GetInt32Value(dr["NoOfPolicy"]);
                        insSummaryDetail.PoliciesLapsed = vc.GetStringValue(dr["PoliLap"]);
                        insSummaryDetail.AnnualPremium = vc.GetDoubleValue(dr["AnnualPremium"]);
                        insSummaryDetail.SumAssured = vc.GetDoubleValue(dr["TotalSumAssue"]);
                        insSummaryDetail.VestedBonus = vc.GetDoubleValue(dr["VestBonu"]);
                        insSummaryDetail.SurrenderValue = vc.GetDoubleValue(dr["SurrValu"]);
                        insSummaryDetail.LoanAvailable = vc.GetDoubleValue(dr["LoanAvail"]);
                        insSummaryDetail.AccidentalCover = vc.GetDoubleValue(dr["AcciCover"]);
                        insSummaryDetail.CriticalIllCover = vc.GetDoubleValue(dr["IllCover"]);
                        insSummaryDetail.RiskCovered = vc.GetDoubleValue(dr["RiskCove"]);
                        insSummaryDetail.LoanTaken = vc.GetDoubleValue(dr["LoanTaken"]);
                    }
                    // When the second table has rows, AccidentalCover becomes the sum of its
                    // AcciCover values and the first table's figure is discarded. For example,
                    // rows of 100, 200 and 300 give 600. When the second table is empty, the first
                    // table's value stays.
                    if (dtOutAccicove != null && dtOutAccicove.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dtOutAccicove.Rows)
                        {
                            totalAccidentalCover = totalAccidentalCover + vc.GetDoubleValue(dr["AcciCover"]);
                            insSummaryDetail.AccidentalCover = totalAccidentalCover;
                        }
                    }
                }
                return insSummaryDetail;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Unlike the other list converters, this always returns a list, empty when there is no
        /// data. Rows are ordered by MembInde and then DueDate before they are mapped.
        /// </summary>
        public List<EventListInfo> EventListOutput(DataTable dtOutputData, string settingValue = "")
        {
            List<EventListInfo> eventDetails = null;
            EventListInfo eventDetail = null;
            ValueConvertor vc = null;
            DataView dView = null;
            DataTable dtConvtedTbl = null; 
            try
            {
                eventDetails = new List<EventListInfo>();
                if (dtOutputData != null && dtOutputData.Rows.Count > 0)
                {
                    // The sort is set on the caller's table's DefaultView, so that view keeps this
                    // order after the call. ToTable copies the rows in sorted order, so the loop
                    // below follows that order.
                    dView = dtOutputData.DefaultView;
                    dView.Sort = "MembInde,DueDate";
                    dtConvtedTbl = dView.ToTable();
                    
                    vc = new ValueConvertor();

                    foreach (DataRow dr in dtConvtedTbl.Rows)
                    {
                        eventDetail = new EventListInfo();
                        eventDetail.MemberID = vc.GetInt32Value(dr["MembID"]);
                        eventDetail.Date = vc.GetDateTimeValue(dr["DueDate"]);
                        eventDetail.Name = vc.GetStringValue(dr["Investor"]);
                        eventDetail.Description = vc.GetStringValue(dr["InvestmentType"]);
                        eventDetail.Event = vc.GetStringValue(dr["Event"]);
                        // Rounds with halves away from zero, unlike the other converters: 2.5
                        // gives 3 and -2.5 gives -3.
                        eventDetail.Amount =  Math.Round(vc.GetDoubleValue(dr["Amount"]),MidpointRounding.AwayFromZero) ;
                        eventDetail.RefNumber = vc.GetStringValue(dr["RefNumber"]);
                        eventDetail.Remarks = vc.GetStringValue(dr["Remarks"]);
                        eventDetail.OtherInfo = vc.GetStringValue(dr["OtherInfo"]);
                        // Any event type containing "Premium", case-sensitive, gets " Due"
                        // appended: "Premium" becomes "Premium Due". A DBNull value converts to an
                        // empty string here and is copied unchanged.
                        if (dr["EventType"].ToString().Contains("Premium"))
                        {
                            eventDetail.EventType = vc.GetStringValue(dr["EventType"]) + " Due";
                        }
                        else
                        {
                            eventDetail.EventType = vc.GetStringValue(dr["EventType"]);
                        }
                        eventDetail.PayURL = vc.GetStringValue(dr["PayURL"]);
                        eventDetail.PaymMode = vc.GetStringValue(dr["PaymMode"]);
                        eventDetail.BasicPrem = vc.GetDoubleValue(dr["BasicPrem"]);
                        eventDetails.Add(eventDetail);
                        eventDetail = null;
                    }

                }
                return eventDetails;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
