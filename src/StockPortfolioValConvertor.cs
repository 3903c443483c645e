/*
 * Builds the parameters for a stock portfolio valuation of one member as at today and maps each
 * result row to a StockPortfolioValInfo. The input side puts the member id in a one-row table
 * passed as its DataView. It also overwrites both dates on the caller's input object with today.
 * The output side reads fixed column names through ValueConvertor, which turns blank cells into 0,
 * empty text or the default date, and it rounds most amounts to two decimals.
 */
using Bralerio.AppServices.Info.VMGold.WM;
using Bralerio.Shared.Report;

using System;
using System.Collections.Generic;
using System.Data;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    public class StockPortfolioValConvertor
    {
        public ProcessParameters PortfolioValInputToParameters(StockPortfolioValInputInfo inputInfo)
        {
            ProcessParameters processParams = null;
            DataTable dtCustomer = null;

            try
            {
                // Columns added by name only are string columns, so LookUpID holds MembID as text.
                dtCustomer = new DataTable();

                dtCustomer.Columns.Add("LookUpID");

                DataRow drCustomer = dtCustomer.NewRow();

                drCustomer["LookUpID"] = inputInfo.MembID;

                dtCustomer.Rows.Add(drCustomer);

                // StartDate and EndDate both become today at midnight, so prices and transactions
                // are taken up to the same day.
                inputInfo.StartDate = Convert.ToDateTime(DateTime.Today.ToString("dd/MMM/yyyy"));
                inputInfo.EndDate = Convert.ToDateTime(DateTime.Today.ToString("dd/MMM/yyyy"));

                processParams = new ProcessParameters();

                processParams.Add(new ProcessParameter("callByMail", inputInfo.IsGroupWise));
                processParams.Add(new ProcessParameter("tempCustomer", dtCustomer.DefaultView));
                processParams.Add(new ProcessParameter("priceUptoDate", inputInfo.StartDate));
                processParams.Add(new ProcessParameter("transactionUptoDate", inputInfo.EndDate));
                

                return processParams;

            }
            catch
            {
                throw;
            }
        }

        public List<StockPortfolioValInfo> PortfolioValOutput(DataTable dtOutputData)
        {
            List<StockPortfolioValInfo> lstOutputData = null;
            StockPortfolioValInfo outputData = null;
            ValueConvertor valConvertor = null;

            try
            {
                // Returns null rather than an empty list when the table is null or has no rows.
                if (dtOutputData != null && dtOutputData.Rows.Count > 0)
                {
                    valConvertor = new ValueConvertor();
                    lstOutputData = new List<StockPortfolioValInfo>();

                    foreach (DataRow row in dtOutputData.Rows)
                    {
                        outputData = new StockPortfolioValInfo();
                        outputData.MembID = valConvertor.GetInt32Value(row["MembID"]);
                        outputData.Investor = valConvertor.GetStringValue(row["ShorName"]);
                        // BrokerName is always empty because no broker column is read.
                        outputData.BrokerName = "";
                        outputData.ScriptID = valConvertor.GetInt32Value(row["ScriID"]);
                        outputData.ScripName = valConvertor.GetStringValue(row["ScriShorName"]);
                        // InvestedDate stays a DateTime, unlike the ledger convertor's formatted
                        // string. A blank InvestedSince gives DateTime's default value.
                        outputData.InvestedDate = valConvertor.GetDateTimeValue(row["InvestedSince"]);
                        outputData.BoughtQty = valConvertor.GetInt32Value(row["BoughtQty"]);
                        outputData.BonusQty = valConvertor.GetInt32Value(row["BonusQty"]);
                        outputData.SoldQty = valConvertor.GetInt32Value(row["SoldQty"]);
                        outputData.AverageCost = Math.Round(valConvertor.GetDoubleValue(row["AvgCost"]), 2);
                        outputData.XIRR = Math.Round(valConvertor.GetDoubleValue(row["Xirr"]),2);
                        outputData.ClosingBalQty = valConvertor.GetInt32Value(row["ClosBalaQty"]);
                        // MarketValue is rounded to a whole number: 1234.56 becomes 1235, and an
                        // exact 2.5 becomes 2 because midpoints go to even. The other amounts keep
                        // two decimals.
                        outputData.MarketValue = Math.Round(valConvertor.GetDoubleValue(row["MarkValue"]));
                        outputData.BoughtAmount = Math.Round(valConvertor.GetDoubleValue(row["BoughtAmount"]), 2);
                        outputData.SoldAmount = Math.Round(valConvertor.GetDoubleValue(row["SoldAmount"]),2);
                        outputData.AbsRet = Math.Round(valConvertor.GetDoubleValue(row["AbsRet"]),2);
                        outputData.PortfolioWt =Math.Round( valConvertor.GetDoubleValue(row["PortfolioWt"]),2);
                        outputData.MarketPrice =Math.Round( valConvertor.GetDoubleValue(row["PriceAsOn"]),2);
                        outputData.TranID = valConvertor.GetInt32Value(row["TranID"]);

                        lstOutputData.Add(outputData);
                        outputData = null;

                    }

                }

                return lstOutputData;

            }
            catch
            {
                throw;
            }
        }
    }
}
