/*
 * Passes a member or group home-screen request to a report as parameters, and turns the resulting
 * rows into amounts per asset class. The parameter set sends IsMobileApp as the string "1" on
 * every call, along with the database name the caller supplies. The output skips rows whose Amount
 * is empty, and returns null for a null or empty table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Bralerio.AppServices.Info.VMGold.WM;
using Bralerio.Shared.CommonLibrary.Logging;
using Bralerio.Shared.Report;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
   public class HomeConvertor
    {
       /// <summary>
       /// Home Parameters Convert
       /// </summary>
       /// <param name="inputInfo">HomeInputInfo</param>
       /// <returns>ProcessParameters</returns>
       public ProcessParameters HomeInputToParameters(HomeInputInfo inputInfo,string dbName)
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

               return _PParam;
           }
           catch
           {
               throw;
           }
       }

       /// <summary>
       /// Home ouput convert 
       /// </summary>
       /// <param name="dtHome">Datatable</param>
       /// <returns>List of HomeItemInfo</returns>
       public List<HomeItemInfo> HomeOutput(DataTable dtHome)
       {
           List<HomeItemInfo> _ListHome = null;
           HomeItemInfo _InfoHome = null;
           ValueConvertor _ValueConvertor = null;

           try
           {
               //Output Info
               if (dtHome != null && dtHome.Rows.Count > 0)
               {
                   _ValueConvertor = new ValueConvertor();
                   _ListHome = new List<HomeItemInfo>();

                   foreach (DataRow _DRow in dtHome.Rows)
                   {
                       // DBNull turns into an empty string, so a row without an Amount adds no
                       // entry. The returned list can therefore be empty, not null, when every row
                       // lacks an amount.
                       if (!string.IsNullOrEmpty(_DRow["Amount"].ToString()))
                       {
                           _InfoHome = new HomeItemInfo();

                           _InfoHome.AssetClassID = _ValueConvertor.GetInt32Value(_DRow["AssetClassID"]);
                           _InfoHome.AssetClassDesc = _ValueConvertor.GetStringValue(_DRow["AssetClassDesc"]);
                           // AsOn is copied as text, with no date parsing or formatting, unlike
                           // the dd/MM/yyyy dates built in the other convertors.
                           _InfoHome.AsOn = _ValueConvertor.GetStringValue(_DRow["AsOn"]);
                           // The amount rounds to a whole number, with exact midpoints going to
                           // the even neighbour, so 2500.5 becomes 2500.
                           _InfoHome.Amount = Math.Round(_ValueConvertor.GetDoubleValue(_DRow["Amount"]));

                           _ListHome.Add(_InfoHome);
                           _InfoHome = null;
                       }
                   }
               }

               return _ListHome;
           }
           catch
           {
               throw;
           }
       }
       
    }
}
