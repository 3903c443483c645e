/*
 * Builds report parameters for a member's or group's insurance cover, and maps the result rows
 * into InsuranceCoverInfo objects. The parameter set matches the home convertor's, plus
 * IsInsuranceCover set to "1". Each output row gives one member's sum and premium for health, life
 * and other insurance, copied without rounding. A null or empty table returns null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Bralerio.AppServices.Info.VMGold.WM;
using Bralerio.Shared.Report;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
   public class InsuranceCoverConvertor
    {
       /// <summary>
       /// InsuranceCover Parameters Convert
       /// </summary>
       /// <param name="inputInfo">InsuranceCoverInputInfo</param>
       /// <returns>ProcessParameters</returns>
       public ProcessParameters InsuranceCoverInputToParameters(InsuranceCoverInputInfo inputInfo, string dbName)
       {
           ProcessParameters _PParam = null;

           try
           {
               _PParam = new ProcessParameters();
               _PParam.Add(new ProcessParameter("IsGroupWise", inputInfo.IsGroupWise));
               _PParam.Add(new ProcessParameter("MembID", inputInfo.MembID));
               _PParam.Add(new ProcessParameter("GroupID", inputInfo.GroupID));
               _PParam.Add(new ProcessParameter("DBName", dbName));
               _PParam.Add(new ProcessParameter("IsMobileApp", "1"));
               // This flag is the only parameter that differs from the home request, and like
               // IsMobileApp it is sent as the string "1", not as a number or bool.
               _PParam.Add(new ProcessParameter("IsInsuranceCover", "1"));

               return _PParam;
           }
           catch
           {
               throw;
           }
       }

       /// <summary>
       /// InsuranceCover  ouput convert 
       /// </summary>
       /// <param name="dtInsuranceCover">Datatable</param>
       /// <returns>List of InsuranceCoverInfo</returns>
       public List<InsuranceCoverInfo> InsuranceCoverOutput(DataTable dtInsuranceCover)
       {
           List<InsuranceCoverInfo> _ListInsuranceCov = null;
           InsuranceCoverInfo _InfoInsuranceCov = null;
           ValueConvertor _ValueConvertor = null;

           try
           {
               //Output Info
               if (dtInsuranceCover != null && dtInsuranceCover.Rows.Count > 0)
               {
                   _ValueConvertor = new ValueConvertor();
                   _ListInsuranceCov = new List<InsuranceCoverInfo>();

                   foreach (DataRow _DRow in dtInsuranceCover.Rows)
                   {
                       _InfoInsuranceCov = new InsuranceCoverInfo();

                       // Column names follow the report output as written, for example LSumAssu
                       // for the life sum but HSumInsu for the health sum. A name the table lacks
                       // throws ArgumentException from the DataRow indexer.
                       _InfoInsuranceCov.MembName = _ValueConvertor.GetStringValue(_DRow["ShorName"]);
                       _InfoInsuranceCov.HealthInsuSum = _ValueConvertor.GetDoubleValue(_DRow["HSumInsu"]);
                       _InfoInsuranceCov.HealthInsuPrem = _ValueConvertor.GetDoubleValue(_DRow["HPremium"]);
                       _InfoInsuranceCov.LifeInsuSum = _ValueConvertor.GetDoubleValue(_DRow["LSumAssu"]);
                       _InfoInsuranceCov.LifeInsuPrem = _ValueConvertor.GetDoubleValue(_DRow["LPremiu"]);
                       _InfoInsuranceCov.OtherInsuSum = _ValueConvertor.GetDoubleValue(_DRow["OISumInsu"]);
                       _InfoInsuranceCov.OtherInsuPrem = _ValueConvertor.GetDoubleValue(_DRow["OIPremium"]);
                     
                       _ListInsuranceCov.Add(_InfoInsuranceCov);
                       _InfoInsuranceCov = null;

                   }
               }

               return _ListInsuranceCov;
           }
           catch
           {
               throw;
           }
       }

    }
}
