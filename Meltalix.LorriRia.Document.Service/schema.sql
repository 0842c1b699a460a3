-- The document service's database: its tables and the stored procedures that the DAL calls
-- (src/Persistence). Paging takes a 1-based page number; a paged result repeats its total on every
-- row. Comma lists are matched with FIND_IN_SET.
CREATE DATABASE IF NOT EXISTS lorriria_document CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
USE lorriria_document;

DELIMITER $$

-- Documents ------------------------------------------------------------------------------------

CREATE TABLE IF NOT EXISTS LorriRia_Document_DocInfo (
  YGDocID BIGINT NOT NULL PRIMARY KEY,
  TenantID BIGINT NOT NULL,
  YGDocLibID VARCHAR(64) NULL,
  YGDocSPGUID VARCHAR(64) NOT NULL,
  YGDocName VARCHAR(512) NULL,
  YGDocDesc VARCHAR(2000) NULL,
  YGDocURL VARCHAR(2000) NULL,
  YGDocSize VARCHAR(64) NULL,
  YGDocFolderUrl VARCHAR(2000) NULL,
  YGLibSPGUID VARCHAR(64) NULL,
  SiteURL VARCHAR(2000) NULL,
  RecycleBinItemID VARCHAR(256) NULL,
  IsDelete TINYINT(1) NOT NULL DEFAULT 0,
  DeletedBy BIGINT NULL,
  Deleted DATETIME NULL,
  CreatBy BIGINT NOT NULL,
  Created DATETIME NOT NULL,
  KEY IX_DocInfo_Tenant_GUID (TenantID, YGDocSPGUID),
  KEY IX_DocInfo_Tenant_Creator (TenantID, CreatBy, IsDelete)
)$$

DROP PROCEDURE IF EXISTS LorriRia_Document_DocInfo_Insert$$
CREATE PROCEDURE LorriRia_Document_DocInfo_Insert(
  IN _Created DATETIME, IN _CreatBy BIGINT, IN _YGDocDesc VARCHAR(2000), IN _YGDocURL VARCHAR(2000),
  IN _YGDocSize VARCHAR(64), IN _YGDocFolderUrl VARCHAR(2000), IN _YGDocID BIGINT, IN _TenantID BIGINT,
  IN _YGDocSPGUID VARCHAR(64), IN _YGDocName VARCHAR(512), IN _RecycleBinItemID VARCHAR(256),
  IN _YGLibSPGUID VARCHAR(64), IN _YGDocLibID VARCHAR(64), IN _SiteURL VARCHAR(2000))
BEGIN
  INSERT INTO LorriRia_Document_DocInfo (YGDocID, TenantID, YGDocLibID, YGDocSPGUID, YGDocName, YGDocDesc, YGDocURL,
    YGDocSize, YGDocFolderUrl, YGLibSPGUID, SiteURL, RecycleBinItemID, CreatBy, Created)
  VALUES (_YGDocID, _TenantID, _YGDocLibID, _YGDocSPGUID, _YGDocName, _YGDocDesc, _YGDocURL,
    _YGDocSize, _YGDocFolderUrl, _YGLibSPGUID, _SiteURL, _RecycleBinItemID, _CreatBy, _Created);
END$$

DROP PROCEDURE IF EXISTS LorriRia_Document_MyUpload_Select$$
CREATE PROCEDURE LorriRia_Document_MyUpload_Select(IN _TenantID BIGINT, IN _PageIndex INT, IN _PageSize INT, IN _CreatBy BIGINT)
BEGIN
  DECLARE _Offset INT DEFAULT GREATEST(_PageIndex - 1, 0) * _PageSize;
  SELECT YGDocID, YGDocName, CreatBy, Created, YGDocURL, DeletedBy, Deleted, RecycleBinItemID, YGDocSPGUID,
    SiteURL, YGLibSPGUID, CAST(YGDocSize AS DOUBLE) AS YGDocSize, COUNT(*) OVER () AS DataCount
  FROM LorriRia_Document_DocInfo
  WHERE TenantID = _TenantID AND CreatBy = _CreatBy AND IsDelete = 0
  ORDER BY Created DESC, YGDocID DESC
  LIMIT _Offset, _PageSize;
END$$

