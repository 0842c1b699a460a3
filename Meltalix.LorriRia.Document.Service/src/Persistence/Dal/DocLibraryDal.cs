/*
 * Maps and stores document libraries. GetModel fills a DocLibrary_GetByPage from one row. Insert
 * and Delete run write procedures and return true only when a row was affected. SelectAll reads
 * one page and Select reads by ID, both over the read connection. Both map every row of the first
 * result table through the same GetModel, so they return the same shape.
 */
using System.Collections.Generic;
using System.Data;
using Meltalix.Core.DataAccess;
using Meltalix.LorriRia.Document.Model;
using MySql.Data.MySqlClient;

namespace Meltalix.LorriRia.Document.Service.Persistence.Dal
{
	/// <summary>
	/// 文档库访问层
	/// </summary>
	public class DocLibraryDal : DalBase
	{
		/// <summary>
		/// 获取一个文档库实体
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		public static DocLibrary_GetByPage GetModel(DataRow row)
		{
			// TotalNum, DocNum and FolderNum are read from each row next to the library fields.
			// CreatBy and ModifyBy are longs here, while YGDocPropID, capacity and file size
			// control are read as strings.
			DocLibrary_GetByPage model = new DocLibrary_GetByPage()
			{
				TotalNum = GetInt(row, "TotalNum"),
				YGDocLibID = GetLong(row, "YGDocLibID"),
				YGDocLibName = GetString(row, "YGDocLibName"),
				YGDocLibDesc = GetString(row, "YGDocLibDesc"),
				YGDocPropID = GetString(row, "YGDocPropID"),
				Created = GetDateTime(row, "Created"),
				CreatBy = GetLong(row, "CreatBy"),
				Modified = GetDateTime(row, "Modified"),
				ModifyBy = GetLong(row, "ModifyBy"),
				YGPropName = GetString(row,"YGPropName"),
				YGDocLibImage=GetString(row,"YGDocLibImage"),
				YGDocLibManager=GetString(row,"YGDocLibManager"),
				YGDocLibPath=GetString(row,"YGDocLibPath"),
				YGDocLibType=GetString(row,"YGDocLibType"),
				YGDocLibGUID=GetString(row,"YGDocLibGUID"),
				YGDocLibCapacity=GetString(row,"YGDocLibCapacity"),
				YGDocLibFileSizeControl=GetString(row,"YGDocLibFileSizeControl"),
				YGDocLibStaticName=GetString(row,"YGDocLibStaticName"),
				DocNum=GetInt(row,"DocNum"),
				FolderNum=GetInt(row,"FolderNum"),
				CompetenceID= GetInt(row,"CompetenceID"),
				IsIcon = GetInt(row, "IsIcon")
			};

			return model;
		}

		/// <summary>
		/// 新建一个库
		/// </summary>
		/// <param name="model"></param>
		/// <returns></returns>
		public static bool Insert(DocLibrary model)
		{


			// All eighteen values are bound straight from the model with no null replacement. The
			// library ID comes from the model rather than being generated here.
			MySqlParameter[] parameters = new MySqlParameter[]
			{
				new MySqlParameter("@_YGDocLibID", model.YGDocLibID),
				new MySqlParameter("@_YGDocLibName", model.YGDocLibName),
				new MySqlParameter("@_YGDocLibDesc", model.YGDocLibDesc),
				new MySqlParameter("@_YGDocPropID", model.YGDocPropID),
				new MySqlParameter("@_CreatBy", model.CreatBy),
				new MySqlParameter("@_Created", model.Created),
				new MySqlParameter("@_ModifyBy", model.ModifyBy),
				new MySqlParameter("@_Modified", model.Modified),
				new MySqlParameter("@_YGDocLibImage",model.YGDocLibImage),
				new MySqlParameter("@_YGDocLibManager",model.YGDocLibManager),
				new MySqlParameter("@_YGDocLibPath",model.YGDocLibPath),
				new MySqlParameter("@_YGDocLibType",model.YGDocLibType),
				new MySqlParameter("@_YGDocLibGUID",model.YGDocLibGUID),
				new MySqlParameter("@_YGDocLibCapacity",model.YGDocLibCapacity),
				new MySqlParameter("@_YGDocLibFileSizeControl",model.YGDocLibFileSizeControl),
				new MySqlParameter("@_YGDocLibStaticName",model.YGDocLibStaticName),
				new MySqlParameter("@_TenantID", model.TenantID),
				new MySqlParameter("@_IsIcon",model.IsIcon)
			};

			return MeltalixMySqlHelper.ExecuteNonQuery(ConnectionManager.GetWriteDBConn(), CommandType.StoredProcedure, Proc.DocLibrary.LorriRia_Document_DocLibrary_Insert, parameters) > 0;
		}

