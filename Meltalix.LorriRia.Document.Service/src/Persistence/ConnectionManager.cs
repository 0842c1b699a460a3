/*
 * Creates a new MySQL connection object on every call from the manage context's read or write
 * connection string; the DAL reads through one and writes through the other.
 */
using Meltalix.Core.DataAccess;

namespace Meltalix.LorriRia.Document.Service.Persistence
{
    public class ConnectionManager
    {

        public static MeltalixMySqlConnection GetReadDBConn()
        {
            return new MeltalixMySqlConnection(LocalContext.GetManageContext().DBInfo.ReadDBConn, DbTypeEnum.MySql);
        }

        public static MeltalixMySqlConnection GetWriteDBConn()
        {
            return new MeltalixMySqlConnection(LocalContext.GetManageContext().DBInfo.WriteDBConn, DbTypeEnum.MySql);
        }
    }
}
