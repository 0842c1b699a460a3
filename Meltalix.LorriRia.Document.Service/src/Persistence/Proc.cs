/*
 * Holds stored procedure names as string constants, grouped in nested classes by entity: document
 * info, document properties, document libraries and favourites. DAL classes pass these as command
 * text with CommandType.StoredProcedure, so each value must match a database procedure name
 * exactly. A mismatch still compiles and fails only when the call runs. Because they are const,
 * other assemblies embed the values at compile time and must be rebuilt to pick up a change.
 */
namespace Meltalix.LorriRia.Document.Service.Persistence
{
    /// <summary>
    /// The member name and the value can differ. In the favourites group,
    /// LorriRia_Document_Doc_Favorites_Select holds "LorriRia_Document_DocFav_Select", and
    /// DocGetFavouriteStatusByYGDocSPGUIDS runs that procedure. Trace procedures by value, not by
    /// member name.
    /// </summary>
    public class Proc
    {
       /// <summary>
       /// Document info procedure names: rename, restore from the recycle bin, delete by SPGUID,
       /// delete from the recycle bin, empty the recycle bin, insert, and the my-upload and
       /// my-deleted selects.
       /// </summary>
       public class DocInfo
        {
           /// <summary>
           /// These first six members use short names that differ from the procedure names they
           /// hold, unlike the later constants whose names repeat their values.
           /// </summary>
           public const string Rename = "LorriRia_Document_DocInfo_Rename";

           public const string RestoreRecycle = "LorriRia_Document_DocInfo_RestoreRecycle";

           public const string DocDeleteGUIDS = "LorriRia_Document_DocInfo_DelBySPGUID";

           public const string DocDeleteRecycle = "LorriRia_Document_DocInfo_DelRecycle";

           public const string DocEmptyRecycle = "LorriRia_Document_DocInfo_EmptyRecycle";

           public const string DocInsert = "LorriRia_Document_DocInfo_Insert";

           /// <summary>
           /// 获取我的上传资料数据集
           /// </summary>
           public const string LorriRia_Document_MyUpload_Select = "LorriRia_Document_MyUpload_Select";
           /// <summary>
           /// 获取我的已删除资料数据集
           /// </summary>
           public const string LorriRia_Document_MyDeleted_Select = "LorriRia_Document_MyDeleted_Select";
        }
       /// <summary>
       /// 文档属性存储过程
       /// </summary>
       public class DocProptype
       {
           /// <summary>
           /// 插入文档属性
           /// </summary>
           public const string LorriRia_Document_DocProptype_Insert = "LorriRia_Document_DocProptype_Insert";
           /// <summary>
           /// 删除文档属性
           /// </summary>
           public const string LorriRia_Document_DocProptype_Delete = "LorriRia_Document_DocProptype_Delete";
           /// <summary>
           /// 获取单个属性
           /// </summary>
           public const string LorriRia_Document_DocProptype_Select = "LorriRia_Document_DocProptype_Select";
           /// <summary>
           /// 获取所有文档属性
           /// </summary>
           public const string LorriRia_Document_DocProptype_SelectAll = "LorriRia_Document_DocProptype_SelectAll";

       }
       /// <summary>
       /// 文档库存储过程
       /// </summary>
       public class DocLibrary
       {
           /// <summary>
           /// 插入文档库
           /// </summary>
           public const string LorriRia_Document_DocLibrary_Insert = "LorriRia_Document_DocLibrary_Insert";
           /// <summary>
           /// 删除文档库
           /// </summary>
           public const string LorriRia_Document_DocLibrary_Delete = "LorriRia_Document_DocLibrary_Delete";
           /// <summary>
           /// 获取指定文档库
           /// </summary>
           public const string LorriRia_Document_DocLibrary_GetItem = "LorriRia_Document_DocLibrary_GetItem";
           /// <summary>
           /// 获取所有文档库
           /// </summary>
           public const string LorriRia_Document_DocLibrary_GetByPage = "LorriRia_Document_DocLibrary_GetByPage";
           /// <summary>
           /// 插入文档库成员
           /// </summary>
           public const string LorriRia_Document_DocLibraryOwner_Insert = "LorriRia_Document_DocLibraryOwner_Insert";
           /// <summary>
           /// 删除文档库成员
           /// </summary>
           public const string LorriRia_Document_DocLibraryOwner_Delete = "LorriRia_Document_DocLibraryOwner_Delete";
           /// <summary>
           /// 获取文档库成员
           /// </summary>
           public const string LorriRia_Document_DocLibraryOwner_Select = "LorriRia_Document_DocLibraryOwner_Select";

       }

       /// <summary>
       /// 文档收藏存储过程
       /// </summary>
       public class DocFavorites
       {
           /// <summary>
           /// 收藏
           /// </summary>
           public const string LorriRia_Document_DocFav_Add = "LorriRia_Document_DocFav_Add";
           /// <summary>
           /// 取消收藏
           /// </summary>
           public const string LorriRia_Document_DocFav_Del = "LorriRia_Document_DocFav_Del";
           /// <summary>
           /// 获取文档收藏信息
           /// </summary>
           public const string LorriRiaDocFavoritesSelect = "LorriRiaDocFavoritesSelect";
           /// <summary>
           /// 获取记录集
           /// </summary>
           public const string LorriRia_Document_Doc_Favorites_Select = "LorriRia_Document_DocFav_Select";
           /// <summary>
           /// 获取个人收藏
           /// </summary>
           public const string LorriRia_Document_DocFav_GetMyFav = "LorriRia_Document_DocFav_GetMyFav";
       }
    }
}
