/*
 * Converts lists of claim and hospital records into DataTables with fixed columns, one row per
 * record in list order. Two private builders define each table's column names and types, and each
 * public method calls its builder afresh and copies every property into the matching column,
 * storing a null nullable date as DBNull. The two tables are built independently; hospital rows
 * carry a ClaiID, but nothing here links them to claim rows.
 */
using System;
using System.Data;
using Bralerio.AppServices.Info.VMGold.WM;
using System.Collections.Generic;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    public class NLClaimIntimateConvertor
    {
        /// <summary>
        /// The public filler writes to exactly these column names, so renaming a column here
        /// without changing it there makes the row indexer throw ArgumentException, and changing a
        /// type changes which property values convert.
        /// </summary>
        DataTable CreateClaimTable()
        {
            DataTable dtSaveData = null;
            dtSaveData = new DataTable();
            dtSaveData.Columns.Add("RowNum", typeof(long));
            dtSaveData.Columns.Add("PoliID", typeof(long));
            dtSaveData.Columns.Add("ClaiNumb", typeof(long));
            dtSaveData.Columns.Add("ClaiAmou", typeof(long));
            dtSaveData.Columns.Add("IntiDate", typeof(DateTime));
            dtSaveData.Columns.Add("ClaiStatID", typeof(long));
            dtSaveData.Columns.Add("ClaiDate", typeof(DateTime));
            dtSaveData.Columns.Add("TPAID", typeof(long));
            dtSaveData.Columns.Add("ContNumb", typeof(long));
            dtSaveData.Columns.Add("ContEmaiID", typeof(string));
            dtSaveData.Columns.Add("ClaiStatDate", typeof(DateTime));
            dtSaveData.Columns.Add("NextFollDate", typeof(DateTime));
            dtSaveData.Columns.Add("StafID", typeof(long));
            dtSaveData.Columns.Add("ClaiType", typeof(long));
            dtSaveData.Columns.Add("CreaOn", typeof(DateTime));
            dtSaveData.Columns.Add("ModiOn", typeof(DateTime));
            dtSaveData.Columns.Add("Status", typeof(string));
            dtSaveData.Columns.Add("ClaimID", typeof(long));
            dtSaveData.Columns.Add("ClaimNote", typeof(string));
            dtSaveData.Columns.Add("Handler", typeof(string));
            dtSaveData.Columns.Add("ExpeClaiSettDate", typeof(DateTime));
            return dtSaveData;
        }
        /// <summary>
        /// The hospital table's columns; GetHospSaveInputToParameters writes to each of these
        /// names, so the two must stay in step.
        /// </summary>
        DataTable CreateHospTable()
        {
            DataTable dtSaveData = null;
            dtSaveData = new DataTable();
            dtSaveData.Columns.Add("RowNum", typeof(long));
            dtSaveData.Columns.Add("ClaiID", typeof(long));
            dtSaveData.Columns.Add("MembID", typeof(long));
            dtSaveData.Columns.Add("HospName", typeof(string));
            dtSaveData.Columns.Add("City", typeof(string));
            dtSaveData.Columns.Add("HospCont", typeof(long));
            dtSaveData.Columns.Add("AdmiDate", typeof(DateTime));
            dtSaveData.Columns.Add("DiscDate", typeof(DateTime));
            dtSaveData.Columns.Add("Doctor", typeof(string));
            dtSaveData.Columns.Add("ReasForHosp", typeof(string));
            dtSaveData.Columns.Add("RelaName", typeof(string));
            dtSaveData.Columns.Add("RelaID", typeof(long));
            dtSaveData.Columns.Add("RelaCont", typeof(long));
            dtSaveData.Columns.Add("CreaOn", typeof(DateTime));
            dtSaveData.Columns.Add("ModiOn", typeof(DateTime));
            return dtSaveData;
        }
        /// <summary>
        /// Builds a new claim table on each call and adds one row per list item, in list order. An
        /// empty list gives a table with all columns and no rows; a null list makes foreach throw
        /// NullReferenceException, as does a null item when its first property is read.
        /// </summary>
        public DataTable GetClaimSaveInputToParameters(List<NLClaimIntimateInfo> inputInfo)
        {
            DataTable dtSaveData = null;
            DataRow dr = null;
            try
            {
                dtSaveData = CreateClaimTable();
                foreach (NLClaimIntimateInfo rInfo in inputInfo)
                {
                    dr = dtSaveData.NewRow();
                    // The assignments below store the property values as they are. A null
                    // DateTime? or string is stored as DBNull, and a value that cannot
                    // convert to its column's type throws here.
                    dr["RowNum"] = rInfo.RowNum;
                    dr["PoliID"] = rInfo.PoliID;
                    dr["ClaiNumb"] = rInfo.ClaiNumb;
                    dr["ClaiAmou"] = rInfo.ClaiAmou;
                    dr["IntiDate"] = (object)rInfo.IntiDate ?? DBNull.Value;
                    dr["ClaiStatID"] = rInfo.ClaiStatID;
                    dr["ClaiDate"] = (object)rInfo.ClaiDate ?? DBNull.Value;
                    dr["TPAID"] = rInfo.TPAID;
                    dr["ContNumb"] = rInfo.ContNumb;
                    dr["ContEmaiID"] = rInfo.ContEmaiID;
                    dr["ClaiStatDate"] = (object)rInfo.ClaiStatDate ?? DBNull.Value;
                    dr["NextFollDate"] = (object)rInfo.NextFollDate ?? DBNull.Value;
                    dr["StafID"] = rInfo.StafID;
                    dr["ClaiType"] = rInfo.ClaiType;
                    dr["CreaOn"] = (object)rInfo.CreaOn ?? DBNull.Value;
                    dr["ModiOn"] = (object)rInfo.ModiOn ?? DBNull.Value;
                    dr["Status"] = rInfo.Status;
                    dr["ClaimID"] = rInfo.ClaimID;
                    dr["ClaimNote"] = rInfo.ClaimNote;
                    dr["Handler"] = rInfo.Handler;
                    dr["ExpeClaiSettDate"] = (object)rInfo.ExpeClaiSettDate ?? DBNull.Value;

                    // NewRow only creates a detached row with this table's schema; the record
                    // becomes part of the table only once Rows.Add runs.
                    dtSaveData.Rows.Add(dr);
                }
            }
            catch
            {
                throw;
            }
            // The catch only rethrows, so any failure surfaces to the caller and no partly filled
            // table is returned.
            return dtSaveData;
        }
        /// <summary>
        /// Hospital counterpart of the claim method: a new table per call, rows in list order, and
        /// the same results for empty, null or null-item input.
        /// </summary>
        public DataTable GetHospSaveInputToParameters(List<NLClaimIntimateHospInfo> inputInfo)
        {
            DataTable dtSaveData = null;
            DataRow dr = null;
            try
            {
                dtSaveData = CreateHospTable();
                foreach (NLClaimIntimateHospInfo rInfo in inputInfo)
                {
                    dr = dtSaveData.NewRow();
                    dr["RowNum"] = rInfo.RowNum;
                    dr["ClaiID"] = rInfo.ClaiID;
                    dr["MembID"] = rInfo.MembID;
                    dr["HospName"] = rInfo.HospName;
                    dr["City"] = rInfo.City;
                    dr["HospCont"] = rInfo.HospCont;
                    // Nullable dates follow the same rule as in the claim method: a missing
                    // AdmiDate or DiscDate is stored as DBNull rather than a default date.
                    dr["AdmiDate"] = (object)rInfo.AdmiDate ?? DBNull.Value;
                    dr["DiscDate"] = (object)rInfo.DiscDate ?? DBNull.Value;
                    dr["Doctor"] = rInfo.Doctor;
                    dr["ReasForHosp"] = rInfo.ReasForHosp;
                    dr["RelaName"] = rInfo.RelaName;
                    dr["RelaID"] = rInfo.RelaID;
                    dr["RelaCont"] = rInfo.RelaCont;
                    dr["CreaOn"] = (object)rInfo.CreaOn ?? DBNull.Value;
                    dr["ModiOn"] = (object)rInfo.ModiOn ?? DBNull.Value;
                    dtSaveData.Rows.Add(dr);
                }
            }
            catch
            {
                throw;
            }
            return dtSaveData;
        }
    }
}
