/*
 * Maps favourite rows to models and runs the favourite stored procedures. Adding and removing a
 * favourite use the write connection; the status lookup and the paged list use the read
 * connection. Each method gets a connection from ConnectionManager and passes MySqlParameters with
 * an @_ prefix, which must match the procedure's parameter names. The first result table is
 * converted row by row through GetModel or GetFavModel.
 */
using Meltalix.Core.DataAccess;
using Meltalix.Core.Utilities;
using Meltalix.LorriRia.Document.Model;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.Common;

namespace Meltalix.LorriRia.Document.Service.Persistence.Dal
{
    public class DocFavoritesDal : DalBase
    {
        /// <summary>
        /// 收藏状态数据
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public static DocGetFavouriteStatus GetModel(DataRow row)
        {
            // Column names must match those the status procedure returns; only the GUID and the
            // flag are read.
            return new DocGetFavouriteStatus
            {
                YGDocSPGUID = GetString(row, "YGDocSPGUID"),
                Status = GetBool(row, "Status"),
            };
        }

        /// <summary>
        /// 收藏数据
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public static DocFavorites GetFavModel(DataRow row)
        {
            // Reads every favourite column from one row of the my-favourites result, including the
            // document and site details and TotalNum, so these names must match that procedure's
            // output.
            return new DocFavorites
            {
                ID = GetLong(row, "ID"),
                AccountID = GetString(row, "AccountID"),
                UserName = GetString(row, "UserName"),
                OperationTime = GetDateTime(row, "OperationTime"),

                YGDocID = GetLong(row, "YGDocID"),
                YGDocSPGUID = GetString(row, "YGDocSPGUID"),
                YGDocLibGUID = GetString(row, "YGDocLibGUID"),
                YGDocName = GetString(row, "YGDocName"),
                YGDocDesc = GetString(row, "YGDocDesc"),
                YGDocURL = GetString(row, "YGDocURL"),
                YGDocFolderUrl = GetString(row, "YGDocFolderUrl"),
                YGLibSPGUID = GetString(row, "YGLibSPGUID"),
                DocImage = GetString(row, "DocImage"),
                FileDataType = GetString(row, "FileDataType"),
                YGDocSize = GetString(row, "YGDocSize"),

                CreatBy = GetString(row, "CreatBy"),
                Created = GetDateTime(row, "Created"),

                CreatByUserName = GetString(row, "CreatByUserName"),
                CreatBySPUserName = GetString(row, "CreatBySPUserName"),

                TenantID = GetLong(row, "TenantID"),
                SiteURL = GetString(row, "SiteURL"),
                TotalNum = GetInt(row, "TotalNum"),
            };
        }

        /// <summary>
        /// 添加收藏
        /// </summary>
        /// <returns></returns>
        public static bool Insert(DocFavorites model)
        {
            // CreatBy is filled from AccountID, not from model.CreatBy. ID is sent as given, so
            // the caller must set it. OperationTime and the document fields are not sent.
            MySqlParameter[] sqlParam = {
                    new MySqlParameter("@_AccountID", model.AccountID),
                    new MySqlParameter("@_UserName", model.UserName),
                    new MySqlParameter("@_Created", model.Created),
                    new MySqlParameter("@_CreatBy", model.AccountID),
                    new MySqlParameter("@_CreatByUserName", model.CreatByUserName),
                    new MySqlParameter("@_CreatBySPUserName", model.CreatBySPUserName),
                    new MySqlParameter("@_TenantID", model.TenantID),
                    new MySqlParameter("@_ID", model.ID),
                    new MySqlParameter("@_YGDocSPGUID", model.YGDocSPGUID),
                    };
            // Success means the procedure reported at least one affected row; zero affected rows
            // gives false, not an exception.
            return MeltalixMySqlHelper.ExecuteNonQuery(ConnectionManager.GetWriteDBConn(), CommandType.StoredProcedure, Proc.DocFavorites.LorriRia_Document_DocFav_Add, sqlParam) > 0;
        }