DROP PROCEDURE IF EXISTS LorriRia_Document_DocInfo_Rename$$
CREATE PROCEDURE LorriRia_Document_DocInfo_Rename(IN _TenantID BIGINT, IN _YGDocSPGUID VARCHAR(64), IN _YGDocName VARCHAR(512))
BEGIN
  UPDATE LorriRia_Document_DocInfo SET YGDocName = _YGDocName
  WHERE TenantID = _TenantID AND YGDocSPGUID = _YGDocSPGUID;
END$$

DROP PROCEDURE IF EXISTS LorriRia_Document_DocInfo_DelBySPGUID$$
CREATE PROCEDURE LorriRia_Document_DocInfo_DelBySPGUID(IN _YGDocSPGUID TEXT, IN _TenantID BIGINT,
  IN _RecycleBinItemID VARCHAR(256), IN _DeletedBy BIGINT, IN _Deleted DATETIME)
BEGIN
  UPDATE LorriRia_Document_DocInfo
  SET IsDelete = 1, DeletedBy = _DeletedBy, Deleted = _Deleted, RecycleBinItemID = _RecycleBinItemID
  WHERE TenantID = _TenantID AND IsDelete = 0 AND FIND_IN_SET(YGDocSPGUID, _YGDocSPGUID);
END$$

DROP PROCEDURE IF EXISTS LorriRia_Document_MyDeleted_Select$$
CREATE PROCEDURE LorriRia_Document_MyDeleted_Select(IN _TenantID BIGINT, IN _PageIndex INT, IN _PageSize INT, IN _CreatBy BIGINT)
BEGIN
  DECLARE _Offset INT DEFAULT GREATEST(_PageIndex - 1, 0) * _PageSize;
  SELECT YGDocID, YGDocName, CreatBy, Created, YGDocURL, DeletedBy, Deleted, RecycleBinItemID, YGDocSPGUID,
    SiteURL, YGLibSPGUID, COUNT(*) OVER () AS DataCount
  FROM LorriRia_Document_DocInfo
  WHERE TenantID = _TenantID AND CreatBy = _CreatBy AND IsDelete = 1
  ORDER BY Deleted DESC, YGDocID DESC
  LIMIT _Offset, _PageSize;
END$$

DROP PROCEDURE IF EXISTS LorriRia_Document_DocInfo_RestoreRecycle$$
CREATE PROCEDURE LorriRia_Document_DocInfo_RestoreRecycle(IN _TenantID BIGINT, IN _YGDocSPGUID TEXT)
BEGIN
  UPDATE LorriRia_Document_DocInfo SET IsDelete = 0, DeletedBy = NULL, Deleted = NULL
  WHERE TenantID = _TenantID AND IsDelete = 1 AND FIND_IN_SET(YGDocID, _YGDocSPGUID);
END$$

DROP PROCEDURE IF EXISTS LorriRia_Document_DocInfo_DelRecycle$$
CREATE PROCEDURE LorriRia_Document_DocInfo_DelRecycle(IN _YGDocIDList TEXT, IN _TenantID BIGINT)
BEGIN
  DELETE FROM LorriRia_Document_DocInfo
  WHERE TenantID = _TenantID AND IsDelete = 1 AND FIND_IN_SET(YGDocID, _YGDocIDList);
END$$

DROP PROCEDURE IF EXISTS LorriRia_Document_DocInfo_EmptyRecycle$$
CREATE PROCEDURE LorriRia_Document_DocInfo_EmptyRecycle(IN _CreatBy BIGINT, IN _TenantID BIGINT)
BEGIN
  DELETE FROM LorriRia_Document_DocInfo
  WHERE TenantID = _TenantID AND CreatBy = _CreatBy AND IsDelete = 1;
END$$

-- Property types ---------------------------------------------------------------------------------

CREATE TABLE IF NOT EXISTS LorriRia_Document_DocProptype (
  YGDocPropID BIGINT NOT NULL PRIMARY KEY,
  TenantID BIGINT NOT NULL,
  DocPropParentID BIGINT NOT NULL DEFAULT 0,
  YGPropName VARCHAR(256) NULL,
  YGPropertyTypeOrder INT NOT NULL DEFAULT 0,
  YGDocCategoryContent VARCHAR(2000) NULL,
  CreatBy BIGINT NOT NULL,
  Created DATETIME NOT NULL,
  ModifyBy BIGINT NOT NULL,
  Modified DATETIME NOT NULL,
  KEY IX_DocProptype_Tenant (TenantID)
)$$

