/*
 * Describes one stored document by category, description, member and reference number. FileID and
 * FileType are strings, so the id is not numeric.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class DocumentInfo
    {
        public string Category { get; set; }
        public string Description { get; set; }
        public string FileID { get; set; }
        public string FileType { get; set; }
        public string MemberName { get; set; }
        public string ReferenceNo { get; set; }
    }
}
