/*
 * Tenant, user and app key fields that the document models inherit.
 */
namespace Meltalix.LorriRia.Document.Model
{
    public class CommonModel
    {
        public long TenantID { get; set; }
        public long UserID { get; set; }
        public string AppKey { get; set; }
    }
}
