/*
 * Converts policy data between the service's input and output models and ADO.NET tables for
 * general-insurance portfolio and policy-detail screens. PortfolioValInputToParameters turns a
 * PolicyInputInfo into named process parameters for a data call. The three output methods read the
 * DataTable or DataSet that comes back, by fixed column names and table positions, and build
 * PolicyBasicInfo lists. Each method works alone and keeps no state between calls; every value is
 * read through a fresh ValueConvertor. The two detail methods return one PolicyDetailsOutputInfo,
 * with one list per result table.
 */
using Bralerio.AppServices.Info.VMGold.WM;
using Bralerio.Shared.Report;
using System;
using System.Data;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    /// <summary>
    /// Stateless mapper: it has no fields, so one instance can serve any number of calls, and each
    /// method builds its own converter and lists.
    /// </summary>
    public class NLPortfolioValuationConvertor
    {
        /// <summary>
        /// Builds the five parameters in a fixed order: group, member, policy type, policy key and
        /// license type. The names given here, such as "MembID" for MemberID, are the keys the
        /// receiving call must look up.
        /// </summary>
        public ProcessParameters PortfolioValInputToParameters(PolicyInputInfo inputInfo)
        {
            ProcessParameters pparam = null;
            try
            {
                pparam = new ProcessParameters();

                pparam.Add(new ProcessParameter("GroupID", inputInfo.GroupID));
                pparam.Add(new ProcessParameter("MembID", inputInfo.MemberID));
                // The policy type is always the literal "2", whatever the input holds.
                pparam.Add(new ProcessParameter("PolicyType", "2"));
                pparam.Add(new ProcessParameter("PoliKey", inputInfo.PoliKey));
                pparam.Add(new ProcessParameter("LicenseType", inputInfo.LicenseType));
            }
            catch
            {
                // A bare throw rethrows the same exception with its stack trace, so callers see
                // the original failure; the catch changes nothing.
                throw;
            }
            return pparam;
        }

        /// <summary>
        /// Maps one row per policy into the summary list. Returns null, not an empty list, when the
        /// table is null or has no rows, so callers must check for null before they iterate.
        /// </summary>
        public System.Collections.Generic.List<PolicyBasicInfo> PortfolioValOutput(DataTable dtOutputData)
        {
            System.Collections.Generic.List<PolicyBasicInfo> planData = null;
            PolicyBasicInfo planBasicInfo = null;
            ValueConvertor ConverterObj = null;
            try
            {
                if (dtOutputData != null && dtOutputData.Rows.Count > 0)
                {
                    ConverterObj = new ValueConvertor();
                    planData = new System.Collections.Generic.List<PolicyBasicInfo>();

                    foreach (DataRow dRow in dtOutputData.Rows)
                    {
                        planBasicInfo = new PolicyBasicInfo();

                        // The member ID here comes from the "PoliMembID" column, while the detail
                        // methods read "MembID"; the column names must match what each query
                        // returns.
                        planBasicInfo.MemberID = ConverterObj.GetInt32Value(dRow["PoliMembID"]);
                        planBasicInfo.MemberName = ConverterObj.GetStringValue(dRow["ShorName"]);
                        planBasicInfo.PoliKey = ConverterObj.GetInt32Value(dRow["PoliID"]);
                        planBasicInfo.ProductID = ConverterObj.GetInt32Value(dRow["ProdID"]);
                        planBasicInfo.PolicyNumber = ConverterObj.GetStringValue(dRow["PoliNumb"]);
                        string Prodname = ConverterObj.GetStringValue(dRow["ProdName"]);
                        // Each run of one or more characters other than ASCII letters and digits
                        // becomes a single space. For example "Health+ (Gold)" becomes "Health
                        // Gold " with a trailing space, since ")" is a run of its own; nothing
                        // trims the result.
                        Prodname = System.Text.RegularExpressions.Regex.Replace(Prodname, "[^0-9a-zA-Z]+", " ");
                        planBasicInfo.Plan = Prodname;
                        planBasicInfo.SumAssured = ConverterObj.GetDoubleValue(dRow["SumInsured"]);
                        // The summary premium is read from "BasicPremium"; PolicyDetailsOutput
                        // reads "NettPrem" for the same property.
                        planBasicInfo.Premium = ConverterObj.GetDoubleValue(dRow["BasicPremium"]);
                        planBasicInfo.ExpiryDate = ConverterObj.GetDateTimeValue(dRow["ExpiDate"]);
                        planBasicInfo.NLPoliType = ConverterObj.GetStringValue(dRow["NLPoliType"]);
                        planBasicInfo.ProdType = ConverterObj.GetStringValue(dRow["ProdType"]);

                        planData.Add(planBasicInfo);

                        planBasicInfo = null;
                    }
                }
            }
            catch
            {
                throw;
            }
            return planData;
        }

        /// <summary>
        /// Reads a result set of at least eight tables, taken by position: details, members,
        /// documents, notes, parameters, product synopsis, key highlights and benefits. A DataSet
        /// with fewer tables makes the indexing below throw. Returns null when dsOutput is null.
        /// Otherwise it returns an object in which each list stays null when its table has no rows.
        /// </summary>
        public PolicyDetailsOutputInfo PolicyDetailsOutput(DataSet dsOutput)
        {
            System.Collections.Generic.List<PolicyBasicInfo> planData = null;
            System.Collections.Generic.List<PolicyBasicInfo> memberData = null;
            System.Collections.Generic.List<PolicyBasicInfo> documentData = null;
            System.Collections.Generic.List<PolicyBasicInfo> notesData = null;
            System.Collections.Generic.List<PolicyBasicInfo> parametersData = null;
            System.Collections.Generic.List<PolicyBasicInfo> prodSynoData = null;
            System.Collections.Generic.List<PolicyBasicInfo> prodHighData = null;
            System.Collections.Generic.List<PolicyBasicInfo> prodBenefitsData = null;
            PolicyBasicInfo planBasicInfo = null;
            ValueConvertor ConverterObj = null;
            DataTable dtPoliDetaData = null;
            DataTable dtPoliMembData = null;
            DataTable dtPoliDocuData = null;
            DataTable dtPoliNotesData = null;
            DataTable dtPoliParaData = null;
            DataTable dtPoliSynoData = null;
            DataTable dtPoliHighData = null;
            DataTable dtPoliBenData = null;
            PolicyDetailsOutputInfo PoliVal = null;
            try
            {
                if (dsOutput != null)
                {
                    // The table order is fixed; if the query that fills this DataSet changes its
                    // order, fields get mapped from the wrong table or fail on a missing column.
                    dtPoliDetaData = dsOutput.Tables[0];
                    dtPoliMembData = dsOutput.Tables[1];
                    dtPoliDocuData = dsOutput.Tables[2];
                    dtPoliNotesData = dsOutput.Tables[3];
                    dtPoliParaData = dsOutput.Tables[4];
                    dtPoliSynoData = dsOutput.Tables[5];
                    dtPoliHighData = dsOutput.Tables[6];
                    dtPoliBenData = dsOutput.Tables[7];

                    // Created before any table is read, so a non-null DataSet always gives a
                    // non-null result, even when every table is empty.
                    PoliVal = new PolicyDetailsOutputInfo();

                    if (dtPoliDetaData.Rows.Count > 0)
                    {
                        ConverterObj = new ValueConvertor();
                        planData = new System.Collections.Generic.List<PolicyBasicInfo>();

                        foreach (DataRow dRow in dtPoliDetaData.Rows)
                        {
                            planBasicInfo = new PolicyBasicInfo();

                            planBasicInfo.MemberID = ConverterObj.GetInt32Value(dRow["MembID"]);
                            planBasicInfo.MemberName = ConverterObj.GetStringValue(dRow["ShorName"]);
                            planBasicInfo.PoliKey = ConverterObj.GetInt32Value(dRow["PoliID"]);
                            planBasicInfo.ProductID = ConverterObj.GetInt32Value(dRow["ProdID"]);
                            planBasicInfo.PolicyNumber = ConverterObj.GetStringValue(dRow["PoliNumb"]);
                            // Unlike PortfolioValOutput, the product name is kept as it comes from
                            // the row, with no character clean-up.
                            planBasicInfo.Plan = ConverterObj.GetStringValue(dRow["ProdName"]);
                            planBasicInfo.SumAssured = ConverterObj.GetDoubleValue(dRow["SumInsured"]);
                            planBasicInfo.Premium = ConverterObj.GetDoubleValue(dRow["NettPrem"]);
                            planBasicInfo.ExpiryDate = ConverterObj.GetDateTimeValue(dRow["ExpiDate"]);
                            planBasicInfo.CommDate = ConverterObj.GetDateTimeValue(dRow["RiskDate"]);
                            planBasicInfo.NLPoliType = ConverterObj.GetStringValue(dRow["NLPoliType"]);
                            planBasicInfo.ProdType = ConverterObj.GetStringValue(dRow["ProdType"]);

                            // The floater sum, deductible and premium always come from the first
                            // member row and are copied onto every detail row. For example, with
                            // members insured for 500000 and 300000, every detail row gets
                            // floaterSum 500000.
                            if (dtPoliMembData.Rows.Count > 0)
                            {
                                planBasicInfo.floaterSum = ConverterObj.GetDoubleValue(dtPoliMembData.Rows[0]["SumInsured"]);
                                planBasicInfo.floaterDeductible = ConverterObj.GetDoubleValue(dtPoliMembData.Rows[0]["Deductible"]);
                                planBasicInfo.floaterPremium = ConverterObj.GetDoubleValue(dtPoliMembData.Rows[0]["Premium"]);
                            }

                            planData.Add(planBasicInfo);

                            planBasicInfo = null;
                        }
                    }
                    // Assigned outside the if, so PoliDetaData is null when the details table is
                    // empty.
                    PoliVal.PoliDetaData = planData;

                    // The member table is read a second time here, as a list with one entry per
                    // member, apart from the floater values taken from its first row above.
                    if (dtPoliMembData.Rows.Count > 0)
                    {
                        ConverterObj = new ValueConvertor();
                        memberData = new System.Collections.Generic.List<PolicyBasicInfo>();

                        foreach (DataRow dRow in dtPoliMembData.Rows)
                        {
                            planBasicInfo = new PolicyBasicInfo();

                            planBasicInfo.MemberID = ConverterObj.GetInt32Value(dRow["MembID"]);
                            planBasicInfo.MemberName = ConverterObj.GetStringValue(dRow["ShorName"]);
                            planBasicInfo.SumAssured = ConverterObj.GetDoubleValue(dRow["SumInsured"]);
                            planBasicInfo.Deductible = ConverterObj.GetDoubleValue(dRow["Deductible"]);
                            planBasicInfo.DailyCash = ConverterObj.GetDoubleValue(dRow["DailCash"]);
                            planBasicInfo.Premium = ConverterObj.GetDoubleValue(dRow["Premium"]);
                            planBasicInfo.DOB = ConverterObj.GetDateTimeValue(dRow["DOB"]);
                            planBasicInfo.Age = ConverterObj.GetInt32Value(dRow["Age"]);
                            planBasicInfo.AdditionalInfo = ConverterObj.GetStringValue(dRow["AdditionalInfo"]);

                            memberData.Add(planBasicInfo);

                            planBasicInfo = null;
                        }
                    }
                    PoliVal.PoliMembData = memberData;

                    // Document rows carry only file name, type and ID; all other PolicyBasicInfo
                    // properties keep their defaults.
                    if (dtPoliDocuData.Rows.Count > 0)
                    {
                        ConverterObj = new ValueConvertor();
                        documentData = new System.Collections.Generic.List<PolicyBasicInfo>();

                        foreach (DataRow dRow in dtPoliDocuData.Rows)
                        {
                            planBasicInfo = new PolicyBasicInfo();

                            planBasicInfo.FileName = ConverterObj.GetStringValue(dRow["FileName"]);
                            planBasicInfo.FileType = ConverterObj.GetStringValue(dRow["FileType"]);
                            planBasicInfo.FileID = ConverterObj.GetStringValue(dRow["FileID"]);

                            documentData.Add(planBasicInfo);

                            planBasicInfo = null;
                        }
                    }
                    PoliVal.PoliDocuData = documentData;

                    if (dtPoliNotesData.Rows.Count > 0)
                    {
                        ConverterObj = new ValueConvertor();
                        notesData = new System.Collections.Generic.List<PolicyBasicInfo>();

                        foreach (DataRow dRow in dtPoliNotesData.Rows)
                        {
                            planBasicInfo = new PolicyBasicInfo();

                            planBasicInfo.Notes = ConverterObj.GetStringValue(dRow["Notes"]);
                            notesData.Add(planBasicInfo);

                            planBasicInfo = null;
                        }
                    }
                    PoliVal.PoliNotesData = notesData;

                    if (dtPoliParaData.Rows.Count > 0)
                    {
                        ConverterObj = new ValueConvertor();
                        parametersData = new System.Collections.Generic.List<PolicyBasicInfo>();

                        foreach (DataRow dRow in dtPoliParaData.Rows)
                        {
                            planBasicInfo = new PolicyBasicInfo();

                            planBasicInfo.ParameterName = ConverterObj.GetStringValue(dRow["Parameter"]);
                            // Column names are matched exactly as written, such as
                            // "ParameterVale", and must equal the column names in the result
                            // table.
                            planBasicInfo.ParameterValue = ConverterObj.GetStringValue(dRow["ParameterVale"]);

                            parametersData.Add(planBasicInfo);

                            planBasicInfo = null;
                        }
                    }
                    PoliVal.PoliParameterData = parametersData;


                    // Each synopsis row gives both the synopsis text and the product's short name,
                    // so the two stay paired in one entry.
                    if (dtPoliSynoData.Rows.Count > 0)
                    {
                        ConverterObj = new ValueConvertor();
                        prodSynoData = new System.Collections.Generic.List<PolicyBasicInfo>();

                        foreach (DataRow dRow in dtPoliSynoData.Rows)
                        {
                            planBasicInfo = new PolicyBasicInfo();

                            planBasicInfo.ProdSynopsis = ConverterObj.GetStringValue(dRow["ProdSyno"]);
                            planBasicInfo.Product = ConverterObj.GetStringValue(dRow["ProdShorName"]);

                            prodSynoData.Add(planBasicInfo);

                            planBasicInfo = null;
                        }
                    }
                    PoliVal.PoliProdSynoData = prodSynoData;


                    if (dtPoliHighData.Rows.Count > 0)
                    {
                        ConverterObj = new ValueConvertor();
                        prodHighData = new System.Collections.Generic.List<PolicyBasicInfo>();

                        foreach (DataRow dRow in dtPoliHighData.Rows)
                        {
                            planBasicInfo = new PolicyBasicInfo();

                            // The highlight text is read from the column named "Highight", which
                            // must match the result table exactly.
                            planBasicInfo.ProdKeyHighlights = ConverterObj.GetStringValue(dRow["Highight"]);

                            prodHighData.Add(planBasicInfo);

                            planBasicInfo = null;
                        }
                    }
                    PoliVal.PoliProdKeyHighData = prodHighData;

                    if (dtPoliBenData.Rows.Count > 0)
                    {
                        ConverterObj = new ValueConvertor();
                        prodBenefitsData = new System.Collections.Generic.List<PolicyBasicInfo>();

                        foreach (DataRow dRow in dtPoliBenData.Rows)
                        {
                            planBasicInfo = new PolicyBasicInfo();

                            // Description and value are both read as strings, so a numeric benefit
                            // arrives as text.
                            planBasicInfo.ProdBenefitsDesc = ConverterObj.GetStringValue(dRow["BeneDesc"]);
                            planBasicInfo.ProdBenefitsValue = ConverterObj.GetStringValue(dRow["Benefit"]);

                            prodBenefitsData.Add(planBasicInfo);

                            planBasicInfo = null;
                        }
                    }
                    PoliVal.PoliProdBenefitsData = prodBenefitsData;

                }
            }
            catch
            {
                throw;
            }
            return PoliVal;
        }

        /// <summary>
        /// Motor variant of PolicyDetailsOutput. It reads five tables by position: details,
        /// members, documents, notes and add-ons, and it fills vehicle, discount and premium fields
        /// instead of the product synopsis, highlight and benefit lists. It returns null when
        /// dsOutput is null, and a list stays null when its table is empty.
        /// </summary>
        public PolicyDetailsOutputInfo PolicyMotorDetailsOutput(DataSet dsOutput)
        {
            System.Collections.Generic.List<PolicyBasicInfo> planData = null;
            System.Collections.Generic.List<PolicyBasicInfo> memberData = null;
            System.Collections.Generic.List<PolicyBasicInfo> documentData = null;
            System.Collections.Generic.List<PolicyBasicInfo> notesData = null;
            PolicyBasicInfo planBasicInfo = null;
            ValueConvertor ConverterObj = null;
            DataTable dtPoliDetaData = null;
            DataTable dtPoliMembData = null;
            DataTable dtPoliDocuData = null;
            DataTable dtPoliNotesData = null;
            DataTable dtPoliAddonData = null;
            // Addons and AddOnRates are declared outside the row loop, so once set they carry over
            // to later detail rows; they stay "" and 0 when the add-on table is empty or its first
            // AddOnName is blank.
            string Deductibles = "";
            string Addons = "";
            string[] VoluntaryDeta = null;
            double AddOnRates = 0;
            PolicyDetailsOutputInfo PoliVal = null;
            try
            {
                if (dsOutput != null)
                {
                    dtPoliDetaData = dsOutput.Tables[0];
                    dtPoliMembData = dsOutput.Tables[1];
                    dtPoliDocuData = dsOutput.Tables[2];
                    dtPoliNotesData = dsOutput.Tables[3];
                    // The add-on table is not turned into a list; it only supplies the add-on text
                    // and the premium total copied onto each detail row.
                    dtPoliAddonData = dsOutput.Tables[4];

                    PoliVal = new PolicyDetailsOutputInfo();

                    if (dtPoliDetaData.Rows.Count > 0)
                    {
                        ConverterObj = new ValueConvertor();
                        planData = new System.Collections.Generic.List<PolicyBasicInfo>();

                        foreach (DataRow dRow in dtPoliDetaData.Rows)
                        {
                            planBasicInfo = new PolicyBasicInfo();

                            planBasicInfo.MemberID = ConverterObj.GetInt32Value(dRow["MembID"]);
                            planBasicInfo.MemberName = ConverterObj.GetStringValue(dRow["ShorName"]);
                            planBasicInfo.PoliKey = ConverterObj.GetInt32Value(dRow["PoliID"]);
                            planBasicInfo.Insurer = ConverterObj.GetStringValue(dRow["Insurer"]);
                            planBasicInfo.Product = ConverterObj.GetStringValue(dRow["Product"]);
                            planBasicInfo.ExpiryDate = ConverterObj.GetDateTimeValue(dRow["ExpiDate"]);
                            planBasicInfo.CommDate = ConverterObj.GetDateTimeValue(dRow["RiskDate"]);
                            planBasicInfo.VehicleType = ConverterObj.GetStringValue(dRow["VehiTypeDesc"]);
                            planBasicInfo.MakeModel = ConverterObj.GetStringValue(dRow["MakeModel"]);
                            planBasicInfo.VehicleNo = ConverterObj.GetStringValue(dRow["RegiNumb"]);
                            // IDV is kept as text for display; it is read again as a number below
                            // to choose the sum assured.
                            planBasicInfo.IDV = ConverterObj.GetStringValue(dRow["IDV"]);
                            planBasicInfo.SpecialDiscount = ConverterObj.GetDoubleValue(dRow["SpecDiscRate"]);
                            planBasicInfo.NoClaimBonus = ConverterObj.GetDoubleValue(dRow["NCBRate"]);
                            planBasicInfo.SpecialDiscountAmt = ConverterObj.GetDoubleValue(dRow["SpecDiscAmou"]);
                            planBasicInfo.NoClaimBonusAmt = ConverterObj.GetDoubleValue(dRow["NCBAmou"]);
                            // When PACoverAmount is blank the cover text is empty; otherwise it
                            // joins amount and seat capacity, for example 100000 and 5 give
                            // "100000 for 5 pax".
                            planBasicInfo.PACover = ConverterObj.GetStringValue(dRow["PACoverAmount"]) == "" ? "" : ConverterObj.GetStringValue(dRow["PACoverAmount"]) + " for " + ConverterObj.GetStringValue(dRow["SeatCapa"]) + " pax";

                            Deductibles = ConverterObj.GetStringValue(dRow["VoluDeta"]);
                            // VoluDeta holds fields separated by '~'; only the first is used as
                            // the deductible, so "2500~1" gives 2500. String.Split returns at
                            // least one element, so index 0 always exists.
                            VoluntaryDeta = Deductibles.Split('~');
                            planBasicInfo.Deductible = ConverterObj.GetDoubleValue(VoluntaryDeta[0]);


                            if (dtPoliAddonData.Rows.Count > 0)
                            {
                                // Only the first add-on row's name decides whether add-ons are
                                // read at all; later rows still count toward the rate total.
                                if (ConverterObj.GetStringValue(dtPoliAddonData.Rows[0]["AddOnName"]) != "")
                                {
                                    // The filter "1=1" matches every row, so this sums AddOnRate
                                    // over the whole add-on table; rates 150 and 250 give 400.
                                    // DataTable.Compute returns DBNull when no value can be
                                    // summed, and that result goes through the converter.
                                    AddOnRates = ConverterObj.GetDoubleValue(dtPoliAddonData.Compute("SUM(AddOnRate)", "1=1"));
                                    // Only the first add-on row's description is used. Trim
                                    // then strips leading and trailing commas, for example ",Zero
                                    // Dep," becomes "Zero Dep".
                                    Addons = ConverterObj.GetStringValue(dtPoliAddonData.Rows[0]["AddOnDesc"]);
                                    Addons = Addons.Trim(',');
                                }
                            }
                            planBasicInfo.AddOns = Addons;
                            planBasicInfo.ODPremium = ConverterObj.GetDoubleValue(dRow["ODPremium"]);
                            planBasicInfo.LiabilityPremium = ConverterObj.GetDoubleValue(dRow["LiabilityPremium"]);
                            // AddOnPremium is the summed add-on rate, not a column of the detail
                            // row, so every detail row gets the same total.
                            planBasicInfo.AddOnPremium = AddOnRates;
                            planBasicInfo.ServiceTax = ConverterObj.GetDoubleValue(dRow["ServTax"]);
                            planBasicInfo.TotalPremium = ConverterObj.GetDoubleValue(dRow["TotalPremium"]);
                            planBasicInfo.PolicyNumber = ConverterObj.GetStringValue(dRow["PoliNum"]);
                            // If the vehicle's insured declared value is zero or blank (a blank
                            // reads as 0), the sum assured falls back to the SumInsu column;
                            // otherwise the IDV itself is used.
                            double IDV = ConverterObj.GetDoubleValue(dRow["IDV"]);
                            if (IDV == 0)
                            {
                                planBasicInfo.SumAssured = ConverterObj.GetDoubleValue(dRow["SumInsu"]);
                            }
                            else
                            {
                                planBasicInfo.SumAssured = ConverterObj.GetDoubleValue(dRow["IDV"]);
                            }

                            planData.Add(planBasicInfo);

                            planBasicInfo = null;
                        }
                    }
                    // As in PolicyDetailsOutput, each list is assigned after its if, so an empty
                    // table leaves that property null.
                    PoliVal.PoliDetaData = planData;

                    // The member mapping is the same as in PolicyDetailsOutput, but no floater
                    // fields are set on motor detail rows.
                    if (dtPoliMembData.Rows.Count > 0)
                    {
                        ConverterObj = new ValueConvertor();
                        memberData = new System.Collections.Generic.List<PolicyBasicInfo>();

                        foreach (DataRow dRow in dtPoliMembData.Rows)
                        {
                            planBasicInfo = new PolicyBasicInfo();

                            planBasicInfo.MemberID = ConverterObj.GetInt32Value(dRow["MembID"]);
                            planBasicInfo.MemberName = ConverterObj.GetStringValue(dRow["ShorName"]);
                            planBasicInfo.SumAssured = ConverterObj.GetDoubleValue(dRow["SumInsured"]);
                            planBasicInfo.Deductible = ConverterObj.GetDoubleValue(dRow["Deductible"]);
                            planBasicInfo.DailyCash = ConverterObj.GetDoubleValue(dRow["DailCash"]);
                            planBasicInfo.Premium = ConverterObj.GetDoubleValue(dRow["Premium"]);
                            planBasicInfo.DOB = ConverterObj.GetDateTimeValue(dRow["DOB"]);
                            planBasicInfo.Age = ConverterObj.GetInt32Value(dRow["Age"]);
                            planBasicInfo.AdditionalInfo = ConverterObj.GetStringValue(dRow["AdditionalInfo"]);

                            memberData.Add(planBasicInfo);

                            planBasicInfo = null;
                        }
                    }
                    PoliVal.PoliMembData = memberData;

                    if (dtPoliDocuData.Rows.Count > 0)
                    {
                        ConverterObj = new ValueConvertor();
                        documentData = new System.Collections.Generic.List<PolicyBasicInfo>();

                        foreach (DataRow dRow in dtPoliDocuData.Rows)
                        {
                            planBasicInfo = new PolicyBasicInfo();

                            planBasicInfo.FileName = ConverterObj.GetStringValue(dRow["FileName"]);
                            planBasicInfo.FileType = ConverterObj.GetStringValue(dRow["FileType"]);
                            planBasicInfo.FileID = ConverterObj.GetStringValue(dRow["FileID"]);

                            documentData.Add(planBasicInfo);

                            planBasicInfo = null;
                        }
                    }
                    PoliVal.PoliDocuData = documentData;

                    if (dtPoliNotesData.Rows.Count > 0)
                    {
                        ConverterObj = new ValueConvertor();
                        notesData = new System.Collections.Generic.List<PolicyBasicInfo>();

                        foreach (DataRow dRow in dtPoliNotesData.Rows)
                        {
                            planBasicInfo = new PolicyBasicInfo();

                            planBasicInfo.Notes = ConverterObj.GetStringValue(dRow["Notes"]);
                            notesData.Add(planBasicInfo);

                            planBasicInfo = null;
                        }
                    }
                    PoliVal.PoliNotesData = notesData;
                }
            }
            catch
            {
                throw;
            }
            // Null only when dsOutput was null; any failure in reading or conversion is rethrown
            // to the caller instead of being returned as null.
            return PoliVal;
        }
    }

}
