/*
 * Records which accounts own a document library. Insert adds one owner row, Delete works by
 * library ID, and Select reads a library's owners over the read connection. Writes return true
 * only when the stored procedure reports at least one affected row.
 */
using System.Collections.Generic;
using System.Data;
using Meltalix.Core.DataAccess;
using Meltalix.LorriRia.Document.Model;
using MySql.Data.MySqlClient;

namespace Meltalix.LorriRia.Document.Service.Persistence.Dal
{
	/// <summary>
    /// 文档库所有者
    /// </summary>
	public class DocLibraryOwnerDal:DalBase
	{
        /// <summary>
        /// Only SPAccoutID is filled from the row; no other property of the owner model is set
        /// here. Callers of Select therefore get account IDs and nothing else from the database.
        /// </summary>
        public static DocLibraryOwner GetModel(DataRow row)
        {
            DocLibraryOwner model = new DocLibraryOwner()
            {
                SPAccoutID=GetString(row,"SPAccoutID")
            };

            return model;
        }

        /// <summary>
        /// 新增所有者
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static bool Insert(DocLibraryOwner model)
        {
            // All nine values come straight from the model, including the row ID, with no null
            // replacement.
            MySqlParameter[] parameters = new MySqlParameter[]{
                new MySqlParameter("@_ID",model.ID),
                new MySqlParameter("@_YGDocLibOwner",model.YGDocLibOwner),
                new MySqlParameter("@_YGDocLibID",model.YGDocLibID),
                new MySqlParameter("@_TenantID",model.TenantID),
                new MySqlParameter("@_SPAccoutID",model.SPAccoutID),
                new MySqlParameter("@_Created",model.Created),
                new MySqlParameter("@_CreatBy",model.CreatBy),
                new MySqlParameter("@_Modified",model.Modified),
                new MySqlParameter("@_ModifyBy",model.ModifyBy)
            };

            return MeltalixMySqlHelper.ExecuteNonQuery(ConnectionManager.GetWriteDBConn(), CommandType.StoredProcedure, Proc.DocLibrary.LorriRia_Document_DocLibraryOwner_Insert, parameters) > 0;
        }

        /// <summary>
        /// 根据docid删除内容
        /// </summary>
        /// <param name="YGDocLibID"></param>
        /// <returns></returns>
        public static bool Delete(long YGDocLibID)
        {
            // The library ID is the only value sent, so this call cannot target a single owner.
            MySqlParameter[] parameters = new MySqlParameter[]
            {
                new MySqlParameter("@_YGDocLibID", YGDocLibID)
            };

            return MeltalixMySqlHelper.ExecuteNonQuery(ConnectionManager.GetWriteDBConn(), CommandType.StoredProcedure, Proc.DocLibrary.LorriRia_Document_DocLibraryOwner_Delete, parameters) > 0;
        }

        /// <summary>
        /// 根据ID获取所有者信息
        /// </summary>
        /// <param name="YGDocLibID"></param>
        /// <returns></returns>
        public static List<DocLibraryOwner> Select(long YGDocLibID)
        {
            List<DocLibraryOwner> listModel = new List<DocLibraryOwner>();

            MySqlParameter[] parameters = new MySqlParameter[]
            {
                new MySqlParameter("@_YGDocLibID", YGDocLibID)
            };

            // Reads from the read connection and maps only the first result table; no rows gives
            // an empty list.
            DataSet set = MeltalixMySqlHelper.GetDataSet(ConnectionManager.GetReadDBConn(), CommandType.StoredProcedure, Proc.DocLibrary.LorriRia_Document_DocLibraryOwner_Select, parameters);

            foreach (DataRow row in set.Tables[0].Rows)
            {
                listModel.Add(GetModel(row));
            }

            return listModel;
        }
	}
}
