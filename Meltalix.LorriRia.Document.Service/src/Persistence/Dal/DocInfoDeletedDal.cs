/*
 * Reads a user's deleted documents one page at a time. Select runs one stored procedure on the
 * read connection, and GetModel maps each row of its first result table into a DocInfoDeletdModel.
 */
using Meltalix.Core.DataAccess;
using Meltalix.LorriRia.Document.Model;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Data;

namespace Meltalix.LorriRia.Document.Service.Persistence.Dal
{
    /// <summary>
    /// 列表数据访问层
    /// </summary>
    public class DocInfoDeletedDal : DalBase
    {
        /// <summary>
        /// 获取文档实体
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public static DocInfoDeletdModel GetModel(DataRow row)
        {
            // The CreatBy column fills the CreatedBy property, and YGDocID is kept as a string
            // here. DataCount is read from every row, so each model carries its own copy of that
            // value.
            DocInfoDeletdModel model = new DocInfoDeletdModel()
            {
                YGDocID = GetString(row, "YGDocID"),
                YGDocName = GetString(row, "YGDocName"),
                CreatedBy = GetString(row, "CreatBy"),
                Created = GetDateTime(row, "Created"),
                YGDocURL = GetString(row, "YGDocURL"),
                DeletedBy = GetString(row, "DeletedBy"),
                Deleted = GetDateTime(row, "Deleted"),
                RecycleBinItemID = GetString(row, "RecycleBinItemID"),
                YGDocSPGUID = GetString(row, "YGDocSPGUID"),
                SiteURL = GetString(row, "SiteURL"),
                YGLibSPGUID = GetString(row, "YGLibSPGUID"),
                DataCount = GetInt(row, "DataCount")
            };

            return model;
        }

        /// <summary>
        /// 获取已删除的文档
        /// </summary>
        /// <param name="tenantID"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        public static List<DocInfoDeletdModel> Select(long tenantID,long userID,int pageIndex,int pageSize)
        {
            List<DocInfoDeletdModel> listModel = new List<DocInfoDeletdModel>();

            // Page index and page size are passed through unchecked, and userID is bound as the
            // creator parameter @_CreatBy.
            MySqlParameter[] parameters =
            {
                new MySqlParameter("@_TenantID", tenantID),
                new MySqlParameter("@_PageIndex", pageIndex),
                new MySqlParameter("@_PageSize", pageSize),
                new MySqlParameter("@_CreatBy", userID)
            };

            DataSet ds = MeltalixMySqlHelper.GetDataSet(ConnectionManager.GetReadDBConn(), CommandType.StoredProcedure, Proc.DocInfo.LorriRia_Document_MyDeleted_Select, parameters);

            // Only the first table is read, so the procedure must return at least one result set.
            // An empty table yields an empty list.
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                listModel.Add(GetModel(row));
            }

            return listModel;
        }
    }
}