		/// <summary>
		/// 根据docid删除文档库
		/// </summary>
		/// <param name="YGDocLibID"></param>
		/// <returns></returns>
		public static bool Delete(long YGDocLibID)
		{
			// The library ID is the only value sent; no tenant ID is passed to this procedure.
			MySqlParameter[] parameters = new MySqlParameter[]
			{
				new MySqlParameter("@_YGDocLibID", YGDocLibID)
			};

			return MeltalixMySqlHelper.ExecuteNonQuery(ConnectionManager.GetWriteDBConn(), CommandType.StoredProcedure, Proc.DocLibrary.LorriRia_Document_DocLibrary_Delete, parameters) > 0;
		}

		/// <summary>
		/// 分页获取文档库
		/// </summary>
		/// <param name="CurrentIndex"></param>
		/// <param name="PageSize"></param>
		/// <param name="where"></param>
		/// <param name="YGDocLibName"></param>
		/// <param name="TenantID"></param>
		/// <returns></returns>
		public static List<DocLibrary_GetByPage> SelectAll(long CurrentIndex, long PageSize, string where, string YGDocLibName, long TenantID)
		{
			List<DocLibrary_GetByPage> listModel = new List<DocLibrary_GetByPage>();

			// CurrentIndex is bound as @_BeginIndex, and the where text goes in as an ordinary
			// parameter value, so this method builds no SQL itself. How the procedure uses these
			// values decides paging and filtering.
			MySqlParameter[] parameters = new MySqlParameter[]
			{
				new MySqlParameter("@_BeginIndex", CurrentIndex),
				new MySqlParameter("@_PageSize", PageSize),
				new MySqlParameter("@_where", where),
				new MySqlParameter("@_libName",YGDocLibName),
				new MySqlParameter("@_TenantID", TenantID)
			};

			DataSet set=MeltalixMySqlHelper.GetDataSet(ConnectionManager.GetReadDBConn(), CommandType.StoredProcedure, Proc.DocLibrary.LorriRia_Document_DocLibrary_GetByPage, parameters);

			// Only the first result table is mapped; an empty page gives an empty list.
			foreach (DataRow row in set.Tables[0].Rows)
			{
				listModel.Add(GetModel(row));
			}

			return listModel;
		}


		/// <summary>
		/// 获取单个库
		/// </summary>
		/// <param name="YGDocLibID"></param>
		/// <returns></returns>
		public static List<DocLibrary_GetByPage> Select(long YGDocLibID)
		{
			// Returns a list even though one ID is given. Zero matching rows gives an empty list,
			// and several rows would all be mapped.
			List<DocLibrary_GetByPage> listModel = new List<DocLibrary_GetByPage>();

			MySqlParameter[] parameters = new MySqlParameter[]
			{
				new MySqlParameter("@_YGDocLibID", YGDocLibID)
			};

			DataSet set = MeltalixMySqlHelper.GetDataSet(ConnectionManager.GetReadDBConn(), CommandType.StoredProcedure, Proc.DocLibrary.LorriRia_Document_DocLibrary_GetItem, parameters);

			foreach (DataRow row in set.Tables[0].Rows)
			{
				listModel.Add(GetModel(row));
			}

			return listModel;
		}
	}
}
