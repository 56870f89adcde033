/*
 * Loads, saves and reshapes address-book data kept in SQLite files and in typed DataSets. One
 * DBUtility instance shares a single SQLiteConnection among its table adapters. Callers run
 * InitDtSets and InitTableAdapters, point the adapters at a file with SetDatasetConnectionString,
 * then read with ReadDB or ReadXML into dataSetApp or dataSetTpl and write back with WriteDB,
 * which replaces every table's contents inside one transaction. A second connection, conn_img,
 * serves only the image table of a separate image database. Most static members build their own
 * short-lived instance or connections per call to query or patch a file, merge an uploaded
 * database or refresh stored images, and report errors with a flag instead of throwing.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using System.Configuration;
using System.ComponentModel;
using System.Diagnostics;
using System;
using calravia.AddressBook.Managers;
using System.Threading;
using System.Collections;
using log4net;
using System.Xml;
using System.Text;
using System.IO;
using calravia.common.Exceptions;
using calravia.common.utils;
using calravia.AddressBook.Resources;

namespace calravia.AddressBook.DB
{
	/// <summary>
	/// Result type of GetInsertTypeAllowed: numericOnly when ANA_CONFIG.ID_SUBTYPE is 2, and
	/// numericAndAlphanumeric in every other case, including when the config table has no row.
	/// </summary>
	public enum InsertModeAllowed
	{
		numericOnly,
		numericAndAlphanumeric
	}

	/// <summary>
	/// Instances keep state in fields: the adapters, the datasets and the shared connections. The
	/// Init methods must therefore run before any read or write. The static helpers create their
	/// own throwaway instance and never touch the caller's.
	/// </summary>
	public class DBUtility
	{
		/// <summary>
		/// Column names as they appear in the VIEW_SYSTEM_ADDRESS view, where each source column
		/// carries its table name as a prefix; AddColBadge, FilterDtSetApp and GroupViewOnMember
		/// read view rows through these.
		/// </summary>
		public const string col_VIEW_ANA_APT_ID_APT = "ANA_APT_ID_APT";
		public const string col_VIEW_ANA_APT_SysAddr = "ANA_APT_SysAddr";
		public const string col_VIEW_ANA_APT_Block = "ANA_APT_Block_";
		public const string col_VIEW_ANA_APT_Floor = "ANA_APT_Floor";
		public const string col_VIEW_ANA_APT_Apt = "ANA_APT_Apt";
		public const string col_VIEW_ANA_APT_Descri = "ANA_APT_Descri";
		public const string col_VIEW_ANA_APT_TYPE_Descri = "ANA_APT_TYPE_Descri";
		public const string col_VIEW_ANA_APT_LocalMsgText = "ANA_APT_LocalMsgText";
		public const string col_VIEW_ANA_MEMBER_ID_MEMBER = "ANA_MEMBER_ID_MEMBER";
		public const string col_VIEW_ANA_MEMBER_Surname = "ANA_MEMBER_Surname";
		public const string col_VIEW_ANA_MEMBER_Title = "ANA_MEMBER_Title";
		public const string col_VIEW_ANA_MEMBER_Name = "ANA_MEMBER_Name";
		public const string col_VIEW_ANA_MEMBER_TYPE_Descri = "ANA_MEMBER_TYPE_Descri";
		public const string col_VIEW_ANA_MEMBER_Public = "ANA_MEMBER_Public";
		public const string col_VIEW_ANA_DESCRI_BLOCK_Descri = "ANA_DESCRI_BLOCK_Descri";

		/// <summary>
		/// Plain column names of the ANA_MEMBER table; InsertMember reads a member row through
		/// them.
		/// </summary>
		public const string col_ANA_MEMBER_ID_MEMBER = "ID_MEMBER";
		public const string col_ANA_MEMBER_INDEX = "Index";
		public const string col_ANA_MEMBER_TITLE = "Title";
		public const string col_ANA_MEMBER_NAME = "Name";
		public const string col_ANA_MEMBER_SURNAME = "Surname";
		public const string col_ANA_MEMBER_ID_MEMBER_TYPE = "ID_MEMBER_TYPE";
		public const string col_ANA_MEMBER_PUBLIC = "Public";
		public const string col_ANA_MEMBER_NOTE = "Note";

		/// <summary>
		/// Column names of the ANA_APT table; LocalRecallTime is the column that AddColLocalRec
		/// adds when a file lacks it.
		/// </summary>
		public const string col_ANA_APT_ID_APT = "ID_APT";
		public const string col_ANA_APT_ID_MEMBER = "ID_MEMBER";
		public const string col_ANA_APT_Public = "Public";
		public const string col_ANA_APT_LocalMsgText = "LocalMsgText";
		public const string col_ANA_APT_Block = "Block";
		public const string col_ANA_APT_Floor = "Floor";
		public const string col_ANA_APT_Type = "ID_APT_TYPE";
		public const string col_ANA_APT_SysAddr = "SysAddr";
		public const string col_ANA_APT_Apt = "Apt";
		public const string col_ANA_APT_LocalRecallTime = "LocalRecallTime";
		public const string col_ANA_APT_Descri = "Descri";

		public const string col_ANA_MEMBER_TYPE_ID_MEMBER_TYPE = "ID_MEMBER_TYPE";
		public const string col_ANA_MEMBER_TYPE_DESCRI = "DESCRI";

		public const string col_ANA_IMG_ID_IMG = "ID_IMG";
		public const string col_ANA_IMG_DESCRI = "DESCRI";

		public const string col_LOCAL_ASS_APT_IMG_ID_APT = "ID_APT";
		public const string col_LOCAL_ASS_APT_IMG_ID_IMG = "ID_IMG";

		/// <summary>
		/// Columns of ANA_IMG in the image database (DataSetImgData), which stores the image bytes;
		/// the ANA_IMG that CreateImageTables creates in the application file has only ID_IMG and
		/// DESCRI.
		/// </summary>
		public const string col_IMG_ID_IMG = "ID_IMG";
		public const string col_IMG_NAME = "NAME";
		public const string col_IMG_BINARY_CONTENT = "BINARY_CONTENT";

		public const string col_ANA_BADGE_ID_BADGE = "ID_BADGE";
		public const string col_ANA_BADGE_ID_TIPO_BADGE = "ID_TIPO_BADGE";

		/// <summary>
		/// Several constants share one string: col_ANA_MEMBER_ID_MEMBER,
		/// col_ASS_MEMBER_APT_ID_MEMBER and col_ID_MEMBER are all ID_MEMBER. They index the same
		/// column in any table that has it, so one can stand in for another, as GetAllImages does.
		/// </summary>
		public const string col_ASS_MEMBER_APT_ID_MEMBER = "ID_MEMBER";
		public const string col_ASS_MEMBER_APT_ID_APT = "ID_APT";

		public const string col_ASS_MEMBER_BADGE_ID_MEMBER = "ID_MEMBER";
		public const string col_ASS_MEMBER_BADGE_ID_BADGE = "ID_BADGE";

		public const string col_ASS_BADGE_FUNCTION_ID_BADGE = "ID_BADGE";
		public const string col_ASS_BADGE_FUNCTION_ID_FUNCTION = "ID_FUNCTION";

		public const string col_ANA_BADGE_FUNCTION_ID_FUNCTION = "ID_FUNCTION";
		public const string col_ANA_BADGE_FUNCTION_DESCRI = "DESCRI";

		public const string col_ANA_BADGE_TYPE_ID_TIPO_BADGE = "ID_TIPO_BADGE";
		public const string col_ANA_BADGE_TYPE_DESCRI = "DESCRI";

		public const string col_ANA_APT_TYPE_ID_APT_TYPE = "ID_APT_TYPE";
		public const string col_ANA_APT_TYPE_DESCRI = "DESCRI";

		public const string col_ANA_DESCRI_BLOCK_Block = "Block";
		public const string col_ANA_DESCRI_BLOCK_Descri = "Descri";

		public const string col_ANA_DESCRI_BLOCK_FLOOR_Block = "Block";
		public const string col_ANA_DESCRI_BLOCK_FLOOR_Floor = "Floor";
		public const string col_ANA_DESCRI_BLOCK_FLOOR_Descri = "Descri";

		/// <summary>
		/// The two string columns of dtTableCurrSel, the selection table built by InitCurrSelTable.
		/// </summary>
		public const string col_ID_APT = "ID_APT";
		public const string col_ID_MEMBER = "ID_MEMBER";

		/// <summary>
		/// The first three names are columns added at run time to the view table by AddColBadge,
		/// AddColAptImage and AddColCheck. The ID_BADGE, ID_FUNCTION and DESCR_BADGE names are the
		/// columns of the table that RetrieveBadgeFunctions returns.
		/// </summary>
		public const string colBadgeName = "BADGES";
		public const string colImgApt = "APT_IMAGE";
		public const string colCheckContact = "CONT_CHECK";
		public const string colPublicName = "[ANA_MEMBER_Public]";
		public const string colTmpBadge_idBadge = "ID_BADGE";
		public const string colTmpBadge_idFunction = "ID_FUNCTION";
		public const string colTmpBadge_descrBadge = "DESCR_BADGE";
		/// <summary>
		/// AddColBadge writes this prefix before the first badge description when a member has more
		/// than one badge-function row.
		/// </summary>
		public const string plusSign = "(+) ";
		/// <summary>
		/// One logger shared by every instance and by the static helpers; WriteLog sends its text
		/// through it.
		/// </summary>
		public static readonly ILog log4Net = LogManager.GetLogger(typeof(DBUtility));
		private static string fileModName = "dbModified.txt";

		/// <summary>
		/// dataSetTpl receives imported data from ReadXML or from an importedData ReadDB,
		/// dataSetApp holds the application database, and dataSetImg holds the image database.
		/// InitDtSets creates all three empty.
		/// </summary>
		public DataSetImpData dataSetTpl;
		public DataSetImpData dataSetApp;
		public DataSetImgData dataSetImg;

		public DataSetImpData.ANA_MEMBERDataTable bck_ANA_MEMBER;
		public DataSetImpData.ASS_MEMBER_APTDataTable bck_ASS_MEMBER_APT;
		public DataSetImpData.ASS_MEMBER_BADGEDataTable bck_ASS_MEMBER_BADGE;
		public DataSetImpData.VIEW_SYSTEM_ADDRESSDataTable bck_VIEW_SYSTEM_ADDRESS;
		public DataSetImpData.ANA_APTDataTable bck_ANA_APT;
		public DataSetImpData.LOCAL_ASS_APT_IMGDataTable bck_LOCAL_ASS_APT_IMG;
		public DataSetImpData bck_dataSetApp;

		/// <summary>
		/// One typed adapter per table of DataSetImpData. InitTableAdapters creates them, and
		/// SetAdaptersConnString binds every one of them to the single shared conn.
		/// </summary>
		public calravia.AddressBook.DataSetImpDataTableAdapters.ANA_APT_TYPETableAdapter anA_APT_TYPETableAdapter1;
		public calravia.AddressBook.DataSetImpDataTableAdapters.ANA_APTTableAdapter anA_APTTableAdapter1;
		public calravia.AddressBook.DataSetImpDataTableAdapters.ANA_BADGE_FUNCTIONTableAdapter anA_BADGE_FUNCTIONTableAdapter1;
		public calravia.AddressBook.DataSetImpDataTableAdapters.ANA_BADGE_TYPETableAdapter anA_BADGE_TYPETableAdapter1;
		public calravia.AddressBook.DataSetImpDataTableAdapters.ANA_BADGETableAdapter anA_BADGETableAdapter1;
		public calravia.AddressBook.DataSetImpDataTableAdapters.ANA_CONFIGTableAdapter anA_CONFIGTableAdapter1;
		public calravia.AddressBook.DataSetImpDataTableAdapters.ANA_DBTableAdapter anA_DBTableAdapter1;
		public calravia.AddressBook.DataSetImpDataTableAdapters.ANA_DESCRI_BLOCK_FLOORTableAdapter anA_DESCRI_BLOCK_FLOORTableAdapter1;
		public calravia.AddressBook.DataSetImpDataTableAdapters.ANA_DESCRI_BLOCKTableAdapter anA_DESCRI_BLOCKTableAdapter1;
		public calravia.AddressBook.DataSetImpDataTableAdapters.ANA_EXTERNAL_UNITTableAdapter anA_EXTERNAL_UNITTableAdapter1;
		public calravia.AddressBook.DataSetImpDataTableAdapters.ANA_IMGTableAdapter anA_IMGTableAdapter1;
		public calravia.AddressBook.DataSetImpDataTableAdapters.ANA_MEMBER_TYPETableAdapter anA_MEMBER_TYPETableAdapter1;
		public calravia.AddressBook.DataSetImpDataTableAdapters.ANA_MEMBERTableAdapter anA_MEMBERTableAdapter1;
		public calravia.AddressBook.DataSetImpDataTableAdapters.ANA_SWITCHBOARDTableAdapter anA_SWITCHBOARDTableAdapter1;
		public calravia.AddressBook.DataSetImpDataTableAdapters.ASS_BADGE_FUNCTIONTableAdapter asS_BADGE_FUNCTIONTableAdapter1;
		public calravia.AddressBook.DataSetImpDataTableAdapters.ASS_MEMBER_APTTableAdapter asS_MEMBER_APTTableAdapter1;
		public calravia.AddressBook.DataSetImpDataTableAdapters.ASS_MEMBER_BADGETableAdapter asS_MEMBER_BADGETableAdapter1;
		public calravia.AddressBook.DataSetImpDataTableAdapters.LOCAL_ASS_APT_IMGTableAdapter locaL_ASS_APT_IMGTableAdapter1;
		public calravia.AddressBook.DataSetImpDataTableAdapters.VIEW_SYSTEM_ADDRESSTableAdapter vieW_SYSTEM_ADDRESSTableAdapter1;

		/// <summary>
		/// Created by InitTableAdapters with an empty SelectCommand, so that SetAdaptersConnString
		/// can attach conn to that command.
		/// </summary>
		public SQLiteDataAdapter adapterBadgFun;

		public static int sysAddressLimit = -1;

		public static string uplAddbookDBFolder = "";
		public static string uplAddbookDBName = "";
		public static string prjAddbookDBFolder = "";
		public static string prjAddbookDBName = "";
		/// <summary>
		/// Set to true by WriteDB after a committed appDB write; nothing in this class sets it back
		/// to false.
		/// </summary>
		public static bool dbHasModified = false;
        public static readonly string surFirstLetterCol = "SurnameFirstLetter";
		/// <summary>
		/// WriteLog produces output only when this value equals 1.
		/// </summary>
		public static int useLog = 0;
		private bool alreadyImported;

		/// <summary>
		/// Adapter for the image database, bound to conn_img rather than conn.
		/// </summary>
		public calravia.AddressBook.DataSetImgDataTableAdapters.ANA_IMGTableAdapter adaptImgTable;

		/// <summary>
		/// Selects the file or dataset a call works on. The members after undefined take 0 to 3 in
		/// order, so importedData is 0 and imgDB is 3. In ReadDB, WriteDB and
		/// RetrieveBadgeFunctions, only appDB and importedData map to a dataset.
		/// </summary>
		public enum DBType
		{
			undefined = -1,
			importedData,
			appDB,
			uploadedDB,
			imgDB
		}

		// used to hold key-value row database
		public DataTable dtTableCurrSel;

		/// <summary>
		/// Shared by every DataSetImpData adapter. Each SetDatasetConnectionString call replaces it
		/// with a new object, and WriteDB disposes it when it finishes.
		/// </summary>
		public SQLiteConnection conn;
		/// <summary>
		/// Connection used only by adaptImgTable for the image database; SetAdaptersConnString_img
		/// replaces it.
		/// </summary>
		public SQLiteConnection conn_img;

		public bool AlreadyImported
		{
			get
			{
				return alreadyImported;
			}
			set
			{
				alreadyImported = value;
			}
		}

		/// <summary>
		/// Maps a DBType to a connection string of the form data source=&lt;path&gt;. Example:
		/// appDB with prjAddbookDBFolder F and prjAddbookDBName N gives data source=F\N on Windows.
		/// For undefined the path stays empty, and the result is just data source=.
		/// </summary>
		public string BuildConnectionString(DBType dbType)
		{
			// The combined path replaces {0}; no other connection options are set.
			string connStr = "data source={0}";
			string addBookDBPath = string.Empty;

			switch (dbType)
			{
				case DBType.importedData:
					// The imported and image file names come from the appSettings keys impDBName
					// and imgDbName. If a key is missing, the value is null and Path.Combine
					// throws ArgumentNullException.
					addBookDBPath = System.IO.Path.Combine(AppFolderManager.GetFolder(FolderType.impDBFolder),System.Configuration.ConfigurationManager.AppSettings["impDBName"]);
					break;
				case DBType.uploadedDB:
					// The uploaded and app cases read the static folder and name fields, so these
					// must be assigned first; with both fields empty Path.Combine returns an empty
					// path.
					addBookDBPath = System.IO.Path.Combine(uplAddbookDBFolder,uplAddbookDBName);
					break;
				case DBType.appDB:
					addBookDBPath = System.IO.Path.Combine(prjAddbookDBFolder, prjAddbookDBName);
					break;
				case DBType.imgDB:
					addBookDBPath = System.IO.Path.Combine(AppFolderManager.GetFolder(FolderType.imgDBFolder), System.Configuration.ConfigurationManager.AppSettings["imgDbName"]);
					break;
			}

			return string.Format(connStr, addBookDBPath);
		}

		/// <summary>
		/// Replaces all three datasets with new empty ones, which drops any rows already loaded.
		/// Run it before ReadDB, ReadXML or ReadDB_img.
		/// </summary>
		public void InitDtSets()
		{
			dataSetTpl = new DataSetImpData();
			dataSetApp = new DataSetImpData();
			dataSetImg = new DataSetImgData();
		}

		/// <summary>
		/// Must run before any SetDatasetConnectionString overload, because those assign
		/// connections to the adapter fields created here.
		/// </summary>
		public void InitTableAdapters()
		{
			// define an instance of every table adapter
			anA_APT_TYPETableAdapter1 = new calravia.AddressBook.DataSetImpDataTableAdapters.ANA_APT_TYPETableAdapter();
			anA_APTTableAdapter1 = new calravia.AddressBook.DataSetImpDataTableAdapters.ANA_APTTableAdapter();
			anA_BADGE_FUNCTIONTableAdapter1 = new calravia.AddressBook.DataSetImpDataTableAdapters.ANA_BADGE_FUNCTIONTableAdapter();
			anA_BADGE_TYPETableAdapter1 = new calravia.AddressBook.DataSetImpDataTableAdapters.ANA_BADGE_TYPETableAdapter();
			anA_BADGETableAdapter1 = new calravia.AddressBook.DataSetImpDataTableAdapters.ANA_BADGETableAdapter();
			anA_CONFIGTableAdapter1 = new calravia.AddressBook.DataSetImpDataTableAdapters.ANA_CONFIGTableAdapter();
			anA_DBTableAdapter1 = new calravia.AddressBook.DataSetImpDataTableAdapters.ANA_DBTableAdapter();
			anA_DESCRI_BLOCK_FLOORTableAdapter1 = new calravia.AddressBook.DataSetImpDataTableAdapters.ANA_DESCRI_BLOCK_FLOORTableAdapter();
			anA_DESCRI_BLOCKTableAdapter1 = new calravia.AddressBook.DataSetImpDataTableAdapters.ANA_DESCRI_BLOCKTableAdapter();
			anA_EXTERNAL_UNITTableAdapter1 = new calravia.AddressBook.DataSetImpDataTableAdapters.ANA_EXTERNAL_UNITTableAdapter();
			anA_IMGTableAdapter1 = new calravia.AddressBook.DataSetImpDataTableAdapters.ANA_IMGTableAdapter();
			anA_MEMBER_TYPETableAdapter1 = new calravia.AddressBook.DataSetImpDataTableAdapters.ANA_MEMBER_TYPETableAdapter();
			anA_MEMBERTableAdapter1 = new calravia.AddressBook.DataSetImpDataTableAdapters.ANA_MEMBERTableAdapter();
			anA_SWITCHBOARDTableAdapter1 = new calravia.AddressBook.DataSetImpDataTableAdapters.ANA_SWITCHBOARDTableAdapter();
			asS_BADGE_FUNCTIONTableAdapter1 = new calravia.AddressBook.DataSetImpDataTableAdapters.ASS_BADGE_FUNCTIONTableAdapter();
			asS_MEMBER_APTTableAdapter1 = new calravia.AddressBook.DataSetImpDataTableAdapters.ASS_MEMBER_APTTableAdapter();
			asS_MEMBER_BADGETableAdapter1 = new calravia.AddressBook.DataSetImpDataTableAdapters.ASS_MEMBER_BADGETableAdapter();
			locaL_ASS_APT_IMGTableAdapter1 = new calravia.AddressBook.DataSetImpDataTableAdapters.LOCAL_ASS_APT_IMGTableAdapter();
			vieW_SYSTEM_ADDRESSTableAdapter1 = new calravia.AddressBook.DataSetImpDataTableAdapters.VIEW_SYSTEM_ADDRESSTableAdapter();
			// The select command is created empty here so that SetAdaptersConnString can set its
			// Connection directly.
			adapterBadgFun = new System.Data.SQLite.SQLiteDataAdapter();
			adapterBadgFun.SelectCommand = new System.Data.SQLite.SQLiteCommand();

			// all datasets table adapters
			anA_APT_TYPETableAdapter1.ClearBeforeFill = true;
			// ClearBeforeFill makes each Fill empty its target table first. A repeated ReadDB into
			// the same dataset therefore replaces the rows instead of appending them.
			anA_APTTableAdapter1.ClearBeforeFill = true;
			anA_BADGE_FUNCTIONTableAdapter1.ClearBeforeFill = true;
			anA_BADGE_TYPETableAdapter1.ClearBeforeFill = true;
			anA_BADGETableAdapter1.ClearBeforeFill = true;
			anA_CONFIGTableAdapter1.ClearBeforeFill = true;
			anA_DBTableAdapter1.ClearBeforeFill = true;
			anA_DESCRI_BLOCK_FLOORTableAdapter1.ClearBeforeFill = true;
			anA_DESCRI_BLOCKTableAdapter1.ClearBeforeFill = true;
			anA_EXTERNAL_UNITTableAdapter1.ClearBeforeFill = true;
			anA_IMGTableAdapter1.ClearBeforeFill = true;
			anA_MEMBER_TYPETableAdapter1.ClearBeforeFill = true;
			anA_MEMBERTableAdapter1.ClearBeforeFill = true;
			anA_SWITCHBOARDTableAdapter1.ClearBeforeFill = true;
			asS_BADGE_FUNCTIONTableAdapter1.ClearBeforeFill = true;
			asS_MEMBER_APTTableAdapter1.ClearBeforeFill = true;
			asS_MEMBER_BADGETableAdapter1.ClearBeforeFill = true;
			locaL_ASS_APT_IMGTableAdapter1.ClearBeforeFill = true;
			vieW_SYSTEM_ADDRESSTableAdapter1.ClearBeforeFill = true;

			// SetAdaptersConnString does not touch the image adapter; it gets conn_img only from
			// SetAdaptersConnString_img.
			adaptImgTable = new calravia.AddressBook.DataSetImgDataTableAdapters.ANA_IMGTableAdapter();
			adaptImgTable.ClearBeforeFill = true;
		}

		/// <summary>
		/// Creates the selection table that FilterDtSetApp and RowAlreadySelected read. Both id
		/// columns are strings, so ids are always compared as text.
		/// </summary>
		public void InitCurrSelTable()
		{
			dtTableCurrSel = new DataTable("DTCurrSel");
			dtTableCurrSel.Columns.Add(col_ID_APT,typeof(string));
			dtTableCurrSel.Columns.Add(col_ID_MEMBER, typeof(string));
		}

		/// <summary>
		/// Overload for callers that already hold a full connection string, as the static helpers
		/// do when they build data source=&lt;path&gt; themselves.
		/// </summary>
		public void SetDatasetConnectionString(string connStr)
		{
			this.SetAdaptersConnString(connStr);
		}

		/// <summary>
		/// Builds the string for dbType with BuildConnectionString, then rebinds all main adapters
		/// to a new connection.
		/// </summary>
		public void SetDatasetConnectionString(DBType dbType)
		{
			string connStr = BuildConnectionString(dbType);
			this.SetAdaptersConnString(connStr);
		}

		/// <summary>
		/// Same as the main overloads, but rebinds only adaptImgTable, through conn_img.
		/// </summary>
		public void SetDatasetConnectionString_img(string connStr)
		{
			this.SetAdaptersConnString_img(connStr);
		}

		public void SetDatasetConnectionString_img(DBType dbType)
		{
			string connStr = BuildConnectionString(dbType);
			this.SetAdaptersConnString_img(connStr);
		}

		/// <summary>
		/// Set the connection for all data set tables adapters to the specified connection string
		/// </summary>
		/// <param name="connStr"></param>
		private void SetAdaptersConnString(string connStr)
		{
			// Each call creates a new connection object, and the previous one is not closed here.
			// Every adapter shares this one object. That sharing lets WriteDB run all its inserts
			// on the same connection on which it began its transaction.
			conn = new SQLiteConnection(connStr);

			anA_APTTableAdapter1.Connection = conn;
			anA_APT_TYPETableAdapter1.Connection = conn;
			anA_BADGETableAdapter1.Connection = conn;
			anA_BADGE_FUNCTIONTableAdapter1.Connection = conn;
			anA_BADGE_TYPETableAdapter1.Connection = conn;
			anA_CONFIGTableAdapter1.Connection = conn;
			anA_DBTableAdapter1.Connection = conn;
			anA_DESCRI_BLOCKTableAdapter1.Connection = conn;
			anA_DESCRI_BLOCK_FLOORTableAdapter1.Connection = conn;
			anA_EXTERNAL_UNITTableAdapter1.Connection = conn;
			anA_MEMBERTableAdapter1.Connection = conn;
			anA_MEMBER_TYPETableAdapter1.Connection = conn;
			anA_SWITCHBOARDTableAdapter1.Connection = conn;
			asS_BADGE_FUNCTIONTableAdapter1.Connection = conn;
			asS_MEMBER_APTTableAdapter1.Connection = conn;
			asS_MEMBER_BADGETableAdapter1.Connection = conn;
			anA_IMGTableAdapter1.Connection = conn;
			locaL_ASS_APT_IMGTableAdapter1.Connection = conn;
			vieW_SYSTEM_ADDRESSTableAdapter1.Connection = conn;
			// The badge adapter's select command follows the same connection as the typed
			// adapters.
			adapterBadgFun.SelectCommand.Connection = conn;
		}

		private void SetAdaptersConnString_img(string connStr)
		{
			// Only the image adapter uses this connection; the main adapters keep conn.
			conn_img = new SQLiteConnection(connStr);
			adaptImgTable.Connection = conn_img;
		}

		/// <summary>
		/// Reader settings for the import files. A DTD in a file makes reading throw instead of
		/// being processed. With XmlResolver set to null, no external resource is fetched.
		/// </summary>
		private static XmlReader CreateSafeXmlReader(string path)
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = DtdProcessing.Prohibit;
			settings.XmlResolver = null;
			return XmlReader.Create(path, settings);
		}

		/// <summary>
		/// Loads the column definitions of an untyped table from an XSD file through the restricted
		/// reader.
		/// </summary>
		private static void ReadSchemaSafe(System.Data.DataTable table, string path)
		{
			using (XmlReader reader = CreateSafeXmlReader(path))
			{
				table.ReadXmlSchema(reader);
			}
		}

		/// <summary>
		/// The using block disposes the reader on exit, so the file is released even when ReadXml
		/// throws.
		/// </summary>
		private static void ReadXmlSafe(System.Data.DataTable table, string path)
		{
			using (XmlReader reader = CreateSafeXmlReader(path))
			{
				table.ReadXml(reader);
			}
		}

		/// <summary>
		/// Imports paired TABLE.XSD and TABLE.XML files from importPath into dataSetTpl. Each pair
		/// is read into a fresh untyped table, the typed destination is cleared, and rows are
		/// copied by column name. The sixteen pairs before the image section are required. A
		/// missing or malformed file jumps to the catch, and the tables already copied keep their
		/// new rows.
		/// </summary>
		public void ReadXML(string importPath, BackgroundWorker worker)
		{
			System.Data.DataTable tmpSource;
			System.Data.DataTable tmpDest;

			try
			{
				// A new untyped table per file keeps each file's columns apart from those of the
				// previous file.
				tmpSource = new System.Data.DataTable();
				// The schema is read before the data so that the table has its columns before the
				// XML rows are loaded into it.
				ReadSchemaSafe(tmpSource, System.IO.Path.Combine(importPath,"ANA_APT.XSD"));
				ReadXmlSafe(tmpSource, System.IO.Path.Combine(importPath, "ANA_APT.XML"));
				tmpDest = dataSetTpl.ANA_APT;
				// Clearing first means a second import replaces the rows instead of duplicating
				// them.
				tmpDest.Clear();
				CopyTwoTables(tmpSource, tmpDest);

				tmpSource = new System.Data.DataTable();
				ReadSchemaSafe(tmpSource, System.IO.Path.Combine(importPath, "ANA_APT_TYPE.XSD"));
				ReadXmlSafe(tmpSource, System.IO.Path.Combine(importPath, "ANA_APT_TYPE.XML"));
				tmpDest = dataSetTpl.ANA_APT_TYPE;
				tmpDest.Clear();
				CopyTwoTables(tmpSource, tmpDest);

				tmpSource = new System.Data.DataTable();
				ReadSchemaSafe(tmpSource, System.IO.Path.Combine(importPath, "ANA_BADGE.XSD"));
				ReadXmlSafe(tmpSource, System.IO.Path.Combine(importPath, "ANA_BADGE.XML"));
				tmpDest = dataSetTpl.ANA_BADGE;
				tmpDest.Clear();
				CopyTwoTables(tmpSource, tmpDest);

				tmpSource = new System.Data.DataTable();
				ReadSchemaSafe(tmpSource, System.IO.Path.Combine(importPath, "ANA_BADGE_FUNCTION.XSD"));
				ReadXmlSafe(tmpSource, System.IO.Path.Combine(importPath, "ANA_BADGE_FUNCTION.XML"));
				tmpDest = dataSetTpl.ANA_BADGE_FUNCTION;
				tmpDest.Clear();
				CopyTwoTables(tmpSource, tmpDest);

				tmpSource = new System.Data.DataTable();
				ReadSchemaSafe(tmpSource, System.IO.Path.Combine(importPath, "ANA_BADGE_TYPE.XSD"));
				ReadXmlSafe(tmpSource, System.IO.Path.Combine(importPath, "ANA_BADGE_TYPE.XML"));
				tmpDest = dataSetTpl.ANA_BADGE_TYPE;
				tmpDest.Clear();
				CopyTwoTables(tmpSource, tmpDest);

				tmpSource = new System.Data.DataTable();
				ReadSchemaSafe(tmpSource, System.IO.Path.Combine(importPath, "ANA_CONFIG.XSD"));
				ReadXmlSafe(tmpSource, System.IO.Path.Combine(importPath, "ANA_CONFIG.XML"));
				tmpDest = dataSetTpl.ANA_CONFIG;
				tmpDest.Clear();
				CopyTwoTables(tmpSource, tmpDest);

				tmpSource = new System.Data.DataTable();
				ReadSchemaSafe(tmpSource, System.IO.Path.Combine(importPath, "ANA_DB.XSD"));
				ReadXmlSafe(tmpSource, System.IO.Path.Combine(importPath, "ANA_DB.XML"));
				tmpDest = dataSetTpl.ANA_DB;
				tmpDest.Clear();
				CopyTwoTables(tmpSource, tmpDest);

				tmpSource = new System.Data.DataTable();
				ReadSchemaSafe(tmpSource, System.IO.Path.Combine(importPath, "ANA_DESCRI_BLOCK.XSD"));
				ReadXmlSafe(tmpSource, System.IO.Path.Combine(importPath, "ANA_DESCRI_BLOCK.XML"));
				tmpDest = dataSetTpl.ANA_DESCRI_BLOCK;
				tmpDest.Clear();
				CopyTwoTables(tmpSource, tmpDest);

				tmpSource = new System.Data.DataTable();
				ReadSchemaSafe(tmpSource, System.IO.Path.Combine(importPath, "ANA_DESCRI_BLOCK_FLOOR.XSD"));
				ReadXmlSafe(tmpSource, System.IO.Path.Combine(importPath, "ANA_DESCRI_BLOCK_FLOOR.XML"));
				tmpDest = dataSetTpl.ANA_DESCRI_BLOCK_FLOOR;
				tmpDest.Clear();
				CopyTwoTables(tmpSource, tmpDest);

				tmpSource = new System.Data.DataTable();
				ReadSchemaSafe(tmpSource, System.IO.Path.Combine(importPath, "ANA_EXTERNAL_UNIT.XSD"));
				ReadXmlSafe(tmpSource, System.IO.Path.Combine(importPath, "ANA_EXTERNAL_UNIT.XML"));
				tmpDest = dataSetTpl.ANA_EXTERNAL_UNIT;
				tmpDest.Clear();
				CopyTwoTables(tmpSource, tmpDest);

				tmpSource = new System.Data.DataTable();
				ReadSchemaSafe(tmpSource, System.IO.Path.Combine(importPath, "ANA_MEMBER.XSD"));
				ReadXmlSafe(tmpSource, System.IO.Path.Combine(importPath, "ANA_MEMBER.XML"));
				tmpDest = dataSetTpl.ANA_MEMBER;
				tmpDest.Clear();
				CopyTwoTables(tmpSource, tmpDest);

				tmpSource = new System.Data.DataTable();
				ReadSchemaSafe(tmpSource, System.IO.Path.Combine(importPath, "ANA_MEMBER_TYPE.XSD"));
				ReadXmlSafe(tmpSource, System.IO.Path.Combine(importPath, "ANA_MEMBER_TYPE.XML"));
				tmpDest = dataSetTpl.ANA_MEMBER_TYPE;
				tmpDest.Clear();
				CopyTwoTables(tmpSource, tmpDest);

				tmpSource = new System.Data.DataTable();
				ReadSchemaSafe(tmpSource, System.IO.Path.Combine(importPath, "ANA_SWITCHBOARD.XSD"));
				ReadXmlSafe(tmpSource, System.IO.Path.Combine(importPath, "ANA_SWITCHBOARD.XML"));
				tmpDest = dataSetTpl.ANA_SWITCHBOARD;
				tmpDest.Clear();
				CopyTwoTables(tmpSource, tmpDest);

				tmpSource = new System.Data.DataTable();
				ReadSchemaSafe(tmpSource, System.IO.Path.Combine(importPath, "ASS_BADGE_FUNCTION.XSD"));
				ReadXmlSafe(tmpSource, System.IO.Path.Combine(importPath, "ASS_BADGE_FUNCTION.XML"));
				tmpDest = dataSetTpl.ASS_BADGE_FUNCTION;
				tmpDest.Clear();
				CopyTwoTables(tmpSource, tmpDest);

				tmpSource = new System.Data.DataTable();
				ReadSchemaSafe(tmpSource, System.IO.Path.Combine(importPath, "ASS_MEMBER_APT.XSD"));
				ReadXmlSafe(tmpSource, System.IO.Path.Combine(importPath, "ASS_MEMBER_APT.XML"));
				tmpDest = dataSetTpl.ASS_MEMBER_APT;
				tmpDest.Clear();
				CopyTwoTables(tmpSource, tmpDest);

				tmpSource = new System.Data.DataTable();
				ReadSchemaSafe(tmpSource, System.IO.Path.Combine(importPath, "ASS_MEMBER_BADGE.XSD"));
				ReadXmlSafe(tmpSource, System.IO.Path.Combine(importPath, "ASS_MEMBER_BADGE.XML"));
				tmpDest = dataSetTpl.ASS_MEMBER_BADGE;
				tmpDest.Clear();
				CopyTwoTables(tmpSource, tmpDest);

				// image files are present only in newer exports
				if (File.Exists(System.IO.Path.Combine(importPath, "ANA_IMG.XSD")) && File.Exists(System.IO.Path.Combine(importPath, "ANA_IMG.XML")))
				{
					// When either ANA_IMG file is absent, this block is skipped and
					// dataSetTpl.ANA_IMG keeps any rows it already had, because it is not cleared.
					tmpSource = new System.Data.DataTable();
					ReadSchemaSafe(tmpSource, System.IO.Path.Combine(importPath, "ANA_IMG.XSD"));
					ReadXmlSafe(tmpSource, System.IO.Path.Combine(importPath, "ANA_IMG.XML"));
					tmpDest = dataSetTpl.ANA_IMG;
					tmpDest.Clear();
					CopyTwoTables(tmpSource, tmpDest);
				}

				// images associated to an apt
				tmpSource = new System.Data.DataTable();
				// The source files are named LOCAL_ASS_IMG_APP, while the destination is the
				// LOCAL_ASS_APT_IMG table. As with ANA_IMG, if either file is absent the
				// destination is not cleared.
				if (File.Exists(System.IO.Path.Combine(importPath, "LOCAL_ASS_IMG_APP.XSD")) && File.Exists(System.IO.Path.Combine(importPath, "LOCAL_ASS_IMG_APP.XML")))
				{
					ReadSchemaSafe(tmpSource, System.IO.Path.Combine(importPath, "LOCAL_ASS_IMG_APP.XSD"));
					ReadXmlSafe(tmpSource, System.IO.Path.Combine(importPath, "LOCAL_ASS_IMG_APP.XML"));
					tmpDest = dataSetTpl.LOCAL_ASS_APT_IMG;
					tmpDest.Clear();
					CopyTwoTables(tmpSource, tmpDest);
				}
			}
			catch (Exception exc)
			{
				// The error is logged and thrown again as a BTException built only from this text,
				// which holds the localized message plus the original message and stack trace.
				string tmpErrMsg = LangRes.err_UnableToImportXMLFormat(exc.Message + "\n" + exc.StackTrace);

				// A pair with an empty key makes WriteLog emit the message on its own line without
				// an equals sign.
				WriteLog(null, new string[1][] { new string[2] { "", tmpErrMsg } });
				throw new common.Exceptions.BTException(tmpErrMsg);
			}
		}

		/// <summary>
		/// Appends one new row to destDt for each source row, filled by CopyNotPositional. It does
		/// not clear destDt, so callers clear it first when they want a replacement. The copies
		/// enter the table with state Added.
		/// </summary>
		public void CopyTwoTables(System.Data.DataTable sourceDt, System.Data.DataTable destDt)
		{
			DataRow rowDest;

			foreach (DataRow rowSorc in sourceDt.Rows)
			{
				rowDest = destDt.NewRow();
				CopyNotPositional(rowSorc, rowDest);
				destDt.Rows.Add(rowDest);
			}
		}

		/// <summary>
		/// Copies values between rows by column name, not by position. Example: a source with
		/// columns A, B, X and a destination with A, B, C copies A and B, ignores X, and leaves C
		/// at its default value.
		/// </summary>
		private void CopyNotPositional(System.Data.DataRow sourceDr, System.Data.DataRow destDr)
		{
			for (int idx = 0; idx < sourceDr.Table.Columns.Count; idx++)
			{
				// The name indexer of DataColumnCollection returns null for an unknown name; that
				// is how columns found only in the source are skipped.
				if (destDr.Table.Columns[sourceDr.Table.Columns[idx].ColumnName] != null)
				{
					destDr[sourceDr.Table.Columns[idx].ColumnName] = sourceDr[idx];
				}
			}
		}

		/// <summary>
		/// Checks only that the file named by the static folder and name fields exists; its
		/// contents are not opened.
		/// </summary>
		public bool DbAppExists()
		{
			if (File.Exists(System.IO.Path.Combine(prjAddbookDBFolder,prjAddbookDBName)))
				return true;
			else
				return false;
		}

		// this method reads in a destination container the data set for the application database, by default is destinated to the default connection
		public void ReadDB(BackgroundWorker worker, DoWorkEventArgs e, DBType dbType)
		{
			// Only appDB and importedData select a dataset. For any other type dataSetToUpdate
			// stays null, the first Fill in the overload below fails on it, and the caller
			// receives a BTException.
			DataSetImpData dataSetToUpdate = null;

			if (dbType == DBType.appDB)
			{
				dataSetToUpdate = dataSetApp;
			}
			else if (dbType == DBType.importedData)
			{
				dataSetToUpdate = dataSetTpl;
			}
			this.ReadDB(worker, e, dataSetToUpdate);
		}

		// this method reads in a destination container the data set for a generic database
		public void ReadDB(BackgroundWorker worker, DoWorkEventArgs e, DataSetImpData dataSetToUpdate)
		{
			try
			{
				// Reads every table from whatever file conn points to, so
				// SetDatasetConnectionString must have been called first. The worker and event
				// arguments play no part in the reads.
				this.anA_APTTableAdapter1.Fill(dataSetToUpdate.ANA_APT);
				this.anA_APT_TYPETableAdapter1.Fill(dataSetToUpdate.ANA_APT_TYPE);
				this.anA_BADGETableAdapter1.Fill(dataSetToUpdate.ANA_BADGE);
				this.anA_BADGE_FUNCTIONTableAdapter1.Fill(dataSetToUpdate.ANA_BADGE_FUNCTION);
				this.anA_BADGE_TYPETableAdapter1.Fill(dataSetToUpdate.ANA_BADGE_TYPE);
				this.anA_CONFIGTableAdapter1.Fill(dataSetToUpdate.ANA_CONFIG);
				this.anA_DBTableAdapter1.Fill(dataSetToUpdate.ANA_DB);
				this.anA_DESCRI_BLOCKTableAdapter1.Fill(dataSetToUpdate.ANA_DESCRI_BLOCK);
				this.anA_DESCRI_BLOCK_FLOORTableAdapter1.Fill(dataSetToUpdate.ANA_DESCRI_BLOCK_FLOOR);
				this.anA_EXTERNAL_UNITTableAdapter1.Fill(dataSetToUpdate.ANA_EXTERNAL_UNIT);
				this.anA_MEMBERTableAdapter1.Fill(dataSetToUpdate.ANA_MEMBER);
				this.anA_MEMBER_TYPETableAdapter1.Fill(dataSetToUpdate.ANA_MEMBER_TYPE);
				this.anA_SWITCHBOARDTableAdapter1.Fill(dataSetToUpdate.ANA_SWITCHBOARD);
				this.asS_BADGE_FUNCTIONTableAdapter1.Fill(dataSetToUpdate.ASS_BADGE_FUNCTION);
				this.asS_MEMBER_APTTableAdapter1.Fill(dataSetToUpdate.ASS_MEMBER_APT);
				this.asS_MEMBER_BADGETableAdapter1.Fill(dataSetToUpdate.ASS_MEMBER_BADGE);

				// The two image tables may be missing from a file, so each is filled only if
				// sqlite_master lists a table with that name. Otherwise the dataset table is left
				// as it was, not cleared. Example: a file without ANA_IMG gives a count of 0 and
				// leaves dataSetToUpdate.ANA_IMG untouched. The command opens and closes conn
				// around each query, so the adapters find it closed, and a Fill on a closed
				// connection opens and closes it itself.
				SQLiteCommand mySQLiteCommandImg = new SQLiteCommand();
				mySQLiteCommandImg.Connection = conn;
				mySQLiteCommandImg.Connection.Open();
				mySQLiteCommandImg.CommandText = "SELECT COUNT(*) FROM SQLITE_MASTER WHERE NAME = 'ANA_IMG'";
				object tmpCountImg = mySQLiteCommandImg.ExecuteScalar();
				mySQLiteCommandImg.Connection.Close();
				// COUNT(*) comes back boxed, so it is turned into text and parsed; any value above
				// zero means the table exists.
				if (int.Parse(tmpCountImg.ToString()) > 0)
				{
					this.anA_IMGTableAdapter1.Fill(dataSetToUpdate.ANA_IMG);
				}

				mySQLiteCommandImg.Connection.Open();
				mySQLiteCommandImg.CommandText = "SELECT COUNT(*) FROM SQLITE_MASTER WHERE NAME = 'LOCAL_ASS_APT_IMG'";
				tmpCountImg = mySQLiteCommandImg.ExecuteScalar();
				mySQLiteCommandImg.Connection.Close();
				if (int.Parse(tmpCountImg.ToString()) > 0)
				{
					this.locaL_ASS_APT_IMGTableAdapter1.Fill(dataSetToUpdate.LOCAL_ASS_APT_IMG);
				}
			}
			catch (Exception exc)
			{
				string tmpErrMsg = LangRes.err_UnableToLoadDataFromDBFormat(exc.Message + "\n" + exc.StackTrace);

				WriteLog(null, new string[1][] { new string[2] { "", tmpErrMsg } });
				throw new common.Exceptions.BTException(tmpErrMsg);
			}
		}

		/// <summary>
		/// Requires SetDatasetConnectionString_img to have run first. Reloads dataSetImg.ANA_IMG
		/// from the image database and wraps failures the same way as ReadDB.
		/// </summary>
		public void ReadDB_img(BackgroundWorker worker, DoWorkEventArgs e)
		{
			try
			{
				this.adaptImgTable.Fill(dataSetImg.ANA_IMG);
			}
			catch (Exception exc)
			{
				string tmpErrMsg = LangRes.err_UnableToLoadDataFromDBFormat(exc.Message + "\n" + exc.StackTrace);

				WriteLog(null, new string[1][] { new string[2] { "", tmpErrMsg } });
				throw new common.Exceptions.BTException(tmpErrMsg);
			}
		}

		/// <summary>
		/// Adds the two image tables to the file behind conn when they are missing; IF NOT EXISTS
		/// makes repeated calls harmless. It opens conn only if conn was closed, and closes it only
		/// in that case. Called from inside WriteDB, it therefore reuses the open connection and
		/// its running transaction.
		/// </summary>
		public void CreateImageTables()
		{
			bool close = true;
			try
			{
				//Ensures State is Open
				if (conn.State == ConnectionState.Open)
				{
					// An already open connection, as inside WriteDB, is left open when this method
					// returns.
					close = false;
				}

				SQLiteCommand mySQLiteCommand = new SQLiteCommand();
				mySQLiteCommand.Connection = conn;
				if (close)
				{
					conn.Open();
				}

				mySQLiteCommand.CommandText = "CREATE TABLE IF NOT EXISTS [LOCAL_ASS_APT_IMG] ([ID_APT] VARCHAR(36)  NULL,[ID_IMG] VARCHAR(36)  NULL)";
				mySQLiteCommand.ExecuteNonQuery();
				mySQLiteCommand.CommandText = "CREATE TABLE IF NOT EXISTS [ANA_IMG] ([ID_IMG] VARCHAR(36)  NULL,[DESCRI] VARCHAR(50)  NULL)";
				mySQLiteCommand.ExecuteNonQuery();
			}
			catch (Exception)
			{
				// Failures propagate unchanged, and the finally still closes a connection this
				// method opened itself.
				throw;
			}
			finally
			{
				if (close) { conn.Close(); }
			}
		}

		/// <summary>
		/// used with table from 1.0.20
		/// </summary>
		public void AddColLocalRec()
		{
			// Adds the LocalRecallTime column to ANA_APT. SQLite rejects ADD COLUMN when the
			// column already exists. That error, like any other here, is caught and dropped, so
			// the call can be repeated each time a file is opened. The connection is closed again
			// only if this method opened it.
			bool close = true;

			//Ensures State is Open
			if (conn.State == ConnectionState.Open)
			{
				close = false;
			}
			try
			{
				SQLiteCommand mySQLiteCommand = new SQLiteCommand();
				mySQLiteCommand.Connection = conn;
				if (close)
				{
					conn.Open();
				}

				mySQLiteCommand.CommandText = "ALTER TABLE ANA_APT ADD COLUMN LocalRecallTime INT";
				mySQLiteCommand.ExecuteNonQuery();
			}
			catch (Exception)
			{
			}
			finally
			{
				if (close){conn.Close();}
			}
		}

		/// <summary>
		/// Replaces the full contents of the file behind conn with dataSetApp or dataSetTpl. For
		/// each table it deletes every row, then marks each dataset row as Added and sends it
		/// through its adapter as an INSERT. Everything runs in one transaction, so a failure in
		/// any table rolls back all of them.
		/// </summary>
		public void WriteDB(BackgroundWorker worker, DoWorkEventArgs e, DBType dbType)
		{
			DataSetImpData dataSetToUpdate = null;

			if (dbType == DBType.appDB)
			{
				dataSetToUpdate = dataSetApp;
			}
			else if (dbType == DBType.importedData)
			{
				dataSetToUpdate = dataSetTpl;
			}
			// Declared outside the try so the catch and the finally can reach them.
			SQLiteTransaction tmpTransaction=null;
			SQLiteCommand tmpDelComm=null;

			try
			{
				// conn must be closed on entry, because Open on an already open connection throws.
				this.conn.Open();
				tmpTransaction = this.conn.BeginTransaction();


				// One command object serves every DELETE; CreateDelComm only swaps its text.
				tmpDelComm = new SQLiteCommand();
				tmpDelComm.Connection = this.conn;

				CreateDelComm(tmpDelComm, dataSetToUpdate.ANA_APT);
				// Each table's DELETE runs before that table's inserts, so the rows kept in the
				// dataset go into an empty table.
				tmpDelComm.ExecuteNonQuery();
				foreach (DataRow tmpRow in dataSetToUpdate.ANA_APT.Rows) 
				{
					// SetRowAdded forces an INSERT whether the row was loaded, edited or created.
					// Together with the DELETE above, this makes the write a full replacement.
					SetRowAdded(tmpRow);
					this.anA_APTTableAdapter1.Update(tmpRow);
				}

				CreateDelComm(tmpDelComm, dataSetToUpdate.ANA_APT_TYPE);
				tmpDelComm.ExecuteNonQuery();
				foreach (DataRow tmpRow in dataSetToUpdate.ANA_APT_TYPE.Rows) 
				{
					SetRowAdded(tmpRow);
					this.anA_APT_TYPETableAdapter1.Update(tmpRow);
				}
				
				CreateDelComm(tmpDelComm, dataSetToUpdate.ANA_BADGE);
				tmpDelComm.ExecuteNonQuery();
				foreach (DataRow tmpRow in dataSetToUpdate.ANA_BADGE.Rows) 
				{
					SetRowAdded(tmpRow);
					this.anA_BADGETableAdapter1.Update(tmpRow);
				}

				CreateDelComm(tmpDelComm, dataSetToUpdate.ANA_BADGE_FUNCTION);
				tmpDelComm.ExecuteNonQuery();
				foreach (DataRow tmpRow in dataSetToUpdate.ANA_BADGE_FUNCTION.Rows) 
				{
					SetRowAdded(tmpRow);
					this.anA_BADGE_FUNCTIONTableAdapter1.Update(tmpRow);
				}

				CreateDelComm(tmpDelComm, dataSetToUpdate.ANA_BADGE_TYPE);
				tmpDelComm.ExecuteNonQuery();
				foreach (DataRow tmpRow in dataSetToUpdate.ANA_BADGE_TYPE.Rows) 
				{
					SetRowAdded(tmpRow);
					this.anA_BADGE_TYPETableAdapter1.Update(tmpRow);
				}

				CreateDelComm(tmpDelComm, dataSetToUpdate.ANA_CONFIG);
				tmpDelComm.ExecuteNonQuery();
				foreach (DataRow tmpRow in dataSetToUpdate.ANA_CONFIG.Rows) 
				{
					SetRowAdded(tmpRow);
					this.anA_CONFIGTableAdapter1.Update(tmpRow);
				}

				CreateDelComm(tmpDelComm, dataSetToUpdate.ANA_DB);
				tmpDelComm.ExecuteNonQuery();
				foreach (DataRow tmpRow in dataSetToUpdate.ANA_DB.Rows) 
				{
					SetRowAdded(tmpRow);
					this.anA_DBTableAdapter1.Update(tmpRow);
				}

				CreateDelComm(tmpDelComm, dataSetToUpdate.ANA_DESCRI_BLOCK);
				tmpDelComm.ExecuteNonQuery();
				foreach (DataRow tmpRow in dataSetToUpdate.ANA_DESCRI_BLOCK.Rows) 
				{
					SetRowAdded(tmpRow);
					this.anA_DESCRI_BLOCKTableAdapter1.Update(tmpRow);
				}

				CreateDelComm(tmpDelComm, dataSetToUpdate.ANA_DESCRI_BLOCK_FLOOR);
				tmpDelComm.ExecuteNonQuery();
				foreach (DataRow tmpRow in dataSetToUpdate.ANA_DESCRI_BLOCK_FLOOR.Rows) 
				{
					SetRowAdded(tmpRow);
					this.anA_DESCRI_BLOCK_FLOORTableAdapter1.Update(tmpRow);
				}

				CreateDelComm(tmpDelComm, dataSetToUpdate.ANA_EXTERNAL_UNIT);
				tmpDelComm.ExecuteNonQuery();
				foreach (DataRow tmpRow in dataSetToUpdate.ANA_EXTERNAL_UNIT.Rows) 
				{
					SetRowAdded(tmpRow);
					this.anA_EXTERNAL_UNITTableAdapter1.Update(tmpRow);
				}

				CreateDelComm(tmpDelComm, dataSetToUpdate.ANA_MEMBER);
				tmpDelComm.ExecuteNonQuery();
				foreach (DataRow tmpRow in dataSetToUpdate.ANA_MEMBER.Rows) 
				{
					SetRowAdded(tmpRow);
					this.anA_MEMBERTableAdapter1.Update(tmpRow);
				}

				CreateDelComm(tmpDelComm, dataSetToUpdate.ANA_MEMBER_TYPE);
				tmpDelComm.ExecuteNonQuery();
				foreach (DataRow tmpRow in dataSetToUpdate.ANA_MEMBER_TYPE.Rows) 
				{
					SetRowAdded(tmpRow);
					this.anA_MEMBER_TYPETableAdapter1.Update(tmpRow);
				}

				CreateDelComm(tmpDelComm, dataSetToUpdate.ANA_SWITCHBOARD);
				tmpDelComm.ExecuteNonQuery();
				foreach (DataRow tmpRow in dataSetToUpdate.ANA_SWITCHBOARD.Rows) 
				{
					SetRowAdded(tmpRow);
					this.anA_SWITCHBOARDTableAdapter1.Update(tmpRow);
				}

				CreateDelComm(tmpDelComm, dataSetToUpdate.ASS_BADGE_FUNCTION);
				tmpDelComm.ExecuteNonQuery();
				foreach (DataRow tmpRow in dataSetToUpdate.ASS_BADGE_FUNCTION.Rows) 
				{
					SetRowAdded(tmpRow);
					this.asS_BADGE_FUNCTIONTableAdapter1.Update(tmpRow);
				}

				CreateDelComm(tmpDelComm, dataSetToUpdate.ASS_MEMBER_APT);
				tmpDelComm.ExecuteNonQuery();
				foreach (DataRow tmpRow in dataSetToUpdate.ASS_MEMBER_APT.Rows) 
				{
					SetRowAdded(tmpRow);
					this.asS_MEMBER_APTTableAdapter1.Update(tmpRow);
				}

				CreateDelComm(tmpDelComm, dataSetToUpdate.ASS_MEMBER_BADGE);
				tmpDelComm.ExecuteNonQuery();
				foreach (DataRow tmpRow in dataSetToUpdate.ASS_MEMBER_BADGE.Rows) 
				{
					SetRowAdded(tmpRow);
					this.asS_MEMBER_BADGETableAdapter1.Update(tmpRow);
				}

				// Makes sure the image tables exist before they are emptied and refilled. conn is
				// already open, so CreateImageTables leaves it open and its statements join the
				// running transaction.
				this.CreateImageTables();

				CreateDelComm(tmpDelComm, dataSetToUpdate.LOCAL_ASS_APT_IMG);
				tmpDelComm.ExecuteNonQuery();
				foreach (DataRow tmpRow in dataSetToUpdate.LOCAL_ASS_APT_IMG.Rows)
				{
					SetRowAdded(tmpRow);
					this.locaL_ASS_APT_IMGTableAdapter1.Update(tmpRow);
				}

				CreateDelComm(tmpDelComm, dataSetToUpdate.ANA_IMG);
				tmpDelComm.ExecuteNonQuery();
				foreach (DataRow tmpRow in dataSetToUpdate.ANA_IMG.Rows)
				{
					SetRowAdded(tmpRow);
					this.anA_IMGTableAdapter1.Update(tmpRow);
				}

				// Indexes are built inside the transaction after all inserts. CreateIndexes drops
				// its own errors, so an index failure does not roll back the data.
				CreateIndexes(this.conn);

				// The commit comes only after all tables and indexes, so the file ends up with
				// either its old contents or the complete new ones.
				tmpTransaction.Commit();

				// dbHasModified records writes of the application database only; an importedData
				// write leaves it unchanged.
				if (dbType == DBType.appDB)
				{
					dbHasModified = true;
				}
			}
			catch (Exception exc)
			{
				// Any error rolls back every table, is logged, and is thrown again as a
				// BTException that uses the same text resource as a failed load.
				tmpTransaction.Rollback();
				string tmpErrMsg = LangRes.err_UnableToLoadDataFromDBFormat(exc.Message + "\n" + exc.StackTrace);

				WriteLog(null, new string[1][] { new string[2] { "", tmpErrMsg } });
				throw new common.Exceptions.BTException(tmpErrMsg);
			}
			finally
			{
				// conn is disposed after every call, successful or not. A later read or write
				// therefore needs a new connection from SetDatasetConnectionString first.
				tmpDelComm.Dispose();
				this.conn.Close();
				this.conn.Dispose();
			}
		}

		/// <summary>
		/// Create common indexes for performance improvement
		/// </summary>
		private void CreateIndexes(SQLiteConnection conn)
		{
			// Drops and then recreates eight indexes, so the step can run on files that already
			// have them. The first failing statement silently ends the sequence, and the indexes
			// after it are not created.
			SQLiteCommand mySQLiteCommand = new SQLiteCommand();
			mySQLiteCommand.Connection = conn;

			try
			{
				mySQLiteCommand.CommandText = "DROP INDEX IF EXISTS INDEX_ANA_IMG_ID_IMG";
				mySQLiteCommand.ExecuteNonQuery();

				mySQLiteCommand.CommandText = "DROP INDEX IF EXISTS INDEX_ANA_MEMBER_SURNAME;";
				mySQLiteCommand.ExecuteNonQuery();

				mySQLiteCommand.CommandText = "DROP INDEX IF EXISTS INDEX_ANA_APT_ID_APT;";
				mySQLiteCommand.ExecuteNonQuery();

				mySQLiteCommand.CommandText = "DROP INDEX IF EXISTS INDEX_ANA_APT;";
				mySQLiteCommand.ExecuteNonQuery();

				mySQLiteCommand.CommandText = "DROP INDEX IF EXISTS INDEX_ASS_MEMBER_ID_APT;";
				mySQLiteCommand.ExecuteNonQuery();

				mySQLiteCommand.CommandText = "DROP INDEX IF EXISTS INDEX_ASS_MEMBER_ID_MEMBER;";
				mySQLiteCommand.ExecuteNonQuery();

				mySQLiteCommand.CommandText = "DROP INDEX IF EXISTS INDEX_ASS_MEMBER_BADGE_MEMBER;";
				mySQLiteCommand.ExecuteNonQuery();

				mySQLiteCommand.CommandText = "DROP INDEX IF EXISTS INDEX_ASS_MEMBER_BADGE_BADGE;";
				mySQLiteCommand.ExecuteNonQuery();

				// ANA_IMG is indexed on ID_IMG, ANA_MEMBER on (Name, Surname), ANA_APT on ID_APT
				// and on SysAddr, and both association tables on each of their two key columns.
				mySQLiteCommand.CommandText = "CREATE INDEX INDEX_ANA_IMG_ID_IMG ON ANA_IMG(ID_IMG);";
				mySQLiteCommand.ExecuteNonQuery();

				mySQLiteCommand.CommandText = "CREATE INDEX INDEX_ANA_MEMBER_SURNAME ON ANA_MEMBER(Name,Surname);";
				mySQLiteCommand.ExecuteNonQuery();

				mySQLiteCommand.CommandText = "CREATE INDEX INDEX_ANA_APT_ID_APT ON ANA_APT(ID_APT);";
				mySQLiteCommand.ExecuteNonQuery();

				mySQLiteCommand.CommandText = "CREATE INDEX INDEX_ANA_APT ON ANA_APT(SysAddr);";
				mySQLiteCommand.ExecuteNonQuery();

				mySQLiteCommand.CommandText = "CREATE INDEX INDEX_ASS_MEMBER_ID_APT ON ASS_MEMBER_APT(ID_APT);";
				mySQLiteCommand.ExecuteNonQuery();

				mySQLiteCommand.CommandText = "CREATE INDEX INDEX_ASS_MEMBER_ID_MEMBER ON ASS_MEMBER_APT(ID_MEMBER);";
				mySQLiteCommand.ExecuteNonQuery();

				mySQLiteCommand.CommandText = "CREATE INDEX INDEX_ASS_MEMBER_BADGE_MEMBER ON ASS_MEMBER_BADGE(ID_BADGE);";
				mySQLiteCommand.ExecuteNonQuery();

				mySQLiteCommand.CommandText = "CREATE INDEX INDEX_ASS_MEMBER_BADGE_BADGE ON ASS_MEMBER_BADGE(ID_MEMBER);";
				mySQLiteCommand.ExecuteNonQuery();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Uses the DataTable's TableName as the SQL table name, so typed table names must match
		/// the database tables. The name is concatenated into the text because SQL parameters
		/// cannot stand for a table name.
		/// </summary>
		private void CreateDelComm(SQLiteCommand tmpDelComm, DataTable tmpTable)
		{
			tmpDelComm.CommandText = "DELETE FROM " + tmpTable.TableName;
		}

		/// <summary>
		/// DataRow.SetAdded accepts only a row in Unchanged state. AcceptChanges first resets an
		/// Added or Modified row to Unchanged; the row then reads as Added, and the adapter's
		/// Update issues an INSERT for it.
		/// </summary>
		private void SetRowAdded(DataRow currDataRow)
		{
			currDataRow.AcceptChanges();
			currDataRow.SetAdded();
		}

		/// <summary>
		/// this method create, given an id member, a table that will contain the list of badges and function number associate with the member
		/// </summary>
		/// <param name="idMember"></param>
		/// <returns></returns>
		public System.Data.DataTable RetrieveBadgeFunctions(string idMember, DBType currDbType)
		{
			// The result has one row per badge-function pair of the member: every ASS_MEMBER_BADGE
			// row for idMember is joined to every ASS_BADGE_FUNCTION row of that badge. Example:
			// badge B1 linked to the admin function and to one other function gives two rows with
			// ID_BADGE B1. Their descriptions are B1 plus the admin label, and B1 plus the
			// open-door label.
			System.Data.DataTable tmpTable = new DataTable();

			tmpTable.Columns.Add("ID_BADGE", typeof(System.String));
			tmpTable.Columns.Add("ID_FUNCTION", typeof(System.String));
			tmpTable.Columns.Add(colTmpBadge_descrBadge, typeof(System.String));

			DataRow[] tmpRows;
			DataRow[] tmpRowsInside;
			DataRow tmpRowToAdd;

			DataSetImpData tmpSourceDataSet = null;

			// currDbType must be appDB or importedData. Any other value leaves the source null,
			// and the Select below then throws a NullReferenceException that is not caught here.
			if (currDbType == DBType.appDB)
			{
				tmpSourceDataSet = dataSetApp;
			}
			else if (currDbType == DBType.importedData)
			{
				tmpSourceDataSet = dataSetTpl;
			}

			// The id is placed between quotes in a DataTable filter expression, so ids are matched
			// as strings.
			tmpRows = tmpSourceDataSet.ASS_MEMBER_BADGE.Select("ID_MEMBER='" + idMember + "'");
			foreach (DataRow tmpRowOuter in tmpRows)
			{
				tmpRowsInside = tmpSourceDataSet.ASS_BADGE_FUNCTION.Select("ID_BADGE='" + tmpRowOuter["ID_BADGE"] + "'");
				foreach (DataRow tmpRowInner in tmpRowsInside)
				{
					tmpRowToAdd = tmpTable.NewRow();
					tmpRowToAdd["ID_BADGE"] = tmpRowInner["ID_BADGE"].ToString();
					tmpRowToAdd["ID_FUNCTION"] = tmpRowInner["ID_FUNCTION"].ToString();

					// The admin label is chosen by exact text equality with the adminFuncCode app
					// setting. Every other function code gets the open-door label, and so does
					// every code when the setting is missing.
					if (tmpRowInner["ID_FUNCTION"].ToString() == System.Configuration.ConfigurationManager.AppSettings["adminFuncCode"])
					{
						tmpRowToAdd[colTmpBadge_descrBadge] = tmpRowInner["ID_BADGE"].ToString() + " " + calravia.AddressBook.Resources.LangRes.gui_adminBadge;
					}
					else
					{
						tmpRowToAdd[colTmpBadge_descrBadge] = tmpRowInner["ID_BADGE"].ToString() + " " + calravia.AddressBook.Resources.LangRes.gui_openDoorBadge ;
					}

					tmpTable.Rows.Add(tmpRowToAdd);
				}
			}

			return tmpTable;
		}

		/// <summary>
		/// Adds the APT_IMAGE column once, then moves it to position 1 in the sysAddress view or 0
		/// in the block view; other views leave it where it is. SetOrdinal shifts the other columns
		/// to the right, so a later AddColCheck, which also targets position 1, pushes APT_IMAGE to
		/// 2 in the sysAddress view.
		/// </summary>
		public void AddColAptImage(DataSetImpData.VIEW_SYSTEM_ADDRESSDataTable VIEW_SYSTEM_ADDRESS_tmp, MainForm.View _currentView)
		{
			DataColumn tmpCol = new DataColumn(DBUtility.colImgApt);
			if (VIEW_SYSTEM_ADDRESS_tmp.Columns.IndexOf(colImgApt) < 0)
			{
				VIEW_SYSTEM_ADDRESS_tmp.Columns.Add(tmpCol);
			}

			if (_currentView == MainForm.View.sysAddress)
			{
				VIEW_SYSTEM_ADDRESS_tmp.Columns[colImgApt].SetOrdinal(1);
			}
			else if (_currentView == MainForm.View.block)
			{
				VIEW_SYSTEM_ADDRESS_tmp.Columns[colImgApt].SetOrdinal(0);
			}
		}

		/// <summary>
		/// Moves CONT_CHECK to position 1 even when the column already existed, so repeated calls
		/// leave the same layout.
		/// </summary>
		public void AddColCheck(DataSetImpData.VIEW_SYSTEM_ADDRESSDataTable VIEW_SYSTEM_ADDRESS_tmp, MainForm.View _currentView)
		{
			DataColumn tmpCol = new DataColumn(DBUtility.colCheckContact);
			if (VIEW_SYSTEM_ADDRESS_tmp.Columns.IndexOf(colCheckContact) < 0)
			{
				VIEW_SYSTEM_ADDRESS_tmp.Columns.Add(tmpCol);
			}
			VIEW_SYSTEM_ADDRESS_tmp.Columns[colCheckContact].SetOrdinal(1);
		}

		/// <summary>
		/// if not already present, adds the badge column to a view_system_address
		/// </summary>
		/// <param name="VIEW_SYSTEM_ADDRESS_tmp">the view data table</param>
		public void AddColBadge(DataSetImpData.VIEW_SYSTEM_ADDRESSDataTable VIEW_SYSTEM_ADDRESS_tmp, SQLiteDataAdapter adapterBadgFun_tmp, DBUtility.DBType tmpDbType)
		{
			// Fills the badge column of each view row from RetrieveBadgeFunctions, but uses only
			// the first badge-function row's description. Rows whose member has no badge keep
			// their current value, which is DBNull for a newly added column.
			DataColumn tmpCol = new DataColumn(DBUtility.colBadgeName);
			if (VIEW_SYSTEM_ADDRESS_tmp.Columns.IndexOf(colBadgeName) < 0)
			{
				VIEW_SYSTEM_ADDRESS_tmp.Columns.Add(tmpCol);
			}

			string tmpMemberId;
			DataTable tmpBadgeTable;
			string tmpPlusSign;
			foreach (DataRow tmpViewRow in VIEW_SYSTEM_ADDRESS_tmp.Rows)
			{
				// Each view row is looked up by its member id, so view rows of the same member get
				// the same text.
				tmpMemberId = tmpViewRow[col_VIEW_ANA_MEMBER_ID_MEMBER].ToString();
				tmpBadgeTable = null;

				// Any dbType other than importedData reads from dataSetApp.
				if (tmpDbType == DBType.importedData)
				{
					tmpBadgeTable = RetrieveBadgeFunctions(tmpMemberId,DBType.importedData);
				}
				else
				{
					tmpBadgeTable = RetrieveBadgeFunctions(tmpMemberId, DBType.appDB);
				}
				if (tmpBadgeTable.Rows.Count > 0)
				{
					tmpPlusSign = "";
					// Example: a single row gives a space followed by its description. Three rows
					// give the (+) prefix, a space, and then the first row's description.
					if (tmpBadgeTable.Rows.Count > 1)
					{
						tmpPlusSign = DBUtility.plusSign;
					}
					tmpViewRow[DBUtility.colBadgeName] = tmpPlusSign + " " + tmpBadgeTable.Rows[0][DBUtility.colTmpBadge_descrBadge].ToString();
				}
			}
		}

		/// <summary>
		/// Keeps one row per member in the view. The first row for each ID_MEMBER stays; later rows
		/// with the same id and rows with an empty id are deleted. Positions are collected first
		/// and deleted afterwards, each reduced by the number of rows already deleted, treating
		/// each Delete as removing the row from the view. Example: ids A, B, A, empty, C give
		/// positions 2 and 3, deleted as 2 and then 3 minus 1 = 2.
		/// </summary>
		public void GroupViewOnMember(System.Data.DataView  membersView)
		{
			ArrayList tempList = new ArrayList();
			ArrayList toBeRemoved = new ArrayList();

			IEnumerator myEnumerator = membersView.GetEnumerator();
			int currRow=0;
			while (myEnumerator.MoveNext())
			{
				DataRowView tmpDataRowView = (DataRowView) myEnumerator.Current;
				// ArrayList.Contains uses Equals, so string ids match by value. A DBNull id gives
				// an empty string from ToString and is removed as well.
				if (tempList.Contains(tmpDataRowView[col_VIEW_ANA_MEMBER_ID_MEMBER]) || tmpDataRowView[col_VIEW_ANA_MEMBER_ID_MEMBER].ToString()==string.Empty) 
				{
					toBeRemoved.Add(currRow);
				} 
				else 
				{
					tempList.Add(tmpDataRowView[col_VIEW_ANA_MEMBER_ID_MEMBER]);
				}
				currRow++;
			}
			// Counts the deletions already made; each later stored position is reduced by this
			// count.
			int deletedPos = 0;
			for (int i=0; i < toBeRemoved.Count; i++) 
			{
				membersView.Delete((int)toBeRemoved[i] - deletedPos);
				deletedPos++;
			}
		}

		/// <summary>
		/// Modify the dataset if needed.
		/// </summary>
		public void FilterDtSetApp(MainForm.View currView)
		{
			// Cuts dataSetApp down to what dtTableCurrSel lists. Member-keyed tables keep rows
			// whose ID_MEMBER appears in any selection row, apartment-keyed tables keep rows whose
			// ID_APT appears, and view rows need their exact apartment-member pair. Delete on a
			// row loaded from the database only marks it, and the AcceptChanges after each loop
			// removes the marked rows. Each check scans the whole selection.
			foreach (DataRow tmpRow in dataSetApp.ASS_MEMBER_BADGE)
			{
				// delete the rows whose member is not in the current selection
				string tmpIdMember=tmpRow["ID_MEMBER"].ToString();
				bool tmpMemberFound = false;
				foreach (DataRow tmpSelRow in this.dtTableCurrSel.Rows)
				{
					if (tmpSelRow["ID_MEMBER"].ToString()==tmpIdMember)
					{
						tmpMemberFound = true;
						break;
					}
				}
				if (!tmpMemberFound)
				{
					tmpRow.Delete();
				}
			}
			// After AcceptChanges the removed rows are gone from the table, so a following
			// WriteDB, which re-inserts every remaining row, leaves them out of the file.
			this.dataSetApp.ASS_MEMBER_BADGE.AcceptChanges();

			foreach (DataRow tmpRow in dataSetApp.ANA_MEMBER)
			{
				// delete the rows whose member is not in the current selection
				string tmpIdMember=tmpRow["ID_MEMBER"].ToString();
				bool tmpMemberFound=false;
				foreach (DataRow tmpSelRow in this.dtTableCurrSel.Rows)
				{
					if (tmpSelRow["ID_MEMBER"].ToString()==tmpIdMember)
					{
						tmpMemberFound = true;
						break;
					}
				}
				if (!tmpMemberFound)
				{
					tmpRow.Delete();
				}
			}
			this.dataSetApp.ANA_MEMBER.AcceptChanges();


			foreach (DataRow tmpRow in dataSetApp.ASS_MEMBER_APT)
			{
				// delete the rows whose member is not in the current selection
				string tmpIdMember=tmpRow["ID_MEMBER"].ToString();
				bool tmpMemberFound=false;
				foreach (DataRow tmpSelRow in this.dtTableCurrSel.Rows)
				{
					if (tmpSelRow["ID_MEMBER"].ToString()==tmpIdMember)
					{
						tmpMemberFound = true;
						break;
					}
				}
				if (!tmpMemberFound)
				{
					tmpRow.Delete();
				}
			}
			this.dataSetApp.ASS_MEMBER_APT.AcceptChanges();


			// Apartments are matched on ID_APT alone, so an apartment stays if any selected pair
			// names it, whatever the member.
			foreach (DataRow tmpRow in dataSetApp.ANA_APT)
			{
				// delete the rows whose apt is not in the current selection
				string tmpIdApt=tmpRow["ID_APT"].ToString();
				bool tmpAptFound=false;
				foreach (DataRow tmpSelRow in this.dtTableCurrSel.Rows)
				{
					if (tmpSelRow["ID_APT"].ToString()==tmpIdApt)
					{
						tmpAptFound = true;
						break;
					}
				}
				if (!tmpAptFound)
				{
					tmpRow.Delete();
				}
			}
			this.dataSetApp.ANA_APT.AcceptChanges();


			foreach (DataRow tmpRow in dataSetApp.LOCAL_ASS_APT_IMG)
			{
				// delete the rows whose apt is not in the current selection
				string tmpIdApt=tmpRow["ID_APT"].ToString();
				bool tmpAptFound=false;
				foreach (DataRow tmpSelRow in this.dtTableCurrSel.Rows)
				{
					if (tmpSelRow["ID_APT"].ToString()==tmpIdApt)
					{
						tmpAptFound = true;
						break;
					}
				}
				if (!tmpAptFound)
				{
					tmpRow.Delete();
				}
			}
			this.dataSetApp.LOCAL_ASS_APT_IMG.AcceptChanges();

			// For the card and alphabetic views, pending changes to the view table are discarded
			// first. RejectChanges removes rows added since the last AcceptChanges and restores
			// edited values, so the filter below runs on the stored rows.
			if (currView == MainForm.View.card || currView == MainForm.View.alphabetic)
			{
				// vistual rows are modified 
				this.dataSetApp.VIEW_SYSTEM_ADDRESS.RejectChanges();
			}

			// A view row survives only if one selection row matches both of its ids. Example: a
			// selection holding (apt1, m1) keeps the view row (apt1, m1) but drops (apt1, m2).
			foreach (DataRow tmpRow in this.dataSetApp.VIEW_SYSTEM_ADDRESS)
			{
				// delete the rows whose apt and member pair is not in the current selection
				string tmpIdApt=tmpRow[DBUtility.col_VIEW_ANA_APT_ID_APT].ToString();
				string tmpIdMember=tmpRow[DBUtility.col_VIEW_ANA_MEMBER_ID_MEMBER].ToString();
				bool tmpFound=false;

				foreach (DataRow tmpSelRow in this.dtTableCurrSel.Rows)
				{
					if (tmpSelRow["ID_APT"].ToString()==tmpIdApt && tmpSelRow["ID_MEMBER"].ToString()==tmpIdMember)
					{
						tmpFound = true;
						break;
					}
				}
				if (!tmpFound)
				{
					tmpRow.Delete();
				}
			}
			this.dataSetApp.VIEW_SYSTEM_ADDRESS.AcceptChanges();
		}

		/// <summary>
		/// Updates the entire ImageList based on the image present in datatable dataSetImg
		/// </summary>
		/// <param name="tmpImgList"></param>
		public void PopulateImgList(ImageList tmpImgList)
		{
			// Each image is keyed by its ID_IMG text, so lookups in the list use that id. A row
			// whose bytes do not decode as an image is logged and shown in a message box, and the
			// loop moves on to the next row.
			tmpImgList.Images.Clear();
			Image tmpImg;
			foreach (DataRow tmpRow in dataSetImg.ANA_IMG.Rows)
			{
				try
				{
					// BINARY_CONTENT must hold a byte array. A DBNull there fails the cast and is
					// handled like an image that does not decode.
					tmpImg = Image.FromStream(new MemoryStream((byte[])(tmpRow[DBUtility.col_IMG_BINARY_CONTENT])));
					tmpImgList.Images.Add(tmpRow["ID_IMG"].ToString(), tmpImg);
				}
				catch (Exception exc)
				{
					WriteLog(exc);
					MessageBox.Show(exc.Message + "\n" + exc.StackTrace, LangRes.err_ExceptionOccurred, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Brings the image database in line with the image list of a project database. For each
		/// ANA_IMG row of the project file, the file named by its DESCRI is read from imagesDir and
		/// stored in the image database, either over the existing row with that NAME or as a new
		/// row. Returns false after finishing when any named file was absent, and true when all
		/// were found.
		/// </summary>
		internal static bool UpdateImages(string imagesDir, string prjUpDBPath, string prjUpDBName)
		{
			bool retVal = true;
			try
			{
				if (!System.IO.Directory.Exists(imagesDir))
				{
					// A missing folder or project file is only written to the debug log, and the
					// method returns false before anything is changed.
					log4Net.Debug("Unable to find images directory: " + imagesDir);
					return false;
				}

				if (!File.Exists(System.IO.Path.Combine(prjUpDBPath, prjUpDBName)))
				{
					log4Net.Debug("Unable to find application db: " + System.IO.Path.Combine(prjUpDBPath, prjUpDBName));
					return false;
				}

				// The project file's ANA_IMG supplies the ids and file names, and the image
				// database's ANA_IMG holds the content. Each is read through its own adapter and a
				// new connection.
				DataSetImpData.ANA_IMGDataTable tmpImgTable = new DataSetImpData.ANA_IMGDataTable();
				calravia.AddressBook.DataSetImpDataTableAdapters.ANA_IMGTableAdapter tmpAdapterAppImg = new calravia.AddressBook.DataSetImpDataTableAdapters.ANA_IMGTableAdapter();
				tmpAdapterAppImg.Connection = new System.Data.SQLite.SQLiteConnection("data source=" + System.IO.Path.Combine(prjUpDBPath, prjUpDBName));
				tmpAdapterAppImg.Fill(tmpImgTable);

				DataSetImgData.ANA_IMGDataTable tmpImgTable_img = new DataSetImgData.ANA_IMGDataTable();
				calravia.AddressBook.DataSetImgDataTableAdapters.ANA_IMGTableAdapter tmpAdapterImg = new calravia.AddressBook.DataSetImgDataTableAdapters.ANA_IMGTableAdapter();
				tmpAdapterImg.Connection = new System.Data.SQLite.SQLiteConnection("data source=" + System.IO.Path.Combine(AppFolderManager.GetFolder(FolderType.imgDBFolder), System.Configuration.ConfigurationManager.AppSettings["imgDbName"]));
				tmpAdapterImg.Fill(tmpImgTable_img);

				// Records whether the image database already had a row with this name; it is reset
				// for every project image.
				bool trouve = false;
				string tmpFinalFileName;
				System.IO.FileStream tmpFileStrm;
				DataRow tmpNewRow;
				byte[] tmpImgArr;

				foreach (DataRow tmpImgRow in tmpImgTable.Rows)
				{
					trouve = false;
					// note: now we don't check the id img, we check the image name!
					tmpFinalFileName = System.IO.Path.Combine(imagesDir, tmpImgRow["DESCRI"].ToString());
					// A missing file is logged and turns the result to false, but the remaining
					// images are still processed.
					if (!File.Exists(tmpFinalFileName))
					{
						log4Net.Debug("File " + System.IO.Path.Combine(imagesDir, tmpImgRow["DESCRI"].ToString() + " exists in uploaded db but doesn't exist in images directory."));
						retVal = false;
					}
					else
					{
						foreach (DataRow tmpImgRow_img in tmpImgTable_img.Rows)
						{
							// Matching is by name. The existing row gets the file's bytes and
							// takes over the project's ID_IMG, so both databases then use the same
							// id for that image.
							if (tmpImgRow_img[DBUtility.col_IMG_NAME].ToString() == tmpImgRow["DESCRI"].ToString())
							{
								tmpFileStrm = new System.IO.FileStream(tmpFinalFileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
								tmpImgArr = new byte[tmpFileStrm.Length];
								tmpFileStrm.Read(tmpImgArr, 0, (int)tmpFileStrm.Length);
								tmpFileStrm.Close();
								tmpFileStrm = null;
								tmpImgRow_img[DBUtility.col_IMG_BINARY_CONTENT] = tmpImgArr;
								// the id img needs to be changed as well 
								tmpImgRow_img[DBUtility.col_IMG_ID_IMG] = tmpImgRow[DBUtility.col_IMG_ID_IMG];
								trouve = true;
								break;
							}
						}
						if (!trouve)
						{
							tmpNewRow = tmpImgTable_img.NewRow();
							// A new row takes the project's ID_IMG and uses DESCRI as its NAME, so
							// the next run finds it by name.
							tmpNewRow[DBUtility.col_IMG_ID_IMG] = tmpImgRow[DBUtility.col_IMG_ID_IMG];
							tmpNewRow[DBUtility.col_IMG_NAME] = tmpImgRow["DESCRI"];
							tmpFileStrm = new System.IO.FileStream(tmpFinalFileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
							tmpImgArr = new byte[tmpFileStrm.Length];
							tmpFileStrm.Read(tmpImgArr, 0, (int)tmpFileStrm.Length);
							tmpFileStrm.Close();
							tmpFileStrm = null;
							tmpNewRow[DBUtility.col_IMG_BINARY_CONTENT] = tmpImgArr;
							tmpImgTable_img.Rows.Add(tmpNewRow);
						}
					}
				}
				// write table tmpImgTable_img
				foreach (DataRow tmpRowImg in tmpImgTable_img.Rows)
				{
					// Update on each row inserts added rows and updates changed ones; unchanged
					// rows produce no statement. The rows are written one by one without a
					// transaction.
					tmpAdapterImg.Update(tmpRowImg);
				}
			}
			catch (Exception exc)
			{
				// Any failure, including while reading either database, is logged, shown to the
				// user and reported as false; rows already written before the failure stay in the
				// image database.
				WriteLog(exc);
				MessageBox.Show(exc.Message + "\n" + exc.StackTrace, LangRes.err_ExceptionOccurred, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return retVal;
		}

		/// <summary>
		/// provide access to user preferences about local recall time.
		/// </summary>
		/// <returns>
		/// true: local recall is enabled and the local time value is valid!
		/// false: the local recall is disabled or something goes wrong and this function don't have the way to know the local time recall.
		/// </returns>
		internal static int GetLocalRecallTime(string prjAddbookDBPath, string prjAddbookDBName, out bool result)
		{
			// Reads LocalRecallTime from the first ANA_APT row only; SetLocalRecallTime writes the
			// same value to every row. Example: a first row holding 30 gives result true and
			// returns 30. A first row holding NULL gives false and int.MinValue, even if later
			// rows hold values.
			SQLiteDataReader myReader = null;
			int ret_value = int.MinValue;

			SQLiteConnection conn = null;
			try
			{
				// A throwaway instance patches the file first: CreateImageTables and
				// AddColLocalRec make sure the column exists before the SELECT names it.
				DBUtility tmpDbUtil = new DBUtility();
				tmpDbUtil.InitDtSets();
				tmpDbUtil.InitTableAdapters();
				// db_connection temporary data structure
				tmpDbUtil.SetDatasetConnectionString(string.Format("data source={0}", System.IO.Path.Combine(prjAddbookDBPath, prjAddbookDBName)));

				//necessary for backward compatibility
				tmpDbUtil.CreateImageTables();
				tmpDbUtil.AddColLocalRec();
				conn = new SQLiteConnection(string.Format("data source={0}", System.IO.Path.Combine(prjAddbookDBPath, prjAddbookDBName)));
				SQLiteCommand myCommand = new SQLiteCommand();
				myCommand.Connection = conn;
				conn.Open();
				myCommand.CommandText = "SELECT LocalRecallTime FROM ANA_APT ";

				// CommandBehavior.CloseConnection makes closing the reader in the finally also
				// close conn.
				myReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection);
				bool ret = false;
				while (myReader.Read())
				{
					if (myReader[col_ANA_APT_LocalRecallTime] != System.DBNull.Value)
					{
						ret = true;
						ret_value = (int)myReader[col_ANA_APT_LocalRecallTime];
					}
					// The break ends the loop after the first row, whatever that row holds.
					break;
				}
				if (ret)
				{
					result = true;
				}
				else
				{
					// With no apartments, or no time stored yet, the result is false and the
					// return value stays int.MinValue.
					result = false;
				}

				return ret_value;
			}
			catch (Exception exc)
			{
				WriteLog(exc);
				MessageBox.Show(exc.Message + "\n" + exc.StackTrace, LangRes.err_ExceptionOccurred, MessageBoxButtons.OK, MessageBoxIcon.Error);
				result = false;
				return int.MinValue;
			}
			finally
			{
				if (conn != null && conn.State == ConnectionState.Open) { conn.Close(); }
				if (myReader != null) { myReader.Close(); }
			}
		}

		/// <summary>
		/// Counts the members stored in the application db.
		/// </summary>
		/// <returns>
		/// the number of members, int.MinValue if something goes wrong.
		/// </returns>
		internal static int GetContactsNumber(string prjAddbookDBPath, string prjAddbookDBName, out bool result)
		{
			// Counts every ANA_MEMBER row, whether or not it is linked to an apartment. The
			// instance set up at the start only binds adapters to the file, and the count runs on
			// a separate connection. COUNT(*) arrives as a 64-bit value, and Convert.ToInt32
			// narrows it.
			SQLiteDataReader myReader = null;

			SQLiteConnection conn = null;
			try
			{
				DBUtility tmpDbUtil = new DBUtility();
				tmpDbUtil.InitDtSets();
				tmpDbUtil.InitTableAdapters();
				// db_connection temporary data structure
				tmpDbUtil.SetDatasetConnectionString(string.Format("data source={0}", System.IO.Path.Combine(prjAddbookDBPath, prjAddbookDBName)));

				// This connection is opened here and closed in the finally.
				conn = new SQLiteConnection(string.Format("data source={0}", System.IO.Path.Combine(prjAddbookDBPath, prjAddbookDBName)));
				SQLiteCommand myCommand = new SQLiteCommand();
				myCommand.Connection = conn;
				conn.Open();
				myCommand.CommandText = "SELECT COUNT(*) FROM ANA_MEMBER";

				object tmpCount= myCommand.ExecuteScalar();
				result = true;
				int ret_value = System.Convert.ToInt32(tmpCount);

				return ret_value;
			}
			catch (Exception exc)
			{
				WriteLog(exc);
				MessageBox.Show(exc.Message + "\n" + exc.StackTrace, LangRes.err_ExceptionOccurred, MessageBoxButtons.OK, MessageBoxIcon.Error);
				result = false;
				return int.MinValue;
			}
			finally
			{
				if (conn != null && conn.State == ConnectionState.Open) { conn.Close(); }
				if (myReader != null) { myReader.Close(); }
			}
		}

		/// <summary>
		/// Read all local messages from tha APP db
		/// </summary>
		/// <param name="prjAddbookDBPath"></param>
		/// <param name="prjAddbookDBName"></param>
		/// <param name="result"></param>
		/// <returns></returns>
		internal static System.Collections.Generic.List<string> GetAllLocalMsg(string prjAddbookDBPath, string prjAddbookDBName, out bool result)
		{
			// Collects LocalMsgText from every ANA_APT row in reader order. NULL and empty values
			// are skipped, since DBNull turns into an empty string, and duplicates are kept. On
			// failure the list gathered so far is returned with result false.
			SQLiteDataReader myReader = null;

			SQLiteConnection conn = null;
			List<string> retVal = new List<string>(); 

			try
			{
				DBUtility tmpDbUtil = new DBUtility();
				tmpDbUtil.InitDtSets();
				tmpDbUtil.InitTableAdapters();
				// db_connection temporary data structure
				tmpDbUtil.SetDatasetConnectionString(string.Format("data source={0}", System.IO.Path.Combine(prjAddbookDBPath, prjAddbookDBName)));

				conn = new SQLiteConnection(string.Format("data source={0}", System.IO.Path.Combine(prjAddbookDBPath, prjAddbookDBName)));
				SQLiteCommand myCommand = new SQLiteCommand();
				myCommand.Connection = conn;
				conn.Open();
				myCommand.CommandText = "SELECT LocalMsgText FROM ANA_APT";

				myReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection);
				while (myReader.Read())
				{
					if (myReader[0] != null && !string.IsNullOrEmpty(myReader[0].ToString()))
					{
						retVal.Add(myReader[0].ToString());
					}
				}
				result = true;
				return retVal;
			}
			catch (Exception exc)
			{
				WriteLog(exc);
				MessageBox.Show(exc.Message + "\n" + exc.StackTrace, LangRes.err_ExceptionOccurred, MessageBoxButtons.OK, MessageBoxIcon.Error);
				result = false;
				return retVal;
			}
			finally
			{
				if (conn != null && conn.State == ConnectionState.Open) { conn.Close(); }
			}
		}

		/// <summary>
		/// Overwrite the local preferences that has to be considered during operation performances.
		/// </summary>
		internal static bool SetLocalRecallTime(int newLocal, string prjAddbookDBPath, string prjAddbookDBName)
		{
			// Writes newLocal into LocalRecallTime of every ANA_APT row through a bound parameter,
			// so all apartments hold the value that GetLocalRecallTime later reads from the first
			// row. The compatibility steps run first because the UPDATE fails on a file without
			// the column. Those steps leave conn closed, so close is normally true and this method
			// opens and closes it. With no ANA_APT rows the call still returns true but stores
			// nothing.
			bool close = true;
			DBUtility tmpDbUtil = new DBUtility();
			try
			{
				tmpDbUtil.InitDtSets();
				tmpDbUtil.InitTableAdapters();
				// db_connection temporary data structure
				tmpDbUtil.SetDatasetConnectionString(string.Format("data source={0}", System.IO.Path.Combine(prjAddbookDBPath, prjAddbookDBName)));

				//necessary for backward compatibility
				tmpDbUtil.CreateImageTables();
				tmpDbUtil.AddColLocalRec();

				//Ensures State is Open
				if (tmpDbUtil.conn.State == ConnectionState.Open)
				{
					close = false;
				}

				SQLiteCommand myCommand = new SQLiteCommand();
				myCommand.Connection = tmpDbUtil.conn;

				if (close)
				{
					tmpDbUtil.conn.Open();
				}
				myCommand.CommandText = "UPDATE ANA_APT SET LocalRecallTime = @localRecallTime";
				myCommand.Parameters.AddWithValue("@localRecallTime", newLocal);
				myCommand.ExecuteNonQuery();
				return true;
			}
			catch (Exception exc)
			{
				WriteLog(exc);
				MessageBox.Show(exc.Message + "\n" + exc.StackTrace, LangRes.err_ExceptionOccurred, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			finally
			{
				if (close) { tmpDbUtil.conn.Close(); }
			}
		}

		/// <summary>
		/// Builds one AptImg for each apartment-image link of the project file whose ID_IMG matches
		/// exactly one row of the image database, taking the bytes and name from that row. Links
		/// with no match, or with several matching image rows, are skipped silently.
		/// </summary>
		internal static List<AptImg> GetAllImages(string prjAddbookDBPath, string prjAddbookDBName, out bool result)
		{
			log4Net.Debug("Get all images Address Book");

			List<AptImg> tmpList = new List<AptImg>();
			result = false;
			try
			{
				DataSetImpData.LOCAL_ASS_APT_IMGDataTable tmpAssTable = new DataSetImpData.LOCAL_ASS_APT_IMGDataTable();
				calravia.AddressBook.DataSetImpDataTableAdapters.LOCAL_ASS_APT_IMGTableAdapter tmpAssAdapter = new calravia.AddressBook.DataSetImpDataTableAdapters.LOCAL_ASS_APT_IMGTableAdapter();

				tmpAssAdapter.Connection = new SQLiteConnection("data source=" + System.IO.Path.Combine(prjAddbookDBPath, prjAddbookDBName));
				tmpAssAdapter.Fill(tmpAssTable);

				DataSetImgData.ANA_IMGDataTable tmpImgTable = new DataSetImgData.ANA_IMGDataTable();
				calravia.AddressBook.DataSetImgDataTableAdapters.ANA_IMGTableAdapter tmpAdapterAppImg = new calravia.AddressBook.DataSetImgDataTableAdapters.ANA_IMGTableAdapter();
				tmpAdapterAppImg.Connection = new SQLiteConnection("data source=" + System.IO.Path.Combine(AppFolderManager.GetFolder(FolderType.imgDBFolder), System.Configuration.ConfigurationManager.AppSettings["imgDbName"]));
				tmpAdapterAppImg.Fill(tmpImgTable);

				AptImg curAptImg;
				DataRow[] foundIms;

				foreach (DataRow rowAss in tmpAssTable.Rows)
				{
					curAptImg = new AptImg();
					curAptImg.AptGuid = rowAss[DBUtility.col_LOCAL_ASS_APT_IMG_ID_APT].ToString();
					// col_ANA_IMG_ID_IMG has the same value as col_LOCAL_ASS_APT_IMG_ID_IMG, so it
					// reads the link row's image id.
					curAptImg.ImgGuid = rowAss[DBUtility.col_ANA_IMG_ID_IMG].ToString();

					// The image id is quoted into a filter expression, so it is matched against
					// ID_IMG as a string.
					foundIms = tmpImgTable.Select("ID_IMG='" + curAptImg.ImgGuid + "'");
					if (foundIms != null && foundIms.Length == 1)
					{
						// A DBNull in the content or name makes these casts throw. The whole call
						// then goes to the catch and returns an empty list with result false.
						curAptImg.ImgContent = (byte[])foundIms[0][DBUtility.col_IMG_BINARY_CONTENT];
						curAptImg.ImgName = (string)foundIms[0][DBUtility.col_IMG_NAME];
						tmpList.Add(curAptImg);
					}
				}
				result = true;
				return tmpList;
			}
			catch (Exception exc)
			{
				WriteLog(exc);
				MessageBox.Show(exc.Message + "\n" + exc.StackTrace, LangRes.err_ExceptionOccurred, MessageBoxButtons.OK, MessageBoxIcon.Error);
				result = false;
				return new List<AptImg>();
			}
		}

		/// <summary>
		/// Merges an uploaded database into the application database. Both files are read into
		/// separate datasets with the same adapters, switching the connection in between, and they
		/// must agree on ANA_CONFIG ID_TYPE and ID_SUBTYPE. MergeAction then works on the two
		/// datasets, and WriteDB writes the application dataset back over the application file.
		/// Errors in the two reads happen before the try and reach the caller as BTException.
		/// </summary>
		internal static bool Merge(string dbAppFolder, string dbAppName, string dbUpFolder, string dbUpName)
		{
			DBUtility tmpDbManage = new DBUtility();
			tmpDbManage.InitDtSets();
			tmpDbManage.InitTableAdapters();
			tmpDbManage.InitCurrSelTable();
			string tmpConnStr = string.Format("data source={0}", System.IO.Path.Combine(dbAppFolder, dbAppName));
			tmpDbManage.SetDatasetConnectionString(tmpConnStr);
			tmpDbManage.ReadDB(null, null, tmpDbManage.dataSetApp);

			DataSetImpData tmpDataSetUploadedDb = new DataSetImpData();
			string tmpConnStrUpl = string.Format("data source={0}", System.IO.Path.Combine(dbUpFolder, dbUpName));
			// The second SetDatasetConnectionString creates a new conn for the uploaded file;
			// dataSetApp keeps its rows because only the new dataset is filled.
			tmpDbManage.SetDatasetConnectionString(tmpConnStrUpl);
			tmpDbManage.ReadDB(null, null, tmpDataSetUploadedDb);

			try
			{
				// check if merge is possible:
				// 1. upload db type has to be the same as the one to use
				// 2. if is a numeric mode then the id_apt/id_member has to be numeric only
				string uplIdDbType;
				string prjIdDbType;

				try
				{
					uplIdDbType = tmpDbManage.GetDBType(tmpConnStrUpl);
					prjIdDbType = tmpDbManage.GetDBType(tmpConnStr);

					// Types are compared as the text ExecuteScalar returned, so 3 and 3 match. A
					// mismatch stops the merge before any data is changed.
					if (uplIdDbType != prjIdDbType)
					{
						throw new Exception(LangRes.err_dbMergeNotApplicable);
					}

					// The insert modes are compared as enum values from GetInsertTypeAllowed,
					// which opens and disposes its own connection for each file.
					if (tmpDbManage.GetInsertTypeAllowed(tmpConnStrUpl) != tmpDbManage.GetInsertTypeAllowed(tmpConnStr))
					{
						throw new Exception(LangRes.err_dbMergeNotApplicable);
					}
				}
				catch (Exception)
				{
					// The rethrow hands a mismatch to the outer catch, which shows its message and
					// returns false.
					throw;
				}

				// the work
				MergeAction tmpRetr = new MergeAction(tmpDbManage);
				// AnalyzeObjects receives the application dataset first and the uploaded one
				// second. WriteDB later writes only dataSetApp, so anything the merge must keep
				// has to end up there.
				tmpRetr.AnalyzeObjects(tmpDbManage.dataSetApp, tmpDataSetUploadedDb);

				// necessary if the data has been already application.
				tmpRetr.ClearAssTab(tmpDbManage.dataSetApp);

				// After the second read the connection still points to the uploaded file, so it is
				// switched back to the application file before writing.
				string tmpConnStrApp = string.Format("data source={0}", System.IO.Path.Combine(dbAppFolder, dbAppName));
				tmpDbManage.SetDatasetConnectionString(tmpConnStrApp);
				// appDB selects dataSetApp and sets dbHasModified on success; a failure arrives as
				// BTException and is handled by the catch below.
				tmpDbManage.WriteDB(null, null, DBType.appDB);
				MessageBox.Show(LangRes.msgBox_mergeCompleted, LangRes.msgBox_mergeResult, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return true;
			}
			catch (Exception exc)
			{
				WriteLog(exc, new string[1][] { new string[2] { LangRes.err_MergeFailed, "" } });
				MessageBox.Show(exc.Message, LangRes.msgBox_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// Copies by position through ItemArray, unlike CopyNotPositional, which matches names.
		/// destTable needs its columns in the same order, with compatible types, as the source
		/// row's table. An item array longer than the destination's column count makes the
		/// assignment throw.
		/// </summary>
		public void CopyRowInsideTable(DataRow srcRow, DataTable destTable)
		{
			DataRow tmpCopyRow = destTable.NewRow();
			tmpCopyRow.ItemArray = srcRow.ItemArray;
			destTable.Rows.Add(tmpCopyRow);
		}


		/// <summary>
		/// Rebuilds the project database from the template, with members updated from an uploaded
		/// database. Both databases are read, GetAdminMember collects the admin-badge holders of
		/// the uploaded file, and those are passed with both datasets to
		/// MergeAction.AnalyzeMembers. The result is then written into a fresh copy of the
		/// template. Returns false when the admin list cannot be loaded or any step throws.
		/// </summary>
		internal static bool UpdateAdminBadges(string prjAddbookDBPath, string prjAddbookDBName, string uplAddbookDBPath, string uplAddbookDBName)
		{
			string prjDbPath = System.IO.Path.Combine(prjAddbookDBPath, prjAddbookDBName);
			string bckDbPath = prjDbPath + ".bck";
			bool dbReplaced = false;
			try
			{
				log4Net.Debug("Update admin badges Address Book");

				DBUtility tmpDbManage = new DBUtility();
				tmpDbManage.InitDtSets();
				tmpDbManage.InitTableAdapters();
				tmpDbManage.InitCurrSelTable();
				tmpDbManage.SetDatasetConnectionString(string.Format("data source={0}", System.IO.Path.Combine(prjAddbookDBPath, prjAddbookDBName)));
				tmpDbManage.ReadDB(null, null, tmpDbManage.dataSetApp);

				DataSetImpData tmpDataSetUploadedDb = new DataSetImpData();
				tmpDbManage.SetDatasetConnectionString(string.Format("data source={0}", System.IO.Path.Combine(uplAddbookDBPath, uplAddbookDBName)));
				tmpDbManage.ReadDB(null, null, tmpDataSetUploadedDb);

				bool tmpLoadResult;
				// The admin list comes from the uploaded file, not the project file; if it fails
				// to load, the method returns false before any file is touched.
				List<StrMember> tmpNewAdminMembers = GetAdminMember(uplAddbookDBPath, uplAddbookDBName, out tmpLoadResult);
				if (!tmpLoadResult)
				{
					return false;
				}

				// the work
				MergeAction tmpRetr = new MergeAction(tmpDbManage);
				tmpRetr.AnalyzeMembers(tmpDbManage.dataSetApp, tmpDataSetUploadedDb, true, tmpNewAdminMembers);

				// necessary if the data has been already application.
				tmpRetr.ClearAssTab(tmpDbManage.dataSetApp);

				// The configured template database overwrites the project file, and the merged
				// in-memory data is then written into that fresh copy; a copy of the old file is
				// kept first and put back if the write fails.
				System.IO.File.Copy(prjDbPath, bckDbPath, true);
				System.IO.File.Copy(System.IO.Path.Combine(AppFolderManager.GetFolder(FolderType.appDBTplFolder), System.Configuration.ConfigurationManager.AppSettings["dbTplName"]), System.IO.Path.Combine(prjAddbookDBPath, prjAddbookDBName), true);
				// dbReplaced becomes true only after the template has overwritten the project
				// file. A failure while reading or while making the backup therefore leaves the
				// project file as it was and skips the restore.
				dbReplaced = true;
				System.Threading.Thread.Sleep(500);
				tmpDbManage.SetDatasetConnectionString(string.Format("data source={0}", System.IO.Path.Combine(prjAddbookDBPath, prjAddbookDBName)));
				// necessary for backward compatibility		
				tmpDbManage.CreateImageTables();
				tmpDbManage.AddColLocalRec();
				tmpDbManage.WriteDB(null, null, DBType.appDB);
				// The backup is deleted only after WriteDB has succeeded.
				BTUtil.SafeDeleteFile(bckDbPath);
				return true;
			}
			catch (Exception exc)
			{
				if (dbReplaced)
				{
					RestoreDbCopy(prjDbPath);
				}
				WriteLog(exc);
				return false;
			}
		}

		/// <summary>
		/// Puts the copy kept at dbPath + ".bck" back over a database that the template replaced
		/// before a write that failed. A failure to put it back is only logged.
		/// </summary>
		internal static void RestoreDbCopy(string dbPath)
		{
			if (!System.IO.File.Exists(dbPath + ".bck"))
			{
				return;
			}
			try
			{
				// The backup is removed only after it has been copied back. If the copy fails, the
				// .bck file stays on disk and the error is logged.
				System.IO.File.Copy(dbPath + ".bck", dbPath, true);
				BTUtil.SafeDeleteFile(dbPath + ".bck");
			}
			catch (Exception excRestore)
			{
				WriteLog(excRestore);
			}
		}

		/// <summary>
		/// Lists the members who hold at least one badge linked to the function code in the
		/// adminFuncCode setting. Admin rows of ASS_BADGE_FUNCTION lead to badges, badges lead to
		/// members through ASS_MEMBER_BADGE, and members lead to their ANA_MEMBER rows. Each table
		/// is read through its own new connection to the same file.
		/// </summary>
		internal static List<StrMember> GetAdminMember(string prjAddbookDBPath, string prjAddbookDBName, out bool result)
		{
			log4Net.Debug("Get admin member Address Book");

			List<StrMember> retLst = new List<StrMember>();
			result = false;
			try
			{
				DataSetImpData.ASS_BADGE_FUNCTIONDataTable tmpBadgeFunTable = new DataSetImpData.ASS_BADGE_FUNCTIONDataTable();
				calravia.AddressBook.DataSetImpDataTableAdapters.ASS_BADGE_FUNCTIONTableAdapter tmpBadgeFunAdapter = new calravia.AddressBook.DataSetImpDataTableAdapters.ASS_BADGE_FUNCTIONTableAdapter();
				tmpBadgeFunAdapter.Connection = new SQLiteConnection("data source=" + System.IO.Path.Combine(prjAddbookDBPath, prjAddbookDBName));
				tmpBadgeFunAdapter.Fill(tmpBadgeFunTable);

				DataSetImpData.ASS_MEMBER_BADGEDataTable tmpBadgMemTable = new DataSetImpData.ASS_MEMBER_BADGEDataTable();
				calravia.AddressBook.DataSetImpDataTableAdapters.ASS_MEMBER_BADGETableAdapter tmpBadgMemAdapter = new calravia.AddressBook.DataSetImpDataTableAdapters.ASS_MEMBER_BADGETableAdapter();
				tmpBadgMemAdapter.Connection = new SQLiteConnection("data source=" + System.IO.Path.Combine(prjAddbookDBPath, prjAddbookDBName));
				tmpBadgMemAdapter.Fill(tmpBadgMemTable);

				DataSetImpData.ANA_MEMBERDataTable tmpMemTable = new DataSetImpData.ANA_MEMBERDataTable();
				calravia.AddressBook.DataSetImpDataTableAdapters.ANA_MEMBERTableAdapter tmpAppMemAdapter = new calravia.AddressBook.DataSetImpDataTableAdapters.ANA_MEMBERTableAdapter();
				tmpAppMemAdapter.Connection = new SQLiteConnection("data source=" + System.IO.Path.Combine(prjAddbookDBPath, prjAddbookDBName));
				tmpAppMemAdapter.Fill(tmpMemTable);

				DataRow[] tmpFoundNodeAdmin;
				DataRow[] tmpFoundBadMem;
				DataRow[] tmpFoundMem;

				// If the adminFuncCode setting is missing, the filter text ends after the equals
				// sign, Select throws, and the call returns an empty list with result false.
				tmpFoundNodeAdmin = tmpBadgeFunTable.Select("ID_FUNCTION = " + ConfigurationManager.AppSettings["adminFuncCode"]);

				foreach (DataRow tmpAdminNode in tmpFoundNodeAdmin)
				{
					tmpFoundBadMem = tmpBadgMemTable.Select("ID_BADGE='" + tmpAdminNode[DBUtility.col_ASS_BADGE_FUNCTION_ID_BADGE].ToString() + "'");

					foreach (DataRow tmpFoundMemRow in tmpFoundBadMem)
					{
						// The check comes before the lookup, so a member holding two admin badges
						// is added only once, for the first badge.
						if (!MemberContained(tmpFoundMemRow[DBUtility.col_ASS_MEMBER_BADGE_ID_MEMBER].ToString(), retLst))
						{
							tmpFoundMem = tmpMemTable.Select("ID_MEMBER='" + tmpFoundMemRow[DBUtility.col_ASS_MEMBER_BADGE_ID_MEMBER].ToString() + "'");
							foreach (DataRow tmpMemRow in tmpFoundMem)
							{
								InsertMember(tmpMemRow, retLst);
							}
						}
					}
				}
				result = true;
				return retLst;
			}
			catch (Exception exc)
			{
				WriteLog(exc);
				MessageBox.Show(exc.Message + "\n" + exc.StackTrace, LangRes.err_ExceptionOccurred, MessageBoxButtons.OK, MessageBoxIcon.Error);
				result = false;
				return new List<StrMember>();
			}
		}

		/// <summary>
		/// Copies one ANA_MEMBER row into a StrMember. The nullable numeric columns Index,
		/// ID_MEMBER_TYPE and Public become -1 when NULL and are otherwise parsed from their text,
		/// so a stored 1 gives 1. Text columns turn NULL into an empty string through ToString.
		/// </summary>
		private static void InsertMember(DataRow tmpMemRow, List<StrMember> resList)
		{
			StrMember curMem = new StrMember();

			curMem.Id_member = tmpMemRow[DBUtility.col_ANA_MEMBER_ID_MEMBER].ToString();
			curMem.Index = tmpMemRow[DBUtility.col_ANA_MEMBER_INDEX] == System.DBNull.Value ? -1 : int.Parse(tmpMemRow[DBUtility.col_ANA_MEMBER_INDEX].ToString());
			curMem.Title = tmpMemRow[DBUtility.col_ANA_MEMBER_TITLE].ToString();
			curMem.Name = tmpMemRow[DBUtility.col_ANA_MEMBER_NAME].ToString();
			curMem.Surname = tmpMemRow[DBUtility.col_ANA_MEMBER_SURNAME].ToString();
			curMem.Id_member_type = tmpMemRow[DBUtility.col_ANA_MEMBER_ID_MEMBER_TYPE] == System.DBNull.Value ? -1 : int.Parse(tmpMemRow[DBUtility.col_ANA_MEMBER_ID_MEMBER_TYPE].ToString());
			curMem.Public = tmpMemRow[DBUtility.col_ANA_MEMBER_PUBLIC] == System.DBNull.Value ? -1 : int.Parse(tmpMemRow[DBUtility.col_ANA_MEMBER_PUBLIC].ToString());
			curMem.Note = tmpMemRow[DBUtility.col_ANA_MEMBER_NOTE].ToString();
			resList.Add(curMem);
		}

		/// <summary>
		/// Linear search by Id_member using ordinal string equality, which is case-sensitive.
		/// </summary>
		private static bool MemberContained(string newGuid, List<StrMember> members)
		{
			foreach (StrMember curMem in members)
			{
				if (curMem.Id_member == newGuid)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Builds the optional key-value pairs and the exception details into one debug message.
		/// Nothing is written unless useLog is 1 and the logger has debug enabled. A pair with both
		/// parts non-empty appears as key=value on its own line; otherwise the parts are joined
		/// directly, so a pair with an empty key and value msg yields just msg. Errors while
		/// building the text are dropped, so this method does not throw to its caller.
		/// </summary>
		public static void WriteLog(Exception exc, params String[][] additionalParam)
		{
			if (useLog == 1)
			{
				try
				{
					StringBuilder tmpPartOne = new StringBuilder();

					for (int i = 0; i < additionalParam.Length; i++)
					{
						if (additionalParam[i][0].ToString() != "" && additionalParam[i][1].ToString() != "")
						{
							tmpPartOne.Append("\r\n" + additionalParam[i][0] + "=" + additionalParam[i][1]);
						}
						else
						{
							tmpPartOne.Append("\r\n" + additionalParam[i][0] + additionalParam[i][1]);
						}
					}

					StringBuilder tmpStrBuild = new StringBuilder();
					tmpStrBuild.Append(tmpPartOne.ToString());
					// Inner exceptions are written two levels down; deeper ones appear only inside
					// the outer exception's ToString text, which includes the whole chain.
					if (exc != null)
					{
						tmpStrBuild.Append("\r\nException message -> " + exc.Message);
						if (exc.InnerException != null)
						{
							tmpStrBuild.Append("\r\nInnerException -> " + exc.InnerException.ToString());
							tmpStrBuild.Append("\r\nInnerException_stacktrace -> " + exc.InnerException.StackTrace);
							if (exc.InnerException.InnerException != null)
							{
								tmpStrBuild.Append("\r\nInnerException.InnerException -> " + exc.InnerException.InnerException.ToString());
							}
						}
						if (exc.StackTrace != null)
						{
							tmpStrBuild.Append("\r\nStackTrace -> " + exc.StackTrace);
						}
						if (exc.ToString() != null)
						{
							tmpStrBuild.Append("\r\nException.ToString() -> " + exc.ToString());
						}
					}
					tmpStrBuild.Append("\r\n_________________________________________\r\n");

					// The full text is built before this check, so with debug disabled the work is
					// done but nothing is emitted.
					if (log4Net.IsDebugEnabled)
					{
						log4Net.Debug(tmpStrBuild.ToString());
					}
				}
				catch (Exception){
				}
			}
		}

		/// <summary>
		/// True when some row of dtCurrSelection holds exactly this apartment-member pair, compared
		/// as text; an empty table gives false.
		/// </summary>
		public static bool RowAlreadySelected(DataTable dtCurrSelection, string aptId, string memberId)
		{
			foreach (DataRow currRow in dtCurrSelection.Rows)
			{
				if (currRow["ID_APT"].ToString() == aptId && currRow["ID_MEMBER"].ToString() == memberId)
				{
					return true;
				}
			}

			return false;
		}

		#region configured type methods
		/// <summary>
		/// Opens its own connection, disposed by the using block, and returns the first row's
		/// ANA_CONFIG.ID_TYPE as text. If the table has no rows, ExecuteScalar returns null and the
		/// final ToString throws NullReferenceException.
		/// </summary>
		internal string GetDBType(string connectionString)
		{
			SQLiteCommand tmpDBTypeComm = new SQLiteCommand();
			object tmpDbType = null;
			try
			{
				using (SQLiteConnection tmpConn = new SQLiteConnection(connectionString))
				{
					tmpDBTypeComm.Connection = tmpConn;
					tmpDBTypeComm.Connection.Open();
					tmpDBTypeComm.CommandText = "SELECT ID_TYPE FROM ANA_CONFIG";
					tmpDbType = tmpDBTypeComm.ExecuteScalar();
				}
			}
			catch (Exception)
			{
				throw;
			}
			return tmpDbType.ToString();
		}

		/// <summary>
		/// Reads ID_TYPE through the shared conn and compares that value minus one with type.
		/// Example: a stored 3 with type 2 gives true, and with type 3 gives false. A non-numeric
		/// value makes int.Parse throw to the caller.
		/// </summary>
		internal bool IsDBCompatible(int type)
		{
			object tmpType = GetDBType();
			if (tmpType == null)
			{
				return false;
			}
			else if (int.Parse(tmpType.ToString()) - 1 != type)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Uses the shared conn, which must be set and closed on entry; the finally closes it again
		/// even when the query fails.
		/// </summary>
		internal string GetDBType()
		{
			SQLiteCommand tmpDBTypeComm = new SQLiteCommand();
			tmpDBTypeComm.Connection = conn;
			object tmpDbType = null;
			try
			{
				tmpDBTypeComm.Connection.Open();
				tmpDBTypeComm.CommandText = "SELECT ID_TYPE FROM ANA_CONFIG";
				tmpDbType = tmpDBTypeComm.ExecuteScalar();
			}
			finally
			{
				tmpDBTypeComm.Connection.Close();
			}

			return tmpDbType.ToString();
		}
		#endregion

		#region configured id insert modality
		/// <summary>
		/// Uses the shared conn, which must be closed on entry because the core overload opens it.
		/// </summary>
		internal InsertModeAllowed GetInsertTypeAllowed()
		{
			return GetInsertTypeAllowed(this.conn);
		}
		/// <summary>
		/// Builds a connection for dbType and disposes it after the query.
		/// </summary>
		internal InsertModeAllowed GetInsertTypeAllowed(DBType dbType)
		{
			string tmpConnstr = BuildConnectionString(dbType);
			using (SQLiteConnection tmpConn = new SQLiteConnection(tmpConnstr))
			{
				return GetInsertTypeAllowed(tmpConn);
			}
		}

		internal InsertModeAllowed GetInsertTypeAllowed(string connectionString)
		{
			using (SQLiteConnection tmpConn = new SQLiteConnection(connectionString))
			{
				return GetInsertTypeAllowed(tmpConn);
			}
		}

		/// <summary>
		/// Opens myConn, reads the first row's ANA_CONFIG.ID_SUBTYPE, and closes the connection in
		/// the finally. No row maps to numericAndAlphanumeric, the value 2 to numericOnly, and any
		/// other number to numericAndAlphanumeric, so 1 gives numericAndAlphanumeric. A NULL
		/// ID_SUBTYPE arrives as DBNull, whose empty text makes int.Parse throw FormatException.
		/// </summary>
		internal InsertModeAllowed GetInsertTypeAllowed(SQLiteConnection myConn)
		{
			SQLiteCommand tmpIdSubTypeComm = new SQLiteCommand();
			tmpIdSubTypeComm.Connection = myConn;
			object tmpIdSubType = null;
			try
			{
				tmpIdSubTypeComm.Connection.Open();
				tmpIdSubTypeComm.CommandText = "SELECT ID_SUBTYPE FROM ANA_CONFIG";
				tmpIdSubType = tmpIdSubTypeComm.ExecuteScalar();
			}
			finally
			{
				tmpIdSubTypeComm.Connection.Close();
			}

			if (tmpIdSubType == null)
			{
				return InsertModeAllowed.numericAndAlphanumeric;
			}
			else if (int.Parse(tmpIdSubType.ToString()) == 2)
			{
				return InsertModeAllowed.numericOnly;
			}
			else
			{
				return InsertModeAllowed.numericAndAlphanumeric;
			}
		}
		#endregion

		/// <summary>
		/// Retrieve a name for tray icon
		/// </summary>
		/// <param name="prjAddbookDBPath"></param>
		/// <param name="prjAddbookDBName"></param>
		/// <returns></returns>
		internal static string GetFirstMemberName(string prjAddbookDBPath, string prjAddbookDBName)
		{
			// Returns the Name and Surname, separated by a space, of the first member the join
			// finds linked to an apartment; members without an ASS_MEMBER_APT row are never
			// chosen. No match yields an empty string, and a NULL part formats as empty, so a NULL
			// Name with Surname S gives a space followed by S. The query has no ORDER BY, so the
			// row chosen is whichever SQLite returns first.
			string tmpName = string.Empty;

			SQLiteConnection conn = null;
			try
			{
				DBUtility tmpDbUtil = new DBUtility();
				tmpDbUtil.InitDtSets();
				tmpDbUtil.InitTableAdapters();
				// db_connection temporary data structure
				tmpDbUtil.SetDatasetConnectionString(string.Format("data source={0}", System.IO.Path.Combine(prjAddbookDBPath, prjAddbookDBName)));

				//necessary for backward compatibility
				tmpDbUtil.CreateImageTables();
				tmpDbUtil.AddColLocalRec();

				conn = new SQLiteConnection(string.Format("data source={0}", System.IO.Path.Combine(prjAddbookDBPath, prjAddbookDBName)));
				SQLiteCommand myCommand = new SQLiteCommand();
				myCommand.Connection = conn;
				conn.Open();
				// The inner join through ASS_MEMBER_APT limits the result to members linked to at
				// least one apartment.
				myCommand.CommandText = "SELECT Name,Surname FROM ANA_MEMBER,ASS_MEMBER_APT WHERE ANA_MEMBER.ID_MEMBER = ASS_MEMBER_APT.ID_MEMBER";


				// The using block closes the reader and, through CloseConnection, conn as well;
				// the finally acts only if the reader was never created.
				using (SQLiteDataReader myReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection))
				{
					while (myReader.Read())
					{
						tmpName = string.Format("{0} {1}", myReader[DBUtility.col_ANA_MEMBER_NAME], myReader[DBUtility.col_ANA_MEMBER_SURNAME]);
						break;
					}
				}
				return tmpName;
			}
			catch (Exception exc)
			{
				WriteLog(exc);
				MessageBox.Show(exc.Message + "\n" + exc.StackTrace, LangRes.err_ExceptionOccurred, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return string.Empty;
			}
			finally
			{
				if (conn != null && conn.State == ConnectionState.Open) { conn.Close(); }
			}
		}
	}
}
