/*
 * Converts between ADO.NET tables and the order, SIP, account and mandate info objects of the
 * VMGold WM layer. The read methods walk each row of a DataTable or DataSet, read named columns
 * through a fresh ValueConvertor, and collect one info object per row into a list on an output
 * object. The save methods go the other way: a private factory builds an empty DataTable with a
 * fixed schema, and each input object becomes one row filled by column name. Two file loggers sit
 * alongside: ErrorLogging writes only when the DebugMode app setting is true, while
 * SerializeObject1 appends to a file under the ErrorLogPath setting on every call. No fields are
 * shared, so every call works only on its own locals and arguments.
 */
using System.Collections.Generic;
using System.Data;
using System;
using System.IO;
using System.Text;
using Bralerio.AppServices.Info.VMGold.WM;
using Bralerio.Shared;
using System.Configuration;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    /// <summary>
    /// Has no fields or constructor logic; each method creates what it needs, so calls do not
    /// depend on one another or on their order.
    /// </summary>
    public class BSEConvertor
    {
        /// <summary>
        /// Maps every row of an order-details table into a BSEAccountInfo, keeping row order, and
        /// returns them wrapped in one BSEAccountOutputInfo.
        /// </summary>
        public BSEAccountOutputInfo GetBSEOrderDetailsDataOutput(DataTable BSEOrdersData)
        {
            BSEAccountOutputInfo outputInfoObj = null;
            BSEAccountInfo accountInfoObj = null;
            List<BSEAccountInfo> infoObjList = null;
            ValueConvertor objValueConvertor = null;

            try
            {
                outputInfoObj = new BSEAccountOutputInfo();
                // BSEAccountData starts as an empty list and is later replaced by the filled list,
                // so a table with zero rows still returns an empty list rather than null.
                outputInfoObj.BSEAccountData = new List<BSEAccountInfo>();
                infoObjList = new List<BSEAccountInfo>();
                objValueConvertor = new ValueConvertor();

                // A null table throws when Rows is read; an empty table skips the loop.
                foreach (DataRow dr in BSEOrdersData.Rows)
                {
                    accountInfoObj = new BSEAccountInfo();
                    // Several columns differ in name from their properties: Customer feeds
                    // CustomerName, AccountNo feeds BSEClientCode and FoliNumb feeds FolioNumb;
                    // the DataRow indexer throws ArgumentException if any named column is absent.
                    accountInfoObj.OrderID = objValueConvertor.GetLongValue(dr["OrderID"]);
                    accountInfoObj.OrderDate = objValueConvertor.GetDateTimeValue(dr["OrderDate"]);
                    accountInfoObj.CustomerName = objValueConvertor.GetStringValue(dr["Customer"]);
                    accountInfoObj.SchemeName = objValueConvertor.GetStringValue(dr["SCHEME_NAME"]);
                    accountInfoObj.Type = objValueConvertor.GetStringValue(dr["Type"]);
                    accountInfoObj.BSEOrderNo = objValueConvertor.GetStringValue(dr["BSEOrderNo"]);
                    accountInfoObj.InvestmentAmount = objValueConvertor.GetDoubleValue(dr["InvestmentAmount"]);
                    accountInfoObj.BSEStatus = objValueConvertor.GetStringValue(dr["Status"]);
                    accountInfoObj.Email = objValueConvertor.GetStringValue(dr["Email"]);
                    accountInfoObj.BSEClientCode = objValueConvertor.GetStringValue(dr["AccountNo"]);
                    accountInfoObj.Units = objValueConvertor.GetDoubleValue(dr["Units"]);
                    accountInfoObj.FolioNumb = objValueConvertor.GetStringValue(dr["FoliNumb"]);
                    accountInfoObj.Remark = objValueConvertor.GetStringValue(dr["Remark"]);

                    infoObjList.Add(accountInfoObj);
                }
                outputInfoObj.BSEAccountData = infoObjList;
            }
            catch
            {
                // Rethrows unchanged, so callers see the original exception and stack trace.
                throw;
            }

            return outputInfoObj;
        }

        /// <summary>
        /// Builds the four named parameters for a purchase-order query: the member and group IDs
        /// from the input, plus two fixed values.
        /// </summary>
        public DBParameters GetPurchaseOrderInputToParameters(BSEAccountInputInfo inputInfo)
        {
            DBParameters pms = null;

            try
            {
                pms = new DBParameters();

                pms.Add(new DBParameter("MembID", inputInfo.MembID));
                pms.Add(new DBParameter("GroupID", inputInfo.GrouID));
                // CustRegiId is always sent as 0 and CallFrom is always "Agent", whatever the
                // input holds.
                pms.Add(new DBParameter("CustRegiId", 0));
                pms.Add(new DBParameter("CallFrom", "Agent"));
            }

            catch
            {
                throw;
            }

            return pms;
        }

        /// <summary>
        /// Defines the row schema that GetSIPOrderSaveInputToParameters fills by name; renaming or
        /// removing a column here makes that method throw ArgumentException on assignment.
        /// </summary>
        private DataTable CreateSIPOrderTable()
        {
            DataTable dtOrderOrg = null;

            dtOrderOrg = new DataTable();

            dtOrderOrg.Columns.Add("XSIPID", typeof(long));
            dtOrderOrg.Columns.Add("AMCID", typeof(long));
            dtOrderOrg.Columns.Add("ScheName", typeof(string));
            // FoliNo is typed long while FoliVal is a string, so the string assigned to FoliNo
            // must convert to a number or the row assignment throws.
            dtOrderOrg.Columns.Add("FoliNo", typeof(long));
            dtOrderOrg.Columns.Add("FoliVal", typeof(string));
            dtOrderOrg.Columns.Add("SIPAmou", typeof(double));
            dtOrderOrg.Columns.Add("Freq", typeof(string));
            dtOrderOrg.Columns.Add("StartDate", typeof(string));
            dtOrderOrg.Columns.Add("NoOfInst", typeof(long));
            dtOrderOrg.Columns.Add("BrokerageAmount", typeof(double));
            // Typed bool, yet the SIP save method assigns 1 or 0 here and relies on the column's
            // type conversion.
            dtOrderOrg.Columns.Add("GeneFistOrdeTody", typeof(bool));
            dtOrderOrg.Columns.Add("EUIN", typeof(string));
            dtOrderOrg.Columns.Add("SubBrok", typeof(string));
            dtOrderOrg.Columns.Add("MandId", typeof(string));
            dtOrderOrg.Columns.Add("Remark", typeof(string));
            dtOrderOrg.Columns.Add("MembID", typeof(long));
            dtOrderOrg.Columns.Add("BSEClieCode", typeof(string));
            dtOrderOrg.Columns.Add("BSEAMCCode", typeof(string));
            dtOrderOrg.Columns.Add("regType", typeof(string));
            dtOrderOrg.Columns.Add("UniqNo", typeof(long));
            dtOrderOrg.Columns.Add("LogiDetaID", typeof(long));

            return dtOrderOrg;
        }
        /// <summary>
        /// Defines the row schema that GetPurchaseOrderSaveInputToParameters fills by name; every
        /// column set there must exist here.
        /// </summary>
        private DataTable CreateOrderTable()
        {
            DataTable dtInputTable = null;

            dtInputTable = new DataTable();
            dtInputTable.Columns.Add("FolioNo", typeof(string));
            // AMCID is a string in this table but a long in the SIP table, so the two schemas are
            // not interchangeable.
            dtInputTable.Columns.Add("AMCID", typeof(string));
            dtInputTable.Columns.Add("FundID", typeof(long));
            dtInputTable.Columns.Add("AmountInvested", typeof(double));
            dtInputTable.Columns.Add("Options", typeof(long));
            dtInputTable.Columns.Add("SweepFundID", typeof(long));
            dtInputTable.Columns.Add("CustRegiID", typeof(long));
            dtInputTable.Columns.Add("AMC", typeof(string));
            dtInputTable.Columns.Add("Scheme", typeof(string));
            dtInputTable.Columns.Add("OrderID", typeof(long));
            dtInputTable.Columns.Add("OrderDetaID", typeof(long));
            dtInputTable.Columns.Add("IsDelete", typeof(long));
            dtInputTable.Columns.Add("EUIN", typeof(string));
            dtInputTable.Columns.Add("SCHEME_CODE", typeof(string));
            dtInputTable.Columns.Add("PurchaseType", typeof(long));
            dtInputTable.Columns.Add("Units", typeof(double));
            dtInputTable.Columns.Add("OrderSource", typeof(long));
            dtInputTable.Columns.Add("SwitchTo", typeof(string));
            dtInputTable.Columns.Add("CreaBy", typeof(long));
            dtInputTable.Columns.Add("ModiBy", typeof(long));
            dtInputTable.Columns.Add("AllRedeem", typeof(bool));
            dtInputTable.Columns.Add("Mode", typeof(string));
            dtInputTable.Columns.Add("UniqNo", typeof(long));
            dtInputTable.Columns.Add("FullyRedeem", typeof(string));
            dtInputTable.Columns.Add("LogiDetaID", typeof(long));
            dtInputTable.Columns.Add("BankAccNo", typeof(string));
            return dtInputTable;
        }
        /// <summary>
        /// Turns each order into one row of the table from CreateOrderTable; EUINNO, Schemecode and
        /// LogiDetaID come from the caller and are applied per row as shown below.
        /// </summary>
        public DataTable GetPurchaseOrderSaveInputToParameters(List<BSEOrderInfo> inputInfo, string EUINNO, string Schemecode, int LogiDetaID)
        {
            DataTable dtInputTable = null;
            DataRow dr = null;
            try
            {
                dtInputTable = CreateOrderTable();
                foreach (BSEOrderInfo order in inputInfo)
                {
                    dr = dtInputTable.NewRow();
                    // Only the text before the first dash is kept: "1234-56" stores "1234", and a
                    // value with no dash is stored whole; a null FoliNumb throws here.
                    string[] folionumb = order.FoliNumb.Split('-');
                    dr["FolioNo"] = folionumb[0];
                    dr["AMCID"] = order.AMCID;
                    dr["FundID"] = order.FundID;
                    dr["AmountInvested"] = order.Amount;
                    dr["Options"] = order.Options;
                    dr["SweepFundID"] = order.SweepFundID;
                    dr["CustRegiID"] = order.BSEClientID;
                    dr["AMC"] = order.AMC;
                    dr["Scheme"] = order.Scheme;
                    dr["OrderID"] = order.OrderID;
                    dr["OrderDetaID"] = order.OrderDetaID;
                    dr["IsDelete"] = order.IsDelete;
                    // The same EUINNO is written into every row, not a per-order value.
                    dr["EUIN"] = EUINNO;
                    // Orders whose Type is the string "3" take the caller's Schemecode; any other
                    // type, including null, keeps the order's own SchemeCode.
                    if (order.Type == "3")
                    {
                        dr["SCHEME_CODE"] = Schemecode;
                    }
                    else
                    {
                        dr["SCHEME_CODE"] = order.SchemeCode;
                    }
                    dr["PurchaseType"] = order.PurchaseType;
                    dr["Units"] = order.Units;
                    dr["OrderSource"] = order.OrderSource;
                    dr["SwitchTo"] = order.SwitchTo;
                    // CreaBy and ModiBy are fixed at 1 for every row.
                    dr["CreaBy"] = 1;
                    dr["ModiBy"] = 1;
                    // Only the exact, case-sensitive text "Full" sets AllRedeem true; "full" or
                    // null gives false, and the raw FullyRedeem text is still stored in its own
                    // column.
                    if (order.FullyRedeem == "Full")
                    {
                        dr["AllRedeem"] = true;
                    }
                    else
                    {
                        dr["AllRedeem"] = false;
                    }
                    // Mode is always the string "0".
                    dr["Mode"] = "0";
                    dr["UniqNo"] = order.UniqNo;
                    dr["FullyRedeem"] = order.FullyRedeem;
                    dr["LogiDetaID"] = LogiDetaID;
                    // A null or empty account number is stored as "0", so the BankAccNo column
                    // never holds an empty value from this method.
                    if (order.AccountNumber == "" || order.AccountNumber == null)
                        dr["BankAccNo"] = "0";
                    else
                        dr["BankAccNo"] = order.AccountNumber;
                    // NewRow only creates a detached row; without Rows.Add it would not appear in
                    // the returned table.
                    dtInputTable.Rows.Add(dr);
                }
            }
            catch
            {
                throw;
            }
            return dtInputTable;
        }

        /// <summary>
        /// Appends one timestamped entry holding methodName and str to a daily file under the
        /// ErrorLogPath app setting, and always returns an empty string.
        /// </summary>
        public string SerializeObject1(string str, string methodName, string custID)
        {
            string serializationResult = string.Empty;
            string logDirectory = string.Empty;
            string errorLogFile = string.Empty;
            FileInfo finfo = null;
            StreamWriter fileWriter = null;

            try
            {
                serializationResult = "";
                logDirectory = ConfigurationManager.AppSettings["ErrorLogPath"];
                // The file name joins day, month and year as plain numbers with no padding or
                // separator.
                errorLogFile = logDirectory + "\\SerializationError" + DateTime.Now.Day.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Year.ToString() + ".txt";

                finfo = new FileInfo(errorLogFile);
                // AppendText creates the file when it does not exist, but the directory must
                // already exist; if any step throws, the catch below repeats the same write with
                // the exception message in place of str.
                fileWriter = finfo.AppendText();
                // Time is written in 12-hour form with AM/PM.
                fileWriter.WriteLine("Error Time: " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + Environment.NewLine);
                fileWriter.WriteLine("Method Name: " + methodName + Environment.NewLine + Environment.NewLine);
                fileWriter.WriteLine("Error Message: " + str + Environment.NewLine + Environment.NewLine);
                fileWriter.WriteLine(Environment.NewLine + Environment.NewLine);
                fileWriter.Flush();
                fileWriter.Close();
            }
            catch (Exception ex)
            {
                // A log that cannot be written is skipped, so the caller's conversion goes on.
                try
                {
                    serializationResult = "";
                    logDirectory = ConfigurationManager.AppSettings["ErrorLogPath"];
                    errorLogFile = logDirectory + "\\SerializationError" + DateTime.Now.Day.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Year.ToString() + ".txt";

                    finfo = new FileInfo(errorLogFile);
                    fileWriter = finfo.AppendText();
                    fileWriter.WriteLine("Error Time: " + DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") + Environment.NewLine);
                    fileWriter.WriteLine("Method Name: " + methodName + Environment.NewLine + Environment.NewLine);
                    fileWriter.WriteLine("Error Message: " + ex.Message + Environment.NewLine + Environment.NewLine);
                    fileWriter.WriteLine(Environment.NewLine + Environment.NewLine);
                    fileWriter.Flush();
                    fileWriter.Close();
                }
                catch
                {
                }
            }
            finally
            {
                // Only the FileInfo reference is cleared here; the writer is closed inside the try
                // blocks.
                finfo = null;
            }

            // Nothing assigns a value other than "", so callers always receive an empty string.
            return serializationResult;
        }

        /// <summary>
        /// Turns each SIP entry into one row of the table from CreateSIPOrderTable, normalising
        /// folio values, instalment count, first-order flag and unique number on the way.
        /// </summary>
        public DataTable GetSIPOrderSaveInputToParameters(List<BSESIPInfo> inputInfo,  int LogiDetaID)
        {
            DataTable dtInputTable = null;
            DataRow dr = null;
            try
            {
                dtInputTable = CreateSIPOrderTable();
                foreach (BSESIPInfo order in inputInfo)
                {
                    // Each order writes three entries to the serialization log, tagged SIPCon,
                    // SIPCon1 and SIPCon2, before its row is added.
                    SerializeObject1(order.XSIPID, "SIPCon", order.AMCID);
                    dr = dtInputTable.NewRow(); 
                    dr["XSIPID"] = order.XSIPID;
                    dr["AMCID"] = order.AMCID;
                    dr["ScheName"] = order.ScheName;
                    // The folio keeps only the trimmed part before the first dash, e.g. " 5678
                    // -01" becomes "5678"; because FoliNo is typed long that part must be numeric.
                    dr["FoliNo"] = order.FoliNo.Split('-').GetValue(0).ToString().Trim();
                    SerializeObject1(order.ScheName, "SIPCon1", order.FoliNo);
                    // FoliVal gets the same trimming but is stored as text, so non-numeric values
                    // are kept.
                    dr["FoliVal"] = order.FoliVal.Split('-').GetValue(0).ToString().Trim();
                    dr["SIPAmou"] = order.SIPAmou;
                    dr["Freq"] = order.Freq;
                    // In the custom format "/" is replaced by the current culture's date separator
                    // and MMM by its month abbreviation, so the stored text depends on the thread
                    // culture.
                    string StartDate=order.StartDate.ToString("dd/MMM/yyyy");
                    dr["StartDate"] = StartDate;
                    // Only an instalment count of exactly 100 is scaled: 100 becomes 100 * 12 =
                    // 1200; 99 or 101 is stored as given.
                    if (order.NoOfInst == 100)
                    {
                        dr["NoOfInst"] = order.NoOfInst * 12;
                    }
                    else
                    {
                        dr["NoOfInst"] = order.NoOfInst;
                    }
                    dr["BrokerageAmount"] = order.BrokerageAmount;
                    // Only the exact string "Y" marks the first order as generated today; any
                    // other value, including null or "y", stores 0.
                    if (order.GeneFistOrdeTody == "Y")
                    {
                        dr["GeneFistOrdeTody"] = 1;
                    }
                    else
                    {
                        dr["GeneFistOrdeTody"] = 0;
                    }
                   
                    dr["EUIN"] = order.EUIN;
                    dr["SubBrok"] = order.SubBrok;
                    dr["MandId"] = order.MandId;
                    dr["Remark"] = order.Remark;
                    dr["MembID"] = order.MembID;
                    dr["BSEClieCode"] = order.BSEClieCode;
                    dr["BSEAMCCode"] = order.BSEAMCCode;
                    dr["regType"] = order.regType;

                    // UniqNo takes UniqID, converted with Convert.ToInt32, only when FundID is 1;
                    // every other fund stores 0, so a non-numeric UniqID throws only for FundID 1.
                    if(order.FundID == 1)
                    {
                        dr["UniqNo"] = Convert.ToInt32(order.UniqID);
                    }
                    else
                    {
                        dr["UniqNo"] = 0;
                    }

                    // Every row carries the same LogiDetaID passed in by the caller.
                    dr["LogiDetaID"] = LogiDetaID;

                    SerializeObject1(StartDate, "SIPCon2", order.regType);


                    // Rows are added only after the serialization log entries, so an exception
                    // from the logger would leave this order out of the table.
                    dtInputTable.Rows.Add(dr);
                }
            }
            catch
            {
                throw;
            }
            return dtInputTable;
        }

        

        /// <summary>
        /// Maps each SIP status row into a BSESIPInfo and also records one reference ID on the
        /// output object itself.
        /// </summary>
        public BSESIPOutputInfo GetBSESIPDetailStatusOutput(DataTable BSEPurchaseData)
        {
            BSESIPOutputInfo outputInfoObj = null;
            BSESIPInfo accountInfoObj = null;
            List<BSESIPInfo> infoObjList = null;
            ValueConvertor objValueConvertor = null;

            try
            {
                outputInfoObj = new BSESIPOutputInfo();
                outputInfoObj.BSESIPData = new List<BSESIPInfo>();
                infoObjList = new List<BSESIPInfo>();
                objValueConvertor = new ValueConvertor();

                foreach (DataRow dr in BSEPurchaseData.Rows)
                {
                    // ErrorLogging runs three times per row; each call rereads the DebugMode
                    // setting and, when true, opens and closes the log file.
                    ErrorLogging("HI SIP=");
                    accountInfoObj = new BSESIPInfo();
                    accountInfoObj.XsipRefID = objValueConvertor.GetStringValue(dr["XsipRefID"]);
                    ErrorLogging("HI SIP1="+ accountInfoObj.XsipRefID);
                    accountInfoObj.ScheName = objValueConvertor.GetStringValue(dr["ScheName"]);
                    accountInfoObj.BSERemark = objValueConvertor.GetStringValue(dr["BSERemark"]);
                    accountInfoObj.Remark = objValueConvertor.GetStringValue(dr["Remark"]);
                    accountInfoObj.XSIPID = objValueConvertor.GetStringValue(dr["XSIPID"]);
                    accountInfoObj.SIPAmou = objValueConvertor.GetDoubleValue(dr["SIPAmou"]);
                    // The Status column is stored in the property spelled Stutus, and
                    // BSEXSipOderID feeds BSESIPOrderID.
                    accountInfoObj.Stutus = objValueConvertor.GetStringValue(dr["Status"]);
                    accountInfoObj.BSESIPOrderID = objValueConvertor.GetStringValue(dr["BSEXSipOderID"]);

                    // XsipOderID is overwritten on every pass, so it ends holding the last row's
                    // XsipRefID; with zero rows it is never set.
                    outputInfoObj.XsipOderID = objValueConvertor.GetStringValue(dr["XsipRefID"]);
                    ErrorLogging("HI SIP2=" + outputInfoObj.XsipOderID);
                    infoObjList.Add(accountInfoObj);
                }

                outputInfoObj.BSESIPData = infoObjList;

            }
            catch
            {
                throw;
            }

            return outputInfoObj;
        }


   

        /// <summary>
        /// Builds one output object carrying a BSE account list from the first table of
        /// BSEPurchaseData and an NSE account list from the first table of NSEPurchaseData.
        /// </summary>
        public BSEAccountOutputInfo GetBSEPurchaseDetailsDataOutput(DataSet BSEPurchaseData, DataSet NSEPurchaseData)
        {
            BSEAccountOutputInfo outputInfoObj = null;
            BSEAccountInfo accountInfoObj = null;
            NSEAccountInfo nseaccountInfoObj = null;
            List<BSEAccountInfo> infoObjList = null;
            List<NSEAccountInfo> nseinfoObjList = null;
            ValueConvertor objValueConvertor = null;

            try
            {
                ErrorLogging("GetBSEPurchaseDetailsDataOutput : Started");

                DataTable dtBSEData = null;
                DataTable dtNSEData = null;

                // When BSEPurchaseData is null nothing is built and the method returns null,
                // ignoring NSEPurchaseData entirely.
                if (BSEPurchaseData != null)
                {
                    dtBSEData = BSEPurchaseData.Tables[0];
                    ErrorLogging("GetBSEPurchaseDetailsDataOutput : count dtBSEData:" + Convert.ToString(dtBSEData.Rows.Count));
                    // The NSE table is read only inside this branch, so it needs at least one
                    // table whenever BSEPurchaseData is non-null.
                    dtNSEData = NSEPurchaseData.Tables[0];
                    ErrorLogging("GetBSEPurchaseDetailsDataOutput : count dtNSEData:" + Convert.ToString(dtNSEData.Rows.Count));

                    outputInfoObj = new BSEAccountOutputInfo();
                    // With zero BSE rows the list is never created, so BSEAccountData ends up null
                    // instead of empty.
                    if (dtBSEData.Rows.Count > 0)
                    {
                        outputInfoObj.BSEAccountData = new List<BSEAccountInfo>();
                        infoObjList = new List<BSEAccountInfo>();
                        objValueConvertor = new ValueConvertor();

                        ErrorLogging("GetBSEPurchaseDetailsDataOutput : BSE logic is getting called ");

                        foreach (DataRow dr in dtBSEData.Rows)
                        {
                            accountInfoObj = new BSEAccountInfo();

                            accountInfoObj.RegiID = objValueConvertor.GetInt32Value(dr["RegiID"]);
                            accountInfoObj.HoldingPattern = objValueConvertor.GetStringValue(dr["HoldingPattern"]);
                            accountInfoObj.FirstApplicant = objValueConvertor.GetStringValue(dr["Applicant1"]);
                            accountInfoObj.SecondApplicant = objValueConvertor.GetStringValue(dr["Applicant2"]);
                            accountInfoObj.ThirdApplicant = objValueConvertor.GetStringValue(dr["Applicant3"]);
                            accountInfoObj.Nominee = objValueConvertor.GetStringValue(dr["Nominee"]);
                            accountInfoObj.MembID = objValueConvertor.GetInt32Value(dr["Membid"]);
                            // These KYC flags are assigned again in the offline check below, so
                            // the later values are what callers see.
                            accountInfoObj.IsKYC = objValueConvertor.GetBooleanValue(dr["IsKYC"]);
                            accountInfoObj.IsRegiToBSE = objValueConvertor.GetBooleanValue(dr["IsRegiToBSE"]);
                            accountInfoObj.Email = objValueConvertor.GetStringValue(dr["Email"]);
                            accountInfoObj.BSEClientCode = objValueConvertor.GetStringValue(dr["AccountNo"]);
                            accountInfoObj.UserName = objValueConvertor.GetStringValue(dr["UserName"]);
                            accountInfoObj.MembLogiID = objValueConvertor.GetInt32Value(dr["MembLogiID"]);
                            accountInfoObj.Password = objValueConvertor.GetStringValue(dr["PASSWORD"]);
                            accountInfoObj.BankAccountNo = objValueConvertor.GetStringValue(dr["AccNo"]);
                            accountInfoObj.BankAccountNo2 = objValueConvertor.GetStringValue(dr["AccNo2"]);
                            accountInfoObj.BankAccountNo3 = objValueConvertor.GetStringValue(dr["AccNo3"]);
                            accountInfoObj.BankAccountNo4 = objValueConvertor.GetStringValue(dr["AccNo4"]);
                            accountInfoObj.BankAccountNo5 = objValueConvertor.GetStringValue(dr["AccNo5"]);
                            accountInfoObj.BankBranch = objValueConvertor.GetStringValue(dr["BankBranch"]);
                            accountInfoObj.BankName = objValueConvertor.GetStringValue(dr["BankName"]);
                            accountInfoObj.BankName2 = objValueConvertor.GetStringValue(dr["BankName2"]);
                            accountInfoObj.BankName3 = objValueConvertor.GetStringValue(dr["BankName3"]);
                            accountInfoObj.BankName4 = objValueConvertor.GetStringValue(dr["BankName4"]);
                            accountInfoObj.BankName5 = objValueConvertor.GetStringValue(dr["BankName5"]);
                            accountInfoObj.BankCity = objValueConvertor.GetStringValue(dr["BankCity"]);
                            accountInfoObj.MCIRNO = objValueConvertor.GetStringValue(dr["MCIRNO"]);
                            accountInfoObj.NEFTCode = objValueConvertor.GetStringValue(dr["NEFTCode"]);
                            accountInfoObj.NEFTCode2 = objValueConvertor.GetStringValue(dr["NEFTCode2"]);
                            accountInfoObj.NEFTCode3 = objValueConvertor.GetStringValue(dr["NEFTCode3"]);
                            accountInfoObj.NEFTCode4 = objValueConvertor.GetStringValue(dr["NEFTCode4"]);
                            accountInfoObj.NEFTCode5 = objValueConvertor.GetStringValue(dr["NEFTCode5"]);
                            accountInfoObj.PatternID = objValueConvertor.GetStringValue(dr["Pattern"]);
                            accountInfoObj.ClientPAN = objValueConvertor.GetStringValue(dr["CliePAN"]);
                            accountInfoObj.Gender = objValueConvertor.GetStringValue(dr["Gender"]);
                            accountInfoObj.Mobile = objValueConvertor.GetStringValue(dr["mobil"]);
                            accountInfoObj.AccountType = objValueConvertor.GetStringValue(dr["Acctype"]);
                            accountInfoObj.Salutation = objValueConvertor.GetStringValue(dr["Salutation"]);
                            accountInfoObj.MembID2 = objValueConvertor.GetInt32Value(dr["Memb2Holder"]);
                            accountInfoObj.MembID3 = objValueConvertor.GetInt32Value(dr["Memb3Holder"]);
                            accountInfoObj.KYC1 = objValueConvertor.GetBooleanValue(dr["IsKYC"]);
                            accountInfoObj.KYC2 = objValueConvertor.GetBooleanValue(dr["Clie2KYC"]);
                            accountInfoObj.KYC3 = objValueConvertor.GetBooleanValue(dr["Clie3KYC"]);
                            accountInfoObj.BankLogo = objValueConvertor.GetStringValue(dr["BankLogo"]);
                            accountInfoObj.BankLogo2 = objValueConvertor.GetStringValue(dr["BankLogo2"]);
                            accountInfoObj.BankLogo3 = objValueConvertor.GetStringValue(dr["BankLogo3"]);
                            accountInfoObj.BankLogo4 = objValueConvertor.GetStringValue(dr["BankLogo4"]);
                            accountInfoObj.BankLogo5 = objValueConvertor.GetStringValue(dr["BankLogo5"]);
                            accountInfoObj.PAN2 = objValueConvertor.GetStringValue(dr["PAN2"]);
                            accountInfoObj.PAN3 = objValueConvertor.GetStringValue(dr["PAN3"]);

                            // The offline flag is read as an integer and only the value 1 takes
                            // the offline path.
                            int IsOffline = objValueConvertor.GetInt32Value(dr["IsBSEOffline"]);

                            // For an offline row (IsBSEOffline = 1) DOCStatus becomes "1" and all
                            // four KYC flags become true, regardless of the DocStatus, IsKYC,
                            // Clie2KYC and Clie3KYC columns.
                            if (IsOffline == 1)
                            {
                                accountInfoObj.DOCStatus = "1";
                                accountInfoObj.IsKYC = true;
                                accountInfoObj.KYC1 = true;
                                accountInfoObj.KYC2 = true;
                                accountInfoObj.KYC3 = true;
                            }
                            else
                            {
                                accountInfoObj.DOCStatus = objValueConvertor.GetStringValue(dr["DocStatus"]);
                                accountInfoObj.IsKYC = objValueConvertor.GetBooleanValue(dr["IsKYC"]);
                                accountInfoObj.KYC1 = objValueConvertor.GetBooleanValue(dr["IsKYC"]);
                                accountInfoObj.KYC2 = objValueConvertor.GetBooleanValue(dr["Clie2KYC"]);
                                accountInfoObj.KYC3 = objValueConvertor.GetBooleanValue(dr["Clie3KYC"]);
                            }
                            accountInfoObj.DistID = objValueConvertor.GetInt32Value(dr["DistID"]);
                            accountInfoObj.LogiDetaID = objValueConvertor.GetInt32Value(dr["LogiDetaID"]);
                            accountInfoObj.ARN =objValueConvertor.GetStringValue(dr["ARN"]);
                            
                            infoObjList.Add(accountInfoObj);
                            // Clearing the reference makes each pass start from a new object, so
                            // no row's values leak into the next.
                            accountInfoObj = null;
                        }
                    }

                    ErrorLogging("GetBSEPurchaseDetailsDataOutput : End of BSE Loop");
                    // The BSE list is assigned before the NSE block, so it is set even when the
                    // NSE table is empty.
                    outputInfoObj.BSEAccountData = infoObjList;
                    // The NSE block reuses the same pattern: a new ValueConvertor and one
                    // NSEAccountInfo per row.
                    if (dtNSEData.Rows.Count > 0)
                    {
                        ErrorLogging("GetBSEPurchaseDetailsDataOutput : Started NSE Data");
                        outputInfoObj.NSEAccountDeta = new List<NSEAccountInfo>();
                        nseinfoObjList = new List<NSEAccountInfo>();
                        objValueConvertor = new ValueConvertor();

                        foreach (DataRow dr in dtNSEData.Rows)
                        {
                            nseaccountInfoObj = new NSEAccountInfo();

                            nseaccountInfoObj.NSEIIN = objValueConvertor.GetStringValue(dr["NSEIIN"]);
                            nseaccountInfoObj.HoldID = objValueConvertor.GetStringValue(dr["HoldID"]);
                            nseaccountInfoObj.Clieapplname1 = objValueConvertor.GetStringValue(dr["Clieapplname1"]);
                            nseaccountInfoObj.PAN = objValueConvertor.GetStringValue(dr["PAN"]);
                            nseaccountInfoObj.Clieapplname2 = objValueConvertor.GetStringValue(dr["Clieapplname2"]);
                            nseaccountInfoObj.Clieapplname3 = objValueConvertor.GetStringValue(dr["Clieapplname3"]);
                            nseaccountInfoObj.NSECustRegiID = objValueConvertor.GetInt32Value(dr["NSECustRegiID"]);
                            nseaccountInfoObj.NSEStaus = objValueConvertor.GetStringValue(dr["NSEStaus"]);
                            nseaccountInfoObj.MembID = objValueConvertor.GetInt32Value(dr["MembID"]);
                            nseaccountInfoObj.SecondMembID = objValueConvertor.GetInt32Value(dr["SecondMembID"]);
                            nseaccountInfoObj.ThirdMembID = objValueConvertor.GetInt32Value(dr["ThirdMembID"]);
                            nseaccountInfoObj.HoldPattID = objValueConvertor.GetStringValue(dr["HoldPattID"]);
                            nseaccountInfoObj.BankName = objValueConvertor.GetStringValue(dr["BankName"]);
                            nseaccountInfoObj.BankDetail = objValueConvertor.GetStringValue(dr["BankDetail"]);
                            nseaccountInfoObj.MICRNumb = objValueConvertor.GetInt32Value(dr["MICRNumb"]);
                            nseaccountInfoObj.IFSCCode = objValueConvertor.GetStringValue(dr["IFSCCode"]);
                            nseaccountInfoObj.AccoTypeID = objValueConvertor.GetStringValue(dr["AccoTypeID"]);
                            nseaccountInfoObj.AccoNo = objValueConvertor.GetStringValue(dr["AccoNo"]);
                            nseaccountInfoObj.RegiStat = objValueConvertor.GetStringValue(dr["RegiStat"]);
                            nseaccountInfoObj.DOCStaus = objValueConvertor.GetStringValue(dr["DOCStaus"]);
                            nseaccountInfoObj.HoldingPattern = objValueConvertor.GetStringValue(dr["HoldingPattern"]);
                            nseaccountInfoObj.Salutation = objValueConvertor.GetStringValue(dr["Salutation"]);
                            nseaccountInfoObj.EmailID = objValueConvertor.GetStringValue(dr["EmailID"]);
                            nseaccountInfoObj.BusiMobi = objValueConvertor.GetStringValue(dr["BusiMobi"]);

                            nseinfoObjList.Add(nseaccountInfoObj);
                            nseaccountInfoObj = null;
                        }
                        ErrorLogging("GetBSEPurchaseDetailsDataOutput : End of NSE Data Loop");
                        

                    }
                    // This assignment replaces the empty list created above; with zero NSE rows
                    // nseinfoObjList is still null, so NSEAccountDeta ends null.
                    outputInfoObj.NSEAccountDeta = nseinfoObjList;
                }
            }
            catch (Exception ex)
            {
                // Walks the exception chain from outermost to innermost, appending each message
                // and stack trace, so the log shows every nested cause.
                StringBuilder sbMessage = new StringBuilder();
                while (ex != null)
                {
                    sbMessage.Append(ex.Message + Environment.NewLine + ex.StackTrace);
                    ex = ex.InnerException;
                }

                ErrorLogging("GetBSEPurchaseDetailsDataOutput : Exception Message :" + sbMessage.ToString());
                // After logging, the original exception is rethrown unchanged.
                throw;
            }
            return outputInfoObj;
        }


        /// <summary>
        /// Maps each purchase status row into a BSEAccountInfo and reports the last row's client
        /// order number as the order ID.
        /// </summary>
        public BSEOrderOutputInfo GetBSEPurchaseDetailStatusOutput(DataTable BSEPurchaseData)
        {
            BSEOrderOutputInfo outputInfoObj = null;
            BSEAccountInfo accountInfoObj = null;
            List<BSEAccountInfo> infoObjList = null;
            ValueConvertor objValueConvertor = null;

            try
            {
                outputInfoObj = new BSEOrderOutputInfo();
                // BSEAccountData is left as an empty list; the filled list goes into
                // BSEPurchasedetailData instead.
                outputInfoObj.BSEAccountData = new List<BSEAccountInfo>();
                infoObjList = new List<BSEAccountInfo>();
                objValueConvertor = new ValueConvertor();

                foreach (DataRow dr in BSEPurchaseData.Rows)
                {
                    accountInfoObj = new BSEAccountInfo();
                    // The amount is read as a double, so its fraction is kept.
                    accountInfoObj.InvestmentAmount = objValueConvertor.GetDoubleValue(dr["AmountInvested"]);
                    accountInfoObj.SchemeName = objValueConvertor.GetStringValue(dr["Scheme"]);
                    accountInfoObj.ClientOrderNo = objValueConvertor.GetStringValue(dr["ClieOrderNo"]);
                    accountInfoObj.Remark = objValueConvertor.GetStringValue(dr["Remark"]);
                    accountInfoObj.BSEOrderNo = objValueConvertor.GetStringValue(dr["BSEOrderNo"]);
                    accountInfoObj.BSEStatus = objValueConvertor.GetStringValue(dr["Status"]);
                    infoObjList.Add(accountInfoObj);
                }
                outputInfoObj.BSEPurchasedetailData= infoObjList;
                // accountInfoObj still refers to the last row, so BSEOrderID is that row's
                // ClieOrderNo; with zero rows it stays null and BSEOrderID is not set.
                if (accountInfoObj != null)
                    outputInfoObj.BSEOrderID = accountInfoObj.ClientOrderNo;
            }
            catch
            {
                throw;
            }

            return outputInfoObj;
        }

        /// <summary>
        /// Maps each mandate row into a BSESIPMandateInfo, swapping two status codes on the way.
        /// </summary>
        public BSESIPMandateOutputInfo GetBSESIPManadateOutput(DataTable BSEPurchaseData)
        {
            BSESIPMandateOutputInfo outputInfoObj = null;
            BSESIPMandateInfo SIPMANDATEInfoObj = null;
            List<BSESIPMandateInfo> SIPMANDATEInfoObjList = null;
            ValueConvertor objValueConvertor = null;

            try
            {
                outputInfoObj = new BSESIPMandateOutputInfo();
                outputInfoObj.BSESIPMandateList = new List<BSESIPMandateInfo>();
                SIPMANDATEInfoObjList = new List<BSESIPMandateInfo>();
                objValueConvertor = new ValueConvertor();

                foreach (DataRow dr in BSEPurchaseData.Rows)
                {
                    SIPMANDATEInfoObj = new BSESIPMandateInfo();
                    // Both LookupID and LookUpDesc take the same ClieMandCode column.
                    SIPMANDATEInfoObj.LookupID = objValueConvertor.GetStringValue(dr["ClieMandCode"]);
                    SIPMANDATEInfoObj.LookUpDesc = objValueConvertor.GetStringValue(dr["ClieMandCode"]);
                    SIPMANDATEInfoObj.bankname = objValueConvertor.GetStringValue(dr["bankname"]);
                    SIPMANDATEInfoObj.BankLogo = objValueConvertor.GetStringValue(dr["BankLogo"]);
                    SIPMANDATEInfoObj.BankBran = objValueConvertor.GetStringValue(dr["BankBran"]);
                    SIPMANDATEInfoObj.BankAccType = objValueConvertor.GetStringValue(dr["BankAccType"]);
                    SIPMANDATEInfoObj.IFSCCODE = objValueConvertor.GetStringValue(dr["IFSCCode"]);                    
                    SIPMANDATEInfoObj.MandateAmt = objValueConvertor.GetStringValue(dr["MandAmou"]);
                    string MANDSTAT = objValueConvertor.GetStringValue(dr["MandStat"]);
                    // Status values "1" and "2" are swapped ("1" becomes "2", "2" becomes "1");
                    // any other value, including an empty one, is copied as read.
                    if (MANDSTAT == "1")
                    {
                        SIPMANDATEInfoObj.Status = "2";
                    }
                    else if (MANDSTAT == "2")
                    {
                        SIPMANDATEInfoObj.Status = "1";
                    }
                    else
                    {
                        SIPMANDATEInfoObj.Status = objValueConvertor.GetStringValue(dr["MandStat"]);
                    }

                    // MobileNo is filled from the MandRegiID column and AccountNo from BankAccNo.
                    SIPMANDATEInfoObj.MobileNo = objValueConvertor.GetStringValue(dr["MandRegiID"]);
                    SIPMANDATEInfoObj.EmailID = objValueConvertor.GetStringValue(dr["EmaiID"]);
                    SIPMANDATEInfoObj.AccountNo = objValueConvertor.GetStringValue(dr["BankAccNo"]);



                    SIPMANDATEInfoObjList.Add(SIPMANDATEInfoObj);
                }
                outputInfoObj.BSESIPMandateList = SIPMANDATEInfoObjList;
            }
            catch
            {
                throw;
            }

            return outputInfoObj;
        }
        /// <summary>
        /// Appends logMessage to a daily file under an Error folder beside the application base
        /// directory, but only when the DebugMode app setting parses as true.
        /// </summary>
        public void ErrorLogging(string logMessage)
        {
            // The date part uses MMddyy, so a new file starts each day and entries from the same
            // day share one file.
            string errorLogFile = "Error\\ErrorPurchase-" + System.DateTime.Now.ToString("MMddyy") + ".log";

            errorLogFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, errorLogFile);
            // GetFullPath normalises the combined path so the directory taken from it is absolute.
            errorLogFile = Path.GetFullPath(errorLogFile);

            string errorDirectory = Path.GetDirectoryName(errorLogFile);
            // DebugMode must be present and hold a value Convert.ToBoolean accepts, such as "true"
            // or "False"; otherwise this line or the next throws before anything is written.
            string ErrorLogAndDebug = System.Configuration.ConfigurationManager.AppSettings["DebugMode"].ToString();
            if (Convert.ToBoolean(ErrorLogAndDebug))
            {
                // The Error folder is created on first use, so logging works on a fresh
                // deployment.
                if (!Directory.Exists(errorDirectory))
                    Directory.CreateDirectory(errorDirectory);

                // FileMode.Append creates the file if needed and writes at its end;
                // FileShare.ReadWrite lets other readers and writers keep the file open meanwhile.
                using (FileStream logfile = new FileStream(errorLogFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                {
                    using (StreamWriter streamWriter = new StreamWriter(logfile))
                    {
                        // The 24-hour timestamp is joined straight to the message with no
                        // separator, and each entry is followed by a dashed line.
                        streamWriter.WriteLine(System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + logMessage);
                        streamWriter.WriteLine("---------------------");
                        streamWriter.Flush();
                    }
                }

            }
        }
    }
}
