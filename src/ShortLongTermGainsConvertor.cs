/*
 * Prepares parameters for a capital gains report split into short and long term, and converts its
 * result rows into ShortLongTermGainsInfo objects. The input method converts the start and end
 * dates to DateTime and re-emits them in the current culture's short date format. It also adds
 * fixed report flags and an optional fund category. The output method masks folio numbers when
 * asked, formats dates as dd/MM/yyyy, and rounds amounts, units and rates to two, three and four
 * decimals.
 */
using System;
using System.Collections.Generic;
using Bralerio.Shared;
using Bralerio.Shared.Report;
using Bralerio.AppServices.Info.VMGold.WM;
using System.Data;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    public class ShortLongTermGainsConvertor
    {
        public ProcessParameters ShortLongTermGainsInputToParameters(ShortLongTermGainsInputInfo inputInfo, string endDate)
        {
            ProcessParameters inputParameters = null;
            DataTable dtInputData = null;
            try
            {
                dtInputData = new DataTable();
                dtInputData.Columns.Add("LookUpID");
                DataRow dr = dtInputData.NewRow();
                dr["LookUpID"] = inputInfo.GroupMembID;
                dtInputData.Rows.Add(dr);
                inputParameters = new ProcessParameters();
                // ToShortDateString uses the current culture, so the text sent depends on server
                // settings: month-first in one culture and day-first in another.
                inputParameters.Add(new ProcessParameter("StartDate", Convert.ToDateTime(inputInfo.StartDate).ToShortDateString()));
                // endDate comes in as its own string argument rather than from inputInfo. Text
                // that cannot be parsed throws FormatException.
                inputParameters.Add(new ProcessParameter("EndDate", Convert.ToDateTime(endDate).ToShortDateString()));
                inputParameters.Add(new ProcessParameter("TempCustomers", dtInputData.DefaultView));
                inputParameters.Add(new ProcessParameter("TempFunds", null));
                inputParameters.Add(new ProcessParameter("PageBreakCustGroup", null));
                // IsGroupWise is sent as the integer 1 or 0, while the portfolio converter passes
                // the boolean itself.
                inputParameters.Add(new ProcessParameter("callByMail", inputInfo.IsGroupWise ? 1 : 0));
                // Period receives the same short-date start text as StartDate.
                inputParameters.Add(new ProcessParameter("Period", Convert.ToDateTime(inputInfo.StartDate).ToShortDateString()));
                inputParameters.Add(new ProcessParameter("ReportType",0));
                inputParameters.Add(new ProcessParameter("TaxableLT", true));
                inputParameters.Add(new ProcessParameter("FromMobile", true));
                // Only categories 1 and 2 are forwarded; other values leave FundCateID out.
                if (inputInfo.FundCateID == 1 || inputInfo.FundCateID == 2)
                {
                    inputParameters.Add(new ProcessParameter("FundCateID", inputInfo.FundCateID));
                }
                return inputParameters;
            }
            catch
            {
                throw;
            }
            finally
            {
                // Nulling the local does not affect the DataView already stored in the parameters.
                dtInputData = null;
            }
        }
        public List<ShortLongTermGainsInfo> ShortLongTermGainsOutput(DataTable dtResult,string maskFolio)
        {
            List<ShortLongTermGainsInfo> lstsltGains = null;
            ShortLongTermGainsInfo sltGainsInfo = null;
            ValueConvertor valobj = null;
            try
            {
                // A null or empty table returns null.
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    lstsltGains = new List<ShortLongTermGainsInfo>();
                    valobj = new ValueConvertor();
                    foreach(DataRow dr in dtResult.Rows)
                    {
                        string foliNum = "";
                        string folionumb = valobj.GetStringValue(dr["FoliNumb"]);
                        // Folios of exactly four characters are masked too, so 1234 becomes
                        // ****1234, while 123 stays as it is. Any maskFolio value other than "1"
                        // keeps the full number.
                        if (maskFolio == "1" && folionumb.Length >= 4)
                        {
                            folionumb = folionumb.Substring(folionumb.Length - 4);
                            foliNum = "****" + folionumb;
                        }
                        else
                            foliNum = folionumb;
                        sltGainsInfo = new ShortLongTermGainsInfo();
                        // The member column is read as MembId. DataRow lookup by name ignores case
                        // unless the table has two columns that differ only in case.
                        sltGainsInfo.MembID = valobj.GetInt32Value(dr["MembId"]);
                        sltGainsInfo.Investor = valobj.GetStringValue(dr["ShorName"]);
                        sltGainsInfo.Fund = valobj.GetStringValue(dr["Fund"]);
                        sltGainsInfo.FundID = valobj.GetInt32Value(dr["FundID"]);
                        sltGainsInfo.LongTerm = valobj.GetDoubleValue(dr["LongTerm"]);
                        sltGainsInfo.ShortTerm = valobj.GetDoubleValue(dr["ShortTerm"]);
                        sltGainsInfo.RedeemDate = valobj.GetDateTimeValue(dr["RedemDate"]).ToString("dd/MM/yyyy");
                        sltGainsInfo.RedeemAmount = Math.Round(valobj.GetDoubleValue(dr["RedemAmount"]),2);
                        sltGainsInfo.RedeemUnits = Math.Round(valobj.GetDoubleValue(dr["RedemUnits"]),3);
                        // Redeem and purchase NAV come from the SaleRate and PurcRate columns and
                        // are rounded to four places.
                        sltGainsInfo.RedeemNAV = Math.Round(valobj.GetDoubleValue(dr["SaleRate"]),4);
                        sltGainsInfo.PurchaseDate = valobj.GetDateTimeValue(dr["PurcDate"]).ToString("dd/MM/yyyy");
                        sltGainsInfo.PurchaseAmount = Math.Round(valobj.GetDoubleValue(dr["Amount"]),2);
                        sltGainsInfo.PurchaseUnits = Math.Round(valobj.GetDoubleValue(dr["PurcUnit"]),3);
                        sltGainsInfo.PurchaseNAV = Math.Round(valobj.GetDoubleValue(dr["PurcRate"]),4); 
                        sltGainsInfo.FolioNo = foliNum;
                        sltGainsInfo.Days = valobj.GetInt32Value(dr["Days"]);
                        lstsltGains.Add(sltGainsInfo);
                        sltGainsInfo = null;
                    }
                }
                return lstsltGains;
            }
            catch
            {
                throw;
            }
            finally
            {
                sltGainsInfo = null;
                valobj = null;
            }
        }
    }
}
