/*
 * Business layer for document property types. Before handing a model to DocProptypeDal, it stamps
 * the audit fields, the ID and the tenant. It also provides lookups of a single property and of a
 * tenant's full list.
 */
using Meltalix.Core.CommonHelper;
using Meltalix.Core.SocketModel;
using Meltalix.LorriRia.Document.Model;
using Meltalix.LorriRia.Document.Service.Persistence.Dal;
using System;
using System.Collections.Generic;
using Meltalix.SocketClient;

namespace Meltalix.LorriRia.Document.Service.Repository
{
    /// <summary>
    /// 文档属性
    /// </summary>
    public class DocProptypeBLL
    {
        private static LogHelper log = LogHelper.GetLogger(typeof(DocProptypeBLL));

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="model">文档属性实体类</param>
        /// <returns>插入成功则返回true</returns>
        public static bool Insert(DocProptype model, long UserID,long TenantID)
        {
            // A new property always gets a generated ID and starts at order 0, whatever the caller
            // sent.
            model.Created = model.Modified = DateTime.Now; model.CreatBy = model.ModifyBy = UserID;
            model.YGDocPropID = IdWorkClient.GetID();
            model.TenantID = TenantID;
            model.YGPropertyTypeOrder = 0;
            return DocProptypeDal.Insert(model);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model">文档属性实体类</param>
        /// <returns>更新成功则返回true</returns>
        public static bool Update(DocProptype model, long UserID, long TenantID)
        {
            // The update is saved through DocProptypeDal.Insert with the caller's YGDocPropID;
            // Created, CreatBy and TenantID keep the values sent in.
            model.Modified = DateTime.Now; model.ModifyBy = UserID;
            return DocProptypeDal.Insert(model);
        }


        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="YGDocPropID">文档属性ID</param>
        /// <returns>删除成功则返回true</returns>
        public static bool Delete(long YGDocPropID)
        {
           return DocProptypeDal.Delete(YGDocPropID);
        }
        public static SocketResponse GetItem(long YGDocPropID)
        {
            // Unlike the other methods, the result is wrapped in a success SocketResponse instead
            // of being returned raw.
            return SocketResponse.SuccessResponse(DocProptypeDal.GetItem(YGDocPropID));
        
        }
        /// <summary>
        /// 获取所有文档属性
        /// </summary>
        /// <param name="TenantID">租户ID</param>
        /// <returns>租户下的所有文档属性</returns>
        public static List<DocProptype> GetItems(long TenantID)
        {

            // DocLibraryBLL.GetItems walks this same list to find child properties.
            return DocProptypeDal.SelectAll(TenantID);
        }

       

        
    }
}