        /// <summary>
        /// 取消收藏
        /// </summary>
        /// <returns></returns>
        public static bool Delete(string YGDocSPGUID, long TenantID)
        {
            // No account is passed, so the procedure receives only the document GUID and the
            // tenant.
            MySqlParameter[] sqlParam = {
                    new MySqlParameter("@_YGDocSPGUID", YGDocSPGUID),
                    new MySqlParameter("@_TenantID", TenantID),
                    };
            return MeltalixMySqlHelper.ExecuteNonQuery(ConnectionManager.GetWriteDBConn(), CommandType.StoredProcedure, Proc.DocFavorites.LorriRia_Document_DocFav_Del, sqlParam) > 0;
        }


        /// <summary>
        /// Returns one status entry per requested GUID: first the rows from the database, then a
        /// Status=false entry for each requested GUID the procedure did not return.
        /// </summary>
        public static List<DocGetFavouriteStatus> DocGetFavouriteStatusByYGDocSPGUIDS(long tenantID, string strYGDocSPGUIDS)
        {
            List<DocGetFavouriteStatus> YGDocSPGUIDS = new List<DocGetFavouriteStatus>();

            // The split does not trim, so "a, b" yields " b", which will not match a row for "b".
            // A null argument throws here, before any query runs.
            List<string> strGuids = strYGDocSPGUIDS.Split(new char[] { ',' }).ToList();

            // The whole comma-separated string goes to the procedure as one parameter; the split
            // is used only for the local fill-in below.
            MySqlParameter[] sqlParam = {
                    new MySqlParameter("@_TenantID", tenantID),
                    new MySqlParameter("@_YGDocSPGUID", strYGDocSPGUIDS)
            };
            DataSet dataSet = MeltalixMySqlHelper.GetDataSet(ConnectionManager.GetReadDBConn(), CommandType.StoredProcedure, Proc.DocFavorites.LorriRia_Document_Doc_Favorites_Select, sqlParam);
            foreach (DataRow dr in dataSet.Tables[0].Rows)
            {
                YGDocSPGUIDS.Add(GetModel(dr));
            }

            // Example: for input "A,c" the procedure returns one row for "a" with Status true. The
            // case-insensitive match keeps that row, and c is appended with Status false, giving
            // [a true, c false]. A repeated input GUID matches the entry added for its first
            // occurrence, so no duplicate is appended.
            strGuids.ForEach(item =>
             {
                 var found = YGDocSPGUIDS.Find(x => x.YGDocSPGUID.ToLower() == item.ToLower());
                 if (found == null)
                 {
                     YGDocSPGUIDS.Add(new DocGetFavouriteStatus { Status = false, YGDocSPGUID = item });
                 }
             }
            );
            return YGDocSPGUIDS;
        }

        /// <summary>
        /// 查看我的文档收藏
        /// </summary>
        /// <returns></returns>
        public static List<DocFavorites> DocFavGetMyFav(long tenantID, long userID, int currentIndex, int pageSize)
        {
            var list = new List<DocFavorites>();
            // userID is sent as the account parameter. The paging values go to the procedure
            // unchanged, so their base and bounds are whatever the procedure expects.
            MySqlParameter[] sqlParam = {
                    new MySqlParameter("@_PageIndex", currentIndex),
                    new MySqlParameter("@_PageSize", pageSize),
                    new MySqlParameter("@_AccountID", userID),
            };
            DataSet dataSet = MeltalixMySqlHelper.GetDataSet(ConnectionManager.GetReadDBConn(), CommandType.StoredProcedure, Proc.DocFavorites.LorriRia_Document_DocFav_GetMyFav, sqlParam);
            // Only the first result table is read; an empty table gives an empty list.
            foreach (DataRow dr in dataSet.Tables[0].Rows)
            {
                list.Add(GetFavModel(dr));
            }
            return list;
        }
    }
}
