/*
 * Turns a DataTable of login rows into a list of LoginDetailsInfo objects, one per row in table
 * order, reading each row's LogiName and Password columns through a ValueConvertor.
 */
using System.Collections.Generic;
using System.Data;
using Bralerio.AppServices.Info.VMGold.WM;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    public class LoginDetailsConvertor
    {
        public List<LoginDetailsInfo> LoginDetailsOutput(DataTable dtResult)
        {
            List<LoginDetailsInfo> loginDetailsList = null;
            LoginDetailsInfo loginDetailsInfo = null;
            ValueConvertor Convertor = null;

            try
            {
                // A null table or one with no rows returns null rather than an empty list, so
                // callers must check for null.
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    Convertor = new ValueConvertor();
                    loginDetailsList = new List<LoginDetailsInfo>();

                    foreach (DataRow dr in dtResult.Rows)
                    {
                        loginDetailsInfo = new LoginDetailsInfo();
                        // The column is read under the name LogiName; a table with no column of
                        // that name makes the row indexer throw ArgumentException.
                        loginDetailsInfo.LoginName = Convertor.GetStringValue(dr["LogiName"]);
                        loginDetailsInfo.Password = Convertor.GetStringValue(dr["Password"]);
                        loginDetailsList.Add(loginDetailsInfo);
                        loginDetailsInfo = null;
                    }
                }
                return loginDetailsList;
            }
            catch
            {
                throw;
            }
            finally
            {
                loginDetailsInfo = null;
                Convertor = null;
            }
        }
    }
}
