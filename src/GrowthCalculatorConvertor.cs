/*
 * Builds the parameters for a growth calculator report from a list of selected funds, and maps the
 * report rows into GrowthCalculatorInfo objects. Each selected fund arrives as one tilde-separated
 * string, which becomes a row of SelectedFundTable. That table is sent with the amount and basis.
 * The output method rounds the figures per field, formats dates as dd/MM/yyyy text, and returns
 * null for a null or empty table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Bralerio.AppServices.Info.VMGold.WM;
using Bralerio.Shared.Report;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
   public class GrowthCalculatorConvertor
    {
       /// <summary>
       /// GrowthCalculator Parameters Convert
       /// </summary>
       /// <param name="inputInfo">GrowthCalculatorInputInfo</param>
       /// <returns>ProcessParameters</returns>
       public ProcessParameters GrowthCalculatorInputToParameters(GrowthCalculatorInputInfo inputInfo)
       {
           ProcessParameters _PParam = null;
           DataTable _DTParam = null;
           DataRow _DRowParam = null;

           try
           {
               _DTParam = new DataTable();
               _DTParam.Columns.Add("AMCID", typeof(Int32));
               _DTParam.Columns.Add("AMC", typeof(String));
               _DTParam.Columns.Add("FundID", typeof(Int32));
               _DTParam.Columns.Add("FundName", typeof(String));
               // FactorFund is declared but never assigned in this method, so it stays DBNull in
               // every row.
               _DTParam.Columns.Add("FactorFund", typeof(String));


               // Each entry needs at least four '~'-separated parts, in the order AMCID, AMC,
               // FundID, FundName, as in 5~AMC A~120~Fund B. Fewer parts throw
               // IndexOutOfRangeException, and parts past the fourth are ignored. The ID parts are
               // strings assigned to Int32 columns, which the DataRow converts, so non-numeric
               // text throws.
               foreach (string _pairString in inputInfo.AMCIDAndFundID)
               {
                   _DRowParam = _DTParam.NewRow();
                   _DRowParam["AMCID"] = _pairString.Split('~')[0];
                   _DRowParam["AMC"] = _pairString.Split('~')[1];
                   _DRowParam["FundID"] = _pairString.Split('~')[2];
                   _DRowParam["FundName"] = _pairString.Split('~')[3];
                   _DTParam.Rows.Add(_DRowParam);
               }

               _PParam = new Bralerio.Shared.Report.ProcessParameters();
               // The table itself is passed, not its DefaultView as the fund snapshot input does.
               _PParam.Add(new ProcessParameter("SelectedFundTable", _DTParam));
               // The input's InstallmentAmount is sent under the parameter name InvestmentAmount.
               _PParam.Add(new ProcessParameter("InvestmentAmount", inputInfo.InstallmentAmount));
               _PParam.Add(new ProcessParameter("Basis", inputInfo.Basis));

               return _PParam;
           }
           catch
           {
               throw;
           }
       }

       /// <summary>
       /// GrowthCalculator ouput convert 
       /// </summary>
       /// <param name="dtResult">Datatable</param>
       /// <returns>List of GrowthCalculatorInfo</returns>
       public List<GrowthCalculatorInfo> GrowthCalculatorOutput(DataTable dtResult)
       {
           List<GrowthCalculatorInfo> _ListFund = null;
           GrowthCalculatorInfo _InfoFund = null;
           ValueConvertor _ValueConvertor = null;

           try
           {
               //Output Info
               if (dtResult != null && dtResult.Rows.Count > 0)
               {
                   _ValueConvertor = new ValueConvertor();
                   _ListFund = new List<GrowthCalculatorInfo>();

                   foreach (DataRow _DRow in dtResult.Rows)
                   {
                       _InfoFund = new GrowthCalculatorInfo();

                       _InfoFund.AMCName = _ValueConvertor.GetStringValue(_DRow["AMC"]);
                       _InfoFund.FundName = _ValueConvertor.GetStringValue(_DRow["FundName"]);
                       // Rounding differs by field: NAV to four places, units to three, money
                       // values to whole units with midpoints to even, and the return to two
                       // places.
                       _InfoFund.NAV = Math.Round(_ValueConvertor.GetDoubleValue(_DRow["NAV"]),4);
                       _InfoFund.AsOn = _ValueConvertor.GetDateTimeValue(_DRow["NAVDate"]).ToString("dd/MM/yyyy");
                       _InfoFund.UnitsAccumulated = Math.Round(_ValueConvertor.GetDoubleValue(_DRow["UnitsAccumulated"]),3);
                       _InfoFund.PresentValue = Math.Round(_ValueConvertor.GetDoubleValue(_DRow["PresentValue"]));
                       _InfoFund.DividendPaid = Math.Round(_ValueConvertor.GetDoubleValue(_DRow["DividendPaid"]));
                       _InfoFund.TotalValue = Math.Round(_ValueConvertor.GetDoubleValue(_DRow["TotalValue"]));
                       // The return is read from the column named XIRR-AbsoluteReturn, hyphen
                       // included, so the name must match the report output exactly.
                       _InfoFund.XIRROrAbsRet = Math.Round(_ValueConvertor.GetDoubleValue(_DRow["XIRR-AbsoluteReturn"]), 2);
                       _InfoFund.Period = _ValueConvertor.GetInt32Value(_DRow["Period"]);
                       _InfoFund.InceptionDate = _ValueConvertor.GetDateTimeValue(_DRow["InceptionDate"]).ToString("dd/MM/yyyy");


                       _ListFund.Add(_InfoFund);
                       _InfoFund = null;
                   }
               }

               return _ListFund;
           }
           catch
           {
               throw;
           }
           finally
           {
               _InfoFund = null;
               _ValueConvertor = null;
           }
       }

    }
}
