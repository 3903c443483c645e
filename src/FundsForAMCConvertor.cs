/*
 * Builds database parameters for a fund search within one AMC, and maps the matching rows to
 * FundsForAMCInfo pairs of fund ID and short name. Unlike the report converters it uses
 * DBParameters, but like them it returns null when there are no rows.
 */
using Bralerio.AppServices.Info.VMGold.WM;
using Bralerio.Shared;
using System.Collections.Generic;
using System.Data;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    public class FundsForAMCConvertor
    {
        public DBParameters FundsForAMCInputToParameters(FundsForAMCInputInfo inputInfo)
        {
            DBParameters parameters = null;
            try
            {
                parameters = new DBParameters();
                // The prefix text is wrapped in % wildcards so a LIKE-style match finds it
                // anywhere in the name; gold becomes %gold%, and a null prefix gives %%.
                parameters.Add(new DBParameter("SearStr", "%"+inputInfo.PrefixText+"%"));
                // ContextKey is sent as the AMC ID, and FundID is fixed at 0.
                parameters.Add(new DBParameter("AMCID", inputInfo.ContextKey));
                parameters.Add(new DBParameter("FundID", 0));
                return parameters;
            }
            catch
            {
                throw;
            }
        }
        public List<FundsForAMCInfo> FundsForAMCOutput(DataTable dtResult)
        {
            List<FundsForAMCInfo> lstFundsForAMCInfo = null;
            FundsForAMCInfo objFundAMC = null;
            ValueConvertor convertor = null;
            try
            {
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    convertor = new ValueConvertor();
                    lstFundsForAMCInfo = new List<FundsForAMCInfo>();
                    foreach (DataRow r in dtResult.Rows)
                    {
                        objFundAMC = new FundsForAMCInfo();
                        objFundAMC.FundID = convertor.GetInt32Value(r["FundID"]);
                        objFundAMC.FundName = convertor.GetStringValue(r["FundShorName"]);
                        lstFundsForAMCInfo.Add(objFundAMC);
                        objFundAMC = null;
                    }
                }
                return lstFundsForAMCInfo;
            }
            catch
            {
                throw;
            }
            finally {
                objFundAMC = null;
                convertor = null;
            }
        }
    }
}
