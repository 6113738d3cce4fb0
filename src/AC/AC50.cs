/*
 * Exposes the functions of the native library aamapi50.dll through the ACDb overrides, and reports
 * itself as ACVersion.AC50. The constructor starts the library with Am_Startup and opens a
 * connection whose handle is kept in hAmCurrentCnx. Connection-level methods pass that stored
 * handle for the caller, while table, field, index, query and record methods take a handle
 * argument instead. Calls that return numbers are followed by CheckDllCallResult. Calls that fill
 * text or bytes reuse strAmBuf or byteAmBuf, keep the native status in lAmStatus and skip that
 * check. Dates cross the boundary through dateVBToC and dateCToVB, and AmCleanup ends use of the
 * library.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Text;
using ACDbDef = ITAM.AC.AC_52.ACDeclare;
namespace ITAM.AC
{
  /// <summary>
  /// Derives from ACDb and binds its API overrides to private extern entry points of aamapi50.dll.
  /// One instance holds one current connection handle, plus the shared text buffer strAmBuf, byte
  /// buffer byteAmBuf and status lAmStatus that the text and blob getters overwrite on every call.
  /// </summary>
  public class AC50 : ACDb
  {
    #region CST and DLL IMPORT
    // ERRORS
    public const int AME_BASE = 12000;            // First error code

    /// <summary>
    /// General error codes are AME_BASE plus a small offset. For example, AME_ERROR is 12000 + 1
    /// and AME_CONCURRENT_UPDATE is 12000 + 13.
    /// </summary>
    public const int AME_ERROR = 12001;           // unknown error
    public const int AME_INVALID_PARAM = 12002;   // one of the parameters is not valid
    public const int AME_INVALID_HANDLE = 12003;  // the api handle is not valid
    public const int AME_NODATA = 12004;          // no data available.
    public const int AME_ENGINE = 12005;          // a serious internal error occured
    public const int AME_INVALID_VALUE = 12006;   // attempting to store a value in a wrong field
    public const int AME_INVALID_RECORD = 12007;  // attempting to store a record in a field pointing to a wrong table
    public const int AME_NORIGHT = 12008;         // access denied
    public const int AME_OBSOLETE = 12009;        // deprecated function
    public const int AME_ACCESS = 12010;          // lock error
    public const int AME_DUPLICATE = 12011;       // duplication error
    public const int AME_CONCURRENT_UPDATE = 12013;	// concurrent update (a record has been modified)

    // AUTHENTICATION ERRORS
    public const int AME_AUTH_BASE = 12050;                 // First authentication error code
    /// <summary>
    /// Authentication codes sit in their own band above AME_AUTH_BASE. AME_AUTH_USER_UNKNOWN is
    /// 12050 + 1 and AME_AUTH_USERID_EXPIRED is 12050 + 14, so both bands together stay between
    /// 12000 and 12064.
    /// </summary>
    public const int AME_AUTH_USER_UNKNOWN = 12051;         // unknown user
    public const int AME_AUTH_SYSTEM_DOWN = 12052;          // the system is down
    public const int AME_AUTH_SUPPORTED = 12053;            // forgotten password check
    public const int AME_AUTH_EXPIRED_PASSWORD = 12054;     // the password has expired
    public const int AME_AUTH_REVOKED = 12055;              // the user has been revoked
    public const int AME_AUTH_MAXATTEMPTS = 12056;          // maximum number of attempts
    public const int AME_AUTH_MAXLOGINS = 12057;            // maximum number of concurrent logins for the user
    public const int AME_AUTH_MAX_USERS = 12058;            // the maximum number of concurrent accesses is reached
    public const int AME_AUTH_NAMED_INUSE = 12059;          // No more access for a named user that is already connect
    public const int AME_AUTH_NAMED_NONE = 12060;           // The application has been launched by a non-named user
    public const int AME_AUTH_ALREADY_LOGGEDIN = 12061;     // Connection denied, the user is already connected
    public const int AME_AUTH_INVALID_TERMINAL = 12062;     // Connection denied, invalid terminal name
    public const int AME_AUTH_USERID_INACTIVE = 12063;		// Inactive user Id
    public const int AME_AUTH_USERID_EXPIRED = 12064;       // Expired user Id

    /// <summary>
    /// Every import in this region uses the same attribute shape. ExactSpelling binds the exported
    /// name as written, with no A or W suffix search. CharSet.Ansi marshals strings as single-byte
    /// text. SetLastError lets Marshal.GetLastWin32Error read the Win32 error code left by the
    /// call.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmStartup", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern void      Am_Startup();
    /// <summary>
    /// Void like Am_Startup, so neither starting nor cleaning up the library gives a status to
    /// check. AmCleanup is the wrapper that reaches this entry point.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCleanup", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern void      Am_Cleanup();
    /// <summary>
    /// Field-access imports take an object handle and a field position. Handles cross as 32-bit int
    /// values in every signature of this class.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetFieldCount", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetFieldCount( int hApiObject );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetField", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetField( int hApiObject, int lPos );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetFieldFromName", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetFieldFromName( int hApiObject, [In, MarshalAs(UnmanagedType.LPStr)] string strName );
    /// <summary>
    /// Text-returning imports take a StringBuilder and a length. The marshaller hands the native
    /// side a buffer sized from the builder's capacity and copies the ANSI result back into the
    /// builder after the call.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetFieldName", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetFieldName( int hApiObject, int lFieldPos, StringBuilder pstrBuffer, int lBuffer );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetFieldRights", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetFieldRights( int hApiObject, int lFieldPos, StringBuilder pstrBuffer, int lBuffer );
    /// <summary>
    /// Reads a field as text into the caller's buffer. AmGetFieldStrValue sizes that buffer per
    /// field, and both date getters read through that wrapper.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetFieldStrValue", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetFieldStrValue( int hApiObject, int lFieldPos, StringBuilder pstrBuffer, int lBuffer );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetFieldLongValue", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetFieldLongValue( int hApiObject, int lFieldPos );
    /// <summary>
    /// Returns a double directly. Its wrapper hands the value back unchanged once
    /// CheckDllCallResult has run.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetFieldDoubleValue", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern double    Am_GetFieldDoubleValue( int hApiObject, int lFieldPos );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetFieldDateValue", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetFieldDateValue( int hApiObject, int lFieldPos );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetFieldDateOnlyValue", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetFieldDateOnlyValue( int hApiObject, int lFieldPos );
    /// <summary>
    /// Blob length and blob value come as a pair of imports keyed by object handle and position.
    /// AmGetFieldBlobValueEx sizes its byte array from that same handle and position.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetFieldBlobLengthEx", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetFieldBlobLengthEx( int hApiObject, int lFieldPos );
    /// <summary>
    /// The byte array is marshalled together with its length, so the native side is given the
    /// number of bytes it may write.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetFieldBlobValueEx", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetFieldBlobValueEx( int hApiObject, int lFieldPos, byte[] strpmembufBlob, int lmembufBlob );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetLinkFeatureValue", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetLinkFeatureValue( int hApiObject, int lFieldPos, int lRecordId );
    /// <summary>
    /// Takes any object handle. The wrapper does not compare it with hAmCurrentCnx or clear that
    /// field.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmReleaseHandle", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ReleaseHandle( int hApiObject );
    /// <summary>
    /// Imports whose first parameter is hApiCnxBase are called with hAmCurrentCnx by their
    /// wrappers, so they always act on the stored connection.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmIsConnected", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_IsConnected( int hApiCnxBase );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetTableCount", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetTableCount( int hApiCnxBase );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetTable", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetTable( int hApiCnxBase, int lPos );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetTableFromName", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetTableFromName( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strName );
    /// <summary>
    /// Name-based metadata lookups take the table and field names as LPStr strings, followed by an
    /// output buffer and its length, in that order.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetFieldLabelFromName", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetFieldLabelFromName( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strTableName, [In, MarshalAs(UnmanagedType.LPStr)] string strFieldName, StringBuilder strpFieldLabel, int lpFieldLabel );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetFieldFormatFromName", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetFieldFormatFromName( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strTableName, [In, MarshalAs(UnmanagedType.LPStr)] string strFieldName, StringBuilder strpFieldFormat, int lpFieldFormat );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetSelfFromMainId", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetSelfFromMainId( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strTableName, int Id, StringBuilder strpstrRecordDesc, int lRecordDesc );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmQueryCreate", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_QueryCreate( int hApiCnxBase );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreateRecord", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreateRecord( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strTable );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetRecordFromMainId", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetRecordFromMainId( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strTable, int lId );
    /// <summary>
    /// AmCloseAllChilds and AmCloseAllChildren are bound as two separate entry points under their
    /// own exported names. Each one has its own wrapper below.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCloseAllChilds", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CloseAllChilds( int hApiCnxBase );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCloseAllChildren", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CloseAllChildren( int hApiCnxBase );
    /// <summary>
    /// Returns the error code as a plain int. AmLastError passes it through with no further
    /// processing.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmLastError", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_LastError( int hApiCnxBase );
    /// <summary>
    /// [Out] on the StringBuilder makes the text flow one way only, from native to managed code.
    /// The builder's capacity still sets the size of the buffer.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmLastErrorMsg", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_LastErrorMsg( int hApiCnxBase, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder pstrBuffer, int lBuffer );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmClearLastError", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ClearLastError( int hApiCnxBase );
    /// <summary>
    /// Closing takes the connection handle. The AmCloseConnection wrapper zeroes hAmCurrentCnx
    /// after this call returns.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCloseConnection", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CloseConnection( int hApiCnxBase );
    /// <summary>
    /// The transaction imports all take only the connection handle and return an int. Start, flush,
    /// commit and rollback each map to one wrapper.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmStartTransaction", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_StartTransaction( int hApiCnxBase );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmFlushTransaction", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_FlushTransaction( int hApiCnxBase );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCommit", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_Commit( int hApiCnxBase );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmRollback", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_Rollback( int hApiCnxBase );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmConnectionName", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ConnectionName( int hApiCnxBase, StringBuilder strOutStr, int lOutStr );
    /// <summary>
    /// Table-metadata imports take a table handle, hApiTable, from the caller rather than the
    /// connection handle.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetTableName", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetTableName( int hApiTable, StringBuilder pstrBuffer, int lBuffer );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetTableRights", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetTableRights( int hApiTable, StringBuilder pstrBuffer, int lBuffer );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetMainField", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetMainField( int hApiTable );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetMemoField", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetMemoField( int hApiTable );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetTableLabel", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetTableLabel( int hApiTable, StringBuilder strpstrLabel, int lLabel );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetTableDescription", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetTableDescription( int hApiTable, StringBuilder strpstrDesc, int lDesc );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetTableSqlName", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetTableSqlName( int hApiTable, StringBuilder pstrBuffer, int lBuffer );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetLinkCount", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetLinkCount( int hApiTable );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetLink", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetLink( int hApiTable, int lPos );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetLinkFromName", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetLinkFromName( int hApiTable, [In, MarshalAs(UnmanagedType.LPStr)] string strName );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetFeatCount", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetFeatCount( int hApiTable );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetFeat", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetFeat( int hApiTable, int lPos );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetCalcFieldCount", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetCalcFieldCount( int hApiTable );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetCalcField", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetCalcField( int hApiTable, int lPos );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetIndexCount", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetIndexCount( int hApiTable );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetIndex", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetIndex( int hApiTable, int lPos );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetAutoReferIndex", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetAutoReferIndex( int hApiTable );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetReconcIndex", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetReconcIndex( int hApiTable );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetInternationalIndex", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetInternationalIndex( int hApiTable );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetHierarchyParentField", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetHierarchyParentField( int hApiTable );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetHierarchyField", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetHierarchyField( int hApiTable );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetHierarchyTestField", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetHierarchyTestField( int hApiTable );
    /// <summary>
    /// Like Am_LastErrorMsg, this import marks its StringBuilder [Out, LPStr], so text is copied
    /// back only in the native-to-managed direction.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetHierarchyLastCs", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetHierarchyLastCs( int hApiTable, [Out, MarshalAs(UnmanagedType.LPStr)]StringBuilder strpstrHierarLastCs, int lHierarLastCs );
    /// <summary>
    /// Field-metadata imports take a field handle, hApiField, and most of them return a single int.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetFieldSize", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetFieldSize( int hApiField );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetFieldType", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetFieldType( int hApiField );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmIsFieldMainKey", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_IsFieldMainKey( int hApiField );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmIsFieldPrimaryKey", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_IsFieldPrimaryKey( int hApiField );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmIsFieldForeignKey", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_IsFieldForeignKey( int hApiField );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmIsFieldIndexed", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_IsFieldIndexed( int hApiField );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmIsLink", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_IsLink( int hApiField );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetSourceTable", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetSourceTable( int hApiField );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetTargetTable", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetTargetTable( int hApiField );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetForeignKey", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetForeignKey( int hApiField );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetLinkDstField", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetLinkDstField( int hApiField );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetReverseLink", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetReverseLink( int hApiField );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetLinkType", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetLinkType( int hApiField );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetLinkCardinality", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetLinkCardinality( int hApiField );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmIsTypedLink", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_IsTypedLink( int hApiField );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetTypedLinkField", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetTypedLinkField( int hApiField );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetFieldSqlName", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetFieldSqlName( int hApiField, StringBuilder pstrBuffer, int lBuffer );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetFieldLabel", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetFieldLabel( int hApiField, StringBuilder pstrBuffer, int lBuffer );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetFieldDescription", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetFieldDescription( int hApiField, StringBuilder pstrBuffer, int lBuffer );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetFieldUserType", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetFieldUserType( int hApiField );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetFieldFormat", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetFieldFormat( int hApiField, StringBuilder pstrBuffer, int lBuffer );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmHasRelTable", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_HasRelTable( int hApiField );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetRelTable", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetRelTable( int hApiField );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetRelSrcField", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetRelSrcField( int hApiField );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetRelDstField", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetRelDstField( int hApiField );
    /// <summary>
    /// Index imports take an index handle, hApiIndex. The field accessor also takes a position.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetIndexName", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetIndexName( int hApiIndex, StringBuilder pstrBuffer, int lBuffer );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetIndexFlags", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetIndexFlags( int hApiIndex );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetIndexFieldCount", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetIndexFieldCount( int hApiIndex );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetIndexField", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetIndexField( int hApiIndex, int lPos );
    /// <summary>
    /// Query imports take a query handle, hApiQuery. AmQueryExec and AmQueryGet also send the
    /// command text as an ANSI string.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmQueryStartTable", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_QueryStartTable( int hApiQuery );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmQueryExec", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_QueryExec( int hApiQuery, [In, MarshalAs(UnmanagedType.LPStr)] string strQueryCommand );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmQueryGet", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_QueryGet( int hApiQuery, [In, MarshalAs(UnmanagedType.LPStr)] string strQueryCommand );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmQueryNext", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_QueryNext( int hApiQuery );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmQueryStop", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_QueryStop( int hApiQuery );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetRecordHandle", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetRecordHandle( int hApiQuery );
    /// <summary>
    /// Flags such as bAddMainField and bFullMemo cross as int, not bool, so the caller's zero or
    /// non-zero value reaches the native side unchanged.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmQuerySetAddMainField", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_QuerySetAddMainField( int hApiQuery, int bAddMainField );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmQuerySetFullMemo", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_QuerySetFullMemo( int hApiQuery, int bFullMemo );
    /// <summary>
    /// Record setters name the target field by string, unlike the field readers, which address
    /// fields by position.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmSetFieldStrValue", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_SetFieldStrValue( int hApiRecord, [In, MarshalAs(UnmanagedType.LPStr)] string strFieldName, [In, MarshalAs(UnmanagedType.LPStr)] string strValue );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmSetFieldLongValue", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_SetFieldLongValue( int hApiRecord, [In, MarshalAs(UnmanagedType.LPStr)] string strFieldName, int lValue );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmSetFieldDoubleValue", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_SetFieldDoubleValue( int hApiRecord, [In, MarshalAs(UnmanagedType.LPStr)] string strFieldName, double dValue );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmSetFieldDateValue", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_SetFieldDateValue( int hApiRecord, [In, MarshalAs(UnmanagedType.LPStr)] string strFieldName, int dtValue );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmSetFieldDateOnlyValue", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_SetFieldDateOnlyValue( int hApiRecord, [In, MarshalAs(UnmanagedType.LPStr)] string strFieldName, int dtValue );
    /// <summary>
    /// The blob setter sends the byte array and an explicit length. The wrapper always passes the
    /// full array length.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmSetFieldBlobValue", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_SetFieldBlobValue( int hApiRecord, [In, MarshalAs(UnmanagedType.LPStr)] string strFieldName, byte[] membufBlob, int lmembufBlob );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmSetLinkFeatureValue", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_SetLinkFeatureValue( int hApiRecord, [In, MarshalAs(UnmanagedType.LPStr)] string strFeatSqlName, [In, MarshalAs(UnmanagedType.LPStr)] string strDstSelfValue, int lDstId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmUpdateRecord", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_UpdateRecord( int hApiRecord );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmInsertRecord", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_InsertRecord( int hApiRecord );
    /// <summary>
    /// bInsert is an int flag that is passed through unchanged.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmDuplicateRecord", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_DuplicateRecord( int hApiRecord, int bInsert );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetRecordId", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetRecordId( int hApiRecord );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmDeleteRecord", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_DeleteRecord( int hApiRecord );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmPurgeRecord", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_PurgeRecord( int hApiRecord );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmArchiveRecord", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ArchiveRecord( int hApiRecord );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmBackupRecord", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_BackupRecord( int hApiRecord );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmRestoreRecord", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_RestoreRecord( int hApiRecord );
    /// <summary>
    /// The link imports take a record handle, a link name and a destination record handle,
    /// hpRecDest, all as plain values.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmSetLink", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_SetLink( int hApiRecord, [In, MarshalAs(UnmanagedType.LPStr)] string strLinkName, int hpRecDest );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmClearLink", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ClearLink( int hApiRecord, [In, MarshalAs(UnmanagedType.LPStr)] string strLinkName );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmAddLink", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_AddLink( int hApiRecord, [In, MarshalAs(UnmanagedType.LPStr)] string strLinkName, int hpRecDest );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmRemoveLink", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_RemoveLink( int hApiRecord, [In, MarshalAs(UnmanagedType.LPStr)] string strLinkName, int hpRecDest );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreateLink", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreateLink( int hApiRecord, [In, MarshalAs(UnmanagedType.LPStr)] string strLinkName, int hpRecDest );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmDeleteLink", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_DeleteLink( int hApiRecord, [In, MarshalAs(UnmanagedType.LPStr)] string strLinkName, int hpRecDest );
    /// <summary>
    /// Takes a record handle and a field id, unlike Am_GetFieldBlobLengthEx, which takes an object
    /// handle and a position.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetFieldBlobLength", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetFieldBlobLength( int hApiRecord, int lFieldId );
    /// <summary>
    /// Has no field parameter, only the record handle, the byte array and its length.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetFieldBlobValue", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetFieldBlobValue( int hApiRecord, byte[] pmembufBlob, int lmembufBlob );
    /// <summary>
    /// The only import besides Am_GetConnection that returns a fresh connection handle without
    /// taking one. AmOpenConnection treats a return of 0 as failure.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmOpenConnection", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_OpenConnection( [In, MarshalAs(UnmanagedType.LPStr)] string strDataSource, [In, MarshalAs(UnmanagedType.LPStr)] string strUser, [In, MarshalAs(UnmanagedType.LPStr)] string strPwd );
    /// <summary>
    /// Takes option name and value with no connection handle, so its wrapper works independently of
    /// hAmCurrentCnx.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmSetDbOption", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_SetDbOption( [In, MarshalAs(UnmanagedType.LPStr)] string strOptionName, [In, MarshalAs(UnmanagedType.LPStr)] string strValue );
    /// <summary>
    /// The log imports take no connection handle. The start call takes an int mask, which its
    /// wrapper passes through unchanged.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmStartAdbLog", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_StartAdbLog( int lLogMask );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmStopAdbLog", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_StopAdbLog();
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmClearAdbLog", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ClearAdbLog();
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmLogDebug", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_LogDebug( [In, MarshalAs(UnmanagedType.LPStr)] string strMessage );
    /// <summary>
    /// Text utilities in this group take no connection handle, only input text and an output buffer
    /// with its length.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGenSqlName", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GenSqlName( [In, MarshalAs(UnmanagedType.LPStr)] string strText, StringBuilder strOutStr, int lOutStr);
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmRgbColor", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_RgbColor( [In, MarshalAs(UnmanagedType.LPStr)] string strText );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCurrentLanguage", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CurrentLanguage( StringBuilder strpstrLanguage, int lLanguage );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCurrentIsoLang", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CurrentIsoLang( StringBuilder strpstrLanguage, int lLanguage );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmListToString", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ListToString( [In, MarshalAs(UnmanagedType.LPStr)] string strSource, [In, MarshalAs(UnmanagedType.LPStr)] string strColSep, [In, MarshalAs(UnmanagedType.LPStr)] string strLineSep, [In, MarshalAs(UnmanagedType.LPStr)] string strIdSep, [Out, MarshalAs(UnmanagedType.LPStr)]StringBuilder strOutStr, int lOutStr );
    /// <summary>
    /// The conversions from string return a double directly, with no buffer.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmConvertStringToDouble", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern double    Am_ConvertStringToDouble( [In, MarshalAs(UnmanagedType.LPStr)] string strSrc );
    /// <summary>
    /// [In, Out] sends the builder's current contents to the native side and copies the result
    /// back, unlike the [Out]-only imports.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmConvertDoubleToString", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ConvertDoubleToString( double dSrc, [In, Out, MarshalAs(UnmanagedType.LPStr)]StringBuilder strpstrDst, int lDst );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmConvertStringToMonetary", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern double    Am_ConvertStringToMonetary( [In, MarshalAs(UnmanagedType.LPStr)] string strSrc );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmConvertMonetaryToString", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ConvertMonetaryToString( double dSrc, [In, Out, MarshalAs(UnmanagedType.LPStr)]StringBuilder strpstrDst, int lDst );
    /// <summary>
    /// Dates cross this boundary as int values. The wrappers convert them with dateVBToC and
    /// dateCToVB.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCurrentDate", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CurrentDate();
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmDateAdd", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_DateAdd( int dtStart, int tstsDuration );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmDateAddLogical", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_DateAddLogical( int dtStart, int tstsDuration );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmDateDiff", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_DateDiff( int dtEnd, int dtStart );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmSqlTextConst", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_SqlTextConst( [In, MarshalAs(UnmanagedType.LPStr)] string strText, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder strOutStr, int lOutStr );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmRefreshAllCaches", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_RefreshAllCaches( int hApiCnxBase );
    /// <summary>
    /// The output buffer and its length sit between the enum name and the trailing bNoCase flag and
    /// line separator, so the argument order differs from most text imports.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmEnumValList", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_EnumValList( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)]string strEnumName, [Out, MarshalAs(UnmanagedType.LPStr)]StringBuilder strpstrValList, int lValList, int bNoCase, [In, MarshalAs(UnmanagedType.LPStr)] string strLineSep );
    /// <summary>
    /// The password helpers return their text through an [Out] buffer and take the login and
    /// password as ANSI strings.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmApiCryptPassword", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ApiCryptPassword( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strLogin, [In, MarshalAs(UnmanagedType.LPStr)] string strPassword, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder strOutStr, int lOutStr );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmRevCryptPassword", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_RevCryptPassword( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strPassword, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder strOutStr, int lOutStr );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmLoginId", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_LoginId( int hApiCnxBase );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmLoginName", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_LoginName( int hApiCnxBase, [Out, MarshalAs(UnmanagedType.LPStr)]StringBuilder strOutStr, int lOutStr );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmHasAdminPrivilege", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_HasAdminPrivilege( int hApiCnxBase );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmTableDesc", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_TableDesc( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strSqlName, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder strOutStr, int lOutStr );
    /// <summary>
    /// Takes the date as an int and the currency names as strings, and returns the converted amount
    /// as a double.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmConvertCurrency", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern double    Am_ConvertCurrency( int hApiCnxBase, int dtDate, [In, MarshalAs(UnmanagedType.LPStr)] string strSrcName, [In, MarshalAs(UnmanagedType.LPStr)] string strDstName, double dVal );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmDefaultCurrency", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_DefaultCurrency( int hApiCnxBase, StringBuilder strOutStr, int lOutStr );
    /// <summary>
    /// Date string conversions take the connection handle. Int dates are returned and accepted here
    /// without dateCToVB or dateVBToC.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmConvertDateStringToUnix", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ConvertDateStringToUnix( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strDate );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmConvertDateUnixToString", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ConvertDateUnixToString( int hApiCnxBase, int lUnixDate, StringBuilder strpstrDate, int lDate );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmConvertDateUnixToIntl", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ConvertDateUnixToIntl( int hApiCnxBase, int lUnixDate, StringBuilder strpstrDate, int lDate );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmConvertDateIntlToUnix", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ConvertDateIntlToUnix( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strDate );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCurrentServerDate", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CurrentServerDate( int hApiCnxBase );
    /// <summary>
    /// Takes a statement string and returns an int. The AmDbGet imports that follow use the same
    /// connection-plus-query shape.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmDbExecAql", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_DbExecAql( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strAqlStatement );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmDbGetLong", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_DbGetLong( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strQuery );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmDbGetDouble", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern double    Am_DbGetDouble( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strQuery );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmDbGetDate", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_DbGetDate( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strQuery );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmDbGetPk", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_DbGetPk( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strTableName, [In, MarshalAs(UnmanagedType.LPStr)] string strWhere );
    /// <summary>
    /// In the list and string imports the result buffer and its length come before the separator
    /// strings.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmDbGetList", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_DbGetList( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strQuery, StringBuilder strpstrResult, int lResult, [In, MarshalAs(UnmanagedType.LPStr)] string strColSep, [In, MarshalAs(UnmanagedType.LPStr)] string strLineSep, [In, MarshalAs(UnmanagedType.LPStr)] string strIdSep );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmDbGetListEx", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_DbGetListEx( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strQuery, StringBuilder strpstrResult, int lResult, [In, MarshalAs(UnmanagedType.LPStr)] string strColSep, [In, MarshalAs(UnmanagedType.LPStr)] string strLineSep, [In, MarshalAs(UnmanagedType.LPStr)] string strIdSep );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmDbGetString", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_DbGetString( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strQuery, StringBuilder strpstrResult, int lResult, [In, MarshalAs(UnmanagedType.LPStr)] string strColSep, [In, MarshalAs(UnmanagedType.LPStr)] string strLineSep );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmDbGetStringEx", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_DbGetStringEx( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strQuery, StringBuilder strpstrResult, int lResult, [In, MarshalAs(UnmanagedType.LPStr)] string strColSep, [In, MarshalAs(UnmanagedType.LPStr)] string strLineSep );
    /// <summary>
    /// Takes a table name, a record id and a template string, and writes the computed text into the
    /// buffer.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetComputeString", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetComputeString( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strTableName, int lRecordId, [In, MarshalAs(UnmanagedType.LPStr)] string strTemplate, StringBuilder strpstrComputeString, int lComputeString );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCalcConsolidatedFeature", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CalcConsolidatedFeature( int hApiCnxBase, int lCalcFeatId, [In, MarshalAs(UnmanagedType.LPStr)] string strSQLTableName );
    /// <summary>
    /// Takes a data source and three names but no handle, and returns a handle. Its wrapper stores
    /// only a non-zero result.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetConnection", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetConnection( [In, MarshalAs(UnmanagedType.LPStr)] string strDataSource, [In, MarshalAs(UnmanagedType.LPStr)] string strSudoerUser, [In, MarshalAs(UnmanagedType.LPStr)] string strSudoerPwd, [In, MarshalAs(UnmanagedType.LPStr)] string strUser );
    /// <summary>
    /// Takes the handle to release as an explicit argument rather than relying on hAmCurrentCnx.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmReleaseConnection", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ReleaseConnection( int hpCnxBase );
    /// <summary>
    /// The NT domain and user imports take no connection handle, only output buffers and, for some
    /// of them, a domain name.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetCurrentNTDomain", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetCurrentNTDomain( StringBuilder strpstrDomain, int lDomain );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetCurrentNTUser", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetCurrentNTUser( StringBuilder strpstrUser, int lUser );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetNTDomains", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetNTDomains( StringBuilder strpstrDomains, int lDomains );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetNTUsersInDomain", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetNTUsersInDomain( [In, MarshalAs(UnmanagedType.LPStr)] string strDomain, StringBuilder strpstrUsers, int lUsers );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetNTMachinesInDomain", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetNTMachinesInDomain( [In, MarshalAs(UnmanagedType.LPStr)] string strDomain, StringBuilder strpstrMachines, int lMachines, int bUseDC );
    /// <summary>
    /// Formats an amount with a currency name into a buffer, with no connection handle.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmFormatCurrency", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_FormatCurrency( double dAmount, [In, MarshalAs(UnmanagedType.LPStr)] string strCurrency, StringBuilder strpstrDisplay, int lDisplay );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmStandIn", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_StandIn( int hApiCnxBase, int lEmployeeId, int dtDate );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmStandInGroup", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_StandInGroup( int hApiCnxBase, int lEmployeeId, int dtDate );
    /// <summary>
    /// The calendar imports take a calendar SQL name and int dates. For span calculations the end
    /// date comes before the start date.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmWorkTimeSpanBetween", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_WorkTimeSpanBetween( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strCalendarSqlName, int dtEnd, int dtStart );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmDeadLine", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_DeadLine( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strCalendarSqlName, int dtStart, int tstsDuration );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmEndOfNthBusinessDay", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_EndOfNthBusinessDay( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strCalendarSqlName, int dtStart, int lDayCount );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmBusinessSecondsInDay", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_BusinessSecondsInDay( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strCalendarSqlName, int dtDate );
    /// <summary>
    /// Returns a double and takes one int date.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmTaxRate", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern double    Am_TaxRate(int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strTaxRateName, int lTaxLocId, int dtDate, double dValue);
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCalcDepr", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern double    Am_CalcDepr(int hApiCnxBase, int iType, int lDuration, double dCoeff, double dPrice, int dtStart, int dtDate);
    /// <summary>
    /// The authentication imports take the connection handle and a user with a password, all as
    /// ANSI strings.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmAuthenticate", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_Authenticate( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strUser, [In, MarshalAs(UnmanagedType.LPStr)] string strPasswd );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmAuthenticateUser", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_AuthenticateUser( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strUser, [In, MarshalAs(UnmanagedType.LPStr)] string strPasswd );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmImpersonate", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_Impersonate( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strUser, [In, MarshalAs(UnmanagedType.LPStr)] string strPasswd );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmSUImpersonate", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_SUImpersonate( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strAdminLogin, [In, MarshalAs(UnmanagedType.LPStr)] string strAdminPassword, [In, MarshalAs(UnmanagedType.LPStr)] string strLoginToImpersonate );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCryptPassword", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CryptPassword( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strUser, [In, MarshalAs(UnmanagedType.LPStr)] string strPasswd, [Out, MarshalAs(UnmanagedType.LPStr)]StringBuilder strpstrCrypted, int lpStrCrypted );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmOverflowTables", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_OverflowTables( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strBasisTable, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder strstrOverflowTables, int lOverflowTables );
    /// <summary>
    /// Takes no handle and writes into an [Out] buffer, so its wrapper needs no open connection.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetVersion", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetVersion( [Out, MarshalAs(UnmanagedType.LPStr)]StringBuilder strpstrBuf, int lBuf );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmBuildNumber", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_BuildNumber();
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmUpdateLoginSlot", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_UpdateLoginSlot( int hApiCnxBase );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmIsModuleActive", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_IsModuleActive( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strModuleName );
    /// <summary>
    /// The session item imports address values by section and entry names on the current
    /// connection.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetUserEnvSessionItem", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetUserEnvSessionItem( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strSection, [In, MarshalAs(UnmanagedType.LPStr)] string strEntry, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder strOutStr, int lOutStr );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmSetUserEnvSessionItem", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_SetUserEnvSessionItem( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strSection, [In, MarshalAs(UnmanagedType.LPStr)] string strEntry, [In, MarshalAs(UnmanagedType.LPStr)] string strValue );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmResetUserEnvSession", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ResetUserEnvSession( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strSection );
    /// <summary>
    /// The comment parameter is an ANSI string. The two check flags cross as ints and the cost
    /// limit as a double.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmApproveRequest", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ApproveRequest( int hApiCnxBase, int lReqId, [In, MarshalAs(UnmanagedType.LPStr)] string pszComment, int bCheckCompo, int bCheckCost, double dMaxCost );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmRefuseRequest", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_RefuseRequest( int hApiCnxBase, int lReqId, [In, MarshalAs(UnmanagedType.LPStr)] string pszComment );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmSetUseUserName", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_SetUseUserName( int hApiCnxBase, int bUseUserName );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmSeCreateDefVal", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_SeCreateDefVal( int hApiCnxBase, int iProductTypeNature );
    /// <summary>
    /// The procurement imports take record ids as int, quantities as double and merge flags as int.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreatePOFromReq", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreatePOFromReq( int hApiCnxBase, int lReqId, int lSuppId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmAddReqLineToPO", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_AddReqLineToPO( int hApiCnxBase, int lReqLineId, int lPOrdId, int bMergeLines );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmAddReqLinesToPO", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_AddReqLinesToPO( int hApiCnxBase, int lReqId, int lPOrdId, int bMergeLines );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreateEstimFromReq", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreateEstimFromReq( int hApiCnxBase, int lReqId, int lSuppId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmAddReqLineToEstim", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_AddReqLineToEstim( int hApiCnxBase, int lReqLineId, int lEstimId, int bMergeLines );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmAddReqLinesToEstim", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_AddReqLinesToEstim( int hApiCnxBase, int lReqId, int lEstimId, int bMergeLines );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreateEstimsFromAllReqLines", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreateEstimsFromAllReqLines( int hApiCnxBase, int lReqId, int bMergeLines, int lDefSuppId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreatePOFromEstim", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreatePOFromEstim( int hApiCnxBase, int lEstimId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmAddEstimLineToPO", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_AddEstimLineToPO( int hApiCnxBase, int lEstimLineId, int lPOrdId, int bMergeLines );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmAddEstimLinesToPO", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_AddEstimLinesToPO( int hApiCnxBase, int lEstimId, int lPOrdId, int bMergeLines );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmReceivePOLine", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ReceivePOLine( int hApiCnxBase, int lPOrdLineId, int lDelivId, double dQty );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreateInvFromPO", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreateInvFromPO( int hApiCnxBase, int lPOrdId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmAddPOLineToInv", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_AddPOLineToInv( int hApiCnxBase, int lPOrdLineId, int lInvId, double dQty );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmAddAllPOLinesToInv", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_AddAllPOLinesToInv( int hApiCnxBase, int lPOrdId, int lInvId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreateAssetsAwaitingDelivery", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreateAssetsAwaitingDelivery( int hApiCnxBase, int lPOrdId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreateDelivFromPO", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreateDelivFromPO( int hApiCnxBase, int lPOrdId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmReceiveAllPOLines", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ReceiveAllPOLines( int hApiCnxBase, int lPOrdId, int lDelivId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreatePOsFromAllReqLines", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreatePOsFromAllReqLines( int hApiCnxBase, int lReqId, int bMergeLines, int lDefSuppId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmAddLicContentToRequest", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_AddLicContentToRequest( int hApiCnxBase, int lRequestId, int lLicModelId, int lParent, int bExternalParent );
    /// <summary>
    /// The quantity calculations take unit ids, descriptions and factors, and return a double.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCalculateCatRefQty", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern double    Am_CalculateCatRefQty( int hApiCnxBase, int lSetQty, int lUseUnitId, int lPurchUnitId, [In, MarshalAs(UnmanagedType.LPStr)] string strModelDesc, [In, MarshalAs(UnmanagedType.LPStr)] string strCatRefDesc, [In, MarshalAs(UnmanagedType.LPStr)] string strPurchUnit, [In, MarshalAs(UnmanagedType.LPStr)]string strUseUnit, double dPkgQty, double dUnitConv, double dReqLineQty );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCalculateReqLineQty", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern double    Am_CalculateReqLineQty( int hApiCnxBase, int lSetQty, int lUseUnitId, int lPurchUnitId, [In, MarshalAs(UnmanagedType.LPStr)] string strModelDesc, [In, MarshalAs(UnmanagedType.LPStr)] string strCatRefDesc, [In, MarshalAs(UnmanagedType.LPStr)]string strPurchUnit, [In, MarshalAs(UnmanagedType.LPStr)] string strUseUnit, double dPkgQty, double dUnitConv, double dCatRefQty );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreatePOrdersFromRequest", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreatePOrdersFromRequest( int hApiCnxBase, int lRequestId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreatePOrderFromRequest", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreatePOrderFromRequest( int hApiCnxBase, int lRequestId, int lSupplierId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmAddRequestLineToPOrder", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_AddRequestLineToPOrder( int hApiCnxBase, int lRequestLineId, int lPOrderId, double dQty, int bCanMerge );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreateReceiptFromPOrder", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreateReceiptFromPOrder( int hApiCnxBase, int lPOrderId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmAddPOrderLineToReceipt", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_AddPOrderLineToReceipt( int hApiCnxBase, int lPOrderLineId, int lRecptId, double dQty, int bCanMerge );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreateOrUpdateInvoiceFromReceipt", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreateOrUpdateInvoiceFromReceipt( int hApiCnxBase, int lRecptId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmAddReceiptLineToInvoice", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_AddReceiptLineToInvoice( int hApiCnxBase, int lRecptLineId, int lInvoiceId, double dQty, int bCanMerge );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreateReturnFromReceipt", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreateReturnFromReceipt( int hApiCnxBase, int lRecptId );
    /// <summary>
    /// The two request-creation imports take nine arguments each, with the currency as a string
    /// between the price and the requester id.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreateRequestToReceipt", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreateRequestToReceipt( int hApiCnxBase, double dQty, int lCatRefId, double dUnitPrice, [In, MarshalAs(UnmanagedType.LPStr)] string strCur, int lRequesterId, int lCostId, int lUserId, int lStockId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreateRequestToInvoice", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreateRequestToInvoice( int hApiCnxBase, double dQty, int lCatRefId, double dUnitPrice, [In, MarshalAs(UnmanagedType.LPStr)] string strCur, int lRequesterId, int lCostId, int lUserId, int lStockId );
    /// <summary>
    /// The return imports take the id of the item returned, the return id and an int merge flag.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmReturnAsset", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ReturnAsset( int hApiCnxBase, int lAstId, int lReturnId, int bCanMerge );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmReturnPortfolioItem", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ReturnPortfolioItem( int hApiCnxBase, int lPfId, double dQty, int lFromRecptLineId, int lReturnId, int bCanMerge );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmReturnTraining", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ReturnTraining( int hApiCnxBase, int lTrainingId, int lReturnId, int bCanMerge );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmReturnWorkOrder", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ReturnWorkOrder( int hApiCnxBase, int lWOId, int lReturnId, int bCanMerge );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmReturnContract", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ReturnContract( int hApiCnxBase, int lCntrId, int lReturnId, int bCanMerge );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmAddTemplateToRequest", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_AddTemplateToRequest( int hApiCnxBase, int lReqId, int lTemplateId, int lQty, int bCanMerge );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmAddTemplateToPOrder", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_AddTemplateToPOrder( int hApiCnxBase, int lRequestId, int lPOrderId, int lTemplateId, int lQty, int bCanMerge );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmAddCatRefToPOrder", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_AddCatRefToPOrder( int hApiCnxBase, int lRequestLineId, int lCatRefId, int lPOrderId, double dQty, int bCanMerge );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmAddCatRefAndCompositionToPOrder", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_AddCatRefAndCompositionToPOrder( int hApiCnxBase, int lPOrderId, int lCatRefId, double dCatRefQty, int lRequestId, double dUnitPrice, [In, MarshalAs(UnmanagedType.LPStr)] string strCur );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmMapSubReqLineAgent", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_MapSubReqLineAgent( int hApiCnxBase, int lRequestLineId, int lPorderLineId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmInstantiateReqLine", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_InstantiateReqLine( int hApiCnxBase, int lRequestLineId, int bFinal, int lPOrderLineId, double dQty );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmInstantiateRequest", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_InstantiateRequest( int hApiCnxBase, int lRequestId, int lMulFactor );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetPOLinePrice", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern double    Am_GetPOLinePrice( int hApiCnxBase, int lPOrdLineId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetPOLinePriceCur", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetPOLinePriceCur( int hApiCnxBase, int lPOrdLineId, StringBuilder strpstrPrice, int lPrice );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetPOLineReference", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetPOLineReference( int hApiCnxBase, int lPOrdLineId, StringBuilder strpstrRef, int lRef );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmUpdateUser", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_UpdateUser( int hApiCnxBase, int lId, [In, MarshalAs(UnmanagedType.LPStr)] string strNTUserName, [In, MarshalAs(UnmanagedType.LPStr)] string strNTDomain, [In, MarshalAs(UnmanagedType.LPStr)] string strNTUserDesc );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmResetPassword", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ResetPassword( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strOldPassword, [In, MarshalAs(UnmanagedType.LPStr)] string strNewPassword );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmResetUserPassword", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ResetUserPassword( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strUser, [In, MarshalAs(UnmanagedType.LPStr)] string strPasswd, [In, MarshalAs(UnmanagedType.LPStr)] string strNewPasswd );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmComputeLicAndInstallCounts", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ComputeLicAndInstallCounts( int hApiCnxBase, int lSLCountId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmComputeAllLicAndInstallCounts", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ComputeAllLicAndInstallCounts( int hApiCnxBase );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmDefEscalationScheme", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_DefEscalationScheme( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strLocFullName, int lSeverityLvl );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmDefGroup", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_DefGroup( int hApiCnxBase, int lProblemClassId, [In, MarshalAs(UnmanagedType.LPStr)] string strLocFullName, int lAssetMainCntId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmDefAssignee", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_DefAssignee( int hApiCnxBase, int lGroupId );
    /// <summary>
    /// The event-creation imports write the new event number into an [Out] buffer. The status and
    /// text imports take that number back as a string.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreateInputEvent", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreateInputEvent( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strCategory, [In, MarshalAs(UnmanagedType.LPStr)] string strMessage, int lRemoveFlag, [Out, MarshalAs(UnmanagedType.LPStr)]StringBuilder strpstrEventNo, int lEventNo );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetInputEventStatus", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetInputEventStatus( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strEventNo );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetInputEventResultCode", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetInputEventResultCode( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strEventNo, [Out, MarshalAs(UnmanagedType.LPStr)]StringBuilder strpstrResCode, int lResCode );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetInputEventMessage", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetInputEventMessage( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strEventNo, [Out, MarshalAs(UnmanagedType.LPStr)]StringBuilder strpstrMessage, int lMessage );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetInputEventFailureReason", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetInputEventFailureReason( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strEventNo, [Out, MarshalAs(UnmanagedType.LPStr)]StringBuilder strpstrFailureReason, int lFailureReason );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmSetInputEventStatus", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_SetInputEventStatus( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strEventNo, int lStatus, [In, MarshalAs(UnmanagedType.LPStr)] string strResCode, [In, MarshalAs(UnmanagedType.LPStr)] string strFailureReason );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreateOutputEvent", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreateOutputEvent( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strCategory, [In, MarshalAs(UnmanagedType.LPStr)] string strMessage, int lRemoveFlag, [Out, MarshalAs(UnmanagedType.LPStr)]StringBuilder strpstrEventNo, int lEventNo );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetOutputEventStatus", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetOutputEventStatus( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strEventNo );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetOutputEventResultCode", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetOutputEventResultCode( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strEventNo, [Out, MarshalAs(UnmanagedType.LPStr)]StringBuilder strpstrResCode, int lResCode );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetOutputEventMessage", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetOutputEventMessage( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strEventNo, [Out, MarshalAs(UnmanagedType.LPStr)]StringBuilder strpstrMessage, int lMessage );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetOutputEventFailureReason", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetOutputEventFailureReason( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strEventNo, [Out, MarshalAs(UnmanagedType.LPStr)]StringBuilder strpstrFailureReason, int lFailureReason );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmSetOutputEventStatus", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_SetOutputEventStatus( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strEventNo, int lStatus, [In, MarshalAs(UnmanagedType.LPStr)] string strResCode, [In, MarshalAs(UnmanagedType.LPStr)] string strFailureReason );
    /// <summary>
    /// The document imports take a file name as an ANSI string, with ids as int.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmImportDocument", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ImportDocument( int hApiCnxBase, int lDocObjId, [In, MarshalAs(UnmanagedType.LPStr)] string strTableName, [In, MarshalAs(UnmanagedType.LPStr)] string strFileName, [In, MarshalAs(UnmanagedType.LPStr)] string strCategory, [In, MarshalAs(UnmanagedType.LPStr)] string strDesignation );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmExportDocument", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ExportDocument( int hApiCnxBase, int lDocId, [In, MarshalAs(UnmanagedType.LPStr)] string strFileName );
    /// <summary>
    /// The cabling imports pass ids, sequence numbers and flags as int, and roles and comments as
    /// ANSI strings.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmFindCable", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_FindCable( int hApiCnxBase, int lPrevCableId, [In, MarshalAs(UnmanagedType.LPStr)] string strCabType, int lUserId, int lHostId, [In, MarshalAs(UnmanagedType.LPStr)] string strCableRole );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreateCable", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreateCable( int hApiCnxBase, int lModelId, int lUserId, int lHostId, [In, MarshalAs(UnmanagedType.LPStr)] string strCableRole, int lProjectId, int lWorkOrderId, [In, MarshalAs(UnmanagedType.LPStr)] string strComment, int lLabelRuleId, [In, MarshalAs(UnmanagedType.LPStr)] string strLabel );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmMoveCable", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_MoveCable( int hApiCnxBase, int lCableId, int lToLocId, int lProjectId, int lWorkOrderId, [In, MarshalAs(UnmanagedType.LPStr)] string strComment );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmRemoveCable", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_RemoveCable( int hApiCnxBase, int lCableId, int lProjectId, int lWorkOrderId, [In, MarshalAs(UnmanagedType.LPStr)] string strComment );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmFindDevice", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_FindDevice( int hApiCnxBase, int lPrevDeviceId, [In, MarshalAs(UnmanagedType.LPStr)] string strDeviceType, int lLocationId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreateDevice", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreateDevice( int hApiCnxBase, int lModelId, int lLocationId, int lProjectId, int lWorkOrderId, int lLabelRuleId, [In, MarshalAs(UnmanagedType.LPStr)] string strComment );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmMoveDevice", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_MoveDevice( int hApiCnxBase, int lDeviceId, int lToLocationId, int lProjectId, int lWorkOrderId, [In, MarshalAs(UnmanagedType.LPStr)] string strComment );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmRemoveDevice", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_RemoveDevice( int hApiCnxBase, int lDeviceId, int lProjectId, int lWorkOrderId, [In, MarshalAs(UnmanagedType.LPStr)] string strComment );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmFindTermField", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_FindTermField( int hApiCnxBase, int lDutyId, int lLocationId, int lPrevTermFieldId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmFindTermDevice", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_FindTermDevice( int hApiCnxBase, int iPrevTermSeq, int lTermFieldId, [In, MarshalAs(UnmanagedType.LPStr)] string strCableRole, int bPinBased, int iPinPortCount, int bCheckAvail );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetNextCablePair", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetNextCablePair( int hApiCnxBase, int lCableId, int lPairTypeId, int iStartPairSeq );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetNextAssetPin", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetNextAssetPin( int hApiCnxBase, int lAssetId, int bPinPortDir, int iPrevPinSeq );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetNextCableBundle", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetNextCableBundle( int hApiCnxBase, int lCableId, int lDutyId, int bCheckUser, int bCheckHost, int bUserAvail, int bHostAvail );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreateCableBundle", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreateCableBundle( int hApiCnxBase, int lCableId, int lPairTypeId, int lDutyId, int iPairCount, int iStartPairSeq, int bLogError );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetNextAssetPort", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetNextAssetPort( int hApiCnxBase, int lAssetId, int lCabCnxTypeId, int lDutyId, int bCheckUser, int bCheckHost, int bUserAvail, int bHostAvail, int bPinPortDir, int iPrevPortSeq );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreateAssetPort", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreateAssetPort( int hApiCnxBase, int lAssetId, int lCabCnxTypeId, int lDutyId, int iPinCount, int bPinPortDir, int iConnStatus, int bConsecutivePins, int iPrevPinSeq, int bLogError );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreateCableLink", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreateCableLink( int hApiCnxBase, int lCableId, int lDutyId, int lBundleId, int lPrevLinkId, int iTraceDir, int lLabelRuleId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreateDeviceLink", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreateDeviceLink( int hApiCnxBase, int lAssetId, int lPortId, int lPrevLinkId, int iTraceDir, int lLabelRuleId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreateTraceLink", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreateTraceLink( int hApiCnxBase, int iLinkType, int lAstCabId, int lPrtBunId, int lPrevLinkId, int iTraceDir, int lDutyId, int lLabelRuleId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmConnectTrace", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ConnectTrace( int hApiCnxBase, int iSrcLinkType, int lSrcPortBunId, int lSrcLabelRuleId, int iDestLinkType, int lDestPortBunId, int lDestLabelRuleId, int iTraceDir, int lDutyId, [In, MarshalAs(UnmanagedType.LPStr)] string strComment, int lCabTraceOutId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreateTraceHist", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreateTraceHist( int hApiCnxBase, int lSrcLinkId, int lDestLinkId, int iTraceDir, int lCabTraceOutId, [In, MarshalAs(UnmanagedType.LPStr)] string strComment );
    /// <summary>
    /// The trace text comes back through an [Out] buffer, followed in the argument list by an int
    /// update flag.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetTraceFromHist", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetTraceFromHist( int hApiCnxBase, int lProjTraceOutId, int iTraceDir, [In, MarshalAs(UnmanagedType.LPStr)] string strDelimiter, [Out, MarshalAs(UnmanagedType.LPStr)]StringBuilder strpstrTraceint, int lTraceint, int bUpdateFlag );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmRefreshTraceHist", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_RefreshTraceHist( int hApiCnxBase, int lCabTraceOutId, int lTraceHistId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmFindRootLink", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_FindRootLink( int hApiCnxBase, int lLinkId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmDisconnectTrace", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_DisconnectTrace( int hApiCnxBase, int lStartId, int lEndId, [In, MarshalAs(UnmanagedType.LPStr)] string strComment, int lCabTraceOutId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmGetTrace", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_GetTrace( int hApiCnxBase, int lUserId, int lHostId, int iTraceDir, int iTraceType, int bFullTrace, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder strpstrTrace, int lTrace );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreateProjectTrace", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreateProjectTrace( int hApiCnxBase, int lProjectId, int lWorkOrderId, int iTraceType, int lDutyId, [In, MarshalAs(UnmanagedType.LPStr)] string strModLinkLabel, [In, MarshalAs(UnmanagedType.LPStr)] string strTrace, [In, MarshalAs(UnmanagedType.LPStr)] string strComment );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreateProjectCable", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreateProjectCable( int hApiCnxBase, int lProjectId, int lWorkOrderId, int lCableId, [In, MarshalAs(UnmanagedType.LPStr)] string strComment );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCreateProjectDevice", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CreateProjectDevice( int hApiCnxBase, int lProjectId, int lWorkOrderId, int lAssetId, [In, MarshalAs(UnmanagedType.LPStr)] string strComment );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmCheckTraceDone", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_CheckTraceDone( int hApiCnxBase, int lPortId, int lBundleId, int iTraceDir );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmRefreshLabel", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_RefreshLabel( int hApiCnxBase, int lMainId, [In, MarshalAs(UnmanagedType.LPStr)] string strTableName, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder strpstrLabel, int lLabel );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmFormatLong", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_FormatLong( int hApiCnxBase, int lNumber, [In, MarshalAs(UnmanagedType.LPStr)] string strFormat, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder strpstrResult, int lResult );
    /// <summary>
    /// The action imports take the connection handle plus a table name and a record id as their
    /// final arguments.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmExecuteActionByName", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ExecuteActionByName( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strSqlName, [In, MarshalAs(UnmanagedType.LPStr)] string strTableName, int lRecordId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmExecuteActionById", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ExecuteActionById( int hApiCnxBase, int lActionId, [In, MarshalAs(UnmanagedType.LPStr)] string strTableName, int lRecordId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmActionExec", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ActionExec( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strFileName, [In, MarshalAs(UnmanagedType.LPStr)] string strDirectory, [In, MarshalAs(UnmanagedType.LPStr)] string strParameters, [In, MarshalAs(UnmanagedType.LPStr)] string strTable, int lRecordId );
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmActionDde", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ActionDde( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strService, [In, MarshalAs(UnmanagedType.LPStr)] string strTopic, [In, MarshalAs(UnmanagedType.LPStr)] string strCommand, [In, MarshalAs(UnmanagedType.LPStr)] string strFileName, [In, MarshalAs(UnmanagedType.LPStr)] string strDirectory, [In, MarshalAs(UnmanagedType.LPStr)] string strParameters, [In, MarshalAs(UnmanagedType.LPStr)] string strTable, int lRecordId );
    /// <summary>
    /// All text fields of the mail are ANSI strings. Priority and acknowledgement cross as ints.
    /// </summary>
    [DllImportAttribute("aamapi50.dll", EntryPoint="AmActionMail", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
    private static extern int       Am_ActionMail( int hApiCnxBase, [In, MarshalAs(UnmanagedType.LPStr)] string strTo, [In, MarshalAs(UnmanagedType.LPStr)] string strCc, [In, MarshalAs(UnmanagedType.LPStr)] string strCcc, [In, MarshalAs(UnmanagedType.LPStr)] string strSubject, [In, MarshalAs(UnmanagedType.LPStr)] string strMessage, int iPriority, int bAcknowledge, [In, MarshalAs(UnmanagedType.LPStr)] string strRefObject, [In, MarshalAs(UnmanagedType.LPStr)] string strTable, int lRecordId );
    #endregion CST and DLL IMPORT

    #region AC50 API limitation
    /// <summary>
    /// Constant answer with no native call, so it still works after AmCloseConnection has zeroed
    /// the handle.
    /// </summary>
    public override ACDbDef.ACVersion Version
    {
      get
      {
        return ACDbDef.ACVersion.AC50;
      }
    }
    #endregion AC50 API limitation

    #region Constructor
    /// <summary>
    /// Builds the wrapper and connects in one step: it resets the buffers, zeroes the state, starts
    /// the library and opens the connection.
    /// </summary>
    public AC50(string strDataSource, string strUser, string strPassword)
      : base()
    {
      // Resets both shared buffers with argument 0 before any native call. Each getter calls its
      // Clear method again with its own size before use.
      ClearStringBuffer(0);
      ClearByteBuffer(0);

      // Status and handle start at 0. Zero is the value AmOpenConnection treats as a failed
      // connection, and the value AmCloseConnection writes back.
      lAmStatus = 0;
      hAmCurrentCnx = 0;

      // Runs before AmOpenConnection, the first native call that needs a connection. It returns
      // void, so nothing is checked here.
      Am_Startup();

      // A failed open throws out of the constructor, so no instance is returned. At that point
      // Am_Startup has already run and Am_Cleanup has not.
      AmOpenConnection(strDataSource, strUser, strPassword);
    }
    #endregion Constructor

	/// <summary>
	/// Calls Am_Cleanup only. It neither closes nor zeroes hAmCurrentCnx, so AmCloseConnection is
	/// the step that deals with the connection.
	/// </summary>
	public override void AmCleanup()
	{
		Am_Cleanup();
	}

    #region API override code
    /// <summary>
    /// Shape shared by the numeric wrappers: call the import, run CheckDllCallResult, then return
    /// the native value unchanged. If the check throws, the value already read is discarded.
    /// </summary>
    public override int AmGetFieldCount(int hApiObject)
    {
        int result = Am_GetFieldCount(hApiObject);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Takes the object handle and position from the caller and never reads hAmCurrentCnx.
    /// </summary>
    public override int AmGetField(int hApiObject, int lPos)
    {
        int result = Am_GetField(hApiObject, lPos);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// The name is marshalled as ANSI LPStr, so characters outside the system ANSI code page are
    /// converted before the native side sees them.
    /// </summary>
    public override int AmGetFieldFromName(int hApiObject, string strName)
    {
        int result = Am_GetFieldFromName(hApiObject, strName);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Shape shared by the text getters: size strAmBuf, let the native call write into it, keep its
    /// int status in lAmStatus, and return a copy. No CheckDllCallResult runs, so failure shows up
    /// only in lAmStatus.
    /// </summary>
    public override string AmGetFieldName(int hApiObject, int lFieldPos)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        // The same constant goes to ClearStringBuffer and to the native length limit, so the two
        // stay in step when the constant changes.
        lAmStatus = Am_GetFieldName(hApiObject, lFieldPos, strAmBuf, CONST_MAX_TEXT_LENGHT);

        // ToString copies the characters out, so the returned string stays unchanged when the next
        // getter reuses strAmBuf.
        return strAmBuf.ToString();
    }

    /// <summary>
    /// Same fixed-size text pattern as AmGetFieldName, for the same object handle and position.
    /// </summary>
    public override string AmGetFieldRights(int hApiObject, int lFieldPos)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetFieldRights(hApiObject, lFieldPos, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Any change to the sizing or status handling here also reaches AmGetFieldDateValue and
    /// AmGetFieldDateOnlyValue, which read their text through this method.
    /// </summary>
    public override string AmGetFieldStrValue(int hApiObject, int lFieldPos)
    {
        // This overload of ClearStringBuffer takes the object and field position to size the
        // buffer for this field. The capacity it sets is passed on so the native call never
        // writes past it.
        ClearStringBuffer(hApiObject, lFieldPos);

        lAmStatus = Am_GetFieldStrValue(hApiObject, lFieldPos, strAmBuf, strAmBuf.Capacity);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Reads an int by position. The object handle comes from the caller, not from hAmCurrentCnx.
    /// </summary>
    public override int AmGetFieldLongValue(int hApiObject, int lFieldPos)
    {
        int result = Am_GetFieldLongValue(hApiObject, lFieldPos);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Reads a double by position and returns it after the check, with no conversion.
    /// </summary>
    public override double AmGetFieldDoubleValue(int hApiObject, int lFieldPos)
    {
        double result = Am_GetFieldDoubleValue(hApiObject, lFieldPos);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Reads the field as text through AmGetFieldStrValue and parses it with the current culture,
    /// rather than calling the int date import. An empty text yields null.
    /// </summary>
    public override DateTime? AmGetFieldDateValue(int hApiObject, int lFieldPos)
    {
        DateTime? res;
        // The text is read outside the try, so an exception from AmGetFieldStrValue propagates
        // unwrapped. Only parse errors get the position and value appended.
        string str = AmGetFieldStrValue(hApiObject, lFieldPos);

        try
        {
            // Only the exact empty string maps to null. Whitespace or any other text goes to
            // DateTime.Parse, which throws FormatException if the text is not a date.
            if (str == string.Empty)
            {
                res = null;
            }
            else
            {
                // Parsing with CultureInfo.CurrentCulture means the same text can give day-first
                // or month-first results depending on the thread's culture. The writer
                // AmSetFieldDateValue formats with that same culture.
                res = new DateTime?(DateTime.Parse(str, CultureInfo.CurrentCulture));
            }
        }
        catch (Exception e)
        {
            // Builds a new Exception from the message text alone. For example, message M at
            // position 5 with text abc becomes "M (field position: 5, value = 'abc')".
            throw new Exception(e.Message + " (field position: " + lFieldPos.ToString() + ", value = '" + str + "')");
        }
        return res;
    }
    /// <summary>
    /// Same steps as AmGetFieldDateValue. The full text is parsed with the current culture, so the
    /// result holds whatever time of day the text contains.
    /// </summary>
    public override DateTime? AmGetFieldDateOnlyValue(int hApiObject, int lFieldPos)
    {
        string str = AmGetFieldStrValue(hApiObject, lFieldPos);

        DateTime? res;

        try
        {
            if (str == string.Empty)
            {
                res = null;
            }
            else
            {
                res = new DateTime?(DateTime.Parse(str, CultureInfo.CurrentCulture));
            }
        }
        catch (Exception e)
        {
            // Same message shape as the full-date getter, with the position and raw text appended
            // to the parse error.
            throw new Exception(e.Message + " (field position: " + lFieldPos.ToString() + ", value = '" + str + "')");
        }
        return res;
    }

    /// <summary>
    /// Length query keyed by the same handle and position that AmGetFieldBlobValueEx uses to size
    /// its byte buffer.
    /// </summary>
    public override int AmGetFieldBlobLengthEx(int hApiObject, int lFieldPos)
    {
        int result = Am_GetFieldBlobLengthEx(hApiObject, lFieldPos);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Sizes byteAmBuf from the handle and position, passes byteAmBuf.Length as the write limit,
    /// and returns the byteAmBuf reference itself, not a copy. No check runs, and the status stays
    /// in lAmStatus.
    /// </summary>
    public override byte[] AmGetFieldBlobValueEx(int hApiObject, int lFieldPos)
    {
        ClearByteBuffer(hApiObject, lFieldPos);

        lAmStatus = Am_GetFieldBlobValueEx(hApiObject, lFieldPos, byteAmBuf, byteAmBuf.Length);

        return byteAmBuf;
    }

    /// <summary>
    /// Passes the record id as given and returns the native int once the check has run.
    /// </summary>
    public override int AmGetLinkFeatureValue(int hApiObject, int lFieldPos, int lRecordId)
    {
        int result = Am_GetLinkFeatureValue(hApiObject, lFieldPos, lRecordId);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Releases the handle the caller passes. hAmCurrentCnx is left as it is, even if the caller
    /// passes that same value.
    /// </summary>
    public override int AmReleaseHandle(int hApiObject)
    {
        int result = Am_ReleaseHandle(hApiObject);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Uses the stored handle. After AmCloseConnection that handle is 0, so the call then goes out
    /// with 0.
    /// </summary>
    public override int AmIsConnected()
    {
        int result = Am_IsConnected(hAmCurrentCnx);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Counts on the current connection and returns the count once the check has run.
    /// </summary>
    public override int AmGetTableCount()
    {
        int result = Am_GetTableCount(hAmCurrentCnx);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Looks up by position on the stored connection. The position is forwarded without any range
    /// check here.
    /// </summary>
    public override int AmGetTable(int lPos)
    {
        int result = Am_GetTable(hAmCurrentCnx, lPos);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Sends the name as ANSI and returns the native int once the check has run.
    /// </summary>
    public override int AmGetTableFromName(string strName)
    {
        int result = Am_GetTableFromName(hAmCurrentCnx, strName);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Connection-level text getter that names the table and field as strings instead of handles,
    /// and writes into strAmBuf.
    /// </summary>
    public override string AmGetFieldLabelFromName(string strTableName, string strFieldName)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetFieldLabelFromName(hAmCurrentCnx, strTableName, strFieldName, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Same name-based pattern as AmGetFieldLabelFromName, so its result also lives in strAmBuf
    /// only until the ToString copy.
    /// </summary>
    public override string AmGetFieldFormatFromName(string strTableName, string strFieldName)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetFieldFormatFromName(hAmCurrentCnx, strTableName, strFieldName, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Id is forwarded unchanged. The text result comes from strAmBuf and is not checked, so
    /// failure shows up only in lAmStatus.
    /// </summary>
    public override string AmGetSelfFromMainId(string strTableName, int Id)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetSelfFromMainId(hAmCurrentCnx, strTableName, Id, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Created on the stored connection. The int result is returned as is once the check has run.
    /// </summary>
    public override int AmQueryCreate()
    {
        int result = Am_QueryCreate(hAmCurrentCnx);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// The table is named by string. The check runs before the native result is returned.
    /// </summary>
    public override int AmCreateRecord(string strTable)
    {
        int result = Am_CreateRecord(hAmCurrentCnx, strTable);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Takes a table name and an id and returns the native int. A failure surfaces through
    /// CheckDllCallResult.
    /// </summary>
    public override int AmGetRecordFromMainId(string strTable, int lId)
    {
        int result = Am_GetRecordFromMainId(hAmCurrentCnx, strTable, lId);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Acts on the stored connection. AmCloseAllChildren is a separate wrapper bound to a separate
    /// entry point.
    /// </summary>
    public override int AmCloseAllChilds()
    {
        int result = Am_CloseAllChilds(hAmCurrentCnx);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Same shape as AmCloseAllChilds but calls the AmCloseAllChildren export.
    /// </summary>
    public override int AmCloseAllChildren()
    {
        int result = Am_CloseAllChildren(hAmCurrentCnx);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Raw read of the error code for hAmCurrentCnx. It does not touch lAmStatus or the buffers.
    /// </summary>
    public override int AmLastError()
    {
        // This does not call CheckDllCallResult. That helper reads the error state through this
        // method, so checking here would recurse.
        return Am_LastError(hAmCurrentCnx);
    }

    /// <summary>
    /// Fills strAmBuf, so it overwrites any text left by an earlier getter. It sets lAmStatus and
    /// runs no check, so it does not depend on CheckDllCallResult while an error is being reported.
    /// </summary>
    public override string AmLastErrorMsg()
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_LastErrorMsg(hAmCurrentCnx, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// The check runs right after the clear, so it sees the error state that the clear left behind.
    /// </summary>
    public override int AmClearLastError()
    {
        int result = Am_ClearLastError(hAmCurrentCnx);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Zeroes hAmCurrentCnx right after the native close and before CheckDllCallResult, so the
    /// handle is forgotten even when the check throws. Later connection-level calls then pass 0.
    /// </summary>
    public override int AmCloseConnection()
    {
        int result = Am_CloseConnection(hAmCurrentCnx);

        hAmCurrentCnx = 0;

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// The transaction wrappers keep no transaction state of their own, so pairing
    /// AmStartTransaction with AmCommit or AmRollback is up to the caller.
    /// </summary>
    public override int AmStartTransaction()
    {
        int result = Am_StartTransaction(hAmCurrentCnx);
        CheckDllCallResult();
        return result;
    }

    /// <summary>
    /// Acts on the stored connection and is checked like the other transaction calls.
    /// </summary>
    public override int AmFlushTransaction()
    {
        int result = Am_FlushTransaction(hAmCurrentCnx);
        CheckDllCallResult();
        return result;
    }

    /// <summary>
    /// Commits on hAmCurrentCnx. If the connection was closed, the handle passed is 0.
    /// </summary>
    public override int AmCommit()
    {
        int result = Am_Commit(hAmCurrentCnx);
        CheckDllCallResult();
        return result;
    }

    /// <summary>
    /// Rolls back on hAmCurrentCnx. A failure surfaces through CheckDllCallResult before the int is
    /// returned.
    /// </summary>
    public override int AmRollback()
    {
        int result = Am_Rollback(hAmCurrentCnx);
        CheckDllCallResult();
        return result;
    }

    /// <summary>
    /// Connection-level text getter that reads from the stored handle and returns the buffer copy
    /// without a check.
    /// </summary>
    public override string AmConnectionName()
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_ConnectionName(hAmCurrentCnx, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Takes the table handle from the caller and uses the fixed-size text buffer, keeping the
    /// status in lAmStatus.
    /// </summary>
    public override string AmGetTableName(int hApiTable)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetTableName(hApiTable, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Same fixed-size text pattern as AmGetTableName, reading rights text for the given table
    /// handle.
    /// </summary>
    public override string AmGetTableRights(int hApiTable)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetTableRights(hApiTable, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Returns the int the import gives for this table handle once the check has run.
    /// </summary>
    public override int AmGetMainField(int hApiTable)
    {
        int result = Am_GetMainField(hApiTable);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Same numeric pattern as AmGetMainField, for the memo field entry point.
    /// </summary>
    public override int AmGetMemoField(int hApiTable)
    {
        int result = Am_GetMemoField(hApiTable);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Table label into strAmBuf. The status is kept but not checked.
    /// </summary>
    public override string AmGetTableLabel(int hApiTable)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);
        lAmStatus = Am_GetTableLabel(hApiTable, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Table description into strAmBuf, with the same unchecked status handling as the other text
    /// getters.
    /// </summary>
    public override string AmGetTableDescription(int hApiTable)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetTableDescription(hApiTable, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Table SQL name through the fixed-size buffer. The result is copied out by ToString.
    /// </summary>
    public override string AmGetTableSqlName(int hApiTable)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetTableSqlName(hApiTable, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Link count for the table handle. AmGetLink takes positions on the same table.
    /// </summary>
    public override int AmGetLinkCount(int hApiTable)
    {
        int result = Am_GetLinkCount(hApiTable);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Position-based link lookup on the given table. The position is forwarded unchanged.
    /// </summary>
    public override int AmGetLink(int hApiTable, int lPos)
    {
        int result = Am_GetLink(hApiTable, lPos);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Name-based link lookup. The name is sent as an ANSI string.
    /// </summary>
    public override int AmGetLinkFromName(int hApiTable, string strName)
    {
        int result = Am_GetLinkFromName(hApiTable, strName);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Feature count for the table handle, returned once the check has run.
    /// </summary>
    public override int AmGetFeatCount(int hApiTable)
    {
        int result = Am_GetFeatCount(hApiTable);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Position-based feature lookup on the given table handle.
    /// </summary>
    public override int AmGetFeat(int hApiTable, int lPos)
    {
        int result = Am_GetFeat(hApiTable, lPos);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Calculated-field count for the table handle.
    /// </summary>
    public override int AmGetCalcFieldCount(int hApiTable)
    {
        int result = Am_GetCalcFieldCount(hApiTable);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Position-based calculated-field lookup, with the check after the native call.
    /// </summary>
    public override int AmGetCalcField(int hApiTable, int lPos)
    {
        int result = Am_GetCalcField(hApiTable, lPos);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Index count for the table handle.
    /// </summary>
    public override int AmGetIndexCount(int hApiTable)
    {
        int result = Am_GetIndexCount(hApiTable);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Position-based index lookup on the given table handle.
    /// </summary>
    public override int AmGetIndex(int hApiTable, int lPos)
    {
        int result = Am_GetIndex(hApiTable, lPos);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// The three index getters below follow the same numeric pattern, each calling its own entry
    /// point with only the table handle.
    /// </summary>
    public override int AmGetAutoReferIndex(int hApiTable)
    {
        int result = Am_GetAutoReferIndex(hApiTable);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Numeric getter that takes only the table handle and checks after the call.
    /// </summary>
    public override int AmGetReconcIndex(int hApiTable)
    {
        int result = Am_GetReconcIndex(hApiTable);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Numeric getter that takes only the table handle and checks after the call.
    /// </summary>
    public override int AmGetInternationalIndex(int hApiTable)
    {
        int result = Am_GetInternationalIndex(hApiTable);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// The three hierarchy field getters share the numeric pattern and take only the table handle.
    /// </summary>
    public override int AmGetHierarchyParentField(int hApiTable)
    {
        int result = Am_GetHierarchyParentField(hApiTable);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Same numeric pattern as AmGetHierarchyParentField, calling the hierarchy field entry point.
    /// </summary>
    public override int AmGetHierarchyField(int hApiTable)
    {
        int result = Am_GetHierarchyField(hApiTable);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Same numeric pattern, calling the hierarchy test field entry point.
    /// </summary>
    public override int AmGetHierarchyTestField(int hApiTable)
    {
        int result = Am_GetHierarchyTestField(hApiTable);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Text getter whose import marks the buffer [Out, LPStr]. It is otherwise identical to the
    /// other fixed-size text getters.
    /// </summary>
    public override string AmGetHierarchyLastCs(int hApiTable)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetHierarchyLastCs(hApiTable, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// The field-metadata getters from here take a field handle and return one int each after the
    /// check.
    /// </summary>
    public override int AmGetFieldSize(int hApiField)
    {
        int result = Am_GetFieldSize(hApiField);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Returns the native type code as an int, without translating it.
    /// </summary>
    public override int AmGetFieldType(int hApiField)
    {
        int result = Am_GetFieldType(hApiField);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// The flag-style getters return the native int unchanged, so callers test it against zero
    /// themselves.
    /// </summary>
    public override int AmIsFieldMainKey(int hApiField)
    {
        int result = Am_IsFieldMainKey(hApiField);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Int flag from the field handle, returned once the check has run.
    /// </summary>
    public override int AmIsFieldPrimaryKey(int hApiField)
    {
        int result = Am_IsFieldPrimaryKey(hApiField);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Int flag from the field handle, returned once the check has run.
    /// </summary>
    public override int AmIsFieldForeignKey(int hApiField)
    {
        int result = Am_IsFieldForeignKey(hApiField);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Int flag from the field handle, returned once the check has run.
    /// </summary>
    public override int AmIsFieldIndexed(int hApiField)
    {
        int result = Am_IsFieldIndexed(hApiField);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Int flag from the field handle. The link getters below take the same kind of handle.
    /// </summary>
    public override int AmIsLink(int hApiField)
    {
        int result = Am_IsLink(hApiField);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Returns the native int for the source side of the given field.
    /// </summary>
    public override int AmGetSourceTable(int hApiField)
    {
        int result = Am_GetSourceTable(hApiField);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Returns the native int for the target side of the given field.
    /// </summary>
    public override int AmGetTargetTable(int hApiField)
    {
        int result = Am_GetTargetTable(hApiField);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Numeric getter on a field handle, checked after the call.
    /// </summary>
    public override int AmGetForeignKey(int hApiField)
    {
        int result = Am_GetForeignKey(hApiField);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Numeric getter on a field handle, checked after the call.
    /// </summary>
    public override int AmGetLinkDstField(int hApiField)
    {
        int result = Am_GetLinkDstField(hApiField);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Numeric getter on a field handle, checked after the call.
    /// </summary>
    public override int AmGetReverseLink(int hApiField)
    {
        int result = Am_GetReverseLink(hApiField);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Returns the native link type code as an int, without translating it.
    /// </summary>
    public override int AmGetLinkType(int hApiField)
    {
        int result = Am_GetLinkType(hApiField);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Returns the native cardinality code as an int, without translating it.
    /// </summary>
    public override int AmGetLinkCardinality(int hApiField)
    {
        int result = Am_GetLinkCardinality(hApiField);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Int flag for the given field, returned once the check has run.
    /// </summary>
    public override int AmIsTypedLink(int hApiField)
    {
        int result = Am_IsTypedLink(hApiField);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Numeric getter on a field handle, checked after the call.
    /// </summary>
    public override int AmGetTypedLinkField(int hApiField)
    {
        int result = Am_GetTypedLinkField(hApiField);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Field SQL name through the fixed-size text buffer, with the status unchecked.
    /// </summary>
    public override string AmGetFieldSqlName(int hApiField)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetFieldSqlName(hApiField, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Field label through the fixed-size text buffer, with the status unchecked.
    /// </summary>
    public override string AmGetFieldLabel(int hApiField)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetFieldLabel(hApiField, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Field description through the fixed-size text buffer, so a longer text is limited by
    /// CONST_MAX_TEXT_LENGHT.
    /// </summary>
    public override string AmGetFieldDescription(int hApiField)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetFieldDescription(hApiField, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Returns the native user-type code as an int, without translating it.
    /// </summary>
    public override int AmGetFieldUserType(int hApiField)
    {
        int result = Am_GetFieldUserType(hApiField);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Field format text into strAmBuf. Failure shows up only in lAmStatus.
    /// </summary>
    public override string AmGetFieldFormat(int hApiField)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetFieldFormat(hApiField, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// The four relation getters below share the numeric pattern on a field handle.
    /// </summary>
    public override int AmHasRelTable(int hApiField)
    {
        int result = Am_HasRelTable(hApiField);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Numeric getter on a field handle, checked after the call.
    /// </summary>
    public override int AmGetRelTable(int hApiField)
    {
        int result = Am_GetRelTable(hApiField);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Numeric getter on a field handle, checked after the call.
    /// </summary>
    public override int AmGetRelSrcField(int hApiField)
    {
        int result = Am_GetRelSrcField(hApiField);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Numeric getter on a field handle, checked after the call.
    /// </summary>
    public override int AmGetRelDstField(int hApiField)
    {
        int result = Am_GetRelDstField(hApiField);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Index name into the fixed-size buffer for the given index handle.
    /// </summary>
    public override string AmGetIndexName(int hApiIndex)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetIndexName(hApiIndex, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Returns the native flag bits as a single int, without decoding them.
    /// </summary>
    public override int AmGetIndexFlags(int hApiIndex)
    {
        int result = Am_GetIndexFlags(hApiIndex);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Field count for the index handle. AmGetIndexField takes positions on the same index.
    /// </summary>
    public override int AmGetIndexFieldCount(int hApiIndex)
    {
        int result = Am_GetIndexFieldCount(hApiIndex);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Position-based field lookup within an index, with the position forwarded unchanged.
    /// </summary>
    public override int AmGetIndexField(int hApiIndex, int lPos)
    {
        int result = Am_GetIndexField(hApiIndex, lPos);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// The query wrappers take the query handle from the caller. None of them reads hAmCurrentCnx.
    /// </summary>
    public override int AmQueryStartTable(int hApiQuery)
    {
        int result = Am_QueryStartTable(hApiQuery);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Sends the command text as ANSI and returns the native int once the check has run.
    /// </summary>
    public override int AmQueryExec(int hApiQuery, string strQueryCommand)
    {
        int result = Am_QueryExec(hApiQuery, strQueryCommand);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Same shape as AmQueryExec but bound to the AmQueryGet entry point.
    /// </summary>
    public override int AmQueryGet(int hApiQuery, string strQueryCommand)
    {
        int result = Am_QueryGet(hApiQuery, strQueryCommand);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Advances on the given query handle. A failure surfaces through CheckDllCallResult.
    /// </summary>
    public override int AmQueryNext(int hApiQuery)
    {
        int result = Am_QueryNext(hApiQuery);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Stops the given query and checks the result.
    /// </summary>
    public override int AmQueryStop(int hApiQuery)
    {
        int result = Am_QueryStop(hApiQuery);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Returns the native int for the query's record, checked like the other query calls.
    /// </summary>
    public override int AmGetRecordHandle(int hApiQuery)
    {
        int result = Am_GetRecordHandle(hApiQuery);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// bAddMainField is forwarded as an int, with no bool conversion here.
    /// </summary>
    public override int AmQuerySetAddMainField(int hApiQuery, int bAddMainField)
    {
        int result = Am_QuerySetAddMainField(hApiQuery, bAddMainField);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// bFullMemo is forwarded as an int, with no bool conversion here.
    /// </summary>
    public override int AmQuerySetFullMemo(int hApiQuery, int bFullMemo)
    {
        int result = Am_QuerySetFullMemo(hApiQuery, bFullMemo);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Wraps both the native call and CheckDllCallResult in the try, so a failure from the check is
    /// rethrown with the field name appended. For example, message M for field F becomes "M (F)".
    /// </summary>
    public override int AmSetFieldStrValue(int hApiRecord, string strFieldName, string strValue)
    {
        int res = 0;
        try
        {
            res = Am_SetFieldStrValue(hApiRecord, strFieldName, strValue);
            CheckDllCallResult();
        }
        catch (Exception e)
        {
            throw new Exception(e.Message + " (" + strFieldName + ")");
        }
        return res;
    }

    /// <summary>
    /// Same try-and-rename pattern as AmSetFieldStrValue, for int values.
    /// </summary>
    public override int AmSetFieldLongValue(int hApiRecord, string strFieldName, int lValue)
    {
        int res = 0;
        try
        {
            res = Am_SetFieldLongValue(hApiRecord, strFieldName, lValue);
            CheckDllCallResult();
        }
        catch (Exception e)
        {
            throw new Exception(e.Message + " (" + strFieldName + ")");
        }
        return res;
    }

    /// <summary>
    /// Same try-and-rename pattern, for double values, which are passed without conversion.
    /// </summary>
    public override int AmSetFieldDoubleValue(int hApiRecord, string strFieldName, double dValue)
    {
        int res = 0;
        try
        {
            res = Am_SetFieldDoubleValue(hApiRecord, strFieldName, dValue);
            CheckDllCallResult();
        }
        catch (Exception e)
        {
            throw new Exception(e.Message + " (" + strFieldName + ")");
        }
        return res;
    }

    /// <summary>
    /// Writes the date as text through AmSetFieldStrValue, formatted with the current culture's
    /// general pattern, which includes the time. Null becomes the empty string.
    /// </summary>
    public override int AmSetFieldDateValue(int hApiRecord, string strFieldName, DateTime? tmValue)
    {
        int res = 0;
        try
        {
            if (tmValue.HasValue)
            {
                // Uses the same culture that AmGetFieldDateValue parses with, so the written text
                // and the read text follow one date order.
                res = AmSetFieldStrValue(hApiRecord, strFieldName, tmValue.Value.ToString(CultureInfo.CurrentCulture));
            }
            else
            {
                res = AmSetFieldStrValue(hApiRecord, strFieldName, "");
            }

            // Runs CheckDllCallResult again after AmSetFieldStrValue has already run it. Because
            // an exception from the inner call is wrapped again below, the field name can appear
            // twice, as in "M (F) (F)".
            CheckDllCallResult();
        }
        catch (Exception e)
        {
            throw new Exception(e.Message + " (" + strFieldName + ")");
        }
        return res;
    }

    /// <summary>
    /// Writes only the short date text from ToShortDateString, or the empty string for null,
    /// through AmSetFieldStrValue.
    /// </summary>
    public override int AmSetFieldDateOnlyValue(int hApiRecord, string strFieldName, DateTime? ptmValue)
    {
        int res = 0;
        try
        {
            if (ptmValue.HasValue)
            {
                // Reference comparison of the two CultureInfo objects. When they are the same
                // object, the swap is skipped and the else branch performs the same write
                // directly.
                if (System.Threading.Thread.CurrentThread.CurrentUICulture != System.Globalization.CultureInfo.CurrentCulture)
                {
                    // Saves the UI culture before changing it, so the finally block can restore it
                    // even if the write throws.
                    System.Globalization.CultureInfo lastCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
                    // For the duration of the write only, the thread's UI culture is set to its
                    // formatting culture.
                    System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CurrentCulture;
                    try
                    {
                        res = AmSetFieldStrValue(hApiRecord, strFieldName, ptmValue.Value.ToShortDateString());
                    }
                    finally
                    {
                        System.Threading.Thread.CurrentThread.CurrentUICulture = lastCulture;
                    }
                }
                else
                {
                    res = AmSetFieldStrValue(hApiRecord, strFieldName, ptmValue.Value.ToShortDateString());
                }
            }
            else
            {
                // A null date writes the empty string, the same text that AmGetFieldDateOnlyValue
                // reads back as null.
                res = AmSetFieldStrValue(hApiRecord, strFieldName, "");
            }

            // A second check after the write, with the same double wrapping of the field name as
            // in AmSetFieldDateValue.
            CheckDllCallResult();
        }
        catch (Exception e)
        {
            throw new Exception(e.Message + " (" + strFieldName + ")");
        }
        return res;
    }

    /// <summary>
    /// Sends the whole array with its Length as the byte count. A null array throws on .Length
    /// inside the try and is rethrown with the field name appended.
    /// </summary>
    public override int AmSetFieldBlobValue(int hApiRecord, string strFieldName, byte[] membufBlob)
    {
        int res = 0;
        try
        {
            res = Am_SetFieldBlobValue(hApiRecord, strFieldName, membufBlob, membufBlob.Length);

            CheckDllCallResult();
        }
        catch (Exception e)
        {
            throw new Exception(e.Message + " (" + strFieldName + ")");
        }
        return res;
    }

    /// <summary>
    /// Not wrapped in a try, so a failure from the check propagates without the feature name,
    /// unlike the AmSetField methods.
    /// </summary>
    public override int AmSetLinkFeatureValue(int hApiRecord, string strFeatSqlName, string strDstSelfValue, int lDstId)
    {
        int result = Am_SetLinkFeatureValue(hApiRecord, strFeatSqlName, strDstSelfValue, lDstId);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Record-level wrappers take the record handle from the caller and check after the call.
    /// </summary>
    public override int AmUpdateRecord(int hApiRecord)
    {
        int result = Am_UpdateRecord(hApiRecord);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Record-level wrapper on the given handle, returning the native int once the check has run.
    /// </summary>
    public override int AmInsertRecord(int hApiRecord)
    {
        int result = Am_InsertRecord(hApiRecord);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// bInsert is forwarded as an int flag. The native int comes back once the check has run.
    /// </summary>
    public override int AmDuplicateRecord(int hApiRecord, int bInsert)
    {
        int result = Am_DuplicateRecord(hApiRecord, bInsert);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Returns the id as the native int for the given record handle.
    /// </summary>
    public override int AmGetRecordId(int hApiRecord)
    {
        int result = Am_GetRecordId(hApiRecord);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Record-level wrapper on the given handle, checked after the call.
    /// </summary>
    public override int AmDeleteRecord(int hApiRecord)
    {
        int result = Am_DeleteRecord(hApiRecord);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Same shape as AmDeleteRecord but bound to the purge entry point.
    /// </summary>
    public override int AmPurgeRecord(int hApiRecord)
    {
        int result = Am_PurgeRecord(hApiRecord);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Record-level wrapper on the given handle, checked after the call.
    /// </summary>
    public override int AmArchiveRecord(int hApiRecord)
    {
        int result = Am_ArchiveRecord(hApiRecord);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Record-level wrapper on the given handle, checked after the call.
    /// </summary>
    public override int AmBackupRecord(int hApiRecord)
    {
        int result = Am_BackupRecord(hApiRecord);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Record-level wrapper on the given handle, checked after the call.
    /// </summary>
    public override int AmRestoreRecord(int hApiRecord)
    {
        int result = Am_RestoreRecord(hApiRecord);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Passes the link name and the destination record handle hpRecDest unchanged.
    /// </summary>
    public override int AmSetLink(int hApiRecord, string strLinkName, int hpRecDest)
    {
        int result = Am_SetLink(hApiRecord, strLinkName, hpRecDest);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Takes only the record handle and the link name, with no destination.
    /// </summary>
    public override int AmClearLink(int hApiRecord, string strLinkName)
    {
        int result = Am_ClearLink(hApiRecord, strLinkName);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Same arguments as AmSetLink but bound to the add entry point.
    /// </summary>
    public override int AmAddLink(int hApiRecord, string strLinkName, int hpRecDest)
    {
        int result = Am_AddLink(hApiRecord, strLinkName, hpRecDest);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Same arguments as AmAddLink but bound to the remove entry point.
    /// </summary>
    public override int AmRemoveLink(int hApiRecord, string strLinkName, int hpRecDest)
    {
        int result = Am_RemoveLink(hApiRecord, strLinkName, hpRecDest);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Link wrapper with a destination record handle, checked after the call.
    /// </summary>
    public override int AmCreateLink(int hApiRecord, string strLinkName, int hpRecDest)
    {
        int result = Am_CreateLink(hApiRecord, strLinkName, hpRecDest);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Link wrapper with a destination record handle, checked after the call.
    /// </summary>
    public override int AmDeleteLink(int hApiRecord, string strLinkName, int hpRecDest)
    {
        int result = Am_DeleteLink(hApiRecord, strLinkName, hpRecDest);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Takes a record handle and a field id, unlike AmGetFieldBlobLengthEx, which takes an object
    /// handle and a position.
    /// </summary>
    public override int AmGetFieldBlobLength(int hApiRecord, int lFieldId)
    {
        int result = Am_GetFieldBlobLength(hApiRecord, lFieldId);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Unlike AmGetFieldBlobValueEx, uses a fixed length of 100000 for both the buffer and the
    /// native limit, and takes only the record handle. It returns byteAmBuf itself, untrimmed, with
    /// no check.
    /// </summary>
    public override byte[] AmGetFieldBlobValue(int hApiRecord)
    {
        // Gets the same 100000 as the native call below, so the buffer size and the write limit
        // stay in step only if both are changed together.
        ClearByteBuffer(100000);

        // The native call writes into byteAmBuf, which the method returns.
        lAmStatus = Am_GetFieldBlobValue(hApiRecord, byteAmBuf, 100000);

        return byteAmBuf;
    }

    /// <summary>
    /// Treats any non-zero return as a handle and stores it. A zero return throws before
    /// hAmCurrentCnx is touched, so a failed reopen keeps the previous handle. No handle already
    /// stored is closed first.
    /// </summary>
    public override int AmOpenConnection(string strDataSource, string strUser, string strPwd)
    {
        int result = Am_OpenConnection(strDataSource, strUser, strPwd);
        // The exception text carries no native detail, because AmLastErrorMsg is not consulted
        // here.
        if (result == 0)
        {
            throw new Exception("Can't connect to AssetCenter database, wrong connection data");
        }
        hAmCurrentCnx = result;

        return result;
    }

    /// <summary>
    /// Option calls take no connection handle, so they work whether or not hAmCurrentCnx is set.
    /// </summary>
    public override int AmSetDbOption(string strOptionName, string strValue)
    {
        int result = Am_SetDbOption(strOptionName, strValue);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// lLogMask is forwarded unchanged. The log wrappers take no connection handle.
    /// </summary>
    public override int AmStartAdbLog(int lLogMask)
    {
        int result = Am_StartAdbLog(lLogMask);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Log wrapper with no arguments, checked after the call.
    /// </summary>
    public override int AmStopAdbLog()
    {
        int result = Am_StopAdbLog();

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Log wrapper with no arguments, checked after the call.
    /// </summary>
    public override int AmClearAdbLog()
    {
        int result = Am_ClearAdbLog();

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Sends the message as ANSI and checks the result.
    /// </summary>
    public override int AmLogDebug(string strMessage)
    {
        int result = Am_LogDebug(strMessage);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Text utility with no connection handle, using the fixed-size buffer and unchecked status.
    /// </summary>
    public override string AmGenSqlName(string strText)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GenSqlName(strText, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Returns the native int for the given text, with no connection handle.
    /// </summary>
    public override int AmRgbColor(string strText)
    {
        int result = Am_RgbColor(strText);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Text getter with no connection handle, which reads into the fixed-size buffer.
    /// </summary>
    public override string AmCurrentLanguage()
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_CurrentLanguage(strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Same shape as AmCurrentLanguage, bound to a different entry point.
    /// </summary>
    public override string AmCurrentIsoLang()
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_CurrentIsoLang(strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Uses CONST_MAX_LONG_TEXT_LENGTH for both the buffer and the limit, like the AmDbGetList and
    /// AmDbGetString families. The other text getters use CONST_MAX_TEXT_LENGHT.
    /// </summary>
    public override string AmListToString(string strSource, string strColSep, string strLineSep, string strIdSep)
    {
        ClearStringBuffer(CONST_MAX_LONG_TEXT_LENGTH);

        lAmStatus = Am_ListToString(strSource, strColSep, strLineSep, strIdSep, strAmBuf, CONST_MAX_LONG_TEXT_LENGTH);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Returns the native double once the check has run, with no managed parsing.
    /// </summary>
    public override double AmConvertStringToDouble(string strSrc)
    {
        double res = Am_ConvertStringToDouble(strSrc);

        CheckDllCallResult();

        return res;
    }

    /// <summary>
    /// The import marks the builder [In, Out], so the buffer's contents after ClearStringBuffer are
    /// sent in as well as read back.
    /// </summary>
    public override string AmConvertDoubleToString(double dSrc)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_ConvertDoubleToString(dSrc, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Same double-returning pattern as AmConvertStringToDouble, bound to the monetary entry point.
    /// </summary>
    public override double AmConvertStringToMonetary(string strSrc)
    {
        double res = Am_ConvertStringToMonetary(strSrc);

        CheckDllCallResult();

        return res;
    }

    /// <summary>
    /// Same [In, Out] buffer pattern as AmConvertDoubleToString.
    /// </summary>
    public override string AmConvertMonetaryToString(double dSrc)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_ConvertMonetaryToString(dSrc, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Converts the native int with dateCToVB and runs no CheckDllCallResult, unlike most numeric
    /// wrappers.
    /// </summary>
    public override DateTime AmCurrentDate()
    {
        return dateCToVB(Am_CurrentDate());
    }

    /// <summary>
    /// Converts tmStart with dateVBToC, lets the native side add tsDuration, and converts the int
    /// result back. No check runs, so whatever int comes back is converted.
    /// </summary>
    public override DateTime AmDateAdd(DateTime tmStart, int tsDuration)
    {
        return dateCToVB(Am_DateAdd(dateVBToC(tmStart), tsDuration));
    }

    /// <summary>
    /// Same conversion round trip as AmDateAdd, calling the logical variant, also without a check.
    /// </summary>
    public override DateTime AmDateAddLogical(DateTime tmStart, int tsDuration)
    {
        return dateCToVB(Am_DateAddLogical(dateVBToC(tmStart), tsDuration));
    }

    /// <summary>
    /// Converts both dates with dateVBToC, keeping the end-then-start order. Unlike AmDateAdd, this
    /// date wrapper runs the check.
    /// </summary>
    public override int AmDateDiff(DateTime tmEnd, DateTime tmStart)
    {
        int result = Am_DateDiff(dateVBToC(tmEnd), dateVBToC(tmStart));
        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Text utility with no connection handle. The result comes from strAmBuf with the status
    /// unchecked.
    /// </summary>
    public override string AmSqlTextConst(string strText)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_SqlTextConst(strText, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Acts on the stored connection and checks afterwards.
    /// </summary>
    public override int AmRefreshAllCaches()
    {
        int result = Am_RefreshAllCaches(hAmCurrentCnx);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Forwards bNoCase and strLineSep after the buffer arguments, matching the import order. The
    /// list text comes from the fixed-size buffer.
    /// </summary>
    public override string AmEnumValList(string strEnumName, int bNoCase, string strLineSep)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_EnumValList(hAmCurrentCnx, strEnumName, strAmBuf, CONST_MAX_TEXT_LENGHT, bNoCase, strLineSep);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Text result from strAmBuf with the status in lAmStatus. No check runs, so an empty result is
    /// the only visible sign of failure.
    /// </summary>
    public override string AmApiCryptPassword(string strLogin, string strPassword)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_ApiCryptPassword(hAmCurrentCnx, strLogin, strPassword, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Same unchecked text pattern as AmApiCryptPassword, on the stored connection.
    /// </summary>
    public override string AmRevCryptPassword(string strPassword)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_RevCryptPassword(hAmCurrentCnx, strPassword, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Returns the native int for the stored connection once the check has run.
    /// </summary>
    public override int AmLoginId()
    {
        int result = Am_LoginId(hAmCurrentCnx);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Login name text from the stored connection, through the fixed-size buffer.
    /// </summary>
    public override string AmLoginName()
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_LoginName(hAmCurrentCnx, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Returns the native int flag unchanged once the check has run.
    /// </summary>
    public override int AmHasAdminPrivilege()
    {
        int result = Am_HasAdminPrivilege(hAmCurrentCnx);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Takes the table SQL name and returns text from the fixed-size buffer without a check.
    /// </summary>
    public override string AmTableDesc(string strSqlName)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_TableDesc(hAmCurrentCnx, strSqlName, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Converts the date with dateVBToC and returns the double once the check has run.
    /// </summary>
    public override double AmConvertCurrency(DateTime tmDate, string strSrcName, string strDstName, double dVal)
    {
        double result = Am_ConvertCurrency(hAmCurrentCnx, dateVBToC(tmDate), strSrcName, strDstName, dVal);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Connection-level text getter, unchecked like the others.
    /// </summary>
    public override string AmDefaultCurrency()
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_DefaultCurrency(hAmCurrentCnx, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Returns the native int as is, without dateCToVB, so the caller receives the raw number
    /// rather than a DateTime.
    /// </summary>
    public override int AmConvertDateStringToUnix(string strDate)
    {
        int result = Am_ConvertDateStringToUnix(hAmCurrentCnx, strDate);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Takes the int date as is, without dateVBToC, and returns the text from strAmBuf.
    /// </summary>
    public override string AmConvertDateUnixToString(int lUnixDate)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_ConvertDateUnixToString(hAmCurrentCnx, lUnixDate, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Same raw-int input as AmConvertDateUnixToString, bound to a different entry point.
    /// </summary>
    public override string AmConvertDateUnixToIntl(int lUnixDate)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_ConvertDateUnixToIntl(hAmCurrentCnx, lUnixDate, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Same raw-int return as AmConvertDateStringToUnix, bound to a different entry point.
    /// </summary>
    public override int AmConvertDateIntlToUnix(string strDate)
    {
        int result = Am_ConvertDateIntlToUnix(hAmCurrentCnx, strDate);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Converts with dateCToVB and runs no check, like AmCurrentDate, but reads through the stored
    /// connection.
    /// </summary>
    public override DateTime AmCurrentServerDate()
    {
        return dateCToVB(Am_CurrentServerDate(hAmCurrentCnx));
    }

    /// <summary>
    /// Sends the statement text as ANSI on the stored connection and checks afterwards.
    /// </summary>
    public override int AmDbExecAql(string strAqlStatement)
    {
        int result = Am_DbExecAql(hAmCurrentCnx, strAqlStatement);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Returns a single int from the query text once the check has run.
    /// </summary>
    public override int AmDbGetLong(string strQuery)
    {
        int result = Am_DbGetLong(hAmCurrentCnx, strQuery);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Returns a single double from the query text once the check has run.
    /// </summary>
    public override double AmDbGetDouble(string strQuery)
    {
        double result = Am_DbGetDouble(hAmCurrentCnx, strQuery);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Uses the native int itself as the success signal. A non-zero value is converted into ptsVal,
    /// while zero leaves ptsVal as passed. The method returns 0 in both cases and runs no check, so
    /// the two cases differ only in whether ptsVal changed.
    /// </summary>
    public override int AmDbGetDate(string strQuery, ref DateTime ptsVal)
    {
        lAmStatus = Am_DbGetDate(hAmCurrentCnx, strQuery);

        if (lAmStatus != 0)
        {
            ptsVal = dateCToVB(lAmStatus);
        }
        return 0;
    }

    /// <summary>
    /// Table name and where text are sent as ANSI, and the int comes back once the check has run.
    /// </summary>
    public override int AmDbGetPk(string strTableName, string strWhere)
    {
        int result = Am_DbGetPk(hAmCurrentCnx, strTableName, strWhere);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Long-buffer text getter. The separators are passed after the buffer, matching the import,
    /// and the status is not checked.
    /// </summary>
    public override string AmDbGetList(string strQuery, string strColSep, string strLineSep, string strIdSep)
    {
        ClearStringBuffer(CONST_MAX_LONG_TEXT_LENGTH);

        lAmStatus = Am_DbGetList(hAmCurrentCnx, strQuery, strAmBuf, CONST_MAX_LONG_TEXT_LENGTH, strColSep, strLineSep, strIdSep);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Same long-buffer pattern as AmDbGetList, bound to the Ex entry point.
    /// </summary>
    public override string AmDbGetListEx(string strQuery, string strColSep, string strLineSep, string strIdSep)
    {
        ClearStringBuffer(CONST_MAX_LONG_TEXT_LENGTH);

        lAmStatus = Am_DbGetListEx(hAmCurrentCnx, strQuery, strAmBuf, CONST_MAX_LONG_TEXT_LENGTH, strColSep, strLineSep, strIdSep);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Long-buffer pattern with column and line separators only.
    /// </summary>
    public override string AmDbGetString(string strQuery, string strColSep, string strLineSep)
    {
        ClearStringBuffer(CONST_MAX_LONG_TEXT_LENGTH);

        lAmStatus = Am_DbGetString(hAmCurrentCnx, strQuery, strAmBuf, CONST_MAX_LONG_TEXT_LENGTH, strColSep, strLineSep);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Same as AmDbGetString, bound to the Ex entry point.
    /// </summary>
    public override string AmDbGetStringEx(string strQuery, string strColSep, string strLineSep)
    {
        ClearStringBuffer(CONST_MAX_LONG_TEXT_LENGTH);

        lAmStatus = Am_DbGetStringEx(hAmCurrentCnx, strQuery, strAmBuf, CONST_MAX_LONG_TEXT_LENGTH, strColSep, strLineSep);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Passes the table, record id and template, and returns the computed text from the fixed-size
    /// buffer.
    /// </summary>
    public override string AmGetComputeString(string strTableName, int lRecordId, string strTemplate)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetComputeString(hAmCurrentCnx, strTableName, lRecordId, strTemplate, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Acts on the stored connection and checks the int result.
    /// </summary>
    public override int AmCalcConsolidatedFeature(int lCalcFeatId, string strSQLTableName)
    {
        int result = Am_CalcConsolidatedFeature(hAmCurrentCnx, lCalcFeatId, strSQLTableName);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// The previous hAmCurrentCnx is neither released nor closed when it is replaced.
    /// AmReleaseConnection takes a handle explicitly.
    /// </summary>
    public override int AmGetConnection(string strDataSource, string strSudoerUser, string strSudoerPwd, string strUser)
    {
        // Unlike AmOpenConnection, a zero result raises no exception. It leaves the current handle
        // as it is.
        int res = Am_GetConnection(strDataSource, strSudoerUser, strSudoerPwd, strUser);

        // A non-zero handle replaces hAmCurrentCnx, so later connection-level calls go to this
        // connection.
        if (res != 0) hAmCurrentCnx = res;

        return res;
    }

    /// <summary>
    /// Releases the handle passed in and leaves hAmCurrentCnx unchanged, even when the two are
    /// equal, unlike AmCloseConnection, which zeroes it.
    /// </summary>
    public override int AmReleaseConnection(int hpCnxBase)
    {
        int result = Am_ReleaseConnection(hpCnxBase);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Takes no connection handle. The domain text comes from the fixed-size buffer.
    /// </summary>
    public override string AmGetCurrentNTDomain()
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetCurrentNTDomain(strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Takes no connection handle. The user text comes from the fixed-size buffer.
    /// </summary>
    public override string AmGetCurrentNTUser()
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetCurrentNTUser(strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// The domain list shares the fixed-size buffer, so its length is limited by
    /// CONST_MAX_TEXT_LENGHT.
    /// </summary>
    public override string AmGetNTDomains()
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetNTDomains(strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// The user list for a domain is limited by the same fixed-size buffer.
    /// </summary>
    public override string AmGetNTUsersInDomain(string strDomain)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetNTUsersInDomain(strDomain, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// bUseDC is forwarded after the buffer arguments, matching the import order.
    /// </summary>
    public override string AmGetNTMachinesInDomain(string strDomain, int bUseDC)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetNTMachinesInDomain(strDomain, strAmBuf, CONST_MAX_TEXT_LENGHT, bUseDC);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Formats with no connection handle. The result comes from the fixed-size buffer.
    /// </summary>
    public override string AmFormatCurrency(double dAmount, string strCurrency)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_FormatCurrency(dAmount, strCurrency, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Converts the date with dateVBToC before the native call and returns the int once the check
    /// has run.
    /// </summary>
    public override int AmStandIn(int lEmployeeId, DateTime tmDate)
    {
        int result = Am_StandIn(hAmCurrentCnx, lEmployeeId, dateVBToC(tmDate));

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Same shape as AmStandIn, bound to the group entry point.
    /// </summary>
    public override int AmStandInGroup(int lEmployeeId, DateTime tmDate)
    {
        int result = Am_StandInGroup(hAmCurrentCnx, lEmployeeId, dateVBToC(tmDate));

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Converts both dates, keeping the end-then-start order, and checks the int result.
    /// </summary>
    public override int AmWorkTimeSpanBetween(string strCalendarSqlName, DateTime tmEnd, DateTime tmStart)
    {
        int result = Am_WorkTimeSpanBetween(hAmCurrentCnx, strCalendarSqlName, dateVBToC(tmEnd), dateVBToC(tmStart));

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Same pattern as AmDbGetDate: a non-zero native int becomes ptmEnd through dateCToVB, zero
    /// leaves ptmEnd unchanged, and 0 is returned either way.
    /// </summary>
    public override int AmDeadLine(string strCalendarSqlName, DateTime tmStart, int tsDuration, ref DateTime ptmEnd)
    {
        lAmStatus = Am_DeadLine(hAmCurrentCnx, strCalendarSqlName, dateVBToC(tmStart), tsDuration);

        if (lAmStatus != 0)
        {
            ptmEnd = dateCToVB(lAmStatus);
        }
        return 0;
    }

    /// <summary>
    /// Same out-parameter pattern as AmDeadLine, with lDayCount forwarded unchanged.
    /// </summary>
    public override int AmEndOfNthBusinessDay(string strCalendarSqlName, DateTime tmStart, int lDayCount, ref DateTime ptmEnd)
    {
        lAmStatus = Am_EndOfNthBusinessDay(hAmCurrentCnx, strCalendarSqlName, dateVBToC(tmStart), lDayCount);

        if (lAmStatus != 0)
        {
            ptmEnd = dateCToVB(lAmStatus);
        }
        return 0;
    }

    /// <summary>
    /// Converts the date and returns the native int count once the check has run.
    /// </summary>
    public override int AmBusinessSecondsInDay(string strCalendarSqlName, DateTime tmDate)
    {
        int result = Am_BusinessSecondsInDay(hAmCurrentCnx, strCalendarSqlName, dateVBToC(tmDate));

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Converts the date and returns the native double once the check has run.
    /// </summary>
    public override double AmTaxRate(string strTaxRateName, int lTaxLocId, DateTime tmDate, double dValue)
    {
        double result = Am_TaxRate(hAmCurrentCnx, strTaxRateName, lTaxLocId, dateVBToC(tmDate), dValue);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Converts both dates and forwards the type, duration and factors unchanged to the
    /// double-returning import.
    /// </summary>
    public override double AmCalcDepr(int iType, int lDuration, double dCoeff, double dPrice, DateTime tmStart, DateTime tmDate)
    {
        double result = Am_CalcDepr(hAmCurrentCnx, iType, lDuration, dCoeff, dPrice, dateVBToC(tmStart), dateVBToC(tmDate));

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Passes the credentials on the stored connection and returns the native int once the check
    /// has run.
    /// </summary>
    public override int AmAuthenticate(string strUser, string strPasswd)
    {
        int result = Am_Authenticate(hAmCurrentCnx, strUser, strPasswd);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Same shape as AmAuthenticate, bound to a different entry point.
    /// </summary>
    public override int AmAuthenticateUser(string strUser, string strPasswd)
    {
        int result = Am_AuthenticateUser(hAmCurrentCnx, strUser, strPasswd);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Credential call on the stored connection, checked after the call.
    /// </summary>
    public override int AmImpersonate(string strUser, string strPasswd)
    {
        int result = Am_Impersonate(hAmCurrentCnx, strUser, strPasswd);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Passes the admin login, its password and the login to impersonate in that order.
    /// </summary>
    public override int AmSUImpersonate(string strAdminLogin, string strAdminPassword, string strLoginToImpersonate)
    {
        int result = Am_SUImpersonate(hAmCurrentCnx, strAdminLogin, strAdminPassword, strLoginToImpersonate);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Text result from strAmBuf with no check, like the other password text helpers.
    /// </summary>
    public override string AmCryptPassword(string strUser, string strPasswd)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_CryptPassword(hAmCurrentCnx, strUser, strPasswd, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// The list text comes from the fixed-size buffer for the basis table name.
    /// </summary>
    public override string AmOverflowTables(string strBasisTable)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_OverflowTables(hAmCurrentCnx, strBasisTable, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Takes no connection handle. The version text comes from the fixed-size buffer.
    /// </summary>
    public override string AmGetVersion()
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetVersion(strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Takes no handle and returns the native int once the check has run.
    /// </summary>
    public override int AmBuildNumber()
    {
        int result = Am_BuildNumber();

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Acts on the stored connection and checks afterwards.
    /// </summary>
    public override int AmUpdateLoginSlot()
    {
        int result = Am_UpdateLoginSlot(hAmCurrentCnx);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Sends the module name and returns the native int flag unchanged.
    /// </summary>
    public override int AmIsModuleActive(string strModuleName)
    {
        int result = Am_IsModuleActive(hAmCurrentCnx, strModuleName);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Reads a session item by section and entry into the fixed-size buffer without a check.
    /// </summary>
    public override string AmGetUserEnvSessionItem(string strSection, string strEntry)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetUserEnvSessionItem(hAmCurrentCnx, strSection, strEntry, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Writes a session item by section and entry, and checks the result.
    /// </summary>
    public override int AmSetUserEnvSessionItem(string strSection, string strEntry, string strValue)
    {
        int result = Am_SetUserEnvSessionItem(hAmCurrentCnx, strSection, strEntry, strValue);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Resets one section on the stored connection and checks the result.
    /// </summary>
    public override int AmResetUserEnvSession(string strSection)
    {
        int result = Am_ResetUserEnvSession(hAmCurrentCnx, strSection);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Forwards the comment, the two int flags and the cost limit unchanged, and checks the result.
    /// </summary>
    public override int AmApproveRequest(int lReqId, string pszComment, int bCheckCompo, int bCheckCost, double dMaxCost)
    {
        int result = Am_ApproveRequest(hAmCurrentCnx, lReqId, pszComment, bCheckCompo, bCheckCost, dMaxCost);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Forwards the request id and comment, and checks the result.
    /// </summary>
    public override int AmRefuseRequest(int lReqId, string pszComment)
    {
        int result = Am_RefuseRequest(hAmCurrentCnx, lReqId, pszComment);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// The int flag is forwarded unchanged to the stored connection.
    /// </summary>
    public override int AmSetUseUserName(int bUseUserName)
    {
        int result = Am_SetUseUserName(hAmCurrentCnx, bUseUserName);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// The nature code is forwarded as an int without interpretation.
    /// </summary>
    public override int AmSeCreateDefVal(int iProductTypeNature)
    {
        int result = Am_SeCreateDefVal(hAmCurrentCnx, iProductTypeNature);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// The procurement wrappers below pass ids and flags unchanged on the stored connection and
    /// return the native int once the check has run.
    /// </summary>
    public override int AmCreatePOFromReq(int lReqId, int lSuppId)
    {
        int result = Am_CreatePOFromReq(hAmCurrentCnx, lReqId, lSuppId);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// bMergeLines is forwarded as an int flag.
    /// </summary>
    public override int AmAddReqLineToPO(int lReqLineId, int lPOrdId, int bMergeLines)
    {
        int result = Am_AddReqLineToPO(hAmCurrentCnx, lReqLineId, lPOrdId, bMergeLines);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Same arguments as AmAddReqLineToPO but takes a request id.
    /// </summary>
    public override int AmAddReqLinesToPO(int lReqId, int lPOrdId, int bMergeLines)
    {
        int result = Am_AddReqLinesToPO(hAmCurrentCnx, lReqId, lPOrdId, bMergeLines);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Procurement wrapper with two ids, checked after the call.
    /// </summary>
    public override int AmCreateEstimFromReq(int lReqId, int lSuppId)
    {
        int result = Am_CreateEstimFromReq(hAmCurrentCnx, lReqId, lSuppId);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// bMergeLines is forwarded as an int flag.
    /// </summary>
    public override int AmAddReqLineToEstim(int lReqLineId, int lEstimId, int bMergeLines)
    {
        int result = Am_AddReqLineToEstim(hAmCurrentCnx, lReqLineId, lEstimId, bMergeLines);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Procurement wrapper with ids and a merge flag, checked after the call.
    /// </summary>
    public override int AmAddReqLinesToEstim(int lReqId, int lEstimId, int bMergeLines)
    {
        int result = Am_AddReqLinesToEstim(hAmCurrentCnx, lReqId, lEstimId, bMergeLines);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// lDefSuppId is forwarded after the merge flag, matching the import.
    /// </summary>
    public override int AmCreateEstimsFromAllReqLines(int lReqId, int bMergeLines, int lDefSuppId)
    {
        int result = Am_CreateEstimsFromAllReqLines(hAmCurrentCnx, lReqId, bMergeLines, lDefSuppId);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Takes a single id and checks the result.
    /// </summary>
    public override int AmCreatePOFromEstim(int lEstimId)
    {
        int result = Am_CreatePOFromEstim(hAmCurrentCnx, lEstimId);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// bMergeLines is forwarded as an int flag.
    /// </summary>
    public override int AmAddEstimLineToPO(int lEstimLineId, int lPOrdId, int bMergeLines)
    {
        int result = Am_AddEstimLineToPO(hAmCurrentCnx, lEstimLineId, lPOrdId, bMergeLines);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Procurement wrapper with ids and a merge flag, checked after the call.
    /// </summary>
    public override int AmAddEstimLinesToPO(int lEstimId, int lPOrdId, int bMergeLines)
    {
        int result = Am_AddEstimLinesToPO(hAmCurrentCnx, lEstimId, lPOrdId, bMergeLines);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// dQty is passed as a double, unchanged.
    /// </summary>
    public override int AmReceivePOLine(int lPOrdLineId, int lDelivId, double dQty)
    {
        int result = Am_ReceivePOLine(hAmCurrentCnx, lPOrdLineId, lDelivId, dQty);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Takes a single id and checks the result.
    /// </summary>
    public override int AmCreateInvFromPO(int lPOrdId)
    {
        int result = Am_CreateInvFromPO(hAmCurrentCnx, lPOrdId);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// dQty is passed as a double, unchanged.
    /// </summary>
    public override int AmAddPOLineToInv(int lPOrdLineId, int lInvId, double dQty)
    {
        int result = Am_AddPOLineToInv(hAmCurrentCnx, lPOrdLineId, lInvId, dQty);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Procurement wrapper with two ids, checked after the call.
    /// </summary>
    public override int AmAddAllPOLinesToInv(int lPOrdId, int lInvId)
    {
        int result = Am_AddAllPOLinesToInv(hAmCurrentCnx, lPOrdId, lInvId);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Takes a single id and checks the result.
    /// </summary>
    public override int AmCreateAssetsAwaitingDelivery(int lPOrdId)
    {
        int result = Am_CreateAssetsAwaitingDelivery(hAmCurrentCnx, lPOrdId);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Takes a single id and checks the result.
    /// </summary>
    public override int AmCreateDelivFromPO(int lPOrdId)
    {
        int result = Am_CreateDelivFromPO(hAmCurrentCnx, lPOrdId);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Procurement wrapper with two ids, checked after the call.
    /// </summary>
    public override int AmReceiveAllPOLines(int lPOrdId, int lDelivId)
    {
        int result = Am_ReceiveAllPOLines(hAmCurrentCnx, lPOrdId, lDelivId);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Same argument order as AmCreateEstimsFromAllReqLines.
    /// </summary>
    public override int AmCreatePOsFromAllReqLines(int lReqId, int bMergeLines, int lDefSuppId)
    {
        int result = Am_CreatePOsFromAllReqLines(hAmCurrentCnx, lReqId, bMergeLines, lDefSuppId);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// bExternalParent is forwarded as an int flag after the parent id.
    /// </summary>
    public override int AmAddLicContentToRequest(int lRequestId, int lLicModelId, int lParent, int bExternalParent)
    {
        int result = Am_AddLicContentToRequest(hAmCurrentCnx, lRequestId, lLicModelId, lParent, bExternalParent);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// The ten arguments go through in the same order, and the double result is returned once the
    /// check has run.
    /// </summary>
    public override double AmCalculateCatRefQty(int lSetQty, int lUseUnitId, int lPurchUnitId, string strModelDesc, string strCatRefDesc, string strPurchUnit, string strUseUnit, double dPkgQty, double dUnitConv, double dReqLineQty)
    {
        double result = Am_CalculateCatRefQty(hAmCurrentCnx, lSetQty, lUseUnitId, lPurchUnitId, strModelDesc, strCatRefDesc, strPurchUnit, strUseUnit, dPkgQty, dUnitConv, dReqLineQty);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Mirrors AmCalculateCatRefQty, with dCatRefQty as the last input instead of dReqLineQty.
    /// </summary>
    public override double AmCalculateReqLineQty(int lSetQty, int lUseUnitId, int lPurchUnitId, string strModelDesc, string strCatRefDesc, string strPurchUnit, string strUseUnit, double dPkgQty, double dUnitConv, double dCatRefQty)
    {
        double result = Am_CalculateReqLineQty(hAmCurrentCnx, lSetQty, lUseUnitId, lPurchUnitId, strModelDesc, strCatRefDesc, strPurchUnit, strUseUnit, dPkgQty, dUnitConv, dCatRefQty);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Takes a single id and checks the result.
    /// </summary>
    public override int AmCreatePOrdersFromRequest(int lRequestId)
    {
        int result = Am_CreatePOrdersFromRequest(hAmCurrentCnx, lRequestId);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Procurement wrapper with two ids, checked after the call.
    /// </summary>
    public override int AmCreatePOrderFromRequest(int lRequestId, int lSupplierId)
    {
        int result = Am_CreatePOrderFromRequest(hAmCurrentCnx, lRequestId, lSupplierId);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Forwards dQty as a double and bCanMerge as an int, and checks the result.
    /// </summary>
    public override int AmAddRequestLineToPOrder(int lRequestLineId, int lPOrderId, double dQty, int bCanMerge)
    {
        int result = Am_AddRequestLineToPOrder(hAmCurrentCnx, lRequestLineId, lPOrderId, dQty, bCanMerge);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Takes a single id and checks the result.
    /// </summary>
    public override int AmCreateReceiptFromPOrder(int lPOrderId)
    {
        int result = Am_CreateReceiptFromPOrder(hAmCurrentCnx, lPOrderId);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Same quantity-and-merge shape as AmAddRequestLineToPOrder.
    /// </summary>
    public override int AmAddPOrderLineToReceipt(int lPOrderLineId, int lRecptId, double dQty, int bCanMerge)
    {
        int result = Am_AddPOrderLineToReceipt(hAmCurrentCnx, lPOrderLineId, lRecptId, dQty, bCanMerge);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Takes a single id and checks the result.
    /// </summary>
    public override int AmCreateOrUpdateInvoiceFromReceipt(int lRecptId)
    {
        int result = Am_CreateOrUpdateInvoiceFromReceipt(hAmCurrentCnx, lRecptId);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Same quantity-and-merge shape, for receipt lines.
    /// </summary>
    public override int AmAddReceiptLineToInvoice(int lRecptLineId, int lInvoiceId, double dQty, int bCanMerge)
    {
        int result = Am_AddReceiptLineToInvoice(hAmCurrentCnx, lRecptLineId, lInvoiceId, dQty, bCanMerge);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Takes a single id and checks the result.
    /// </summary>
    public override int AmCreateReturnFromReceipt(int lRecptId)
    {
        int result = Am_CreateReturnFromReceipt(hAmCurrentCnx, lRecptId);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// The nine arguments are forwarded in order, with the currency as a string between the price
    /// and the requester id.
    /// </summary>
    public override int AmCreateRequestToReceipt(double dQty, int lCatRefId, double dUnitPrice, string strCur, int lRequesterId, int lCostId, int lUserId, int lStockId)
    {
        int result = Am_CreateRequestToReceipt(hAmCurrentCnx, dQty, lCatRefId, dUnitPrice, strCur, lRequesterId, lCostId, lUserId, lStockId);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Same arguments as AmCreateRequestToReceipt, bound to the invoice entry point.
    /// </summary>
    public override int AmCreateRequestToInvoice(double dQty, int lCatRefId, double dUnitPrice, string strCur, int lRequesterId, int lCostId, int lUserId, int lStockId)
    {
        int result = Am_CreateRequestToInvoice(hAmCurrentCnx, dQty, lCatRefId, dUnitPrice, strCur, lRequesterId, lCostId, lUserId, lStockId);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// The return wrappers pass the item id, the return id and an int merge flag, and check the
    /// result.
    /// </summary>
    public override int AmReturnAsset(int lAstId, int lReturnId, int bCanMerge)
    {
        int result = Am_ReturnAsset(hAmCurrentCnx, lAstId, lReturnId, bCanMerge);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Also forwards a double quantity and the receipt line id it comes from.
    /// </summary>
    public override int AmReturnPortfolioItem(int lPfId, double dQty, int lFromRecptLineId, int lReturnId, int bCanMerge)
    {
        int result = Am_ReturnPortfolioItem(hAmCurrentCnx, lPfId, dQty, lFromRecptLineId, lReturnId, bCanMerge);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Return wrapper with an item id, return id and merge flag, checked after the call.
    /// </summary>
    public override int AmReturnTraining(int lTrainingId, int lReturnId, int bCanMerge)
    {
        int result = Am_ReturnTraining(hAmCurrentCnx, lTrainingId, lReturnId, bCanMerge);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Return wrapper with an item id, return id and merge flag, checked after the call.
    /// </summary>
    public override int AmReturnWorkOrder(int lWOId, int lReturnId, int bCanMerge)
    {
        int result = Am_ReturnWorkOrder(hAmCurrentCnx, lWOId, lReturnId, bCanMerge);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Return wrapper with an item id, return id and merge flag, checked after the call.
    /// </summary>
    public override int AmReturnContract(int lCntrId, int lReturnId, int bCanMerge)
    {
        int result = Am_ReturnContract(hAmCurrentCnx, lCntrId, lReturnId, bCanMerge);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// lQty is an int here, unlike the double quantities of the order-line wrappers.
    /// </summary>
    public override int AmAddTemplateToRequest(int lReqId, int lTemplateId, int lQty, int bCanMerge)
    {
        int result = Am_AddTemplateToRequest(hAmCurrentCnx, lReqId, lTemplateId, lQty, bCanMerge);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Takes the request and order ids before the template id and the int quantity.
    /// </summary>
    public override int AmAddTemplateToPOrder(int lRequestId, int lPOrderId, int lTemplateId, int lQty, int bCanMerge)
    {
        int result = Am_AddTemplateToPOrder(hAmCurrentCnx, lRequestId, lPOrderId, lTemplateId, lQty, bCanMerge);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Forwards a double quantity and an int merge flag, and checks the result.
    /// </summary>
    public override int AmAddCatRefToPOrder(int lRequestLineId, int lCatRefId, int lPOrderId, double dQty, int bCanMerge)
    {
        int result = Am_AddCatRefToPOrder(hAmCurrentCnx, lRequestLineId, lCatRefId, lPOrderId, dQty, bCanMerge);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Forwards the quantity and unit price as doubles and the currency as a string.
    /// </summary>
    public override int AmAddCatRefAndCompositionToPOrder(int lPOrderId, int lCatRefId, double dCatRefQty, int lRequestId, double dUnitPrice, string strCur)
    {
        int result = Am_AddCatRefAndCompositionToPOrder(hAmCurrentCnx, lPOrderId, lCatRefId, dCatRefQty, lRequestId, dUnitPrice, strCur);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Procurement wrapper with two ids, checked after the call.
    /// </summary>
    public override int AmMapSubReqLineAgent(int lRequestLineId, int lPorderLineId)
    {
        int result = Am_MapSubReqLineAgent(hAmCurrentCnx, lRequestLineId, lPorderLineId);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// bFinal is an int flag and dQty a double, both forwarded unchanged.
    /// </summary>
    public override int AmInstantiateReqLine(int lRequestLineId, int bFinal, int lPOrderLineId, double dQty)
    {
        int result = Am_InstantiateReqLine(hAmCurrentCnx, lRequestLineId, bFinal, lPOrderLineId, dQty);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// lMulFactor is forwarded as an int.
    /// </summary>
    public override int AmInstantiateRequest(int lRequestId, int lMulFactor)
    {
        int result = Am_InstantiateRequest(hAmCurrentCnx, lRequestId, lMulFactor);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Returns the native double once the check has run.
    /// </summary>
    public override double AmGetPOLinePrice(int lPOrdLineId)
    {
        double result = Am_GetPOLinePrice(hAmCurrentCnx, lPOrdLineId);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Price text from the fixed-size buffer, with no check.
    /// </summary>
    public override string AmGetPOLinePriceCur(int lPOrdLineId)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetPOLinePriceCur(hAmCurrentCnx, lPOrdLineId, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Reference text from the fixed-size buffer, with no check.
    /// </summary>
    public override string AmGetPOLineReference(int lPOrdLineId)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetPOLineReference(hAmCurrentCnx, lPOrdLineId, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Forwards the id and the three NT strings, and checks the result.
    /// </summary>
    public override int AmUpdateUser(int lId, string strNTUserName, string strNTDomain, string strNTUserDesc)
    {
        int result = Am_UpdateUser(hAmCurrentCnx, lId, strNTUserName, strNTDomain, strNTUserDesc);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Passes the old and new passwords on the stored connection, and checks the result.
    /// </summary>
    public override int AmResetPassword(string strOldPassword, string strNewPassword)
    {
        int result = Am_ResetPassword(hAmCurrentCnx, strOldPassword, strNewPassword);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Passes the user, the current password and the new one, in that order.
    /// </summary>
    public override int AmResetUserPassword(string strUser, string strPasswd, string strNewPasswd)
    {
        int result = Am_ResetUserPassword(hAmCurrentCnx, strUser, strPasswd, strNewPasswd);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Takes a single id and checks the result.
    /// </summary>
    public override int AmComputeLicAndInstallCounts(int lSLCountId)
    {
        int result = Am_ComputeLicAndInstallCounts(hAmCurrentCnx, lSLCountId);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Acts on the whole stored connection, with no id.
    /// </summary>
    public override int AmComputeAllLicAndInstallCounts()
    {
        int result = Am_ComputeAllLicAndInstallCounts(hAmCurrentCnx);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Sends the location name and severity level, and checks the result.
    /// </summary>
    public override int AmDefEscalationScheme(string strLocFullName, int lSeverityLvl)
    {
        int result = Am_DefEscalationScheme(hAmCurrentCnx, strLocFullName, lSeverityLvl);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Forwards the class id, location name and id, and checks the result.
    /// </summary>
    public override int AmDefGroup(int lProblemClassId, string strLocFullName, int lAssetMainCntId)
    {
        int result = Am_DefGroup(hAmCurrentCnx, lProblemClassId, strLocFullName, lAssetMainCntId);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Takes the group id and checks the result.
    /// </summary>
    public override int AmDefAssignee(int lGroupId)
    {       
        int result = Am_DefAssignee(hAmCurrentCnx, lGroupId);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Returns the event number as the text written to strAmBuf. The other input-event wrappers
    /// take a strEventNo string.
    /// </summary>
    public override string AmCreateInputEvent(string strCategory, string strMessage, int lRemoveFlag)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_CreateInputEvent(hAmCurrentCnx, strCategory, strMessage, lRemoveFlag, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Returns the native int status for the event number, once the check has run.
    /// </summary>
    public override int AmGetInputEventStatus(string strEventNo)
    {
        int result = Am_GetInputEventStatus(hAmCurrentCnx, strEventNo);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Result code text from the fixed-size buffer, with no check.
    /// </summary>
    public override string AmGetInputEventResultCode(string strEventNo)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetInputEventResultCode(hAmCurrentCnx, strEventNo, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Message text from the fixed-size buffer, with no check.
    /// </summary>
    public override string AmGetInputEventMessage(string strEventNo)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetInputEventMessage(hAmCurrentCnx, strEventNo, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Failure reason text from the fixed-size buffer, with no check.
    /// </summary>
    public override string AmGetInputEventFailureReason(string strEventNo)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetInputEventFailureReason(hAmCurrentCnx, strEventNo, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Forwards the status int and both strings, and checks the result.
    /// </summary>
    public override int AmSetInputEventStatus(string strEventNo, int lStatus, string strResCode, string strFailureReason)
    {
        int result = Am_SetInputEventStatus(hAmCurrentCnx, strEventNo, lStatus, strResCode, strFailureReason);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Output-event counterpart of AmCreateInputEvent, returning the event number as buffer text.
    /// </summary>
    public override string AmCreateOutputEvent(string strCategory, string strMessage, int lRemoveFlag)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_CreateOutputEvent(hAmCurrentCnx, strCategory, strMessage, lRemoveFlag, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Returns the native int status for the output event once the check has run.
    /// </summary>
    public override int AmGetOutputEventStatus(string strEventNo)
    {
        int result = Am_GetOutputEventStatus(hAmCurrentCnx, strEventNo);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Result code text for an output event, unchecked.
    /// </summary>
    public override string AmGetOutputEventResultCode(string strEventNo)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetOutputEventResultCode(hAmCurrentCnx, strEventNo, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Message text for an output event, unchecked.
    /// </summary>
    public override string AmGetOutputEventMessage(string strEventNo)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetOutputEventMessage(hAmCurrentCnx, strEventNo, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Failure reason text for an output event, unchecked.
    /// </summary>
    public override string AmGetOutputEventFailureReason(string strEventNo)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetOutputEventFailureReason(hAmCurrentCnx, strEventNo, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Output-event counterpart of AmSetInputEventStatus.
    /// </summary>
    public override int AmSetOutputEventStatus(string strEventNo, int lStatus, string strResCode, string strFailureReason)
    {
        int result = Am_SetOutputEventStatus(hAmCurrentCnx, strEventNo, lStatus, strResCode, strFailureReason);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Forwards the ids and strings unchanged and checks the result.
    /// </summary>
    public override int AmImportDocument(int lDocObjId, string strTableName, string strFileName, string strCategory, string strDesignation)
    {
        int result = Am_ImportDocument(hAmCurrentCnx, lDocObjId, strTableName, strFileName, strCategory, strDesignation);

        CheckDllCallResult();

        return result;
    }

    /// <summary>
    /// Sends the document id and file name, and checks the result.
    /// </summary>
    public override int AmExportDocument(int lDocId, string strFileName)
    {
        int result = Am_ExportDocument(hAmCurrentCnx, lDocId, strFileName);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// The cabling wrappers below pass ids, flags and sequence numbers unchanged on the stored
	/// connection and check each result.
	/// </summary>
	public override int AmFindCable(int lPrevCableId, string strCabType, int lUserId, int lHostId, string strCableRole)
    {
        int result = Am_FindCable(hAmCurrentCnx, lPrevCableId, strCabType, lUserId, lHostId, strCableRole);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// Forwards the ten arguments, including the label rule id and label text, in import order.
	/// </summary>
	public override int AmCreateCable(int lModelId, int lUserId, int lHostId, string strCableRole, int lProjectId, int lWorkOrderId, string strComment, int lLabelRuleId, string strLabel)
    {
        int result = Am_CreateCable(hAmCurrentCnx, lModelId, lUserId, lHostId, strCableRole, lProjectId, lWorkOrderId, strComment, lLabelRuleId, strLabel);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// Cabling wrapper with ids and a comment, checked after the call.
	/// </summary>
	public override int AmMoveCable(int lCableId, int lToLocId, int lProjectId, int lWorkOrderId, string strComment)
    {
        int result = Am_MoveCable(hAmCurrentCnx, lCableId, lToLocId, lProjectId, lWorkOrderId, strComment);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// Cabling wrapper with ids and a comment, checked after the call.
	/// </summary>
	public override int AmRemoveCable(int lCableId, int lProjectId, int lWorkOrderId, string strComment)
    {
        int result = Am_RemoveCable(hAmCurrentCnx, lCableId, lProjectId, lWorkOrderId, strComment);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// Cabling wrapper with a previous id, a type name and a location id.
	/// </summary>
	public override int AmFindDevice(int lPrevDeviceId, string strDeviceType, int lLocationId)
    {
        int result = Am_FindDevice(hAmCurrentCnx, lPrevDeviceId, strDeviceType, lLocationId);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// Cabling wrapper with ids and a comment, checked after the call.
	/// </summary>
	public override int AmCreateDevice(int lModelId, int lLocationId, int lProjectId, int lWorkOrderId, int lLabelRuleId, string strComment)
    {
        int result = Am_CreateDevice(hAmCurrentCnx, lModelId, lLocationId, lProjectId, lWorkOrderId, lLabelRuleId, strComment);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// Cabling wrapper with ids and a comment, checked after the call.
	/// </summary>
	public override int AmMoveDevice(int lDeviceId, int lToLocationId, int lProjectId, int lWorkOrderId, string strComment)
    {
        int result = Am_MoveDevice(hAmCurrentCnx, lDeviceId, lToLocationId, lProjectId, lWorkOrderId, strComment);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// Cabling wrapper with ids and a comment, checked after the call.
	/// </summary>
	public override int AmRemoveDevice(int lDeviceId, int lProjectId, int lWorkOrderId, string strComment)
    {
        int result = Am_RemoveDevice(hAmCurrentCnx, lDeviceId, lProjectId, lWorkOrderId, strComment);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// Takes the previous term field id last, matching the import.
	/// </summary>
	public override int AmFindTermField(int lDutyId, int lLocationId, int lPrevTermFieldId)
    {
        int result = Am_FindTermField(hAmCurrentCnx, lDutyId, lLocationId, lPrevTermFieldId);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// The int flags and counts are forwarded unchanged.
	/// </summary>
	public override int AmFindTermDevice(int iPrevTermSeq, int lTermFieldId, string strCableRole, int bPinBased, int iPinPortCount, int bCheckAvail)
    {
        int result = Am_FindTermDevice(hAmCurrentCnx, iPrevTermSeq, lTermFieldId, strCableRole, bPinBased, iPinPortCount, bCheckAvail);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// Cabling wrapper with ids and a start sequence, checked after the call.
	/// </summary>
	public override int AmGetNextCablePair(int lCableId, int lPairTypeId, int iStartPairSeq)
    {
        int result = Am_GetNextCablePair(hAmCurrentCnx, lCableId, lPairTypeId, iStartPairSeq);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// bPinPortDir is an int flag.
	/// </summary>
	public override int AmGetNextAssetPin(int lAssetId, int bPinPortDir, int iPrevPinSeq)
    {
        int result = Am_GetNextAssetPin(hAmCurrentCnx, lAssetId, bPinPortDir, iPrevPinSeq);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// The four check and availability flags are forwarded as ints.
	/// </summary>
	public override int AmGetNextCableBundle(int lCableId, int lDutyId, int bCheckUser, int bCheckHost, int bUserAvail, int bHostAvail)
    {
        int result = Am_GetNextCableBundle(hAmCurrentCnx, lCableId, lDutyId, bCheckUser, bCheckHost, bUserAvail, bHostAvail);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// bLogError is forwarded as an int flag.
	/// </summary>
	public override int AmCreateCableBundle(int lCableId, int lPairTypeId, int lDutyId, int iPairCount, int iStartPairSeq, int bLogError)
    {
        int result = Am_CreateCableBundle(hAmCurrentCnx, lCableId, lPairTypeId, lDutyId, iPairCount, iStartPairSeq, bLogError);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// Forwards nine ints in import order.
	/// </summary>
	public override int AmGetNextAssetPort(int lAssetId, int lCabCnxTypeId, int lDutyId, int bCheckUser, int bCheckHost, int bUserAvail, int bHostAvail, int bPinPortDir, int iPrevPortSeq)
    {
        int result = Am_GetNextAssetPort(hAmCurrentCnx, lAssetId, lCabCnxTypeId, lDutyId, bCheckUser, bCheckHost, bUserAvail, bHostAvail, bPinPortDir, iPrevPortSeq);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// Forwards nine ints in import order.
	/// </summary>
	public override int AmCreateAssetPort(int lAssetId, int lCabCnxTypeId, int lDutyId, int iPinCount, int bPinPortDir, int iConnStatus, int bConsecutivePins, int iPrevPinSeq, int bLogError)
    {
        int result = Am_CreateAssetPort(hAmCurrentCnx, lAssetId, lCabCnxTypeId, lDutyId, iPinCount, bPinPortDir, iConnStatus, bConsecutivePins, iPrevPinSeq, bLogError);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// iTraceDir is forwarded as an int without interpretation.
	/// </summary>
	public override int AmCreateCableLink(int lCableId, int lDutyId, int lBundleId, int lPrevLinkId, int iTraceDir, int lLabelRuleId)
    {
        int result = Am_CreateCableLink(hAmCurrentCnx, lCableId, lDutyId, lBundleId, lPrevLinkId, iTraceDir, lLabelRuleId);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// Cabling wrapper with ids and a trace direction, checked after the call.
	/// </summary>
	public override int AmCreateDeviceLink(int lAssetId, int lPortId, int lPrevLinkId, int iTraceDir, int lLabelRuleId)
    {
        int result = Am_CreateDeviceLink(hAmCurrentCnx, lAssetId, lPortId, lPrevLinkId, iTraceDir, lLabelRuleId);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// Cabling wrapper with a link type, ids and a trace direction.
	/// </summary>
	public override int AmCreateTraceLink(int iLinkType, int lAstCabId, int lPrtBunId, int lPrevLinkId, int iTraceDir, int lDutyId, int lLabelRuleId)
    {
        int result = Am_CreateTraceLink(hAmCurrentCnx, iLinkType, lAstCabId, lPrtBunId, lPrevLinkId, iTraceDir, lDutyId, lLabelRuleId);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// Forwards the source and destination triples, the direction, the duty, the comment and the
	/// output id.
	/// </summary>
	public override int AmConnectTrace(int iSrcLinkType, int lSrcPortBunId, int lSrcLabelRuleId, int iDestLinkType, int lDestPortBunId, int lDestLabelRuleId, int iTraceDir, int lDutyId, string strComment, int lCabTraceOutId)
    {
        int result = Am_ConnectTrace(hAmCurrentCnx, iSrcLinkType, lSrcPortBunId, lSrcLabelRuleId, iDestLinkType, lDestPortBunId, lDestLabelRuleId, iTraceDir, lDutyId, strComment, lCabTraceOutId);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// Cabling wrapper with link ids, direction, output id and comment.
	/// </summary>
	public override int AmCreateTraceHist(int lSrcLinkId, int lDestLinkId, int iTraceDir, int lCabTraceOutId, string strComment)
    {
        int result = Am_CreateTraceHist(hAmCurrentCnx, lSrcLinkId, lDestLinkId, iTraceDir, lCabTraceOutId, strComment);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// bUpdateFlag is forwarded after the buffer arguments. The trace text comes from the
	/// fixed-size buffer, unchecked.
	/// </summary>
	public override string AmGetTraceFromHist(int lProjTraceOutId, int iTraceDir, string strDelimiter, int bUpdateFlag)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetTraceFromHist(hAmCurrentCnx, lProjTraceOutId, iTraceDir, strDelimiter, strAmBuf, CONST_MAX_TEXT_LENGHT, bUpdateFlag);

        return strAmBuf.ToString();
    }

	/// <summary>
	/// Cabling wrapper with two ids, checked after the call.
	/// </summary>
	public override int AmRefreshTraceHist(int lCabTraceOutId, int lTraceHistId)
    {
        int result = Am_RefreshTraceHist(hAmCurrentCnx, lCabTraceOutId, lTraceHistId);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// Takes a single link id and checks the result.
	/// </summary>
	public override int AmFindRootLink(int lLinkId)
    {
        int result = Am_FindRootLink(hAmCurrentCnx, lLinkId);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// Cabling wrapper with two ids, a comment and an output id.
	/// </summary>
	public override int AmDisconnectTrace(int lStartId, int lEndId, string strComment, int lCabTraceOutId)
    {
        int result = Am_DisconnectTrace(hAmCurrentCnx, lStartId, lEndId, strComment, lCabTraceOutId);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// Trace text from the fixed-size buffer, with the int flags forwarded and no check.
	/// </summary>
	public override string AmGetTrace(int lUserId, int lHostId, int iTraceDir, int iTraceType, int bFullTrace)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_GetTrace(hAmCurrentCnx, lUserId, lHostId, iTraceDir, iTraceType, bFullTrace, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Forwards the ids, the trace type and the three strings, and checks the result.
    /// </summary>
    public override int AmCreateProjectTrace(int lProjectId, int lWorkOrderId, int iTraceType, int lDutyId, string strModLinkLabel, string strTrace, string strComment)
    {
        int result = Am_CreateProjectTrace(hAmCurrentCnx, lProjectId, lWorkOrderId, iTraceType, lDutyId, strModLinkLabel, strTrace, strComment);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// Cabling wrapper with ids and a comment, checked after the call.
	/// </summary>
	public override int AmCreateProjectCable(int lProjectId, int lWorkOrderId, int lCableId, string strComment)
    {
        int result = Am_CreateProjectCable(hAmCurrentCnx, lProjectId, lWorkOrderId, lCableId, strComment);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// Cabling wrapper with ids and a comment, checked after the call.
	/// </summary>
	public override int AmCreateProjectDevice(int lProjectId, int lWorkOrderId, int lAssetId, string strComment)
    {
        int result = Am_CreateProjectDevice(hAmCurrentCnx, lProjectId, lWorkOrderId, lAssetId, strComment);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// Returns the native int once the check has run.
	/// </summary>
	public override int AmCheckTraceDone(int lPortId, int lBundleId, int iTraceDir)
    {
        int result = Am_CheckTraceDone(hAmCurrentCnx, lPortId, lBundleId, iTraceDir);

        CheckDllCallResult();

        return result;
    }


    /// <summary>
    /// Label text from the fixed-size buffer for the id and table, unchecked.
    /// </summary>
    public override string AmRefreshLabel(int lMainId, string strTableName)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_RefreshLabel(hAmCurrentCnx, lMainId, strTableName, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

    /// <summary>
    /// Formatted text from the fixed-size buffer, unchecked.
    /// </summary>
    public override string AmFormatLong(int lNumber, string strFormat)
    {
        ClearStringBuffer(CONST_MAX_TEXT_LENGHT);

        lAmStatus = Am_FormatLong(hAmCurrentCnx, lNumber, strFormat, strAmBuf, CONST_MAX_TEXT_LENGHT);

        return strAmBuf.ToString();
    }

	/// <summary>
	/// The action wrappers below take the table name and record id last and check the result.
	/// </summary>
	public override int		AmExecuteActionByName(string strSqlName, string strTableName, int lRecordId)
    {
        int result = Am_ExecuteActionByName(hAmCurrentCnx, strSqlName, strTableName, lRecordId);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// Same as AmExecuteActionByName but addresses the action by id.
	/// </summary>
	public override int		AmExecuteActionById(int lActionId, string strTableName, int lRecordId)
    {
        int result = Am_ExecuteActionById(hAmCurrentCnx, lActionId, strTableName, lRecordId);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// Forwards the file, directory, parameters, table and record id.
	/// </summary>
	public override int		AmActionExec(string strFileName, string strDirectory, string strParameters, string strTable, int lRecordId)
    {
        int result = Am_ActionExec(hAmCurrentCnx, strFileName, strDirectory, strParameters, strTable, lRecordId);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// Forwards the service, topic and command strings before the file arguments.
	/// </summary>
	public override int		AmActionDde(string strService, string strTopic, string strCommand, string strFileName, string strDirectory, string strParameters, string strTable, int lRecordId)
    {
        int result = Am_ActionDde(hAmCurrentCnx, strService, strTopic, strCommand, strFileName, strDirectory, strParameters, strTable, lRecordId);

        CheckDllCallResult();

        return result;
    }

	/// <summary>
	/// Forwards the recipient, subject and message strings, then the priority and acknowledgement
	/// ints.
	/// </summary>
	public override int		AmActionMail(string strTo, string strCc, string strCcc, string strSubject, string strMessage, int iPriority, int bAcknowledge, string strRefObject, string strTable, int lRecordId)
    {
        int result = Am_ActionMail(hAmCurrentCnx, strTo, strCc, strCcc, strSubject, strMessage, iPriority, bAcknowledge, strRefObject, strTable, lRecordId);

        CheckDllCallResult();

        return result;
    }


    #endregion API override Code  

  }
}