-- Inserts a property type; on an existing ID it renames it, keeping its parent and creation stamp.
DROP PROCEDURE IF EXISTS LorriRia_Document_DocProptype_Insert$$
CREATE PROCEDURE LorriRia_Document_DocProptype_Insert(IN _YGDocPropID BIGINT, IN _YGPropName VARCHAR(256),
  IN _YGPropertyTypeOrder INT, IN _CreatBy BIGINT, IN _Created DATETIME, IN _ModifyBy BIGINT, IN _Modified DATETIME,
  IN _YGDocCategoryContent VARCHAR(2000), IN _DocPropParentID BIGINT, IN _TenantID BIGINT)
BEGIN
  INSERT INTO LorriRia_Document_DocProptype (YGDocPropID, TenantID, DocPropParentID, YGPropName, YGPropertyTypeOrder,
    YGDocCategoryContent, CreatBy, Created, ModifyBy, Modified)
  VALUES (_YGDocPropID, _TenantID, _DocPropParentID, _YGPropName, _YGPropertyTypeOrder,
    _YGDocCategoryContent, _CreatBy, _Created, _ModifyBy, _Modified)
  ON DUPLICATE KEY UPDATE YGPropName = _YGPropName, ModifyBy = _ModifyBy, Modified = _Modified;
END$$

DROP PROCEDURE IF EXISTS LorriRia_Document_DocProptype_Delete$$
CREATE PROCEDURE LorriRia_Document_DocProptype_Delete(IN _YGDocPropID BIGINT)
BEGIN
  DELETE FROM LorriRia_Document_DocProptype WHERE YGDocPropID = _YGDocPropID;
END$$

DROP PROCEDURE IF EXISTS LorriRia_Document_DocProptype_Select$$
CREATE PROCEDURE LorriRia_Document_DocProptype_Select(IN _YGDocPropID BIGINT)
BEGIN
  SELECT 1 AS TotalNum, YGDocPropID, DocPropParentID, Created, CreatBy, Modified, ModifyBy, YGDocCategoryContent,
    YGPropName, YGPropertyTypeOrder, TenantID
  FROM LorriRia_Document_DocProptype WHERE YGDocPropID = _YGDocPropID;
END$$

DROP PROCEDURE IF EXISTS LorriRia_Document_DocProptype_SelectAll$$
CREATE PROCEDURE LorriRia_Document_DocProptype_SelectAll(IN _TenantID BIGINT)
BEGIN
  SELECT COUNT(*) OVER () AS TotalNum, YGDocPropID, DocPropParentID, Created, CreatBy, Modified, ModifyBy,
    YGDocCategoryContent, YGPropName, YGPropertyTypeOrder, TenantID
  FROM LorriRia_Document_DocProptype WHERE TenantID = _TenantID
  ORDER BY YGPropertyTypeOrder, Created, YGDocPropID;
END$$

-- Libraries and their owners -----------------------------------------------------------------------

CREATE TABLE IF NOT EXISTS LorriRia_Document_DocLibrary (
  YGDocLibID BIGINT NOT NULL PRIMARY KEY,
  TenantID BIGINT NOT NULL,
  YGDocLibName VARCHAR(256) NULL,
  YGDocLibDesc VARCHAR(2000) NULL,
  YGDocPropID BIGINT NOT NULL DEFAULT 0,
  YGDocLibImage VARCHAR(2000) NULL,
  YGDocLibManager VARCHAR(512) NULL,
  YGDocLibPath VARCHAR(2000) NULL,
  YGDocLibType VARCHAR(64) NULL,
  YGDocLibGUID VARCHAR(64) NULL,
  YGDocLibCapacity VARCHAR(64) NULL,
  YGDocLibFileSizeControl VARCHAR(64) NULL,
  YGDocLibStaticName VARCHAR(256) NULL,
  IsIcon INT NOT NULL DEFAULT 0,
  CreatBy BIGINT NOT NULL,
  Created DATETIME NOT NULL,
  ModifyBy BIGINT NOT NULL,
  Modified DATETIME NOT NULL,
  KEY IX_DocLibrary_Tenant (TenantID)
)$$

