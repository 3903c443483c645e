/*
 * Maps each row of a documents result table to a DocumentInfo with six text fields, and returns
 * null instead of a list when the table is null or has no rows.
 */
using Bralerio.AppServices.Info.VMGold.WM;
using System.Collections.Generic;
using System.Data;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    public class DocumentsConvertor
    {
        public List<DocumentInfo> DocumentsOutput(DataTable dtDocu)
        {
            List<DocumentInfo> lstDocu = null;
            DocumentInfo docu = null;
            ValueConvertor convertor = null;
            try
            {
                if (dtDocu != null && dtDocu.Rows.Count > 0)
                {
                    convertor = new ValueConvertor();
                    lstDocu = new List<DocumentInfo>();
                    foreach (DataRow r in dtDocu.Rows)
                    {
                        docu = new DocumentInfo();
                        // The member name column is read under a name that contains a space. Every
                        // column named here must be present or the row indexer throws, and each
                        // value passes through GetStringValue.
                        docu.MemberName = convertor.GetStringValue(r["Member Name"]);
                        docu.Category = convertor.GetStringValue(r["Category"]);
                        docu.ReferenceNo = convertor.GetStringValue(r["ReferenceNo"]);
                        docu.Description = convertor.GetStringValue(r["Description"]);
                        docu.FileID = convertor.GetStringValue(r["FileID"]);
                        docu.FileType = convertor.GetStringValue(r["FileType"]);

                        lstDocu.Add(docu);
                        docu = null;
                    }
                }
                return lstDocu;
            }
            catch
            {
                throw;
            }
        }
    }
}
