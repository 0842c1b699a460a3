/*
 * Static data-access helpers for document records. GetModel turns one result row into a
 * DocInfoModel. Each of the other methods binds its arguments to MySQL parameters and runs one
 * stored procedure over the write connection. Those methods cover rename, restore, two kinds of
 * delete, emptying the recycle bin and insert. Each returns true only when the helper reports at
 * least one affected row. The class declares no fields of its own, and each write sends a tenant
 * ID along with the values it changes.
 */
using Meltalix.Core.DataAccess;
using Meltalix.LorriRia.Document.Model;
using MySql.Data.MySqlClient;
using System;
using System.Data;

namespace Meltalix.LorriRia.Document.Service.Persistence.Dal
{
    /// <summary>
    /// 列表数据访问层
    /// </summary>
    public class DocInfoDal : DalBase
    {
        /// <summary>
        /// 获取一个model
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public static DocInfoModel GetModel(DataRow row)
        {
            // Each string here names a column of the row being mapped. The creator column is
            // spelled CreatBy. YGDocID is read as a long, while YGDocLibID, YGParentID and
            // YGDocSize are read as strings, so a caller comparing IDs must keep those types
            // apart.
            DocInfoModel model = new DocInfoModel()
            {
                YGDocID = GetLong(row, "YGDocID"),
                YGDocLibID = GetString(row, "YGDocLibID"),
                YGDocName = GetString(row, "YGDocName"),
                YGDocDesc = GetString(row, "YGDocDesc"),
                YGDocURL = GetString(row, "YGDocURL"),
                YGParentID = GetString(row, "YGParentID"),
                YGVisitsTotal = GetInt(row, "YGVisitsTotal"),
                IsDelete = GetBool(row, "IsDelete"),
                YGDocSize = GetString(row, "YGDocSize"),
                YGDocFolderUrl = GetString(row, "YGDocFolderUrl"),

                CreatBy = GetString(row, "CreatBy"),
                Created = GetDateTime(row, "Created"),
                isFavorites = GetInt(row, "isFavorites"),
                CreatByUserName = GetString(row, "CreatByUserName"),
                FolderNum=GetInt(row,"FolderNum"),
                FileDataType= GetInt(row,"FileDataType"),
                CompetenceID= GetInt(row,"CompetenceID"),
                YGDocSPGUID=GetString(row,"YGDocSPGUID"),

                RecycleBinItemID = GetString(row, "RecycleBinItemID"),
                YGLibSPGUID = GetString(row, "YGLibSPGUID"),
                SiteURL = GetString(row, "SiteURL")

            };

            return model;
        }


        /// <summary>
        /// 更改文件夹或文档名
        /// </summary>
        /// <param name="tenantID"></param>
        /// <param name="guid"></param>
        /// <param name="docName"></param>
        /// <returns></returns>
        public static bool DocInfoRename(long tenantID, string guid, string docName)
        {
            // The document is picked by its SP GUID within the given tenant, not by its numeric
            // YGDocID. The new name is sent as given, with no trimming or null replacement in this
            // method.
            MySqlParameter[] parameters = new MySqlParameter[]
            {
                new MySqlParameter("@_TenantID", tenantID),
                new MySqlParameter("@_YGDocSPGUID", guid),
                new MySqlParameter("@_YGDocName", docName)
            };
            // The affected-row count is compared with zero, so renaming something that matches no
            // row returns false instead of raising an error. Exceptions from the helper are not
            // caught here and reach the caller.
            return MeltalixMySqlHelper.ExecuteNonQuery(ConnectionManager.GetWriteDBConn(), CommandType.StoredProcedure, Proc.DocInfo.Rename, parameters) > 0;
        }


        /// <summary>
        /// 数据还原
        /// </summary>
        /// <param name="tenantID"></param>
        /// <param name="YGDocIDList"></param>
        /// <returns></returns>
        public static bool RestoreRecycleItems(long tenantID,string YGDocIDList)
        {
            // Restoring works on a comma list of document IDs within the tenant. The result follows
            // the same rule as renaming: false when no row changed.
            MySqlParameter[] parameters = new MySqlParameter[]
            {
                new MySqlParameter("@_TenantID", tenantID),
                new MySqlParameter("@_YGDocSPGUID", YGDocIDList),
            };
            // The ID list is bound to the parameter named @_YGDocSPGUID, so the procedure receives
            // it under that name and not under a list-named parameter.
            return MeltalixMySqlHelper.ExecuteNonQuery(ConnectionManager.GetWriteDBConn(), CommandType.StoredProcedure, Proc.DocInfo.RestoreRecycle, parameters) > 0;
        }

