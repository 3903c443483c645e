/*
 * Builds the parameter set for an active SIP report from one input record, maps the report's
 * result rows into ActiveSIPInfo objects, and writes diagnostic lines to a daily log file.
 * ActiveSIPInputToParameters shapes the request before the report runs. ActiveSIPOutput then turns
 * the returned DataTable into a list and calls ErrorLogging for each row along the way. No state
 * is kept between calls: each method creates its own tables and converters, and ErrorLogging
 * recomputes the log path and rereads its configuration on every write.
 */
using System;
using System.Collections.Generic;
using Bralerio.Shared.Report;
using System.Data;
using Bralerio.AppServices.Info.VMGold.WM;
using System.IO;
using System.Configuration;




namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    public class ActiveSIPConvertor
    {
        #region Convert ActiveSIPInfo to ProcessParameters

        /// <summary>
        /// Function to Convert ActiveSIPInputInfo To ProcessParameters
        /// </summary>
        /// <param name="inputInfo">ActiveSIPInputInfo inputInfo</param>
        /// <param name="reportBasis">int reportBasis</param>
        /// <param name="StValue">string value(0/1)</param>
        /// <returns>ProcessParameters</returns>
        public ProcessParameters ActiveSIPInputToParameters(ActiveSIPInputInfo inputInfo, int reportBasis, string StValue = "")
        {
            ProcessParameters inputParms = null;
            DataTable tempInvestors = null;

            try
            {
                // Wraps the single group or member ID in a one-column, one-row table so the report
                // receives it in tabular form, the same way it would receive a customer list. The
                // table is passed on as its DefaultView.
                tempInvestors = new DataTable();
                tempInvestors.Columns.Add("LookUpID"); 

                DataRow toInsert = tempInvestors.NewRow();
                toInsert["LookUpID"] = inputInfo.GroupMembID;

                tempInvestors.Rows.Add(toInsert);
                inputParms = new ProcessParameters();
                inputParms.Add(new ProcessParameter("TempCustomerTable", tempInvestors.DefaultView));
                // isInvestorWise is the inverse of IsGroupWise: true becomes 0, and any other
                // value becomes 1.
                inputParms.Add(new ProcessParameter("isInvestorWise", inputInfo.IsGroupWise == true ? 0 : 1));

                inputParms.Add(new ProcessParameter("IsCRM", true));
                inputParms.Add(new ProcessParameter("ReportType", 0));
                inputParms.Add(new ProcessParameter("ParagraphBefore", ""));
                inputParms.Add(new ProcessParameter("ParagraphAfter", ""));
                // StValue defaults to an empty string, so a caller that omits it sends an empty
                // ShowPartialFolioNo rather than 0 or 1.
                inputParms.Add(new ProcessParameter("ShowPartialFolioNo", StValue));
                inputParms.Add(new ProcessParameter("ReportBasis", reportBasis));

                return inputParms;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region "Convert To Output Info"

        /// <summary>
        /// Function to Convert ActiveSIPInfo To List<ActiveSIPInfo>
        /// </summary>
        /// <param name="dtSIPData">DataTable dtSIPData</param>
        /// <returns>List<ActiveSIPInfo></returns>
        public List<ActiveSIPInfo> ActiveSIPOutput(DataTable dtSIPData)
        {
            List<ActiveSIPInfo> resultList = null;
            ActiveSIPInfo activeSIPInfo = null;

            ValueConvertor valConvertor = null;

            try
            {
                // A null table, or one with no rows, skips the loop and returns null rather than
                // an empty list, so callers must check for null.
                if (dtSIPData != null && dtSIPData.Rows.Count > 0)
                {
                    valConvertor = new ValueConvertor();

                    resultList = new List<ActiveSIPInfo>();
                    foreach (DataRow row in dtSIPData.Rows)
                    {
                        activeSIPInfo = new ActiveSIPInfo();
                        // Each column must exist under exactly the name written here, including
                        // FoliID and StarDate. A missing column makes the indexer throw
                        // ArgumentException, which the catch rethrows unchanged.
                        activeSIPInfo.MembID = valConvertor.GetInt32Value(row["MembID"]);
                        activeSIPInfo.SIPID = valConvertor.GetInt32Value(row["SIPID"]);
                        activeSIPInfo.MemberName = valConvertor.GetStringValue(row["MemberName"]);
                        activeSIPInfo.FolioID = valConvertor.GetInt32Value(row["FoliID"]);
                        activeSIPInfo.FundID = valConvertor.GetInt32Value(row["FundID"]);
                        activeSIPInfo.FundName = valConvertor.GetStringValue(row["AMCFundName"]);
                        activeSIPInfo.SIPAmount = valConvertor.GetDoubleValue(row["SipAmount"]);
                        activeSIPInfo.Frequency = valConvertor.GetStringValue(row["Frequency"]);
                        activeSIPInfo.FolioNumber = valConvertor.GetStringValue(row["FolioNumber"]);
                        ErrorLogging("0000");
                        // Start, end and due dates all follow one rule. DBNull and the literal
                        // text N/A both yield N/A. Anything else is kept as the value's ToString,
                        // so a DateTime column is formatted by the current culture.
                        if (row["StarDate"] == DBNull.Value || Convert.ToString(row["StarDate"]) == "N/A")
                        {
                            activeSIPInfo.SIPStartDate = "N/A";
                        }
                        else
                        {
                            // These two log lines are written only when a start date is present,
                            // and only if DebugMode is on.
                            ErrorLogging(row["FolioNumber"].ToString());
                            ErrorLogging(row["StarDate"].ToString());
                            activeSIPInfo.SIPStartDate = row["StarDate"].ToString();
                        }
                        if (row["EndDate"] == DBNull.Value || Convert.ToString(row["EndDate"]) == "N/A")
                        {
                            activeSIPInfo.SIPEndDate = "N/A";
                        }
                        else
                        {
                            activeSIPInfo.SIPEndDate = row["EndDate"].ToString();
                        }
                        if (row["SIPDueDate"] == DBNull.Value || Convert.ToString(row["SIPDueDate"]) == "N/A")
                        {
                            activeSIPInfo.SIPDueDate = "N/A";
                        }
                        else
                        {
                            activeSIPInfo.SIPDueDate = row["SIPDueDate"].ToString();
                        }
                            // BalInst is read with a plain ToString, so a DBNull value becomes an
                            // empty string rather than N/A.
                            activeSIPInfo.BalInst = row["BalInst"].ToString();
                        // FrequencyDesc is filled from the same Frequency column as Frequency, so
                        // the two fields always hold the same text.
                        activeSIPInfo.FrequencyDesc = valConvertor.GetStringValue(row["Frequency"]);

                        //to be populated later
                        activeSIPInfo.InvestedTillDate = 0d;
                        activeSIPInfo.MarketValue = 0d;
                        activeSIPInfo.AbsRet = 0d;
                        activeSIPInfo.XIRR = 0d;
                        ErrorLogging("0000");
                        resultList.Add(activeSIPInfo);
                        activeSIPInfo = null;
                    }
                }
                return resultList;
            }
            catch
            {
                throw;
            }
            finally
            {
                activeSIPInfo = null;
                valConvertor = null;
            }
        }

        #endregion

        public void ErrorLogging(string logMessage)
        {
            // The file name carries the current date as MMddyy, so each day gets its own log file.
            // The relative Error folder is resolved against the application's base directory and
            // normalised to a full path.
            string strLogLocation = @"Error\ErrorPurchase-" + DateTime.Now.ToString("MMddyy") + ".log";
            strLogLocation = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strLogLocation);
            strLogLocation = Path.GetFullPath(strLogLocation);

            string logfile = Path.GetDirectoryName(strLogLocation);

            // A missing DebugMode setting gives null, which Convert.ToBoolean turns into false, so
            // nothing is written. A value that is not a recognised Boolean string throws
            // FormatException.
            string debugMode = ConfigurationManager.AppSettings["DebugMode"];

            if (Convert.ToBoolean(debugMode))
            {

                // The folder is created on demand before the file is opened, because FileStream
                // does not create missing directories.
                if (!Directory.Exists(logfile))
                {
                    Directory.CreateDirectory(logfile);
                }

                // Append mode creates the file if it is absent and writes at its end. ReadWrite
                // sharing lets other handles keep the file open while this entry is written.
                using (FileStream objFilestream = new FileStream(strLogLocation, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                {
                    using (StreamWriter objStreamWriter = new StreamWriter(objFilestream))
                    {
                        // The timestamp is joined to the message with no separator, and a dashed
                        // line follows each entry.
                        objStreamWriter.WriteLine(DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + logMessage);
                        objStreamWriter.WriteLine("---------------------");
                        objStreamWriter.Flush();
                    }
                }
            }


        }
    }
}
