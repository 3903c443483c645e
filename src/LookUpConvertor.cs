/*
 * Maps lookup requests and results between service objects and data-access types. Two methods copy
 * a request's filter name/value pairs, in order, into a DBParameters or a Parameters collection,
 * and return null when there are no filters. LookUpOutput takes a result DataTable and an integer
 * lookup type and, through one switch, builds a list of LookUpItemInfo, each holding an ID and a
 * description read from that type's own columns. Several types join more than one column into the
 * ID with "~", and a few reorder, filter, mask or prepend items.
 */
using Bralerio.AppServices.Info.VMGold.WM;
using Bralerio.Shared;
using Bralerio.Shared.VMGold.NL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    public class LookUpConvertor
    {
        /// <summary>
        /// Copies each filter into a DBParameter with the same name and value, keeping the filters'
        /// order, so filters (A,1) then (B,2) yield a collection holding A then B. A null
        /// lookUpInfo throws NullReferenceException at the first check; null or empty Filters
        /// returns null, not an empty DBParameters.
        /// </summary>
        public DBParameters LookUpInputToParameters(LookUpInputInfo lookUpInfo)
        {
            DBParameters dbparam = null;
            try
            {
                if (lookUpInfo.Filters != null && lookUpInfo.Filters.Count() > 0)
                {
                    dbparam = new DBParameters();
                    for (int i = 0; i < lookUpInfo.Filters.Count(); i++)
                    {
                        // Names and values are passed through without checks, so two filters with
                        // the same name become two parameters with that name.
                        dbparam.Add(new DBParameter(lookUpInfo.Filters[i].ParamName, lookUpInfo.Filters[i].ParamValue));
                    }
                }
                return dbparam;
            }
            catch
            {
                // The bare throw rethrows the original exception with its stack trace intact, so
                // callers see exactly what the loop raised.
                throw;
            }
            finally
            {

            }
        }

        /// <summary>
        /// Same mapping as LookUpInputToParameters but into the Parameters type. It returns null on
        /// no filters in the same way.
        /// </summary>
        public Parameters LookUpInputToParametersNL(LookUpInputInfo lookUpInfo)
        {
            Parameters dbparam = null;
            try
            {
                // A null lookUpInfo throws NullReferenceException here too, before any Parameters
                // object is made.
                if (lookUpInfo.Filters != null && lookUpInfo.Filters.Count() > 0)
                {
                    dbparam = new Parameters();
                    for (int i = 0; i < lookUpInfo.Filters.Count(); i++)
                    {
                        dbparam.Add(new Parameter(lookUpInfo.Filters[i].ParamName, lookUpInfo.Filters[i].ParamValue));
                    }
                }
                return dbparam;
            }
            catch
            {
                throw;
            }
            finally
            {

            }
        }
        /// <summary>
        /// Builds the lookup list for one lookup type from the rows of dtLookUpData, in row order
        /// unless a case says otherwise. A lookUpType that matches no case leaves the switch with
        /// the empty list made below, so the caller gets an empty, non-null list. maskFolio is read
        /// only by the LookFolioDetails case. A column missing from the table makes the row indexer
        /// throw ArgumentException, which the catch rethrows unchanged.
        /// </summary>
        public List<LookUpItemInfo> LookUpOutput(DataTable dtLookUpData, int lookUpType, string maskFolio)
        {
            List<LookUpItemInfo> lookUpDataList = null;
            LookUpItemInfo lookUpDataInfo = null;
            ValueConvertor Convertor = null;
            try
            {
                // A null table and a table with no rows both skip the block, leaving
                // lookUpDataList null, so those inputs return null.
                if (dtLookUpData != null)
                {
                    if (dtLookUpData.Rows.Count > 0)
                    {
                        lookUpDataList = new List<LookUpItemInfo>();
                        Convertor = new ValueConvertor();

                        // lookUpType is matched against LookUpType members cast to int, so an
                        // integer outside those members reaches no case.
                        switch (lookUpType)
                        {
                            case (int)LookUpType.LookFolioDetails:
                                {
                                    foreach (DataRow dr in dtLookUpData.Rows)
                                    {
                                        lookUpDataInfo = new LookUpItemInfo();
                                        // The ID joins FolioID and FundID with "~": values read as
                                        // "12" and "34" give "12~34".
                                        lookUpDataInfo.LookUpID = Convertor.GetStringValue(dr["FolioID"]) + "~" + Convertor.GetStringValue(dr["FundID"]);
                                        // Only the exact string "1" turns masking on; any other
                                        // value, including null, shows the full folio number in
                                        // the else branch.
                                        if (maskFolio == "1")
                                        {
                                            string mask = "";
                                            string MasFol = Convertor.GetStringValue(dr["FolioNumber"]);
                                            if (maskFolio == "1")
                                            {
                                                // A folio longer than four characters keeps only its
                                                // last four behind four asterisks, so "123456789"
                                                // becomes "****6789". Four or fewer characters are
                                                // shown unchanged, so "1234" stays "1234".
                                                if (MasFol.Length > 4)
                                                {
                                                    MasFol = MasFol.Substring(MasFol.Length - 4);
                                                    mask = "****" + MasFol;
                                                }
                                                else
                                                    mask = MasFol;
                                            }
                                            // The description is AMC, a hyphen, the fund, then the
                                            // folio text in square brackets, for example
                                            // "AMC1-Fund1 [****6789]".
                                            lookUpDataInfo.LookUpDescription = Convertor.GetStringValue(dr["AMC"]) + "-" + Convertor.GetStringValue(dr["Fund"]) + " [" + mask + "]";
                                        }
                                        else
                                            lookUpDataInfo.LookUpDescription = Convertor.GetStringValue(dr["AMC"]) + "-" + Convertor.GetStringValue(dr["Fund"]) + " [" + Convertor.GetStringValue(dr["FolioNumber"]) + "]";
                                        lookUpDataList.Add(lookUpDataInfo);
                                        lookUpDataInfo = null;
                                    }
                                    break;
                                }
                            case (int)LookUpType.FinYear:
                                {
                                    string FinYear = "";
                                    foreach (DataRow dr in dtLookUpData.Rows)
                                    {
                                        lookUpDataInfo = new LookUpItemInfo();
                                        // The ID is the StartDate column in the text form
                                        // GetStringValue returns for it.
                                        lookUpDataInfo.LookUpID = Convertor.GetStringValue(dr["StartDate"]);
                                        FinYear = Convertor.GetStringValue(dr["FinancialYear"]);
                                        // Takes five characters starting at index 2, so a
                                        // FinancialYear of "2019-2020" gives "FY 19-20". A value
                                        // shorter than seven characters makes Substring throw
                                        // ArgumentOutOfRangeException, which ends the whole call
                                        // rather than skipping the row.
                                        lookUpDataInfo.LookUpDescription = "FY " + FinYear.Substring(2, 5);
                                        lookUpDataList.Add(lookUpDataInfo);
                                        lookUpDataInfo = null;
                                    }
                                    break;
                                }
                            case (int)LookUpType.Member:
                                {
                                    foreach (DataRow dr in dtLookUpData.Rows)
                                    {
                                        lookUpDataInfo = new LookUpItemInfo();
                                        lookUpDataInfo.LookUpID = Convertor.GetStringValue(dr["LookUpID"]);
                                        lookUpDataInfo.LookUpDescription = Convertor.GetStringValue(dr["LookUpDescription"]);

                                        // Equals(object, object) compares the two boxed cell
                                        // values, so they match only when type and value both
                                        // agree, and two DBNull cells also match. A matching row
                                        // goes to the front: rows with LookUpID 5, 7 and 9, each
                                        // with HeadMembID 7, give the order 7, 5, 9. When several
                                        // rows match, each is inserted at index 0, so the last of
                                        // them ends up first.
                                        if (Equals(dr["LookUpID"], dr["HeadMembID"]))
                                        {
                                            lookUpDataList.Insert(0, lookUpDataInfo);
                                        }
                                        else
                                        {
                                            lookUpDataList.Add(lookUpDataInfo);
                                        }

                                        lookUpDataInfo = null;
                                    }
                                    break;
                                }
                            // Both policy types share one mapping: the ID joins PoliKey and ProdID
                            // with "~" and the description is PoliNumb.
                            case (int)LookUpType.NLPolicy:
                            case (int)LookUpType.NLGeneratePayment:
                                {
                                    foreach (DataRow dr in dtLookUpData.Rows)
                                    {
                                        lookUpDataInfo = new LookUpItemInfo();
                                        lookUpDataInfo.LookUpID = Convertor.GetStringValue(dr["PoliKey"]) + "~" + Convertor.GetStringValue(dr["ProdID"]);
                                        lookUpDataInfo.LookUpDescription = Convertor.GetStringValue(dr["PoliNumb"]);
                                        lookUpDataList.Add(lookUpDataInfo);
                                        lookUpDataInfo = null;
                                    }
                                    break;
                                }
                            case (int)LookUpType.NLSurrender:
                                {
                                    foreach (DataRow dr in dtLookUpData.Rows)
                                    {
                                        lookUpDataInfo = new LookUpItemInfo();
                                        // The ID joins MembId and ScriID with "~", while the
                                        // description comes from ScriFullName alone.
                                        lookUpDataInfo.LookUpID = Convertor.GetStringValue(dr["MembId"]) + "~" + Convertor.GetStringValue(dr["ScriID"]);
                                        lookUpDataInfo.LookUpDescription = Convertor.GetStringValue(dr["ScriFullName"]);
                                        lookUpDataList.Add(lookUpDataInfo);
                                        lookUpDataInfo = null;
                                    }
                                    break;
                                }
                            // Seven lookup types share a plain LookUpID and LookUpDescription
                            // mapping, plus one rewrite of the description text.
                            case (int)LookUpType.TransactionStatus:
                            case (int)LookUpType.NLCommitment:
                            case (int)LookUpType.NLlapseStatus:
                            case (int)LookUpType.NLNomineeRelationShip:
                            case (int)LookUpType.VMRAIDADocument:
                            case (int)LookUpType.StopLoss:
                            case (int)LookUpType.SubAutoSwitch:
                                {
                                    foreach (DataRow dr in dtLookUpData.Rows)
                                    {
                                        lookUpDataInfo = new LookUpItemInfo();
                                        lookUpDataInfo.LookUpID = Convertor.GetStringValue(dr["LookUpID"]);
                                        string LookUpDesc = Convertor.GetStringValue(dr["LookUpDescription"]);
                                        // Only a description exactly equal to the literal on this
                                        // line is rewritten, with the ampersand replaced by the
                                        // word "and"; descriptions that merely contain an
                                        // ampersand, or differ in spacing or case, pass through
                                        // unchanged.
                                        if (LookUpDesc == "L & T")
                                        {
                                            LookUpDesc = "L and T";
                                        }
                                        lookUpDataInfo.LookUpDescription = LookUpDesc;
                                        lookUpDataList.Add(lookUpDataInfo);
                                        lookUpDataInfo = null;
                                    }
                                    break;
                                }
                            // The ID is FundID and the description FundShorName; NLFundList below
                            // reads the same two columns.
                            case (int)LookUpType.NFOFundList:
                                {
                                    foreach (DataRow dr in dtLookUpData.Rows)
                                    {
                                        lookUpDataInfo = new LookUpItemInfo();
                                        lookUpDataInfo.LookUpID = Convertor.GetStringValue(dr["FundID"]);
                                        lookUpDataInfo.LookUpDescription = Convertor.GetStringValue(dr["FundShorName"]);
                                        lookUpDataList.Add(lookUpDataInfo);
                                        lookUpDataInfo = null;
                                    }
                                    break;
                                }
                            case (int)LookUpType.NFOFundClassList:
                                {
                                    // A placeholder item with ID "0" and an empty description goes
                                    // first, so this case returns one more item than the table has
                                    // rows; three fund class rows give four items.
                                    lookUpDataInfo = new LookUpItemInfo();
                                    lookUpDataInfo.LookUpID = "0";
                                    lookUpDataInfo.LookUpDescription = "";
                                    lookUpDataList.Add(lookUpDataInfo);
                                    lookUpDataInfo = null;

                                    foreach (DataRow dr in dtLookUpData.Rows)
                                    {
                                        lookUpDataInfo = new LookUpItemInfo();
                                        lookUpDataInfo.LookUpID = Convertor.GetStringValue(dr["FundClasID"]);
                                        lookUpDataInfo.LookUpDescription = Convertor.GetStringValue(dr["FundClasShorName"]);
                                        lookUpDataList.Add(lookUpDataInfo);
                                        lookUpDataInfo = null;
                                    }
                                    break;
                                }
                            case (int)LookUpType.StaticLookUp:
                                {
                                    foreach (DataRow dr in dtLookUpData.Rows)
                                    {
                                        lookUpDataInfo = new LookUpItemInfo();
                                        lookUpDataInfo.LookUpID = Convertor.GetStringValue(dr["LookupID"]);
                                        lookUpDataInfo.LookUpDescription = Convertor.GetStringValue(dr["LookupDescription"]);
                                        lookUpDataList.Add(lookUpDataInfo);
                                        lookUpDataInfo = null;
                                    }
                                    break;
                                }
                            case (int)LookUpType.NLsurrepayopt:
                                {
                                    // Clone copies the schema of dtLookUpData without its rows,
                                    // giving an empty table with the same columns to collect the
                                    // rows that are kept.
                                    DataTable dtServDetails = new DataTable();
                                    dtServDetails = dtLookUpData.Clone();
                                    foreach (DataRow dr1 in dtLookUpData.Rows)
                                    {
                                        // The comparison is on the cell's text and is
                                        // case-sensitive; a DBNull ID turns into an empty string
                                        // and is kept. IDs A, D, F, W, X leave A and X, in that
                                        // order.
                                        if ((dr1["LookUpID"].ToString() == "D") || (dr1["LookUpID"].ToString() == "F") || (dr1["LookUpID"].ToString() == "W")) /// Here we are removing Partial Withdrawal and Partial Surrender payment option
                                            continue;
                                        DataRow dr = dtServDetails.NewRow();
                                        // Only LookUpID and LookupDescription are copied into the
                                        // new row; its other columns keep their defaults and are
                                        // never read by the loop below.
                                        dr["LookUpID"] = dr1["LookUpID"];
                                        dr["LookupDescription"] = dr1["LookupDescription"];
                                        dtServDetails.Rows.Add(dr);
                                    }
                                    // The filtered copy is then mapped in the same way as the
                                    // StaticLookUp case.
                                    foreach (DataRow dr in dtServDetails.Rows)
                                    {
                                        lookUpDataInfo = new LookUpItemInfo();
                                        lookUpDataInfo.LookUpID = Convertor.GetStringValue(dr["LookUpID"]);
                                        lookUpDataInfo.LookUpDescription = Convertor.GetStringValue(dr["LookupDescription"]);
                                        lookUpDataList.Add(lookUpDataInfo);
                                        lookUpDataInfo = null;
                                    }
                                    break;
                                }
                            case (int)LookUpType.NLFundList:
                                {
                                    foreach (DataRow dr in dtLookUpData.Rows)
                                    {
                                        lookUpDataInfo = new LookUpItemInfo();
                                        lookUpDataInfo.LookUpID = Convertor.GetStringValue(dr["FundID"]);
                                        lookUpDataInfo.LookUpDescription = Convertor.GetStringValue(dr["FundShorName"]);
                                        lookUpDataList.Add(lookUpDataInfo);
                                        lookUpDataInfo = null;
                                    }
                                    break;
                                }
                            case (int)LookUpType.NLPolicyDetails:
                                {
                                    foreach (DataRow dr in dtLookUpData.Rows)
                                    {
                                        lookUpDataInfo = new LookUpItemInfo();
                                        // The ID joins three columns with "~": PoliID 10,
                                        // NLPoliType 2 and ProdType 3 read as text give "10~2~3";
                                        // the description is PolicyData.
                                        lookUpDataInfo.LookUpID = Convertor.GetStringValue(dr["PoliID"]) + "~" + Convertor.GetStringValue(dr["NLPoliType"]) + "~" + Convertor.GetStringValue(dr["ProdType"]);
                                        lookUpDataInfo.LookUpDescription = Convertor.GetStringValue(dr["PolicyData"]);
                                        lookUpDataList.Add(lookUpDataInfo);
                                        lookUpDataInfo = null;
                                    }
                                    break;
                                }
                            case (int)LookUpType.ThirdPartyAdmin:
                                {
                                    foreach (DataRow dr in dtLookUpData.Rows)
                                    {
                                        lookUpDataInfo = new LookUpItemInfo();
                                        lookUpDataInfo.LookUpID = Convertor.GetStringValue(dr["LookUpID"]);
                                        lookUpDataInfo.LookUpDescription = Convertor.GetStringValue(dr["LookUpDescription"]);
                                        lookUpDataList.Add(lookUpDataInfo);
                                        lookUpDataInfo = null;
                                    }
                                    break;
                                }
                            case (int)LookUpType.NLTPAType:
                                {
                                    foreach (DataRow dr in dtLookUpData.Rows)
                                    {
                                        lookUpDataInfo = new LookUpItemInfo();
                                        lookUpDataInfo.LookUpID = Convertor.GetStringValue(dr["LookUpID"]);
                                        lookUpDataInfo.LookUpDescription = Convertor.GetStringValue(dr["LookUpDescription"]);
                                        lookUpDataList.Add(lookUpDataInfo);
                                        lookUpDataInfo = null;
                                    }
                                    break;
                                }
                            // The ID is TPAID and the description TPAName; NLTPASurveyEmaiId below
                            // keeps TPAID as the ID but reads EmailID as the description.
                            case (int)LookUpType.NLTPALogin:
                                {
                                    foreach (DataRow dr in dtLookUpData.Rows)
                                    {
                                        lookUpDataInfo = new LookUpItemInfo();
                                        lookUpDataInfo.LookUpID = Convertor.GetStringValue(dr["TPAID"]);
                                        lookUpDataInfo.LookUpDescription = Convertor.GetStringValue(dr["TPAName"]);
                                        lookUpDataList.Add(lookUpDataInfo);
                                        lookUpDataInfo = null;
                                    }
                                    break;
                                }
                            case (int)LookUpType.NLUnderwritingPolicyList:
                                {
                                    foreach (DataRow dr in dtLookUpData.Rows)
                                    {
                                        lookUpDataInfo = new LookUpItemInfo();
                                        // The ID joins PoliNum, PoliID and InsuShorName with "~",
                                        // while the description comes from a different column,
                                        // PolicyNumber.
                                        lookUpDataInfo.LookUpID = Convertor.GetStringValue(dr["PoliNum"]) + "~" + Convertor.GetStringValue(dr["PoliID"]) + "~" + Convertor.GetStringValue(dr["InsuShorName"]);
                                        lookUpDataInfo.LookUpDescription = Convertor.GetStringValue(dr["PolicyNumber"]);
                                        lookUpDataList.Add(lookUpDataInfo);
                                        lookUpDataInfo = null;
                                    }
                                    break;
                                }
                            case (int)LookUpType.NLTPASurveyEmaiId:
                                {
                                    foreach (DataRow dr in dtLookUpData.Rows)
                                    {
                                        lookUpDataInfo = new LookUpItemInfo();
                                        lookUpDataInfo.LookUpID = Convertor.GetStringValue(dr["TPAID"]);
                                        lookUpDataInfo.LookUpDescription = Convertor.GetStringValue(dr["EmailID"]);
                                        lookUpDataList.Add(lookUpDataInfo);
                                        lookUpDataInfo = null;
                                    }
                                    break;
                                }
                            case (int)LookUpType.NLUnderwritingList:
                                {
                                    foreach (DataRow dr in dtLookUpData.Rows)
                                    {
                                        lookUpDataInfo = new LookUpItemInfo();
                                        // The three parts are joined with no escaping, so a part
                                        // that itself contains "~" adds an extra separator to the
                                        // ID.
                                        lookUpDataInfo.LookUpID = Convertor.GetStringValue(dr["TPID"]) + "~" + Convertor.GetStringValue(dr["TPAName"]) + "~" + Convertor.GetStringValue(dr["EmailID"]);
                                        lookUpDataInfo.LookUpDescription = Convertor.GetStringValue(dr["SurvName"]);
                                        lookUpDataList.Add(lookUpDataInfo);
                                        lookUpDataInfo = null;
                                    }
                                    break;
                                }
                            case (int)LookUpType.NLMandateType:
                                {
                                    foreach (DataRow dr in dtLookUpData.Rows)
                                    {
                                        lookUpDataInfo = new LookUpItemInfo();
                                        // SIPDAYS serves as both ID and description, so each item
                                        // shows its own value; NLMandateYear below does the same
                                        // with Year.
                                        lookUpDataInfo.LookUpID = Convertor.GetStringValue(dr["SIPDAYS"]);
                                        lookUpDataInfo.LookUpDescription = Convertor.GetStringValue(dr["SIPDAYS"]);
                                        lookUpDataList.Add(lookUpDataInfo);
                                        lookUpDataInfo = null;
                                    }
                                    break;
                                }
                            case (int)LookUpType.NLMandateYear:
                                {
                                    foreach (DataRow dr in dtLookUpData.Rows)
                                    {
                                        lookUpDataInfo = new LookUpItemInfo();
                                        lookUpDataInfo.LookUpID = Convertor.GetStringValue(dr["Year"]);
                                        lookUpDataInfo.LookUpDescription = Convertor.GetStringValue(dr["Year"]);
                                        lookUpDataList.Add(lookUpDataInfo);
                                        lookUpDataInfo = null;
                                    }
                                    break;
                                }
                            case (int)LookUpType.NLMandateUMR:
                                {
                                    foreach (DataRow dr in dtLookUpData.Rows)
                                    {
                                        lookUpDataInfo = new LookUpItemInfo();
                                        // The three cells are turned into text first, joined with
                                        // "/", and the combined string goes through
                                        // GetStringValue. A DataRow cell holding no value returns
                                        // DBNull rather than null, whose ToString is empty: UMRNNo
                                        // "U1", an integer MandAmou of 5000 and an empty BankName
                                        // give "U1/5000/".
                                        lookUpDataInfo.LookUpID = Convertor.GetStringValue(dr["UMRNNo"]?.ToString() + "/" + dr["MandAmou"]?.ToString() + "/" + dr["BankName"]?.ToString());
                                        lookUpDataInfo.LookUpDescription = Convertor.GetStringValue(dr["UMRNNo"]);
                                        lookUpDataList.Add(lookUpDataInfo);
                                        lookUpDataInfo = null;
                                    }
                                    break;
                                }
                            case (int)LookUpType.NLStafflist:
                                {
                                    foreach (DataRow dr in dtLookUpData.Rows)
                                    {
                                        lookUpDataInfo = new LookUpItemInfo();
                                        lookUpDataInfo.LookUpID = Convertor.GetStringValue(dr["MembID"]);
                                        lookUpDataInfo.LookUpDescription = Convertor.GetStringValue(dr["FullName"]);
                                        lookUpDataList.Add(lookUpDataInfo);
                                        lookUpDataInfo = null;
                                    }
                                    break;
                                }
                            case (int)LookUpType.NLCPFund:
                                {
                                    foreach (DataRow dr in dtLookUpData.Rows)
                                    {
                                        lookUpDataInfo = new LookUpItemInfo();
                                        // The ID here is ProdCode, not FundID as in the other fund
                                        // lists, while the description is still FundShorName.
                                        lookUpDataInfo.LookUpID = Convertor.GetStringValue(dr["ProdCode"]);
                                        lookUpDataInfo.LookUpDescription = Convertor.GetStringValue(dr["FundShorName"]);
                                        lookUpDataList.Add(lookUpDataInfo);
                                        lookUpDataInfo = null;
                                    }
                                    break;
                                }
                            case (int)LookUpType.NLCPDetails:
                                {
                                    foreach (DataRow dr in dtLookUpData.Rows)
                                    {
                                        lookUpDataInfo = new LookUpItemInfo();
                                        lookUpDataInfo.LookUpID = Convertor.GetStringValue(dr["LookUpID"]);
                                        lookUpDataInfo.LookUpDescription = Convertor.GetStringValue(dr["LookUpDescription"]);
                                        // This is the only case that also fills LookUpAccFolio,
                                        // taken from CustFoliNumb.
                                        lookUpDataInfo.LookUpAccFolio = Convertor.GetStringValue(dr["CustFoliNumb"]);
                                        lookUpDataList.Add(lookUpDataInfo);
                                        lookUpDataInfo = null;
                                    }
                                    break;
                                }
                            case (int)LookUpType.NLCPOfferList:
                                {
                                    foreach (DataRow dr in dtLookUpData.Rows)
                                    {
                                        lookUpDataInfo = new LookUpItemInfo();
                                        lookUpDataInfo.LookUpID = Convertor.GetStringValue(dr["LookUpID"]);
                                        lookUpDataInfo.LookUpDescription = Convertor.GetStringValue(dr["LookUpDescription"]);
                                        lookUpDataList.Add(lookUpDataInfo);
                                        lookUpDataInfo = null;
                                    }
                                    break;
                                }
                        }
                    }
                }
                // The result is null for a null or empty table, an empty list for an unmatched
                // lookup type, and otherwise the filled list.
                return lookUpDataList;
            }
            catch
            {
                throw;
            }
            finally
            {
                lookUpDataInfo = null;
                Convertor = null;
            }
        }
    }
}