CREATE TABLE IF NOT EXISTS LorriRia_Document_DocLibraryOwner (
  ID BIGINT NOT NULL PRIMARY KEY,
  YGDocLibID BIGINT NOT NULL,
  YGDocLibOwner BIGINT NOT NULL,
  TenantID BIGINT NOT NULL,
  SPAccoutID VARCHAR(256) NULL,
  CreatBy BIGINT NOT NULL,
  Created DATETIME NOT NULL,
  ModifyBy BIGINT NOT NULL,
  Modified DATETIME NOT NULL,
  KEY IX_DocLibraryOwner_Library (YGDocLibID)
)$$

-- Inserts a library; on an existing ID it changes the library, keeping its creation stamp.
DROP PROCEDURE IF EXISTS LorriRia_Document_DocLibrary_Insert$$
CREATE PROCEDURE LorriRia_Document_DocLibrary_Insert(IN _YGDocLibID BIGINT, IN _YGDocLibName VARCHAR(256),
  IN _YGDocLibDesc VARCHAR(2000), IN _YGDocPropID BIGINT, IN _CreatBy BIGINT, IN _Created DATETIME, IN _ModifyBy BIGINT,
  IN _Modified DATETIME, IN _YGDocLibImage VARCHAR(2000), IN _YGDocLibManager VARCHAR(512), IN _YGDocLibPath VARCHAR(2000),
  IN _YGDocLibType VARCHAR(64), IN _YGDocLibGUID VARCHAR(64), IN _YGDocLibCapacity VARCHAR(64),
  IN _YGDocLibFileSizeControl VARCHAR(64), IN _YGDocLibStaticName VARCHAR(256), IN _TenantID BIGINT, IN _IsIcon INT)
BEGIN
  INSERT INTO LorriRia_Document_DocLibrary (YGDocLibID, TenantID, YGDocLibName, YGDocLibDesc, YGDocPropID, YGDocLibImage,
    YGDocLibManager, YGDocLibPath, YGDocLibType, YGDocLibGUID, YGDocLibCapacity, YGDocLibFileSizeControl,
    YGDocLibStaticName, IsIcon, CreatBy, Created, ModifyBy, Modified)
  VALUES (_YGDocLibID, _TenantID, _YGDocLibName, _YGDocLibDesc, _YGDocPropID, _YGDocLibImage,
    _YGDocLibManager, _YGDocLibPath, _YGDocLibType, _YGDocLibGUID, _YGDocLibCapacity, _YGDocLibFileSizeControl,
    _YGDocLibStaticName, _IsIcon, _CreatBy, _Created, _ModifyBy, _Modified)
  ON DUPLICATE KEY UPDATE YGDocLibName = _YGDocLibName, YGDocLibDesc = _YGDocLibDesc, YGDocPropID = _YGDocPropID,
    YGDocLibImage = _YGDocLibImage, YGDocLibManager = _YGDocLibManager, YGDocLibPath = _YGDocLibPath,
    YGDocLibType = _YGDocLibType, YGDocLibGUID = _YGDocLibGUID, YGDocLibCapacity = _YGDocLibCapacity,
    YGDocLibFileSizeControl = _YGDocLibFileSizeControl, YGDocLibStaticName = _YGDocLibStaticName, IsIcon = _IsIcon,
    ModifyBy = _ModifyBy, Modified = _Modified;
END$$

DROP PROCEDURE IF EXISTS LorriRia_Document_DocLibrary_Delete$$
CREATE PROCEDURE LorriRia_Document_DocLibrary_Delete(IN _YGDocLibID BIGINT)
BEGIN
  DELETE FROM LorriRia_Document_DocLibrary WHERE YGDocLibID = _YGDocLibID;
END$$