        /// <summary>
        /// 文件删除
        /// </summary>
        /// <param name="YGDocSPGUID"></param>
        /// <param name="TenantID"></param>
        /// <param name="RecycleBinItemID"></param>
        /// <param name="DeletedBy"></param>
        /// <returns></returns>
        public static bool DocDeleteGUIDS(string YGDocSPGUID, long TenantID, string RecycleBinItemID, long DeletedBy)
        {
            // The deletion time is taken from this process's local clock and sent as text in
            // year-month-day hour:minute:second form with a 24-hour clock. It carries no time
            // zone. The recycle-bin item ID and the deleting user's ID are sent alongside the GUID
            // and tenant.
            MySqlParameter[] parameters = new MySqlParameter[]
            {
                new MySqlParameter("@_YGDocSPGUID", YGDocSPGUID),
                new MySqlParameter("@_TenantID", TenantID),
                new MySqlParameter("@_RecycleBinItemID", RecycleBinItemID),
                new MySqlParameter("@_DeletedBy", DeletedBy),
                new MySqlParameter("@_Deleted", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
            };

            // True when at least one row was affected, false when none was. Any exception from the
            // helper propagates unchanged.
            return MeltalixMySqlHelper.ExecuteNonQuery(ConnectionManager.GetWriteDBConn(), CommandType.StoredProcedure, Proc.DocInfo.DocDeleteGUIDS, parameters) > 0;
        }

        /// <summary>
        /// 文档删除
        /// </summary>
        /// <param name="YGDocIDList"></param>
        /// <param name="TenantID"></param>
        /// <returns></returns>
        public static bool DocDeleteRecycle(string YGDocIDList, long TenantID)
        {
            // Unlike DocDeleteGUIDS, this sends only the ID list and the tenant, with no deleting
            // user and no deletion time.
            MySqlParameter[] parameters = new MySqlParameter[]
            {
                new MySqlParameter("@_YGDocIDList", YGDocIDList),
                new MySqlParameter("@_TenantID", TenantID)
            };

            return MeltalixMySqlHelper.ExecuteNonQuery(ConnectionManager.GetWriteDBConn(), CommandType.StoredProcedure, Proc.DocInfo.DocDeleteRecycle, parameters) > 0;
        }

        /// <summary>
        /// 清空数据
        /// </summary>
        /// <param name="CreatBy"></param>
        /// <param name="TenantID"></param>
        /// <returns></returns>
        public static bool DocEmptyRecycle(long CreatBy, long TenantID)
        {
            // The creator ID and the tenant ID are the only values sent. The result says whether
            // any row changed, not how many.
            MySqlParameter[] parameters = new MySqlParameter[]
            {
                new MySqlParameter("@_CreatBy", CreatBy),
                new MySqlParameter("@_TenantID", TenantID)
            };

            return MeltalixMySqlHelper.ExecuteNonQuery(ConnectionManager.GetWriteDBConn(), CommandType.StoredProcedure, Proc.DocInfo.DocEmptyRecycle, parameters) > 0;
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public static bool Insert(DocInfoModel Model)
        {
            // Only description, URL, size and folder URL are replaced with an empty string when
            // null. The remaining model values, including name, GUIDs, site URL and recycle-bin
            // item ID, are bound exactly as the model holds them. The document ID is taken from
            // the model, not generated here.
            MySqlParameter[] parameters =
            {
                new MySqlParameter("@_Created", Model.Created),
                new MySqlParameter("@_CreatBy", Model.CreatBy),
                new MySqlParameter("@_YGDocDesc",Model.YGDocDesc??string.Empty),
                new MySqlParameter("@_YGDocURL",Model.YGDocURL??string.Empty),
                new MySqlParameter("@_YGDocSize",Model.YGDocSize??string.Empty),
                new MySqlParameter("@_YGDocFolderUrl",Model.YGDocFolderUrl??string.Empty),
                new MySqlParameter("@_YGDocID", Model.YGDocID),
                new MySqlParameter("@_TenantID", Model.TenantID),
                new MySqlParameter("@_YGDocSPGUID", Model.YGDocSPGUID),
                new MySqlParameter("@_YGDocName", Model.YGDocName),
                new MySqlParameter("@_RecycleBinItemID",Model.RecycleBinItemID),
                new MySqlParameter("@_YGLibSPGUID",Model.YGLibSPGUID),
                new MySqlParameter("@_YGDocLibID", Model.YGDocLibID),
                new MySqlParameter("@_SiteURL", Model.SiteURL)
            };

            // Returns false when the insert reports zero affected rows.
            return MeltalixMySqlHelper.ExecuteNonQuery(ConnectionManager.GetWriteDBConn(), CommandType.StoredProcedure, Proc.DocInfo.DocInsert, parameters) > 0;
        }
    }
}
