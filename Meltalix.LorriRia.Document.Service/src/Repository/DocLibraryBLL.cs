/*
 * Manages document libraries and their owner rows. Insert and Update fill in defaults, save the
 * library through DocLibraryDal, then write one DocLibraryOwner per libOwners entry; Update first
 * deletes all existing owners, so its list replaces them. GetItems widens a property filter to
 * cover every descendant property before paging libraries, then loads the owners of each returned
 * library. Each returned bool reflects only the library call; owner results are not checked.
 */
using Meltalix.Core.CommonHelper;
using Meltalix.Core.SocketModel;
using Meltalix.LorriRia.Document.Model;
using Meltalix.LorriRia.Document.Service.Persistence.Dal;
using System;
using System.Collections.Generic;
using System.Linq;
using Meltalix.SocketClient;

namespace Meltalix.LorriRia.Document.Service.Repository
{
    /// <summary>
    /// 文档库
    /// </summary>
    public class DocLibraryBLL
    {
        private static LogHelper log = LogHelper.GetLogger(typeof(DocLibraryBLL));
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="model">文档库实体类</param>
        /// <returns>插入成功则返回true</returns>
        public static bool Insert(DocLibrary model, long UserID, long TenantID)
        {
            // On creation both timestamps and both user fields are equal. A null size limit or
            // capacity defaults to the string "5", and a null description to empty.
            model.Created = model.Modified = DateTime.Now; model.CreatBy = model.ModifyBy = UserID;
            model.YGDocLibFileSizeControl = model.YGDocLibFileSizeControl ?? "5";
            model.YGDocLibCapacity = model.YGDocLibCapacity ?? "5";
            // The library ID is generated before the owners are built, because each owner row
            // copies it.
            model.YGDocLibID = IdWorkClient.GetID();
            model.TenantID = TenantID;
            model.YGDocLibDesc = model.YGDocLibDesc ?? string.Empty;
            bool status = DocLibraryDal.Insert(model);
            if (model.libOwners != null)
            {
                foreach (var item in model.libOwners)
                {
                    // Each owner records the acting user as YGDocLibOwner and takes SPAccoutID
                    // from the entry's SPAccountID; every owner gets its own generated ID.
                    DocLibraryOwner owner = new DocLibraryOwner()
                    {
                        CreatBy = UserID,
                        Created = DateTime.Now,
                        ModifyBy = UserID,
                        Modified = DateTime.Now,
                        SPAccoutID = item.SPAccountID,
                        TenantID = TenantID,
                        YGDocLibID = model.YGDocLibID,
                        YGDocLibOwner = UserID,
                        ID = IdWorkClient.GetID(),

                    };
                    DocLibraryOwnerDal.Insert(owner);
                }


            }
            return status;
        }


        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="model">文档库实体类</param>
        /// <returns>修改成功则返回true</returns>
        public static bool Update(DocLibrary model, long UserID, long TenantID)
        {
            // Created, CreatBy, TenantID and YGDocLibID stay as the caller sent them. YGDocLibID
            // must identify the existing library, since owners are deleted and re-added under it.
            model.Modified = DateTime.Now; model.ModifyBy = UserID;
            model.YGDocLibFileSizeControl = model.YGDocLibFileSizeControl ?? "5";
            model.YGDocLibCapacity = model.YGDocLibCapacity ?? "5";
            model.YGDocLibDesc = model.YGDocLibDesc ?? string.Empty;
            // The update goes through DocLibraryDal.Insert with the existing ID, not a new one.
            bool status = DocLibraryDal.Insert(model);
            // Owners are deleted even when libOwners is null, so an update without an owner list
            // leaves the library with no owners.
            DocLibraryOwnerDal.Delete(model.YGDocLibID);
            if (model.libOwners != null)
            {
                foreach (var item in model.libOwners)
                {
                    DocLibraryOwner owner = new DocLibraryOwner()
                    {
                        CreatBy = UserID,
                        Created = DateTime.Now,
                        ModifyBy = UserID,
                        Modified = DateTime.Now,
                        SPAccoutID = item.SPAccountID,
                        TenantID = TenantID,
                        YGDocLibID = model.YGDocLibID,
                        YGDocLibOwner = UserID,
                        ID = IdWorkClient.GetID(),

                    };
                    DocLibraryOwnerDal.Insert(owner);
                }


            }
            return status;
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="YGDocLibID">文档库ID</param>
        /// <returns>删除成功则返回true</returns>
        public static bool Delete(long YGDocLibID)
        {
            // The library and its owners are deleted in separate calls; the result covers only the
            // library delete.
            bool status = DocLibraryDal.Delete(YGDocLibID);
            DocLibraryOwnerDal.Delete(YGDocLibID);
            return status;
        }
        
         public static List<DocLibrary_GetByPage> GetItems(long CurrentIndex, long PageSize, string YGDocPropID, string YGDocLibName, long TenantID)
        {
            string docProps = "";
            // A null or empty property ID, or "0" after trimming, means no property filter:
            // docProps stays empty.
            if (YGDocPropID != null && !YGDocPropID.Equals(string.Empty) && !(YGDocPropID.Trim().Equals("0")))
            {
                docProps = YGDocPropID;
                // The tree walk needs every property of the tenant, loaded once and then searched
                // in memory.
                var allProptype = DocProptypeDal.SelectAll(TenantID);

                if (allProptype.Count > 0)
                {
                    // long.Parse throws FormatException for a non-numeric ID. If the tenant has no
                    // properties, the ID is passed through without parsing.
                    long pID = long.Parse(YGDocPropID);
                    //子集
                    List<long> lastIDS = new List<long>() { pID };  //第一步保存参数ID
                    // Breadth-first walk down DocPropParentID links. Example: ID 10, with 11 under
                    // 10 and 12 under 11, gives "10,10,11,12"; the start ID appears twice because
                    // docProps already held it. Parent links must not form a cycle, or this loop
                    // never ends.
                    while (lastIDS.Count() > 0)
                    {
                        List<long> childLastIDs = new List<long>();
                        foreach (var id in lastIDS)
                        {
                            docProps = docProps + "," + id;       //保存符合条件的ID
                            var childs = allProptype.Where(item => item.DocPropParentID == id).Select(item => item.YGDocPropID).ToList();
                            childLastIDs.AddRange(childs);
                        }
                        lastIDS = new List<long>(childLastIDs);
                    }
                }
            }
            var items = DocLibraryDal.SelectAll(CurrentIndex, PageSize, docProps, YGDocLibName, TenantID);
            foreach (var item in items)
            {

                // This runs one owner query per library on the page. Only SPAccoutID is carried
                // into the view model, and libOwners is left untouched when Select returns null.
                var libraryOwner = DocLibraryOwnerDal.Select(item.YGDocLibID);
                if (libraryOwner != null)
                {
                    List<Library_owner_ViewModel> libOWnerModel = new List<Library_owner_ViewModel>();
                    Library_owner_ViewModel temModel;
                    foreach (var child in libraryOwner)
                    {
                        temModel = new Library_owner_ViewModel();
                        temModel.SPAccountID = child.SPAccoutID;
                        libOWnerModel.Add(temModel);
                    }
                    item.libOwners = libOWnerModel;
                }
            }
            return items;
             

        }
         /// <summary>
         /// Unlike GetItems, this does not attach owners.
         /// </summary>
         public static List<DocLibrary_GetByPage> GetItem(long YGDocLibID)
         {
             return DocLibraryDal.Select(YGDocLibID);
         }
    }
}