-- A library row as DocLibraryDal.GetModel reads it: its property type's name, and DocNum and
-- FolderNum counting its documents (outside the recycle bin) and their distinct folders.
DROP VIEW IF EXISTS LorriRia_Document_DocLibrary_View$$
CREATE VIEW LorriRia_Document_DocLibrary_View AS
  SELECT l.YGDocLibID, l.TenantID, l.YGDocLibName, l.YGDocLibDesc, l.YGDocPropID, l.Created, l.CreatBy, l.Modified,
    l.ModifyBy, p.YGPropName, l.YGDocLibImage, l.YGDocLibManager, l.YGDocLibPath, l.YGDocLibType, l.YGDocLibGUID,
    l.YGDocLibCapacity, l.YGDocLibFileSizeControl, l.YGDocLibStaticName,
    (SELECT COUNT(*) FROM LorriRia_Document_DocInfo d WHERE d.YGDocLibID = l.YGDocLibID AND d.IsDelete = 0) AS DocNum,
    (SELECT COUNT(DISTINCT d.YGDocFolderUrl) FROM LorriRia_Document_DocInfo d
      WHERE d.YGDocLibID = l.YGDocLibID AND d.IsDelete = 0) AS FolderNum,
    0 AS CompetenceID, l.IsIcon
  FROM LorriRia_Document_DocLibrary l
  LEFT JOIN LorriRia_Document_DocProptype p ON p.YGDocPropID = l.YGDocPropID$$

DROP PROCEDURE IF EXISTS LorriRia_Document_DocLibrary_GetItem$$
CREATE PROCEDURE LorriRia_Document_DocLibrary_GetItem(IN _YGDocLibID BIGINT)
BEGIN
  SELECT 1 AS TotalNum, v.* FROM LorriRia_Document_DocLibrary_View v WHERE v.YGDocLibID = _YGDocLibID;
END$$

-- _where is a comma list of property-type IDs (empty: every library); _libName matches part of the name.
DROP PROCEDURE IF EXISTS LorriRia_Document_DocLibrary_GetByPage$$
CREATE PROCEDURE LorriRia_Document_DocLibrary_GetByPage(IN _BeginIndex BIGINT, IN _PageSize BIGINT, IN _where TEXT,
  IN _libName VARCHAR(256), IN _TenantID BIGINT)
BEGIN
  DECLARE _Offset BIGINT DEFAULT GREATEST(_BeginIndex - 1, 0) * _PageSize;
  SELECT COUNT(*) OVER () AS TotalNum, v.* FROM LorriRia_Document_DocLibrary_View v
  WHERE v.TenantID = _TenantID
    AND (IFNULL(_where, '') = '' OR FIND_IN_SET(v.YGDocPropID, _where))
    AND (IFNULL(_libName, '') = '' OR INSTR(v.YGDocLibName, _libName) > 0)
  ORDER BY v.Created DESC, v.YGDocLibID DESC
  LIMIT _Offset, _PageSize;
END$$

DROP PROCEDURE IF EXISTS LorriRia_Document_DocLibraryOwner_Insert$$
CREATE PROCEDURE LorriRia_Document_DocLibraryOwner_Insert(IN _ID BIGINT, IN _YGDocLibOwner BIGINT, IN _YGDocLibID BIGINT,
  IN _TenantID BIGINT, IN _SPAccoutID VARCHAR(256), IN _Created DATETIME, IN _CreatBy BIGINT, IN _Modified DATETIME,
  IN _ModifyBy BIGINT)
BEGIN
  INSERT INTO LorriRia_Document_DocLibraryOwner (ID, YGDocLibOwner, YGDocLibID, TenantID, SPAccoutID, Created, CreatBy,
    Modified, ModifyBy)
  VALUES (_ID, _YGDocLibOwner, _YGDocLibID, _TenantID, _SPAccoutID, _Created, _CreatBy, _Modified, _ModifyBy);
END$$

DROP PROCEDURE IF EXISTS LorriRia_Document_DocLibraryOwner_Delete$$
CREATE PROCEDURE LorriRia_Document_DocLibraryOwner_Delete(IN _YGDocLibID BIGINT)
BEGIN
  DELETE FROM LorriRia_Document_DocLibraryOwner WHERE YGDocLibID = _YGDocLibID;
END$$

DROP PROCEDURE IF EXISTS LorriRia_Document_DocLibraryOwner_Select$$
CREATE PROCEDURE LorriRia_Document_DocLibraryOwner_Select(IN _YGDocLibID BIGINT)
BEGIN
  SELECT SPAccoutID FROM LorriRia_Document_DocLibraryOwner WHERE YGDocLibID = _YGDocLibID ORDER BY Created, ID;
