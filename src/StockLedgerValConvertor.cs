/*
 * Builds the parameters for a stock ledger valuation of one member and maps the resulting rows
 * into StockLedgerValInfo objects. The input method wraps the member id in a one-row table passed
 * as its DataView. It also overwrites the date range on the caller's input object, so the caller
 * sees changed dates after the call. The output method reads each row by fixed column names
 * through ValueConvertor and rounds money fields to two decimals.
 */
using Bralerio.AppServices.Info.VMGold.WM;
using Bralerio.Shared.Report;
using System;
using System.Collections.Generic;
using System.Data;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    public class StockLedgerValConvertor
    {
        public ProcessParameters PortfolioValInputToParameters(StockLedgerValInputInfo inputInfo)
        {
            ProcessParameters processParams = null;
            DataTable dtCustomer = null;

            try
            {
                // The LookUpID column is added by name only, so it is a string column and MembID
                // is stored as text.
                dtCustomer = new DataTable();

                dtCustomer.Columns.Add("LookUpID");

                DataRow drCustomer = dtCustomer.NewRow();

                drCustomer["LookUpID"] = inputInfo.MembID;
                

                dtCustomer.Rows.Add(drCustomer);

                // Caller-supplied dates are discarded: StartDate becomes today at midnight and
                // EndDate the same day one year later. The round trip through 'dd/MMM/yyyy' text
                // is parsed back by Convert.ToDateTime under the current culture.
                inputInfo.StartDate = Convert.ToDateTime(DateTime.Today.ToString("dd/MMM/yyyy"));
                inputInfo.EndDate = Convert.ToDateTime(DateTime.Today.AddYears(1).ToString("dd/MMM/yyyy"));

                processParams = new ProcessParameters();

                processParams.Add(new ProcessParameter("callByMail", inputInfo.IsGroupWise));
                processParams.Add(new ProcessParameter("tempCustomer", dtCustomer.DefaultView));
                // priceUptoDate receives the new StartDate (today), and transactionUptoDate
                // receives the EndDate a year ahead.
                processParams.Add(new ProcessParameter("priceUptoDate", inputInfo.StartDate));
                processParams.Add(new ProcessParameter("transactionUptoDate", inputInfo.EndDate));
                

                return processParams;

            }
            catch
            {
                throw;
            }
        }

        public List<StockLedgerValInfo> PortfolioValOutput(DataTable dtOutputData)
        {
            List<StockLedgerValInfo> lstOutputData = null;
            StockLedgerValInfo outputData = null;
            ValueConvertor valConvertor = null;

            try
            {
                // Returns null rather than an empty list when the table is null or has no rows.
                if (dtOutputData != null && dtOutputData.Rows.Count > 0)
                {
                    valConvertor = new ValueConvertor();
                    lstOutputData = new List<StockLedgerValInfo>();

                    foreach (DataRow row in dtOutputData.Rows)
                    {
                        outputData = new StockLedgerValInfo();
                        // The DataRow indexer throws ArgumentException for a column absent from
                        // the result, and the catch rethrows it unchanged. Names such as ShorName,
                        // ScriID and ShorRema must therefore match the result exactly.
                        outputData.MembID = valConvertor.GetInt32Value(row["MembID"]);
                        outputData.Investor = valConvertor.GetStringValue(row["ShorName"]);
                        outputData.ScriptID = valConvertor.GetInt32Value(row["ScriID"]);
                        outputData.ScripName = valConvertor.GetStringValue(row["ScriShorName"]);
                        outputData.InvestedDate = valConvertor.GetDateTimeValue(row["TranDate"]).ToString("dd/MM/yyyy");
                        outputData.TranTypeDesc = valConvertor.GetStringValue(row["TranTypeDesc"]);
                        outputData.Price = Math.Round(valConvertor.GetDoubleValue(row["Price"]),2);
                        outputData.ExchID = valConvertor.GetInt32Value(row["ExchID"]);
                        outputData.SoldAmount = Math.Round(valConvertor.GetDoubleValue(row["SoldAmount"]),2);
                        outputData.BoughtAmount = Math.Round(valConvertor.GetDoubleValue(row["BoughtAmount"]),2);
                        outputData.NettAmount = Math.Round(valConvertor.GetDoubleValue(row["NettAmount"]),2);
                        outputData.GrouID = valConvertor.GetInt32Value(row["GrouID"]);
                        outputData.GrouCode = valConvertor.GetStringValue(row["GrouCode"]);
                        outputData.TranID = valConvertor.GetInt32Value(row["TranID"]);
                        // Qty goes through Convert.ToInt32, so a fractional numeric value is
                        // rounded to the nearest integer, with ties to even, rather than
                        // truncated.
                        outputData.Qty = valConvertor.GetInt32Value(row["Qty"]);
                        outputData.Amount = Math.Round(valConvertor.GetDoubleValue(row["Amount"]),2);
                        outputData.STT = Math.Round(valConvertor.GetDoubleValue(row["STT"]),2);
                        outputData.Brokerage = Math.Round(valConvertor.GetDoubleValue(row["Brokerage"]),2);
                        outputData.ShorRemark = valConvertor.GetStringValue(row["ShorRema"]);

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
