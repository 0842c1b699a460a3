/*
 * Moves document property records between MySQL stored procedures and DocProptype entities. Insert
 * and Delete use the write connection and turn the affected-row count into a success flag.
 * GetItem, Select and SelectAll use the read connection and read only the first table of the
 * returned DataSet. Select and SelectAll build their entities row by row through GetModel. Each
 * call builds its own parameter array, and every parameter name uses the "@_" prefix.
 */
using System.Data;
using System.Collections.Generic;
using Meltalix.Core.DataAccess;


using Meltalix.LorriRia.Document.Model;
using MySql.Data.MySqlClient;
namespace Meltalix.LorriRia.Document.Service.Persistence.Dal
{
	/// <summary>
	/// DocProptypeDal 数据访问类：
	/// </summary>
	public class DocProptypeDal : DalBase
	{
		/// <summary>
		/// 获得文档属性数据实体
		/// </summary>
		/// <param name="row">数据行</param>
		/// <returns>文档属性数据实体</returns>
		public static DocProptype GetModel(DataRow row)
		{
			// Builds one entity from a result row, looking up each field by its column name, so
			// the order of columns in a procedure result does not matter here.
			DocProptype DocProptype = new DocProptype();

			// TotalNum is only read back; Insert sends no parameter for it.
			DocProptype.TotalNum = DalBase.GetInt(row, "TotalNum");
			DocProptype.YGDocPropID = DalBase.GetLong(row, "YGDocPropID");
			DocProptype.DocPropParentID = DalBase.GetLong(row, "DocPropParentID");
			DocProptype.Created = DalBase.GetDateTime(row, "Created");
			DocProptype.CreatBy = DalBase.GetLong(row, "CreatBy");
			DocProptype.Modified = DalBase.GetDateTime(row, "Modified");
			DocProptype.ModifyBy = DalBase.GetLong(row, "ModifyBy");
			DocProptype.YGDocCategoryContent = DalBase.GetString(row, "YGDocCategoryContent");
			DocProptype.YGPropName = DalBase.GetString(row, "YGPropName");
			DocProptype.YGPropertyTypeOrder = DalBase.GetInt(row, "YGPropertyTypeOrder");
			DocProptype.TenantID = DalBase.GetLong(row, "TenantID");
			return DocProptype;
		}
		
		/// <summary>
		/// 添加一条文档属性数据
		/// </summary>
		/// <param name="model">文档属性数据实体</param>
		/// <returns>
		/// 成功: true 失败: false
		/// </returns>
		public static bool Insert(DocProptype model)
		{
            // Ten values, one for each entity property except TotalNum, in an order that differs
            // from GetModel's.
            MySqlParameter[] parameters = 
            {
                new MySqlParameter("@_YGDocPropID",model.YGDocPropID),
                new MySqlParameter("@_YGPropName",model.YGPropName),
                new MySqlParameter("@_YGPropertyTypeOrder",model.YGPropertyTypeOrder),
                new MySqlParameter("@_CreatBy",model.CreatBy),
                new MySqlParameter("@_Created",model.Created),
                new MySqlParameter("@_ModifyBy",model.ModifyBy),
                new MySqlParameter("@_Modified",model.Modified),
                new MySqlParameter("@_YGDocCategoryContent",model.YGDocCategoryContent),
                new MySqlParameter("@_DocPropParentID",model.DocPropParentID),
                new MySqlParameter("@_TenantID",model.TenantID)
            };
            // Comparing with zero turns the affected-row count into the result, so a call that
            // changes no row returns false.
            return MeltalixMySqlHelper.ExecuteNonQuery(ConnectionManager.GetWriteDBConn(), CommandType.StoredProcedure, Proc.DocProptype.LorriRia_Document_DocProptype_Insert, parameters) > 0;
		}	

		/// <summary>
		/// 根据文档属性编号删除文档属性数据
		/// </summary>
		/// <param name="YGDocPropID">文档属性编号</param>
		/// <returns>
		/// 成功: true 失败: false
		/// </returns>
		public static bool Delete(long YGDocPropID)
		{
			MySqlParameter[] parameters =
			{
				new MySqlParameter("@_YGDocPropID", YGDocPropID)
			};
            // Deleting an ID that matches no row affects zero rows and returns false.
            return MeltalixMySqlHelper.ExecuteNonQuery(ConnectionManager.GetWriteDBConn(), CommandType.StoredProcedure, Proc.DocProptype.LorriRia_Document_DocProptype_Delete, parameters) > 0;
		}
			
		/// <summary>
		/// 根据文档属性编号读取文档属性数据
		/// </summary>
		/// <param name="YGDocPropID">文档属性编号</param>
		/// <returns>
		/// 成功: true 失败: false
		/// </returns>
		 public static bool GetItem(long YGDocPropID)
		{
			MySqlParameter[] parameters =
			{
				new MySqlParameter("@_YGDocPropID", YGDocPropID)
			};
            // Only checks whether the ID exists. It runs the same select procedure as Select,
            // returns true when the first table has at least one row, and builds no entity.
            return MeltalixMySqlHelper.GetDataSet(ConnectionManager.GetReadDBConn(), CommandType.StoredProcedure, Proc.DocProptype.LorriRia_Document_DocProptype_Select, parameters).Tables[0].Rows.Count > 0;
		}			

		/// <summary>
		/// 根据文档属性编号读取文档属性列表
		/// </summary>
		/// <param name="YGDocPropID">文档属性编号</param>
		/// <returns>list型文档属性数据实体链</returns>
		public static List<DocProptype> Select(string YGDocPropID)
		{
			List<DocProptype> DocProptypeList =new List<DocProptype>();
            // Here the ID is passed as a string, while GetItem passes a long to the same
            // procedure.
            MySqlParameter[] parameters =
			{
				new MySqlParameter("@_YGDocPropID",YGDocPropID)
			};
            DataSet ds = MeltalixMySqlHelper.GetDataSet(ConnectionManager.GetReadDBConn(), CommandType.StoredProcedure, Proc.DocProptype.LorriRia_Document_DocProptype_Select, parameters);
			// When the procedure returns no rows, the caller gets an empty list, not null.
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				 DocProptypeList.Add(GetModel(row));
			}
			return DocProptypeList;
		}

		/// <summary>
		/// 文档类别选择器
		/// </summary>
		/// <param name="TenantID">租户编号</param>
		/// <returns>文档类别数据实体链</returns>
		public static List<DocProptype> SelectAll(long TenantID)
		{
			List<DocProptype> DocProptypeList = new List<DocProptype>();
            MySqlParameter[] parameters =
            {
                new MySqlParameter("@_TenantID", TenantID)
            };
            // Filters by tenant only, so every property row of that tenant is mapped into the
            // list.
            DataSet ds = MeltalixMySqlHelper.GetDataSet(ConnectionManager.GetReadDBConn(), CommandType.StoredProcedure, Proc.DocProptype.LorriRia_Document_DocProptype_SelectAll, parameters);
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                DocProptypeList.Add(GetModel(row));
            }
            return DocProptypeList;
		}
	}
}