END$$

-- Favourites ---------------------------------------------------------------------------------------

CREATE TABLE IF NOT EXISTS LorriRia_Document_DocFavorites (
  ID BIGINT NOT NULL PRIMARY KEY,
  TenantID BIGINT NOT NULL,
  AccountID VARCHAR(64) NOT NULL,
  UserName VARCHAR(256) NULL,
  YGDocSPGUID VARCHAR(64) NOT NULL,
  CreatBy VARCHAR(64) NULL,
  CreatByUserName VARCHAR(256) NULL,
  CreatBySPUserName VARCHAR(256) NULL,
  Created DATETIME NOT NULL,
  UNIQUE KEY UX_DocFavorites_Account_Doc (TenantID, AccountID, YGDocSPGUID)
)$$

-- A user's second favourite of the same document keeps the first.
DROP PROCEDURE IF EXISTS LorriRia_Document_DocFav_Add$$
CREATE PROCEDURE LorriRia_Document_DocFav_Add(IN _AccountID VARCHAR(64), IN _UserName VARCHAR(256), IN _Created DATETIME,
  IN _CreatBy VARCHAR(64), IN _CreatByUserName VARCHAR(256), IN _CreatBySPUserName VARCHAR(256), IN _TenantID BIGINT,
  IN _ID BIGINT, IN _YGDocSPGUID VARCHAR(64))
BEGIN
  INSERT INTO LorriRia_Document_DocFavorites (ID, TenantID, AccountID, UserName, YGDocSPGUID, CreatBy, CreatByUserName,
    CreatBySPUserName, Created)
  VALUES (_ID, _TenantID, _AccountID, _UserName, _YGDocSPGUID, _CreatBy, _CreatByUserName, _CreatBySPUserName, _Created)
  ON DUPLICATE KEY UPDATE ID = ID;
END$$

DROP PROCEDURE IF EXISTS LorriRia_Document_DocFav_Del$$
CREATE PROCEDURE LorriRia_Document_DocFav_Del(IN _YGDocSPGUID VARCHAR(64), IN _TenantID BIGINT)
BEGIN
  DELETE FROM LorriRia_Document_DocFavorites WHERE TenantID = _TenantID AND YGDocSPGUID = _YGDocSPGUID;
END$$

DROP PROCEDURE IF EXISTS LorriRia_Document_DocFav_Select$$
CREATE PROCEDURE LorriRia_Document_DocFav_Select(IN _TenantID BIGINT, IN _YGDocSPGUID TEXT)
BEGIN
  SELECT DISTINCT YGDocSPGUID, 1 AS Status FROM LorriRia_Document_DocFavorites
  WHERE TenantID = _TenantID AND FIND_IN_SET(YGDocSPGUID, _YGDocSPGUID);
END$$

DROP PROCEDURE IF EXISTS LorriRia_Document_DocFav_GetMyFav$$
CREATE PROCEDURE LorriRia_Document_DocFav_GetMyFav(IN _PageIndex INT, IN _PageSize INT, IN _AccountID VARCHAR(64))
BEGIN
  DECLARE _Offset INT DEFAULT GREATEST(_PageIndex - 1, 0) * _PageSize;
  SELECT f.ID, f.AccountID, f.UserName, f.Created AS OperationTime, d.YGDocID, f.YGDocSPGUID, NULL AS YGDocLibGUID,
    d.YGDocName, d.YGDocDesc, d.YGDocURL, d.YGDocFolderUrl, d.YGLibSPGUID, NULL AS DocImage, NULL AS FileDataType,
    d.YGDocSize, f.CreatBy, f.Created, f.CreatByUserName, f.CreatBySPUserName, f.TenantID, d.SiteURL,
    COUNT(*) OVER () AS TotalNum
  FROM LorriRia_Document_DocFavorites f
  LEFT JOIN LorriRia_Document_DocInfo d ON d.TenantID = f.TenantID AND d.YGDocSPGUID = f.YGDocSPGUID
  WHERE f.AccountID = _AccountID
  ORDER BY f.Created DESC, f.ID DESC
  LIMIT _Offset, _PageSize;
END$$

DELIMITER ;
