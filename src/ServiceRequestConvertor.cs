/*
 * Builds a one-row DataTable from a service request, with a fixed typed column layout for request
 * details and forgotten-password contact fields. Each input property passes through a
 * ValueConvertor getter before it is stored. The row therefore holds the converter's integer, date
 * or string form of each value rather than the raw property.
 */
using System;
using Bralerio.Shared;
using Bralerio.Shared.Report;
using Bralerio.AppServices.Info.VMGold.WM;
using System.Data;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    public class ServiceRequestConvertor
    {
        public DataTable ServiceRequestToTable(ServiceRequestInputInfo inputInfo)
        {
            DataTable dtInputData = null;
            ValueConvertor valobj = null;
            try
            {
                valobj = new ValueConvertor();
                dtInputData = new DataTable();
                // Column names are abbreviated (RequType, RepoSendBy) and differ from the input
                // property names. The reader of this table depends on these exact names and types.
                dtInputData.Columns.Add("RequestID", typeof(int));
                dtInputData.Columns.Add("GrouID", typeof(int));
                dtInputData.Columns.Add("RequType", typeof(int));
                dtInputData.Columns.Add("RequDate", typeof(DateTime));
                dtInputData.Columns.Add("RequTimeSlot", typeof(string));
                dtInputData.Columns.Add("RequTypeofIDs", typeof(string));
                dtInputData.Columns.Add("RepoSendBy", typeof(string));
                dtInputData.Columns.Add("Notes", typeof(string));
                dtInputData.Columns.Add("ReplyBy", typeof(string));
                // ReplyOn is a string column, not a DateTime like RequDate.
                dtInputData.Columns.Add("ReplyOn", typeof(string));
                dtInputData.Columns.Add("Forgot_Pass_Name", typeof(string));
                dtInputData.Columns.Add("Forgot_Pass_Mobile", typeof(string));
                dtInputData.Columns.Add("Forgot_Pass_Email", typeof(string));
                // Only this single row is added, so several requests need one call each.
                DataRow dr = dtInputData.NewRow();
               
                // What a missing or non-numeric request ID becomes is decided by GetInt32Value.
                dr["RequestID"] = valobj.GetInt32Value(inputInfo.RequestID);
                dr["GrouID"] = valobj.GetInt32Value(inputInfo.GroupID);
                dr["RequType"] = valobj.GetInt32Value(inputInfo.RequestType);
                dr["RequDate"] = valobj.GetDateTimeValue(inputInfo.RequestDate);
                dr["RequTimeSlot"] = valobj.GetStringValue(inputInfo.RequestTimeSlot);
                dr["RequTypeofIDs"] = valobj.GetStringValue(inputInfo.RequestTypeofIDs);
                dr["RepoSendBy"] = valobj.GetStringValue(inputInfo.ReportSendBy);
                dr["Notes"] = valobj.GetStringValue(inputInfo.Notes);
                dr["ReplyBy"] = valobj.GetStringValue(inputInfo.ReplyBy);
                dr["ReplyOn"] = valobj.GetStringValue(inputInfo.ReplyOn);
                dr["Forgot_Pass_Name"] = valobj.GetStringValue(inputInfo.Forgot_Pass_Name);
                dr["Forgot_Pass_Mobile"] = valobj.GetStringValue(inputInfo.Forgot_Pass_Mobile);
                dr["Forgot_Pass_Email"] = valobj.GetStringValue(inputInfo.Forgot_Pass_Email);
                dtInputData.Rows.Add(dr);
                return dtInputData;
            }
            catch
            {
                throw;
            }
        }
       
    }
}
