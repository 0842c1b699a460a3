/*
 * Reads a user's uploaded documents page by page. It has the same shape as the deleted-documents
 * reader but uses a different stored procedure. GetModel also turns the stored size into display
 * text.
 */
using System.Collections.Generic;
using System.Data;
using Meltalix.Core.DataAccess;
using Meltalix.LorriRia.Document.Model;
using MySql.Data.MySqlClient;

namespace Meltalix.LorriRia.Document.Service.Persistence.Dal
{
    /// <summary>
    /// 列表数据访问层
    /// </summary>
    public class DocInfoUploadDal : DalBase
    {
		/// <summary>
		/// 获取文档实体
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		public static DocInfoUploadModel GetModel(DataRow row)
		{
			// YGDocSize is read as a double and formatted by Common.HumanReadableFilesize, so the
			// column must hold a number. The CreatBy column fills the CreateBy property.
			DocInfoUploadModel model = new DocInfoUploadModel()
			{

				YGDocID = GetString(row, "YGDocID"),
				YGDocName = GetString(row, "YGDocName"),
				CreateBy = GetString(row, "CreatBy"),
				Created = GetDateTime(row, "Created"),
				YGDocURL = GetString(row, "YGDocURL"),
				DeletedBy = GetString(row, "DeletedBy"),
				Deleted = GetDateTime(row, "Deleted"),
				RecycleBinItemID = GetString(row, "RecycleBinItemID"),
				YGDocSPGUID = GetString(row, "YGDocSPGUID"),
				SiteURL = GetString(row, "SiteURL"),
				YGLibSPGUID = GetString(row, "YGLibSPGUID"),
				DataCount = GetInt(row, "DataCount"),
				YGDocSize= Common.HumanReadableFilesize(GetDouble(row, "YGDocSize"))
			};

			return model;
		}

        /// <summary>
        /// 获取已上传的文档
        /// </summary>
        /// <param name="tenantID"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        public static List<DocInfoUploadModel> Select(long tenantID, long userID, int pageIndex, int pageSize)
		{
			List<DocInfoUploadModel> listModel = new List<DocInfoUploadModel>();

			// Page index, page size and the user ID as creator are passed through without checks.
			MySqlParameter[] parameters =
			{
				new MySqlParameter("@_TenantID", tenantID),
				new MySqlParameter("@_PageIndex", pageIndex),
				new MySqlParameter("@_PageSize", pageSize),
				new MySqlParameter("@_CreatBy", userID)
			};

			DataSet ds = MeltalixMySqlHelper.GetDataSet(ConnectionManager.GetReadDBConn(), CommandType.StoredProcedure, Proc.DocInfo.LorriRia_Document_MyUpload_Select, parameters);

			// Only the first result table is mapped; no rows gives an empty list.
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				listModel.Add(GetModel(row));
			}

			return listModel;
		}
	}
}
