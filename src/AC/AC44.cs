/*
 * Wraps the entry points of the native aamapi44.dll as overrides of ACDb, so callers work with
 * managed strings, DateTime values and exceptions instead of raw buffers and handles. The
 * constructor calls Am_Startup and then opens a connection whose handle is kept in hAmCurrentCnx;
 * connection-level wrappers pass that stored handle, while table, field, index, query and record
 * wrappers take a handle from the caller. Numeric wrappers run the inherited CheckDllCallResult
 * after the native call. Text wrappers fill the shared strAmBuf, keep the native return in
 * lAmStatus and copy the text out with ToString. Dates cross the boundary as ints through
 * dateVBToC and dateCToVB.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Globalization;

using ACDbDef = ITAM.AC.AC_52.ACDeclare;

namespace ITAM.AC
{
    /// <summary>
    /// Declares no instance fields of its own. It writes inherited state instead: hAmCurrentCnx for
    /// the open connection, strAmBuf and byteAmBuf for output, and lAmStatus for the raw return of
    /// text, blob and ref-date calls. Every call on one instance shares those buffers. A text
    /// result is copied out with ToString before its method returns, so a later call cannot change
    /// a string already handed back. Calls made on one instance from several threads at once would
    /// still write into the same buffer.
    /// </summary>
    public class AC44 : ACDb
    {
        /// <summary>
        /// Error codes are laid out as hand-written offsets from AME_BASE. For example,
        /// AME_INVALID_HANDLE is 12000 + 3 = 12003 and AME_ENGINE is 12005. Being const, these
        /// values are copied into calling assemblies at compile time, so changing AME_BASE or an
        /// offset requires recompiling every assembly that reads them.
        /// </summary>
        public const int AME_BASE       = 12000;
        /// <summary>
        /// AME_ERROR takes offset 1, so no constant in this class has the value of AME_BASE itself.
        /// </summary>
        public const int AME_ERROR      = AME_BASE + 1;

        public const int AME_INVALID_PARAM  = AME_BASE + 2;
        public const int AME_INVALID_HANDLE = AME_BASE + 3;

        public const int AME_NODATA         = AME_BASE + 4;
        public const int AME_ENGINE         = AME_BASE + 5;

        public const int AME_INVALID_VALUE  = AME_BASE + 6;
        public const int AME_INVALID_RECORD = AME_BASE + 7;

        /// <summary>
        /// Offsets 8 to 10 give 12008, 12009 and 12010. The numbers are written out by hand rather
        /// than counted, so a code inserted here must not reuse a value already taken further down.
        /// </summary>
        public const int AME_NORIGHT        = AME_BASE + 8;
        public const int AME_OBSOLETE       = AME_BASE + 9;
        public const int AME_ACCESS         = AME_BASE + 10;

        /// <summary>
        /// AME_DUPLICATE is 12011. The next declared code, AME_CONCURRENT_UPDATE, uses offset 13,
        /// so 12012 has no name in this class.
        /// </summary>
        public const int AME_DUPLICATE      = AME_BASE + 11;

        // *******************************************************************
        // concurrency problems

        public const int AME_CONCURRENT_UPDATE    = AME_BASE + 13;

        // *******************************************************************
        // Authentification

        public const int AME_AUTH_BASE               = AME_BASE +  50;
        /// <summary>
        /// The authentication codes sit in a separate band that starts at offset 50. AME_AUTH_BASE
        /// is 12050, and the named codes run one apart from 12051 for AME_AUTH_USER_UNKNOWN up to
        /// 12064 for AME_AUTH_USERID_EXPIRED. The values from 12014 to 12049 have no name here.
        /// </summary>
        public const int AME_AUTH_USER_UNKNOWN       = AME_BASE +  51;
        public const int AME_AUTH_SYSTEM_DOWN        = AME_BASE +  52;

        public const int AME_AUTH_SUPPORTED          = AME_BASE +  53;
        public const int AME_AUTH_EXPIRED_PASSWORD   = AME_BASE +  54;
        public const int AME_AUTH_REVOKED            = AME_BASE +  55;
        public const int AME_AUTH_MAXATTEMPTS        = AME_BASE +  56;
        public const int AME_AUTH_MAXLOGINS          = AME_BASE +  57;
        public const int AME_AUTH_MAX_USERS          = AME_BASE +  58;
        public const int AME_AUTH_NAMED_INUSE        = AME_BASE +  59;
        public const int AME_AUTH_NAMED_NONE         = AME_BASE +  60;
        public const int AME_AUTH_ALREADY_LOGGEDIN   = AME_BASE +  61;
        public const int AME_AUTH_INVALID_TERMINAL   = AME_BASE +  62;
        public const int AME_AUTH_USERID_INACTIVE    = AME_BASE +  63;
        /// <summary>
        /// At 12064 this is the highest code in the table; a further authentication code would take
        /// offset 65 to keep the band consecutive.
        /// </summary>
        public const int AME_AUTH_USERID_EXPIRED     = AME_BASE +  64;

        //******************************************************************
        // ADB direct access
        // static methods

        [DllImport("aamapi44.dll", EntryPoint = "AmStartup", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern void Am_Startup();
        /// <summary>
        /// Am_Startup, declared just above, and Am_Cleanup bracket use of the library: the
        /// constructor calls Am_Startup before it opens a connection, and AmCleanup calls
        /// Am_Cleanup. Each import names its native symbol in EntryPoint because the managed name
        /// carries an extra underscore. ExactSpelling keeps the runtime from also probing for A- or
        /// W-suffixed names.
        /// </summary>
        [DllImport("aamapi44.dll", EntryPoint = "AmCleanup", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern void Am_Cleanup();


        /// <summary>
        /// Object handles cross the boundary as 32-bit ints and are returned to callers unchanged,
        /// so a handle value means something only to this library. The wrappers below never inspect
        /// or modify it.
        /// </summary>
        [DllImport("aamapi44.dll", EntryPoint = "AmGetFieldCount", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetFieldCount(int hApiObject);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetField", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetField(int hApiObject, int lPos);
        /// <summary>
        /// The LPStr attribute marshals strName as a null-terminated ANSI string. Characters
        /// outside the system ANSI code page can be replaced during that conversion, so a lookup by
        /// such a name may not match on the native side.
        /// </summary>
        [DllImport("aamapi44.dll", EntryPoint = "AmGetFieldFromName", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetFieldFromName(int hApiObject, [MarshalAs(UnmanagedType.LPStr)]string strName);


        /// <summary>
        /// A StringBuilder output parameter is marshaled as a writable ANSI character buffer, and
        /// lBuffer tells the native side how many characters it may write. The wrappers pass the
        /// same size they gave ClearStringBuffer just before, so the count and the buffer agree.
        /// </summary>
        [DllImport("aamapi44.dll", EntryPoint = "AmGetFieldName", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetFieldName(int hApiObject, int lFieldPos, StringBuilder pstrBuffer, int lBuffer);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetFieldRights", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetFieldRights(int hApiObject, int lFieldPos, StringBuilder pstrBuffer, int lBuffer);
        /// <summary>
        /// Declared like the other text imports, but its wrapper sizes strAmBuf per field through
        /// the two-argument ClearStringBuffer and passes strAmBuf.Capacity as lBuffer.
        /// </summary>
        [DllImport("aamapi44.dll", EntryPoint = "AmGetFieldStrValue", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetFieldStrValue(int hApiObject, int lFieldPos, StringBuilder pstrBuffer, int lBuffer);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetFieldLongValue", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetFieldLongValue(int hApiObject, int lFieldPos);
        /// <summary>
        /// The double comes back directly and there is no status parameter. The wrapper therefore
        /// relies on the CheckDllCallResult that follows, not on the value, to notice a failed
        /// read.
        /// </summary>
        [DllImport("aamapi44.dll", EntryPoint = "AmGetFieldDoubleValue", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern double Am_GetFieldDoubleValue(int hApiObject, int lFieldPos);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetFieldDateValue", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetFieldDateValue(int hApiObject, int lFieldPos);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetFieldDateOnlyValue", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetFieldDateOnlyValue(int hApiObject, int lFieldPos);
        /// <summary>
        /// The Ex forms of the blob length and blob value address the field by position on an
        /// object handle. The plain forms further down take a record handle instead.
        /// </summary>
        [DllImport("aamapi44.dll", EntryPoint = "AmGetFieldBlobLengthEx", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetFieldBlobLengthEx(int hApiObject, int lFieldPos);
        /// <summary>
        /// The byte array is marshaled as a C array of one-byte elements, and lmembufBlob carries
        /// its length. The wrapper takes that length from byteAmBuf.Length, so the two cannot
        /// disagree.
        /// </summary>
        [DllImport("aamapi44.dll", EntryPoint = "AmGetFieldBlobValueEx", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetFieldBlobValueEx(int hApiObject, int lFieldPos, 
                            [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2, ArraySubType = UnmanagedType.I1)]byte[] strpmembufBlob, int lmembufBlob);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetLinkFeatureValue", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetLinkFeatureValue(int hApiObject, int lFieldPos, int lRecordId);
        [DllImport("aamapi44.dll", EntryPoint = "AmReleaseHandle", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ReleaseHandle(int hApiObject);




        /// <summary>
        /// Connection-level imports take the connection handle as their first argument. The
        /// wrappers fill it from hAmCurrentCnx, so callers of the public methods never pass it
        /// themselves.
        /// </summary>
        [DllImport("aamapi44.dll", EntryPoint = "AmIsConnected", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_IsConnected(int hApiCnxBase);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetTableCount", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetTableCount(int hApiCnxBase);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetTable", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetTable(int hApiCnxBase, int lPos);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetTableFromName", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetTableFromName(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strName);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetFieldLabelFromName", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetFieldLabelFromName(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strTableName, [MarshalAs(UnmanagedType.LPStr)]string strFieldName, StringBuilder strpFieldLabel, int lpFieldLabel);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetFieldFormatFromName", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetFieldFormatFromName(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strTableName, [MarshalAs(UnmanagedType.LPStr)]string strFieldName, StringBuilder strpFieldFormat, int lpFieldFormat);


        [DllImport("aamapi44.dll", EntryPoint = "AmGetSelfFromMainId", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetSelfFromMainId(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strTableName, int Id, StringBuilder strpstrRecordDesc, int lRecordDesc);
        [DllImport("aamapi44.dll", EntryPoint = "AmQueryCreate", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_QueryCreate(int hApiCnxBase);
        [DllImport("aamapi44.dll", EntryPoint = "AmCreateRecord", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreateRecord(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strTable);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetRecordFromMainId", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetRecordFromMainId(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strTable, int lId);
        [DllImport("aamapi44.dll", EntryPoint = "AmCloseAllChilds", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CloseAllChilds(int hApiCnxBase);
        [DllImport("aamapi44.dll", EntryPoint = "AmCloseAllChildren", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CloseAllChildren(int hApiCnxBase);
        /// <summary>
        /// Am_LastError and Am_LastErrorMsg read the library's own error state for a connection.
        /// SetLastError = true is a separate mechanism: it makes the Win32 last error readable
        /// through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("aamapi44.dll", EntryPoint = "AmLastError", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_LastError(int hApiCnxBase);
        [DllImport("aamapi44.dll", EntryPoint = "AmLastErrorMsg", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_LastErrorMsg(int hApiCnxBase, StringBuilder pstrBuffer, int lBuffer);
        [DllImport("aamapi44.dll", EntryPoint = "AmClearLastError", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ClearLastError(int hApiCnxBase);

        [DllImport("aamapi44.dll", EntryPoint = "AmCloseConnection", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CloseConnection(int hApiCnxBase);


        [DllImport("aamapi44.dll", EntryPoint = "AmStartTransaction", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_StartTransaction(int hApiCnxBase);
        [DllImport("aamapi44.dll", EntryPoint = "AmFlushTransaction", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_FlushTransaction(int hApiCnxBase);
        [DllImport("aamapi44.dll", EntryPoint = "AmCommit", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_Commit(int hApiCnxBase);
        [DllImport("aamapi44.dll", EntryPoint = "AmRollback", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_Rollback(int hApiCnxBase);


        [DllImport("aamapi44.dll", EntryPoint = "AmConnectionName", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ConnectionName(int hApiCnxBase, StringBuilder strOutStr, int lOutStr);


        /// <summary>
        /// Table-handle imports. The text properties use a buffer and length pair; the structural
        /// lookups return plain ints.
        /// </summary>
        [DllImport("aamapi44.dll", EntryPoint = "AmGetTableName", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetTableName(int hApiTable, StringBuilder pstrBuffer, int lBuffer);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetTableRights", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetTableRights(int hApiTable, StringBuilder pstrBuffer, int lBuffer);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetMainField", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetMainField(int hApiTable);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetMemoField", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetMemoField(int hApiTable);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetTableLabel", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetTableLabel(int hApiTable, StringBuilder strpstrLabel, int lLabel);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetTableDescription", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetTableDescription(int hApiTable, StringBuilder strpstrDesc, int lDesc);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetTableSqlName", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetTableSqlName(int hApiTable, StringBuilder pstrBuffer, int lBuffer);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetLinkCount", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetLinkCount(int hApiTable);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetLink", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetLink(int hApiTable, int lPos);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetLinkFromName", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetLinkFromName(int hApiTable, [MarshalAs(UnmanagedType.LPStr)]string strName);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetFeatCount", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetFeatCount(int hApiTable);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetFeat", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetFeat(int hApiTable, int lPos);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetCalcFieldCount", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetCalcFieldCount(int hApiTable);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetCalcField", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetCalcField(int hApiTable, int lPos);

        [DllImport("aamapi44.dll", EntryPoint = "AmGetIndexCount", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetIndexCount(int hApiTable);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetIndex", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetIndex(int hApiTable, int lPos);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetAutoReferIndex", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetAutoReferIndex(int hApiTable);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetReconcIndex", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetReconcIndex(int hApiTable);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetInternationalIndex", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetInternationalIndex(int hApiTable);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetHierarchyParentField", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetHierarchyParentField(int hApiTable);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetHierarchyField", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetHierarchyField(int hApiTable);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetHierarchyTestField", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetHierarchyTestField(int hApiTable);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetHierarchyLastCs", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetHierarchyLastCs(int hApiTable, StringBuilder strpstrHierarLastCs, int lHierarLastCs);

        /// <summary>
        /// Field-handle imports. Each takes one field handle and returns an int, which the wrappers
        /// pass back after the check.
        /// </summary>
        [DllImport("aamapi44.dll", EntryPoint = "AmGetFieldSize", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetFieldSize(int hApiField);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetFieldType", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetFieldType(int hApiField);
        [DllImport("aamapi44.dll", EntryPoint = "AmIsFieldMainKey", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_IsFieldMainKey(int hApiField);
        [DllImport("aamapi44.dll", EntryPoint = "AmIsFieldPrimaryKey", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_IsFieldPrimaryKey(int hApiField);
        [DllImport("aamapi44.dll", EntryPoint = "AmIsFieldForeignKey", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_IsFieldForeignKey(int hApiField);
        [DllImport("aamapi44.dll", EntryPoint = "AmIsFieldIndexed", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_IsFieldIndexed(int hApiField);
        [DllImport("aamapi44.dll", EntryPoint = "AmIsLink", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_IsLink(int hApiField);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetSourceTable", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetSourceTable(int hApiField);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetTargetTable", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetTargetTable(int hApiField);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetForeignKey", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetForeignKey(int hApiField);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetLinkDstField", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetLinkDstField(int hApiField);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetReverseLink", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetReverseLink(int hApiField);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetLinkType", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetLinkType(int hApiField);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetLinkCardinality", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetLinkCardinality(int hApiField);
        [DllImport("aamapi44.dll", EntryPoint = "AmIsTypedLink", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_IsTypedLink(int hApiField);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetTypedLinkField", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetTypedLinkField(int hApiField);

        [DllImport("aamapi44.dll", EntryPoint = "AmGetFieldSqlName", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetFieldSqlName(int hApiField, StringBuilder pstrBuffer, int lBuffer);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetFieldLabel", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetFieldLabel(int hApiField, StringBuilder pstrBuffer, int lBuffer);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetFieldDescription", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetFieldDescription(int hApiField, StringBuilder pstrBuffer, int lBuffer);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetFieldUserType", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetFieldUserType(int hApiField);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetFieldFormat", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetFieldFormat(int hApiField, StringBuilder pstrBuffer, int lBuffer);

        [DllImport("aamapi44.dll", EntryPoint = "AmHasRelTable", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_HasRelTable(int hApiField);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetRelTable", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetRelTable(int hApiField);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetRelSrcField", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetRelSrcField(int hApiField);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetRelDstField", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetRelDstField(int hApiField);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetIndexName", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetIndexName(int hApiIndex, StringBuilder pstrBuffer, int lBuffer);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetIndexFlags", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetIndexFlags(int hApiIndex);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetIndexFieldCount", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetIndexFieldCount(int hApiIndex);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetIndexField", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetIndexField(int hApiIndex, int lPos);

        /// <summary>
        /// Query imports take only a query handle and no connection handle, so the matching
        /// wrappers never read hAmCurrentCnx.
        /// </summary>
        [DllImport("aamapi44.dll", EntryPoint = "AmQueryStartTable", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_QueryStartTable(int hApiQuery);
        [DllImport("aamapi44.dll", EntryPoint = "AmQueryExec", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_QueryExec(int hApiQuery, [MarshalAs(UnmanagedType.LPStr)]string strQueryCommand);
        [DllImport("aamapi44.dll", EntryPoint = "AmQueryGet", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_QueryGet(int hApiQuery, [MarshalAs(UnmanagedType.LPStr)]string strQueryCommand);
        [DllImport("aamapi44.dll", EntryPoint = "AmQueryNext", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_QueryNext(int hApiQuery);
        [DllImport("aamapi44.dll", EntryPoint = "AmQueryStop", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_QueryStop(int hApiQuery);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetRecordHandle", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetRecordHandle(int hApiQuery);
        [DllImport("aamapi44.dll", EntryPoint = "AmQuerySetAddMainField", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_QuerySetAddMainField(int hApiQuery, int bAddMainField);
        [DllImport("aamapi44.dll", EntryPoint = "AmQuerySetFullMemo", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_QuerySetFullMemo(int hApiQuery, int bFullMemo);

        /// <summary>
        /// The setter imports name the field by string rather than by position, so every set
        /// resolves the name on the native side.
        /// </summary>
        [DllImport("aamapi44.dll", EntryPoint = "AmSetFieldStrValue", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_SetFieldStrValue(int hApiRecord, [MarshalAs(UnmanagedType.LPStr)]string strFieldName, [MarshalAs(UnmanagedType.LPStr)]string strValue);
        [DllImport("aamapi44.dll", EntryPoint = "AmSetFieldLongValue", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_SetFieldLongValue(int hApiRecord, [MarshalAs(UnmanagedType.LPStr)]string strFieldName, int lValue);
        [DllImport("aamapi44.dll", EntryPoint = "AmSetFieldDoubleValue", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_SetFieldDoubleValue(int hApiRecord, [MarshalAs(UnmanagedType.LPStr)]string strFieldName, double dValue);
        [DllImport("aamapi44.dll", EntryPoint = "AmSetFieldDateValue", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_SetFieldDateValue(int hApiRecord, [MarshalAs(UnmanagedType.LPStr)]string strFieldName, int dtValue);
        [DllImport("aamapi44.dll", EntryPoint = "AmSetFieldDateOnlyValue", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_SetFieldDateOnlyValue(int hApiRecord, [MarshalAs(UnmanagedType.LPStr)]string strFieldName, int dtValue);
        /// <summary>
        /// membufBlob is marshaled as a C array of one-byte elements, and its length is passed
        /// separately in lmembufBlob.
        /// </summary>
        [DllImport("aamapi44.dll", EntryPoint = "AmSetFieldBlobValue", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_SetFieldBlobValue(int hApiRecord, [MarshalAs(UnmanagedType.LPStr)]string strFieldName, 
                                                [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2, ArraySubType = UnmanagedType.I1)]byte[] membufBlob, int lmembufBlob);
        [DllImport("aamapi44.dll", EntryPoint = "AmSetLinkFeatureValue", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_SetLinkFeatureValue(int hApiRecord, [MarshalAs(UnmanagedType.LPStr)]string strFeatSqlName, [MarshalAs(UnmanagedType.LPStr)]string strDstSelfValue, int lDstId);
        [DllImport("aamapi44.dll", EntryPoint = "AmUpdateRecord", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_UpdateRecord(int hApiRecord);
        [DllImport("aamapi44.dll", EntryPoint = "AmInsertRecord", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_InsertRecord(int hApiRecord);
        [DllImport("aamapi44.dll", EntryPoint = "AmDuplicateRecord", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_DuplicateRecord(int hApiRecord, int bInsert);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetRecordId", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetRecordId(int hApiRecord);
        [DllImport("aamapi44.dll", EntryPoint = "AmDeleteRecord", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_DeleteRecord(int hApiRecord);
        [DllImport("aamapi44.dll", EntryPoint = "AmPurgeRecord", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_PurgeRecord(int hApiRecord);              
        [DllImport("aamapi44.dll", EntryPoint = "AmArchiveRecord", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ArchiveRecord(int hApiRecord);              
        [DllImport("aamapi44.dll", EntryPoint = "AmBackupRecord", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_BackupRecord(int hApiRecord);              
        [DllImport("aamapi44.dll", EntryPoint = "AmRestoreRecord", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_RestoreRecord(int hApiRecord);              
        [DllImport("aamapi44.dll", EntryPoint = "AmSetLink", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_SetLink(int hApiRecord, [MarshalAs(UnmanagedType.LPStr)]string strLinkName, int hpRecDest);
        [DllImport("aamapi44.dll", EntryPoint = "AmClearLink", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ClearLink(int hApiRecord, [MarshalAs(UnmanagedType.LPStr)]string strLinkName);
        [DllImport("aamapi44.dll", EntryPoint = "AmAddLink", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_AddLink(int hApiRecord, [MarshalAs(UnmanagedType.LPStr)]string strLinkName, int hpRecDest);
        [DllImport("aamapi44.dll", EntryPoint = "AmRemoveLink", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_RemoveLink(int hApiRecord, [MarshalAs(UnmanagedType.LPStr)]string strLinkName, int hpRecDest);
        [DllImport("aamapi44.dll", EntryPoint = "AmCreateLink", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreateLink(int hApiRecord, [MarshalAs(UnmanagedType.LPStr)]string strLinkName, int hpRecDest);
        [DllImport("aamapi44.dll", EntryPoint = "AmDeleteLink", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_DeleteLink(int hApiRecord, [MarshalAs(UnmanagedType.LPStr)]string strLinkName, int hpRecDest);

        [DllImport("aamapi44.dll", EntryPoint = "AmGetFieldBlobLength", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetFieldBlobLength(int hApiRecord, int lFieldId);
        /// <summary>
        /// Unlike the Ex variant, this import takes a record handle plus the buffer and its length,
        /// and declares the byte array without a MarshalAs attribute.
        /// </summary>
        [DllImport("aamapi44.dll", EntryPoint = "AmGetFieldBlobValue", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetFieldBlobValue(int hApiRecord, byte[] pmembufBlob, int lmembufBlob);


        /// <summary>
        /// Takes no handle and returns a new one, so a return of 0 is the only result the wrapper
        /// can test. The three credentials are marshaled as ANSI strings.
        /// </summary>
        [DllImport("aamapi44.dll", EntryPoint = "AmOpenConnection", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_OpenConnection([MarshalAs(UnmanagedType.LPStr)]string strDataSource, [MarshalAs(UnmanagedType.LPStr)]string strUser, [MarshalAs(UnmanagedType.LPStr)]string strPwd);



        [DllImport("aamapi44.dll", EntryPoint = "AmSetDbOption", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_SetDbOption([MarshalAs(UnmanagedType.LPStr)]string strOptionName, [MarshalAs(UnmanagedType.LPStr)]string strValue);


        
        [DllImport("aamapi44.dll", EntryPoint = "AmStartAdbLog", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_StartAdbLog(int lLogMask);
        [DllImport("aamapi44.dll", EntryPoint = "AmStopAdbLog", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_StopAdbLog();
        [DllImport("aamapi44.dll", EntryPoint = "AmClearAdbLog", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ClearAdbLog();
        [DllImport("aamapi44.dll", EntryPoint = "AmLogDebug", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_LogDebug([MarshalAs(UnmanagedType.LPStr)]string strMessage);




        /// <summary>
        /// The utility imports from here on need no connection handle, and each call stands alone.
        /// </summary>
        [DllImport("aamapi44.dll", EntryPoint = "AmGenSqlName", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GenSqlName([MarshalAs(UnmanagedType.LPStr)]string strText, StringBuilder strOutStr, int lOutStr);
        [DllImport("aamapi44.dll", EntryPoint = "AmRgbColor", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_RgbColor([MarshalAs(UnmanagedType.LPStr)]string strText);


        [DllImport("aamapi44.dll", EntryPoint = "AmCurrentLanguage", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CurrentLanguage(StringBuilder strpstrLanguage, int lLanguage);
        [DllImport("aamapi44.dll", EntryPoint = "AmCurrentIsoLang", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CurrentIsoLang(StringBuilder strpstrLanguage, int lLanguage);
        [DllImport("aamapi44.dll", EntryPoint = "AmListToString", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ListToString([MarshalAs(UnmanagedType.LPStr)]string strSource, [MarshalAs(UnmanagedType.LPStr)]string strColSep, [MarshalAs(UnmanagedType.LPStr)]string strLineSep, [MarshalAs(UnmanagedType.LPStr)]string strIdSep, StringBuilder strOutStr, int lOutStr);
        /// <summary>
        /// Conversions with a double result return it directly; those that produce text use the
        /// buffer and length pair instead.
        /// </summary>
        [DllImport("aamapi44.dll", EntryPoint = "AmConvertStringToDouble", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern double Am_ConvertStringToDouble([MarshalAs(UnmanagedType.LPStr)]string strSrc);
        [DllImport("aamapi44.dll", EntryPoint = "AmConvertDoubleToString", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ConvertDoubleToString(double dSrc, StringBuilder strpstrDst, int lDst);
        [DllImport("aamapi44.dll", EntryPoint = "AmConvertStringToMonetary", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern double Am_ConvertStringToMonetary([MarshalAs(UnmanagedType.LPStr)]string strSrc);
        [DllImport("aamapi44.dll", EntryPoint = "AmConvertMonetaryToString", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ConvertMonetaryToString(double dSrc, StringBuilder strpstrDst, int lDst);
        /// <summary>
        /// The date imports use ints for both dates and durations. The wrappers convert DateTime
        /// values around them with dateVBToC and dateCToVB.
        /// </summary>
        [DllImport("aamapi44.dll", EntryPoint = "AmCurrentDate", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CurrentDate();
        [DllImport("aamapi44.dll", EntryPoint = "AmDateAdd", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_DateAdd(int dtStart, int tstsDuration);
        [DllImport("aamapi44.dll", EntryPoint = "AmDateAddLogical", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_DateAddLogical(int dtStart, int tstsDuration);
        [DllImport("aamapi44.dll", EntryPoint = "AmDateDiff", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_DateDiff(int dtEnd, int dtStart);
        [DllImport("aamapi44.dll", EntryPoint = "AmSqlTextConst", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_SqlTextConst([MarshalAs(UnmanagedType.LPStr)]string strText, StringBuilder strOutStr, int lOutStr);
        [DllImport("aamapi44.dll", EntryPoint = "AmRefreshAllCaches", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_RefreshAllCaches(int hApiCnxBase);
        /// <summary>
        /// In the native signature the output buffer and its length come before bNoCase and
        /// strLineSep. The wrapper therefore reorders its own arguments to match.
        /// </summary>
        [DllImport("aamapi44.dll", EntryPoint = "AmEnumValList", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_EnumValList(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strEnumName, StringBuilder strpstrValList, int lValList, int bNoCase, [MarshalAs(UnmanagedType.LPStr)]string strLineSep);

        [DllImport("aamapi44.dll", EntryPoint = "AmApiCryptPassword", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ApiCryptPassword(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strLogin, [MarshalAs(UnmanagedType.LPStr)]string strPassword, StringBuilder strOutStr, int lOutStr);
        [DllImport("aamapi44.dll", EntryPoint = "AmRevCryptPassword", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_RevCryptPassword(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strPassword, StringBuilder strOutStr, int lOutStr);

        [DllImport("aamapi44.dll", EntryPoint = "AmLoginId", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_LoginId(int hApiCnxBase);
        [DllImport("aamapi44.dll", EntryPoint = "AmLoginName", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_LoginName(int hApiCnxBase, StringBuilder strOutStr, int lOutStr);
        [DllImport("aamapi44.dll", EntryPoint = "AmHasAdminPrivilege", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_HasAdminPrivilege(int hApiCnxBase);
        [DllImport("aamapi44.dll", EntryPoint = "AmTableDesc", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_TableDesc(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strSqlName, StringBuilder strOutStr, int lOutStr);

        /// <summary>
        /// Returns a double. The date argument is the int that the wrapper produces with dateVBToC.
        /// </summary>
        [DllImport("aamapi44.dll", EntryPoint = "AmConvertCurrency", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern double Am_ConvertCurrency(int hApiCnxBase, int dtDate, [MarshalAs(UnmanagedType.LPStr)]string strSrcName, [MarshalAs(UnmanagedType.LPStr)]string strDstName, double dVal);
        [DllImport("aamapi44.dll", EntryPoint = "AmDefaultCurrency", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_DefaultCurrency(int hApiCnxBase, StringBuilder strOutStr, int lOutStr);


        [DllImport("aamapi44.dll", EntryPoint = "AmConvertDateStringToUnix", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ConvertDateStringToUnix(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strDate);
        [DllImport("aamapi44.dll", EntryPoint = "AmConvertDateUnixToString", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ConvertDateUnixToString(int hApiCnxBase, int lUnixDate, StringBuilder strpstrDate, int lDate);
        [DllImport("aamapi44.dll", EntryPoint = "AmConvertDateUnixToIntl", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ConvertDateUnixToIntl(int hApiCnxBase, int lUnixDate, StringBuilder strpstrDate, int lDate);
        [DllImport("aamapi44.dll", EntryPoint = "AmConvertDateIntlToUnix", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ConvertDateIntlToUnix(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strDate);
        [DllImport("aamapi44.dll", EntryPoint = "AmCurrentServerDate", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CurrentServerDate(int hApiCnxBase);


        /// <summary>
        /// These connection-level query helpers either return a scalar directly or write text into
        /// a buffer, with the separator strings passed after the buffer length.
        /// </summary>
        [DllImport("aamapi44.dll", EntryPoint = "AmDbExecAql", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_DbExecAql(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strAqlStatement);
        [DllImport("aamapi44.dll", EntryPoint = "AmDbGetLong", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_DbGetLong(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strQuery);
        [DllImport("aamapi44.dll", EntryPoint = "AmDbGetDouble", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern double Am_DbGetDouble(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strQuery);
        [DllImport("aamapi44.dll", EntryPoint = "AmDbGetDate", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_DbGetDate(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strQuery);
        [DllImport("aamapi44.dll", EntryPoint = "AmDbGetPk", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_DbGetPk(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strTableName, [MarshalAs(UnmanagedType.LPStr)]string strWhere);
        [DllImport("aamapi44.dll", EntryPoint = "AmDbGetList", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_DbGetList(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strQuery, StringBuilder strpstrResult, int lResult, [MarshalAs(UnmanagedType.LPStr)]string strColSep, [MarshalAs(UnmanagedType.LPStr)]string strLineSep, [MarshalAs(UnmanagedType.LPStr)]string strIdSep);
        [DllImport("aamapi44.dll", EntryPoint = "AmDbGetListEx", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_DbGetListEx(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strQuery, StringBuilder strpstrResult, int lResult, [MarshalAs(UnmanagedType.LPStr)]string strColSep, [MarshalAs(UnmanagedType.LPStr)]string strLineSep, [MarshalAs(UnmanagedType.LPStr)]string strIdSep);
        [DllImport("aamapi44.dll", EntryPoint = "AmDbGetString", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_DbGetString(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strQuery, StringBuilder strpstrResult, int lResult, [MarshalAs(UnmanagedType.LPStr)]string strColSep, [MarshalAs(UnmanagedType.LPStr)]string strLineSep);
        [DllImport("aamapi44.dll", EntryPoint = "AmDbGetStringEx", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_DbGetStringEx(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strQuery, StringBuilder strpstrResult, int lResult, [MarshalAs(UnmanagedType.LPStr)]string strColSep, [MarshalAs(UnmanagedType.LPStr)]string strLineSep);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetComputeString", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetComputeString(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strTableName, int lRecordId, [MarshalAs(UnmanagedType.LPStr)]string strTemplate, StringBuilder strpstrComputeString, int lComputeString);
        [DllImport("aamapi44.dll", EntryPoint = "AmCalcConsolidatedFeature", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CalcConsolidatedFeature(int hApiCnxBase, int lCalcFeatId, [MarshalAs(UnmanagedType.LPStr)]string strSQLTableName);

        /// <summary>
        /// Returns a new connection handle built from a data source, one pair of credentials and a
        /// further user name. The wrapper stores the result only when it is nonzero.
        /// </summary>
        [DllImport("aamapi44.dll", EntryPoint = "AmGetConnection", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetConnection([MarshalAs(UnmanagedType.LPStr)]string strDataSource, [MarshalAs(UnmanagedType.LPStr)]string strSudoerUser, [MarshalAs(UnmanagedType.LPStr)]string strSudoerPwd, [MarshalAs(UnmanagedType.LPStr)]string strUser);
        [DllImport("aamapi44.dll", EntryPoint = "AmReleaseConnection", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ReleaseConnection(int hpCnxBase);


        [DllImport("aamapi44.dll", EntryPoint = "AmGetCurrentNTDomain", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetCurrentNTDomain(StringBuilder strpstrDomain, int lDomain);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetCurrentNTUser", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetCurrentNTUser(StringBuilder strpstrUser, int lUser);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetNTDomains", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetNTDomains(StringBuilder strpstrDomains, int lDomains);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetNTUsersInDomain", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetNTUsersInDomain([MarshalAs(UnmanagedType.LPStr)]string strDomain, StringBuilder strpstrUsers, int lUsers);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetNTMachinesInDomain", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetNTMachinesInDomain([MarshalAs(UnmanagedType.LPStr)]string strDomain, StringBuilder strpstrMachines, int lMachines, int bUseDC);

        [DllImport("aamapi44.dll", EntryPoint = "AmFormatCurrency", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_FormatCurrency(double dAmount, [MarshalAs(UnmanagedType.LPStr)]string strCurrency, StringBuilder strpstrDisplay, int lDisplay);


        [DllImport("aamapi44.dll", EntryPoint = "AmStandIn", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_StandIn(int hApiCnxBase, int lEmployeeId, int dtDate);
        [DllImport("aamapi44.dll", EntryPoint = "AmStandInGroup", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_StandInGroup(int hApiCnxBase, int lEmployeeId, int dtDate);
        [DllImport("aamapi44.dll", EntryPoint = "AmWorkTimeSpanBetween", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_WorkTimeSpanBetween(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strCalendarSqlName, int dtEnd, int dtStart);
        [DllImport("aamapi44.dll", EntryPoint = "AmDeadLine", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_DeadLine(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strCalendarSqlName, int dtStart, int tstsDuration);
        [DllImport("aamapi44.dll", EntryPoint = "AmEndOfNthBusinessDay", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_EndOfNthBusinessDay(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strCalendarSqlName, int dtStart, int lDayCount);
        [DllImport("aamapi44.dll", EntryPoint = "AmBusinessSecondsInDay", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_BusinessSecondsInDay(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strCalendarSqlName, int dtDate);

        [DllImport("aamapi44.dll", EntryPoint = "AmTaxRate", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern double Am_TaxRate(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strTaxRateName, int lTaxLocId, int dtDate, double dValue);
        [DllImport("aamapi44.dll", EntryPoint = "AmCalcDepr", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern double Am_CalcDepr(int hApiCnxBase, int iType, int lDuration, double dCoeff, double dPrice, int dtStart, int dtDate);

        [DllImport("aamapi44.dll", EntryPoint = "AmAuthenticate", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_Authenticate(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strUser, [MarshalAs(UnmanagedType.LPStr)]string strPasswd);
        [DllImport("aamapi44.dll", EntryPoint = "AmAuthenticateUser", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_AuthenticateUser(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strUser, [MarshalAs(UnmanagedType.LPStr)]string strPasswd);
        [DllImport("aamapi44.dll", EntryPoint = "AmImpersonate", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_Impersonate(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strUser, [MarshalAs(UnmanagedType.LPStr)]string strPasswd);
        [DllImport("aamapi44.dll", EntryPoint = "AmSUImpersonate", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_SUImpersonate(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strAdminLogin, [MarshalAs(UnmanagedType.LPStr)]string strAdminPassword, [MarshalAs(UnmanagedType.LPStr)]string strLoginToImpersonate);
        [DllImport("aamapi44.dll", EntryPoint = "AmCryptPassword", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CryptPassword(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strUser, [MarshalAs(UnmanagedType.LPStr)]string strPasswd, StringBuilder strpstrCrypted, int lpStrCrypted);

        [DllImport("aamapi44.dll", EntryPoint = "AmOverflowTables", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_OverflowTables(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strBasisTable, StringBuilder strstrOverflowTables, int lOverflowTables);

        [DllImport("aamapi44.dll", EntryPoint = "AmGetVersion", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetVersion(StringBuilder strpstrBuf, int lBuf);
        [DllImport("aamapi44.dll", EntryPoint = "AmBuildNumber", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_BuildNumber();


        [DllImport("aamapi44.dll", EntryPoint = "AmUpdateLoginSlot", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_UpdateLoginSlot(int hApiCnxBase);

        [DllImport("aamapi44.dll", EntryPoint = "AmIsModuleActive", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_IsModuleActive(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)] string strModuleName);


        [DllImport("aamapi44.dll", EntryPoint = "AmGetUserEnvSessionItem", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetUserEnvSessionItem(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)] string strSection, [MarshalAs(UnmanagedType.LPStr)] string strEntry, StringBuilder strOutStr, int lOutStr);
        [DllImport("aamapi44.dll", EntryPoint = "AmSetUserEnvSessionItem", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_SetUserEnvSessionItem(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)] string strSection, [MarshalAs(UnmanagedType.LPStr)] string strEntry, [MarshalAs(UnmanagedType.LPStr)] string strValue);
        [DllImport("aamapi44.dll", EntryPoint = "AmResetUserEnvSession", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ResetUserEnvSession(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)] string strSection);


        [DllImport("aamapi44.dll", EntryPoint = "AmApproveRequest", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ApproveRequest(int hApiCnxBase, int lReqId, [MarshalAs(UnmanagedType.LPStr)] string pszComment, int bCheckCompo, int bCheckCost, double dMaxCost);
        [DllImport("aamapi44.dll", EntryPoint = "AmRefuseRequest", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_RefuseRequest(int hApiCnxBase, int lReqId, [MarshalAs(UnmanagedType.LPStr)] string pszComment);
        [DllImport("aamapi44.dll", EntryPoint = "AmSetUseUserName", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_SetUseUserName(int hApiCnxBase, int bUseUserName);

        [DllImport("aamapi44.dll", EntryPoint = "AmSeCreateDefVal", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_SeCreateDefVal(int hApiCnxBase, int iProductTypeNature);

        [DllImport("aamapi44.dll", EntryPoint = "AmCreatePOFromReq", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreatePOFromReq(int hApiCnxBase, int lReqId, int lSuppId);
        [DllImport("aamapi44.dll", EntryPoint = "AmAddReqLineToPO", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_AddReqLineToPO(int hApiCnxBase, int lReqLineId, int lPOrdId, int bMergeLines);
        [DllImport("aamapi44.dll", EntryPoint = "AmAddReqLinesToPO", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_AddReqLinesToPO(int hApiCnxBase, int lReqId, int lPOrdId, int bMergeLines);

        [DllImport("aamapi44.dll", EntryPoint = "AmCreateEstimFromReq", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreateEstimFromReq(int hApiCnxBase, int lReqId, int lSuppId);
        [DllImport("aamapi44.dll", EntryPoint = "AmAddReqLineToEstim", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_AddReqLineToEstim(int hApiCnxBase, int lReqLineId, int lEstimId, int bMergeLines);
        [DllImport("aamapi44.dll", EntryPoint = "AmAddReqLinesToEstim", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_AddReqLinesToEstim(int hApiCnxBase, int lReqId, int lEstimId, int bMergeLines);
        [DllImport("aamapi44.dll", EntryPoint = "AmCreateEstimsFromAllReqLines", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreateEstimsFromAllReqLines(int hApiCnxBase, int lReqId, int bMergeLines, int lDefSuppId);

        [DllImport("aamapi44.dll", EntryPoint = "AmCreatePOFromEstim", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreatePOFromEstim(int hApiCnxBase, int lEstimId);
        [DllImport("aamapi44.dll", EntryPoint = "AmAddEstimLineToPO", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_AddEstimLineToPO(int hApiCnxBase, int lEstimLineId, int lPOrdId, int bMergeLines);
        [DllImport("aamapi44.dll", EntryPoint = "AmAddEstimLinesToPO", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_AddEstimLinesToPO(int hApiCnxBase, int lEstimId, int lPOrdId, int bMergeLines);

        [DllImport("aamapi44.dll", EntryPoint = "AmReceivePOLine", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ReceivePOLine(int hApiCnxBase, int lPOrdLineId, int lDelivId, double dQty);
        [DllImport("aamapi44.dll", EntryPoint = "AmCreateInvFromPO", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreateInvFromPO(int hApiCnxBase, int lPOrdId);
        [DllImport("aamapi44.dll", EntryPoint = "AmAddPOLineToInv", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_AddPOLineToInv(int hApiCnxBase, int lPOrdLineId, int lInvId, double dQty);
        [DllImport("aamapi44.dll", EntryPoint = "AmAddAllPOLinesToInv", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_AddAllPOLinesToInv(int hApiCnxBase, int lPOrdId, int lInvId);


        [DllImport("aamapi44.dll", EntryPoint = "AmCreateAssetsAwaitingDelivery", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreateAssetsAwaitingDelivery(int hApiCnxBase, int lPOrdId);

        [DllImport("aamapi44.dll", EntryPoint = "AmCreateDelivFromPO", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreateDelivFromPO(int hApiCnxBase, int lPOrdId);
        [DllImport("aamapi44.dll", EntryPoint = "AmReceiveAllPOLines", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ReceiveAllPOLines(int hApiCnxBase, int lPOrdId, int lDelivId);

        [DllImport("aamapi44.dll", EntryPoint = "AmCreatePOsFromAllReqLines", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreatePOsFromAllReqLines(int hApiCnxBase, int lReqId, int bMergeLines, int lDefSuppId);

        [DllImport("aamapi44.dll", EntryPoint = "AmAddLicContentToRequest", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_AddLicContentToRequest(int hApiCnxBase, int lRequestId, int lLicModelId, int lParent, int bExternalParent);

        /// <summary>
        /// These two imports declare their string parameters without MarshalAs. Because the import
        /// sets CharSet.Ansi, the strings are still passed as ANSI pointers, just like the LPStr
        /// ones.
        /// </summary>
        [DllImport("aamapi44.dll", EntryPoint = "AmCalculateCatRefQty", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern double Am_CalculateCatRefQty(int hApiCnxBase, int lSetQty, int lUseUnitId, int lPurchUnitId, string strModelDesc, string strCatRefDesc, string strPurchUnit, string strUseUnit, double dPkgQty, double dUnitConv, double dReqLineQty);
        [DllImport("aamapi44.dll", EntryPoint = "AmCalculateReqLineQty", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern double Am_CalculateReqLineQty(int hApiCnxBase, int lSetQty, int lUseUnitId, int lPurchUnitId, string strModelDesc, string strCatRefDesc, string strPurchUnit, string strUseUnit, double dPkgQty, double dUnitConv, double dCatRefQty);

        [DllImport("aamapi44.dll", EntryPoint = "AmCreatePOrdersFromRequest", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreatePOrdersFromRequest(int hApiCnxBase, int lRequestId);

        [DllImport("aamapi44.dll", EntryPoint = "AmCreatePOrderFromRequest", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreatePOrderFromRequest(int hApiCnxBase, int lRequestId, int lSupplierId);
        [DllImport("aamapi44.dll", EntryPoint = "AmAddRequestLineToPOrder", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_AddRequestLineToPOrder(int hApiCnxBase, int lRequestLineId, int lPOrderId, double dQty, int bCanMerge);

        [DllImport("aamapi44.dll", EntryPoint = "AmCreateReceiptFromPOrder", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreateReceiptFromPOrder(int hApiCnxBase, int lPOrderId);
        [DllImport("aamapi44.dll", EntryPoint = "AmAddPOrderLineToReceipt", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_AddPOrderLineToReceipt(int hApiCnxBase, int lPOrderLineId, int lRecptId, double dQty, int bCanMerge);

        [DllImport("aamapi44.dll", EntryPoint = "AmCreateOrUpdateInvoiceFromReceipt", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreateOrUpdateInvoiceFromReceipt(int hApiCnxBase, int lRecptId);
        [DllImport("aamapi44.dll", EntryPoint = "AmAddReceiptLineToInvoice", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_AddReceiptLineToInvoice(int hApiCnxBase, int lRecptLineId, int lInvoiceId, double dQty, int bCanMerge);

        [DllImport("aamapi44.dll", EntryPoint = "AmCreateReturnFromReceipt", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreateReturnFromReceipt(int hApiCnxBase, int lRecptId);

        [DllImport("aamapi44.dll", EntryPoint = "AmCreateRequestToReceipt", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreateRequestToReceipt(int hApiCnxBase, double dQty, int lCatRefId, double dUnitPrice, string strCur, int lRequesterId, int lCostId, int lUserId, int lStockId);
        [DllImport("aamapi44.dll", EntryPoint = "AmCreateRequestToInvoice", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreateRequestToInvoice(int hApiCnxBase, double dQty, int lCatRefId, double dUnitPrice, string strCur, int lRequesterId, int lCostId, int lUserId, int lStockId);

        [DllImport("aamapi44.dll", EntryPoint = "AmReturnAsset", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ReturnAsset(int hApiCnxBase, int lAstId, int lReturnId, int bCanMerge);
        [DllImport("aamapi44.dll", EntryPoint = "AmReturnPortfolioItem", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ReturnPortfolioItem(int hApiCnxBase, int lPfId, double dQty, int lFromRecptLineId, int lReturnId, int bCanMerge);
        [DllImport("aamapi44.dll", EntryPoint = "AmReturnTraining", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ReturnTraining(int hApiCnxBase, int lTrainingId, int lReturnId, int bCanMerge);
        [DllImport("aamapi44.dll", EntryPoint = "AmReturnWorkOrder", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ReturnWorkOrder(int hApiCnxBase, int lWOId, int lReturnId, int bCanMerge);
        [DllImport("aamapi44.dll", EntryPoint = "AmReturnContract", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ReturnContract(int hApiCnxBase, int lCntrId, int lReturnId, int bCanMerge);



        [DllImport("aamapi44.dll", EntryPoint = "AmAddTemplateToRequest", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_AddTemplateToRequest(int hApiCnxBase, int lReqId, int lTemplateId, int lQty, int bCanMerge);
        [DllImport("aamapi44.dll", EntryPoint = "AmAddTemplateToPOrder", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_AddTemplateToPOrder(int hApiCnxBase, int lRequestId, int lPOrderId, int lTemplateId, int lQty, int bCanMerge);
        [DllImport("aamapi44.dll", EntryPoint = "AmAddCatRefToPOrder", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_AddCatRefToPOrder(int hApiCnxBase, int lRequestLineId, int lCatRefId, int lPOrderId, double dQty, int bCanMerge);
        [DllImport("aamapi44.dll", EntryPoint = "AmAddCatRefAndCompositionToPOrder", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_AddCatRefAndCompositionToPOrder(int hApiCnxBase, int lPOrderId, int lCatRefId, double dCatRefQty, int lRequestId, double dUnitPrice, string strCur);
        [DllImport("aamapi44.dll", EntryPoint = "AmMapSubReqLineAgent", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_MapSubReqLineAgent(int hApiCnxBase, int lRequestLineId, int lPorderLineId);
        [DllImport("aamapi44.dll", EntryPoint = "AmInstantiateReqLine", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_InstantiateReqLine(int hApiCnxBase, int lRequestLineId, int bFinal, int lPOrderLineId, double dQty);
        [DllImport("aamapi44.dll", EntryPoint = "AmInstantiateRequest", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_InstantiateRequest(int hApiCnxBase, int lRequestId, int lMulFactor);

        [DllImport("aamapi44.dll", EntryPoint = "AmGetPOLinePrice", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern double Am_GetPOLinePrice(int hApiCnxBase, int lPOrdLineId);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetPOLinePriceCur", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetPOLinePriceCur(int hApiCnxBase, int lPOrdLineId, StringBuilder strpstrPrice, int lPrice);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetPOLineReference", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetPOLineReference(int hApiCnxBase, int lPOrdLineId, StringBuilder strpstrRef, int lRef);

        [DllImport("aamapi44.dll", EntryPoint = "AmUpdateUser", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_UpdateUser(int hApiCnxBase, int lId, [MarshalAs(UnmanagedType.LPStr)]string strNTUserName, [MarshalAs(UnmanagedType.LPStr)]string strNTDomain, [MarshalAs(UnmanagedType.LPStr)]string strNTUserDesc);
        [DllImport("aamapi44.dll", EntryPoint = "AmResetPassword", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ResetPassword(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)]string strOldPassword, [MarshalAs(UnmanagedType.LPStr)]string strNewPassword);
        [DllImport("aamapi44.dll", EntryPoint = "AmResetUserPassword", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ResetUserPassword(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)] string strUser, [MarshalAs(UnmanagedType.LPStr)] string strPasswd, [MarshalAs(UnmanagedType.LPStr)]string strNewPasswd);

        [DllImport("aamapi44.dll", EntryPoint = "AmComputeLicAndInstallCounts", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ComputeLicAndInstallCounts(int hApiCnxBase, int lSLCountId);
        [DllImport("aamapi44.dll", EntryPoint = "AmComputeAllLicAndInstallCounts", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ComputeAllLicAndInstallCounts(int hApiCnxBase);

        [DllImport("aamapi44.dll", EntryPoint = "AmDefEscalationScheme", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_DefEscalationScheme(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)] string strLocFullName, int lSeverityLvl);
        [DllImport("aamapi44.dll", EntryPoint = "AmDefGroup", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_DefGroup(int hApiCnxBase, int lProblemClassId, [MarshalAs(UnmanagedType.LPStr)] string strLocFullName, int lAssetMainCntId);
        [DllImport("aamapi44.dll", EntryPoint = "AmDefAssignee", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_DefAssignee(int hApiCnxBase, int lGroupId);

        /// <summary>
        /// Creating an event returns its number through a buffer, and the other event imports take
        /// that number back as an LPStr argument.
        /// </summary>
        [DllImport("aamapi44.dll", EntryPoint = "AmCreateInputEvent", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreateInputEvent(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)] string strCategory, [MarshalAs(UnmanagedType.LPStr)] string strMessage, int lRemoveFlag, StringBuilder strpstrEventNo, int lEventNo);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetInputEventStatus", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetInputEventStatus(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)] string strEventNo);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetInputEventResultCode", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetInputEventResultCode(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)] string strEventNo, StringBuilder strpstrResCode, int lResCode);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetInputEventMessage", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetInputEventMessage(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)] string strEventNo, StringBuilder strpstrMessage, int lMessage);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetInputEventFailureReason", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetInputEventFailureReason(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)] string strEventNo, StringBuilder strpstrFailureReason, int lFailureReason);
        [DllImport("aamapi44.dll", EntryPoint = "AmSetInputEventStatus", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_SetInputEventStatus(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)] string strEventNo, int lStatus, [MarshalAs(UnmanagedType.LPStr)] string strResCode, [MarshalAs(UnmanagedType.LPStr)] string strFailureReason);

        [DllImport("aamapi44.dll", EntryPoint = "AmCreateOutputEvent", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreateOutputEvent(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)] string strCategory, [MarshalAs(UnmanagedType.LPStr)] string strMessage, int lRemoveFlag, StringBuilder strpstrEventNo, int lEventNo);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetOutputEventStatus", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetOutputEventStatus(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)] string strEventNo);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetOutputEventResultCode", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetOutputEventResultCode(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)] string strEventNo, StringBuilder strpstrResCode, int lResCode);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetOutputEventMessage", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetOutputEventMessage(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)] string strEventNo, StringBuilder strpstrMessage, int lMessage);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetOutputEventFailureReason", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetOutputEventFailureReason(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)] string strEventNo, StringBuilder strpstrFailureReason, int lFailureReason);
        [DllImport("aamapi44.dll", EntryPoint = "AmSetOutputEventStatus", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_SetOutputEventStatus(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)] string strEventNo, int lStatus, [MarshalAs(UnmanagedType.LPStr)] string strResCode, [MarshalAs(UnmanagedType.LPStr)] string strFailureReason);

        //Doc
        [DllImport("aamapi44.dll", EntryPoint = "AmImportDocument", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ImportDocument(int hApiCnxBase, int lDocObjId, [MarshalAs(UnmanagedType.LPStr)] string strTableName, [MarshalAs(UnmanagedType.LPStr)] string strFileName, [MarshalAs(UnmanagedType.LPStr)] string strCategory, [MarshalAs(UnmanagedType.LPStr)] string strDesignation);
        [DllImport("aamapi44.dll", EntryPoint = "AmExportDocument", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ExportDocument(int hApiCnxBase, int lDocId, [MarshalAs(UnmanagedType.LPStr)] string strFileName);


        // cabling
        [DllImport("aamapi44.dll", EntryPoint = "AmFindCable", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_FindCable(int hApiCnxBase, int lPrevCableId, [MarshalAs(UnmanagedType.LPStr)] string strCabType, int lUserId, int lHostId, [MarshalAs(UnmanagedType.LPStr)] string strCableRole);
        [DllImport("aamapi44.dll", EntryPoint = "AmCreateCable", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreateCable(int hApiCnxBase, int lModelId, int lUserId, int lHostId, [MarshalAs(UnmanagedType.LPStr)] string strCableRole, int lProjectId, int lWorkOrderId, [MarshalAs(UnmanagedType.LPStr)] string strComment, int lLabelRuleId, [MarshalAs(UnmanagedType.LPStr)] string strLabel);
        [DllImport("aamapi44.dll", EntryPoint = "AmMoveCable", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_MoveCable(int hApiCnxBase, int lCableId, int lToLocId, int lProjectId, int lWorkOrderId, [MarshalAs(UnmanagedType.LPStr)] string strComment);
        [DllImport("aamapi44.dll", EntryPoint = "AmRemoveCable", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_RemoveCable(int hApiCnxBase, int lCableId, int lProjectId, int lWorkOrderId, [MarshalAs(UnmanagedType.LPStr)] string strComment);

        [DllImport("aamapi44.dll", EntryPoint = "AmFindDevice", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_FindDevice(int hApiCnxBase, int lPrevDeviceId, [MarshalAs(UnmanagedType.LPStr)] string strDeviceType, int lLocationId);
        [DllImport("aamapi44.dll", EntryPoint = "AmCreateDevice", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreateDevice(int hApiCnxBase, int lModelId, int lLocationId, int lProjectId, int lWorkOrderId, int lLabelRuleId, [MarshalAs(UnmanagedType.LPStr)] string strComment);
        [DllImport("aamapi44.dll", EntryPoint = "AmMoveDevice", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_MoveDevice(int hApiCnxBase, int lDeviceId, int lToLocationId, int lProjectId, int lWorkOrderId, [MarshalAs(UnmanagedType.LPStr)] string strComment);
        [DllImport("aamapi44.dll", EntryPoint = "AmRemoveDevice", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_RemoveDevice(int hApiCnxBase, int lDeviceId, int lProjectId, int lWorkOrderId, [MarshalAs(UnmanagedType.LPStr)] string strComment);

        [DllImport("aamapi44.dll", EntryPoint = "AmFindTermField", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_FindTermField(int hApiCnxBase, int lDutyId, int lLocationId, int lPrevTermFieldId);
        [DllImport("aamapi44.dll", EntryPoint = "AmFindTermDevice", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_FindTermDevice(int hApiCnxBase, int iPrevTermSeq, int lTermFieldId, [MarshalAs(UnmanagedType.LPStr)] string strCableRole, int bPinBased, int iPinPortCount, int bCheckAvail);

        [DllImport("aamapi44.dll", EntryPoint = "AmGetNextCablePair", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetNextCablePair(int hApiCnxBase, int lCableId, int lPairTypeId, int iStartPairSeq);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetNextAssetPin", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetNextAssetPin(int hApiCnxBase, int lAssetId, int bPinPortDir, int iPrevPinSeq);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetNextCableBundle", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetNextCableBundle(int hApiCnxBase, int lCableId, int lDutyId, int bCheckUser, int bCheckHost, int bUserAvail, int bHostAvail);
        [DllImport("aamapi44.dll", EntryPoint = "AmCreateCableBundle", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreateCableBundle(int hApiCnxBase, int lCableId, int lPairTypeId, int lDutyId, int iPairCount, int iStartPairSeq, int bLogError);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetNextAssetPort", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetNextAssetPort(int hApiCnxBase, int lAssetId, int lCabCnxTypeId, int lDutyId, int bCheckUser, int bCheckHost, int bUserAvail, int bHostAvail, int bPinPortDir, int iPrevPortSeq);
        [DllImport("aamapi44.dll", EntryPoint = "AmCreateAssetPort", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreateAssetPort(int hApiCnxBase, int lAssetId, int lCabCnxTypeId, int lDutyId, int iPinCount, int bPinPortDir, int iConnStatus, int bConsecutivePins, int iPrevPinSeq, int bLogError);

        [DllImport("aamapi44.dll", EntryPoint = "AmCreateCableLink", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreateCableLink(int hApiCnxBase, int lCableId, int lDutyId, int lBundleId, int lPrevLinkId, int iTraceDir, int lLabelRuleId);
        [DllImport("aamapi44.dll", EntryPoint = "AmCreateDeviceLink", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreateDeviceLink(int hApiCnxBase, int lAssetId, int lPortId, int lPrevLinkId, int iTraceDir, int lLabelRuleId);
        [DllImport("aamapi44.dll", EntryPoint = "AmCreateTraceLink", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreateTraceLink(int hApiCnxBase, int iLinkType, int lAstCabId, int lPrtBunId, int lPrevLinkId, int iTraceDir, int lDutyId, int lLabelRuleId);
        /// <summary>
        /// Takes eleven arguments, counting the connection handle. Argument names are not checked
        /// at the boundary, so only their order ties them to the native function.
        /// </summary>
        [DllImport("aamapi44.dll", EntryPoint = "AmConnectTrace", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ConnectTrace(int hApiCnxBase, int iSrcLinkType, int lSrcPortBunId, int lSrcLabelRuleId, int iDestLinkType, int lDestPortBunId, int lDestLabelRuleId, int iTraceDir, int lDutyId, [MarshalAs(UnmanagedType.LPStr)] string strComment, int lCabTraceOutId);
        [DllImport("aamapi44.dll", EntryPoint = "AmCreateTraceHist", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreateTraceHist(int hApiCnxBase, int lSrcLinkId, int lDestLinkId, int iTraceDir, int lCabTraceOutId, [MarshalAs(UnmanagedType.LPStr)] string strComment);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetTraceFromHist", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetTraceFromHist(int hApiCnxBase, int lProjTraceOutId, int iTraceDir, [MarshalAs(UnmanagedType.LPStr)] string strDelimiter, StringBuilder strpstrTraceint, int lTraceint, int bUpdateFlag);
        [DllImport("aamapi44.dll", EntryPoint = "AmRefreshTraceHist", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_RefreshTraceHist(int hApiCnxBase, int lCabTraceOutId, int lTraceHistId);
        [DllImport("aamapi44.dll", EntryPoint = "AmFindRootLink", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_FindRootLink(int hApiCnxBase, int lLinkId);
        [DllImport("aamapi44.dll", EntryPoint = "AmDisconnectTrace", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_DisconnectTrace(int hApiCnxBase, int lStartId, int lEndId, [MarshalAs(UnmanagedType.LPStr)] string strComment, int lCabTraceOutId);
        [DllImport("aamapi44.dll", EntryPoint = "AmGetTrace", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_GetTrace(int hApiCnxBase, int lUserId, int lHostId, int iTraceDir, int iTraceType, int bFullTrace, StringBuilder strpstrTrace, int lTrace);

        [DllImport("aamapi44.dll", EntryPoint = "AmCreateProjectTrace", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreateProjectTrace(int hApiCnxBase, int lProjectId, int lWorkOrderId, int iTraceType, int lDutyId, [MarshalAs(UnmanagedType.LPStr)] string strModLinkLabel, [MarshalAs(UnmanagedType.LPStr)] string strTrace, [MarshalAs(UnmanagedType.LPStr)] string strComment);
        [DllImport("aamapi44.dll", EntryPoint = "AmCreateProjectCable", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreateProjectCable(int hApiCnxBase, int lProjectId, int lWorkOrderId, int lCableId, [MarshalAs(UnmanagedType.LPStr)] string strComment);
        [DllImport("aamapi44.dll", EntryPoint = "AmCreateProjectDevice", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CreateProjectDevice(int hApiCnxBase, int lProjectId, int lWorkOrderId, int lAssetId, [MarshalAs(UnmanagedType.LPStr)] string strComment);

        [DllImport("aamapi44.dll", EntryPoint = "AmCheckTraceDone", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_CheckTraceDone(int hApiCnxBase, int lPortId, int lBundleId, int iTraceDir);

        [DllImport("aamapi44.dll", EntryPoint = "AmRefreshLabel", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_RefreshLabel(int hApiCnxBase, int lMainId, [MarshalAs(UnmanagedType.LPStr)] string strTableName, StringBuilder strpstrLabel, int lLabel);
        [DllImport("aamapi44.dll", EntryPoint = "AmFormatLong", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_FormatLong(int hApiCnxBase, int lNumber, [MarshalAs(UnmanagedType.LPStr)] string strFormat, StringBuilder strpstrResult, int lResult);

        [DllImport("aamapi44.dll", EntryPoint = "AmExecuteActionByName", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ExecuteActionByName(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)] string strSqlName, [MarshalAs(UnmanagedType.LPStr)] string strTableName, int lRecordId);
        [DllImport("aamapi44.dll", EntryPoint = "AmExecuteActionById", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ExecuteActionById(int hApiCnxBase, int lActionId, [MarshalAs(UnmanagedType.LPStr)] string strTableName, int lRecordId);

        [DllImport("aamapi44.dll", EntryPoint = "AmActionExec", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ActionExec(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)] string strFileName, [MarshalAs(UnmanagedType.LPStr)] string strDirectory, [MarshalAs(UnmanagedType.LPStr)] string strParameters, [MarshalAs(UnmanagedType.LPStr)] string strTable, int lRecordId);
        [DllImport("aamapi44.dll", EntryPoint = "AmActionDde", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ActionDde(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)] string strService, [MarshalAs(UnmanagedType.LPStr)] string strTopic, [MarshalAs(UnmanagedType.LPStr)] string strCommand, [MarshalAs(UnmanagedType.LPStr)] string strFileName, [MarshalAs(UnmanagedType.LPStr)] string strDirectory, [MarshalAs(UnmanagedType.LPStr)] string strParameters, [MarshalAs(UnmanagedType.LPStr)] string strTable, int lRecordId);
        /// <summary>
        /// Also takes eleven arguments. The recipients, subject and message are plain ANSI strings
        /// that AmActionMail forwards as given.
        /// </summary>
        [DllImport("aamapi44.dll", EntryPoint = "AmActionMail", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int Am_ActionMail(int hApiCnxBase, [MarshalAs(UnmanagedType.LPStr)] string strTo, [MarshalAs(UnmanagedType.LPStr)] string strCc, [MarshalAs(UnmanagedType.LPStr)] string strCcc, [MarshalAs(UnmanagedType.LPStr)] string strSubject, [MarshalAs(UnmanagedType.LPStr)] string strMessage, int iPriority, int bAcknowledge, [MarshalAs(UnmanagedType.LPStr)] string strRefObject, [MarshalAs(UnmanagedType.LPStr)] string strTable, int lRecordId);



        //**********************************************************************
        // Public methods of AC44
        //**********************************************************************
        public AC44(string strDataSource, string strUser, string strPassword)
        {
            // Both buffers start with size 0. The getters resize the buffer they need immediately
            // before each native call, so nothing depends on space reserved here.
            ClearStringBuffer(0);
            ClearByteBuffer(0);
            // Starts at 0. Afterwards it holds the raw native return of the most recent text, blob
            // or ref-date call.
            lAmStatus = 0;

            // Stays 0 until AmOpenConnection stores a handle, so no connection-based method should
            // run before the open below succeeds.
            hAmCurrentCnx = 0;

            // direct DB Access: Am_Startup
            AC44.Am_Startup();

            // Am_Startup has to run before the connection is opened, which is why it sits above
            // this call. AmOpenConnection throws when the native side returns handle 0, so a
            // failed login makes the constructor throw and no instance is produced.
            AmOpenConnection(strDataSource, strUser, strPassword);
        }

        /// <summary>
        /// Reports which implementation of ACDb this is through the ACVersion enum of the ACDbDef
        /// alias, so code holding an ACDb reference can tell the versions apart.
        /// </summary>
        public override ACDbDef.ACVersion Version
        {
            get { return ACDbDef.ACVersion.AC44; }
        }

        /// <summary>
        /// Calls Am_Cleanup without CheckDllCallResult and leaves hAmCurrentCnx unchanged. A native
        /// failure here is not reported, and the stored handle is not forgotten.
        /// </summary>
        public override void AmCleanup()
        {
            Am_Cleanup();
        }

        /// <summary>
        /// Passes the caller's handle through unchanged. CheckDllCallResult runs after the call, so
        /// whatever failure handling it does takes place before the count is returned.
        /// </summary>
        public override int AmGetFieldCount(int hApiObject)
        {
            int lReturn = Am_GetFieldCount(hApiObject);
            CheckDllCallResult();
            return lReturn;
        }

        /// <summary>
        /// lPos is not range-checked in this wrapper; an out-of-range position reaches the native
        /// side as given.
        /// </summary>
        public override int AmGetField(int hApiObject, int lPos)
        {
            int lReturn = Am_GetField(hApiObject, lPos);
            CheckDllCallResult();
            return lReturn;
        }

        /// <summary>
        /// The name is marshaled as ANSI, and the resulting int is returned only after the check
        /// has run.
        /// </summary>
        public override int AmGetFieldFromName(int hApiObject, string strName)
        {
            int lReturn = Am_GetFieldFromName(hApiObject, strName);
            CheckDllCallResult();
            return lReturn;
        }

        /// <summary>
        /// Fills strAmBuf with up to CONST_MAX_TEXT_LENGHT characters and returns a copy made with
        /// ToString. The native return goes to lAmStatus and is not passed through
        /// CheckDllCallResult, so a failure does not surface as an exception from this method.
        /// </summary>
        public override string  AmGetFieldName(int hApiObject, int lFieldPos)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetFieldName(hApiObject, lFieldPos, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        /// <summary>
        /// Same buffer pattern as AmGetFieldName. The rights text is copied out of the shared
        /// strAmBuf, so the next text call cannot alter the string returned here.
        /// </summary>
        public override string AmGetFieldRights(int hApiObject, int lFieldPos)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetFieldRights(hApiObject, lFieldPos, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        /// <summary>
        /// The two-argument ClearStringBuffer receives the handle and the field position, so the
        /// buffer can be sized for this particular field. Capacity is then passed as the length,
        /// which keeps the limit equal to what the builder holds. Both date getters read their text
        /// through this method.
        /// </summary>
        public override string AmGetFieldStrValue(int hApiObject, int lFieldPos)
        {
            ClearStringBuffer(hApiObject, lFieldPos);
            lAmStatus = Am_GetFieldStrValue(hApiObject, lFieldPos, strAmBuf, strAmBuf.Capacity);
            return strAmBuf.ToString();
        }

        /// <summary>
        /// The integer is returned exactly as the native side gives it; the wrapper adds nothing
        /// beyond the check.
        /// </summary>
        public override int AmGetFieldLongValue(int hApiObject, int lFieldPos)
        {
            int lReturn = Am_GetFieldLongValue(hApiObject, lFieldPos);
            CheckDllCallResult();
            return lReturn;
        }

        /// <summary>
        /// No rounding or culture handling is applied to a double read this way, unlike the
        /// text-based date getters below.
        /// </summary>
        public override double AmGetFieldDoubleValue(int hApiObject, int lFieldPos)
        {
            double dReturn = Am_GetFieldDoubleValue(hApiObject, lFieldPos);
            CheckDllCallResult();
            return dReturn;
        }

        /// <summary>
        /// Reads the field as text and parses it in managed code, so the stored text must be in a
        /// form the current culture can parse. An empty string gives null rather than
        /// DateTime.MinValue.
        /// </summary>
        public override DateTime? AmGetFieldDateValue(int hApiObject, int lFieldPos)
        {
            DateTime? tmReturn;
            // This call sits outside the try, so an error while reading the text is not rewrapped
            // with the field position.
            string strFieldValue = this.AmGetFieldStrValue(hApiObject, lFieldPos);
            try
            {
                // Compares against string.Empty rather than null, because StringBuilder.ToString,
                // used by AmGetFieldStrValue, always returns a string.
                if (strFieldValue == string.Empty)
                {
                    tmReturn = null;
                }
                else
                {
                    // Parsing uses CultureInfo.CurrentCulture, so the same stored text can parse
                    // differently, or fail, on threads with different cultures. For example,
                    // day-first text parses under a day-first culture but may throw under a
                    // month-first one.
                    tmReturn = DateTime.Parse(strFieldValue, CultureInfo.CurrentCulture);
                }
            }
            catch (Exception e)
            {
                // A parse failure becomes a plain Exception whose message ends with the position
                // and the raw text. Position 3 with text abc, for example, gives '... (field
                // position: 3, value = 'abc')'. The original exception is not attached as
                // InnerException, so its type and stack trace are lost.
                throw new Exception(e.Message + " (field position: " + lFieldPos.ToString() + ", value = '" + strFieldValue + "')");
            }
            return tmReturn;
        }

        /// <summary>
        /// Follows the same path as AmGetFieldDateValue. The field's text is parsed in full with
        /// the current culture, so any time part present in the text is kept in the result.
        /// </summary>
        public override DateTime? AmGetFieldDateOnlyValue(int hApiObject, int lFieldPos)
        {
            DateTime? tmReturn;
            string strFieldValue = this.AmGetFieldStrValue(hApiObject, lFieldPos);
            try
            {
                // Empty text maps to null, the same convention as AmGetFieldDateValue.
                if (strFieldValue == string.Empty)
                {
                    tmReturn = null;
                }
                else
                {
                    tmReturn = DateTime.Parse(strFieldValue, CultureInfo.CurrentCulture);
                }
            }
            catch (Exception e)
            {
                // The rewrapped message has the same form as in the full-date getter, so it does
                // not show which of the two getters failed.
                throw new Exception(e.Message + " (field position: " + lFieldPos.ToString() + ", value = '" + strFieldValue + "')");
            }
            return tmReturn;
        }

        /// <summary>
        /// Gives the blob size for a field position. AmGetFieldBlobValueEx does not call it; that
        /// method sizes its own buffer through ClearByteBuffer.
        /// </summary>
        public override int AmGetFieldBlobLengthEx(int hApiObject, int lFieldPos)
        {
            int iReturn = Am_GetFieldBlobLengthEx(hApiObject, lFieldPos);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// ClearByteBuffer receives the handle and position, so byteAmBuf can be sized for this
        /// field before the fill, and its Length is passed as the limit. The array returned is the
        /// instance's byteAmBuf field itself, no copy is made here, and the native return stays in
        /// lAmStatus without a check.
        /// </summary>
        public override byte[] AmGetFieldBlobValueEx(int hApiObject, int lFieldPos)
        {
            ClearByteBuffer(hApiObject, lFieldPos);
            lAmStatus = AC44.Am_GetFieldBlobValueEx(hApiObject, lFieldPos, byteAmBuf, byteAmBuf.Length);
            return byteAmBuf;
        }

        public override int AmGetLinkFeatureValue(int hApiObject, int lFieldPos, int lRecordId)
        {
            int iReturn = Am_GetLinkFeatureValue(hApiObject, lFieldPos, lRecordId);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// Releases only the handle passed in. If that handle is the stored connection,
        /// hAmCurrentCnx still holds it afterwards, because this method does not clear it.
        /// </summary>
        public override int AmReleaseHandle(int hApiObject)
        {
            int iReturn = Am_ReleaseHandle(hApiObject);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// Asks about the stored handle. After AmCloseConnection that handle is 0, and 0 is what
        /// the native side is then given.
        /// </summary>
        public override int AmIsConnected()
        {
            int iReturn = Am_IsConnected(hAmCurrentCnx);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// The count and AmGetTable(lPos) both act on hAmCurrentCnx, so they must be read while the
        /// same connection is stored for positions to match the count.
        /// </summary>
        public override int AmGetTableCount()
        {
            int iReturn = Am_GetTableCount(hAmCurrentCnx);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetTable(int lPos)
        {
            int iReturn = Am_GetTable(hAmCurrentCnx, lPos);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// Resolves a table by name on the current connection; the name is marshaled as ANSI before
        /// the lookup.
        /// </summary>
        public override int AmGetTableFromName(string strName)
        {
            int iReturn = Am_GetTableFromName(hAmCurrentCnx, strName);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// Table and field names go in as ANSI strings. The label comes back through the shared
        /// buffer, and the native return is kept in lAmStatus.
        /// </summary>
        public override string AmGetFieldLabelFromName(string strTableName, string strFieldName)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetFieldLabelFromName(hAmCurrentCnx, strTableName, strFieldName, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override string AmGetFieldFormatFromName(string strTableName, string strFieldName)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetFieldFormatFromName(hAmCurrentCnx, strTableName, strFieldName, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        /// <summary>
        /// Returns the text the native side produces for record Id of strTableName, capped at
        /// CONST_MAX_TEXT_LENGHT characters by the buffer size.
        /// </summary>
        public override string AmGetSelfFromMainId(string strTableName, int Id)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetSelfFromMainId(hAmCurrentCnx, strTableName, Id, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        /// <summary>
        /// Creates the query on the connection stored at this moment. The query methods that follow
        /// take only the query handle, so a later change of hAmCurrentCnx does not redirect them.
        /// </summary>
        public override int AmQueryCreate()
        {
            int iReturn = Am_QueryCreate(hAmCurrentCnx);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmCreateRecord(string strTable)
        {
            int iReturn = Am_CreateRecord(hAmCurrentCnx, strTable);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetRecordFromMainId(string strTable, int lId)
        {
            int iReturn = Am_GetRecordFromMainId(hAmCurrentCnx, strTable, lId);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// AmCloseAllChilds and AmCloseAllChildren share the same shape, but each calls its own
        /// native entry point on the stored connection.
        /// </summary>
        public override int AmCloseAllChilds()
        {
            int iReturn = Am_CloseAllChilds(hAmCurrentCnx);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmCloseAllChildren()
        {
            int iReturn = Am_CloseAllChildren(hAmCurrentCnx);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// Returns the native error code directly with no CheckDllCallResult, so reading the code
        /// does not itself set off the check's handling.
        /// </summary>
        public override int AmLastError()
        {
            return Am_LastError(hAmCurrentCnx);
        }

        /// <summary>
        /// Fetched through the shared buffer like the other text getters. Calling it after another
        /// text getter does not disturb the string that getter already returned.
        /// </summary>
        public override string AmLastErrorMsg()
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_LastErrorMsg(hAmCurrentCnx, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override int AmClearLastError()
        {
            int iReturn = Am_ClearLastError(hAmCurrentCnx);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// hAmCurrentCnx is set to 0 right after the native close and before CheckDllCallResult.
        /// Even if the check throws, later connection methods pass 0 instead of the closed handle.
        /// </summary>
        public override int AmCloseConnection()
        {
            int iReturn = Am_CloseConnection(hAmCurrentCnx);
            hAmCurrentCnx = 0;
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// Transaction calls act on whatever handle is stored when each one runs. A transaction
        /// started here is committed or rolled back through that same stored handle, so switching
        /// connections with AmGetConnection in between sends AmCommit or AmRollback to the other
        /// connection.
        /// </summary>
        public override int AmStartTransaction()
        {
            int iReturn = Am_StartTransaction(hAmCurrentCnx);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmFlushTransaction()
        {
            int iReturn = Am_FlushTransaction(hAmCurrentCnx);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// CheckDllCallResult runs after the commit, so a failed commit is handled there before the
        /// caller sees the return value.
        /// </summary>
        public override int AmCommit()
        {
            int iReturn = Am_Commit(hAmCurrentCnx);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmRollback()
        {
            int iReturn = Am_Rollback(hAmCurrentCnx);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// The name is read through the stored handle, so it describes the connection last stored
        /// by AmOpenConnection or AmGetConnection.
        /// </summary>
        public override String AmConnectionName()
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_ConnectionName(hAmCurrentCnx, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        /// <summary>
        /// Table metadata methods take a table handle from the caller instead of hAmCurrentCnx.
        /// Their text results pass through the shared buffer.
        /// </summary>
        public override String AmGetTableName(int hApiTable)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetTableName(hApiTable, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override String AmGetTableRights(int hApiTable)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetTableRights(hApiTable, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        /// <summary>
        /// The main-field and memo-field lookups are separate native calls and nothing is cached
        /// here, so each call goes to the native side again.
        /// </summary>
        public override int AmGetMainField(int hApiTable)
        {
            int iReturn = Am_GetMainField(hApiTable);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetMemoField(int hApiTable)
        {
            int iReturn = Am_GetMemoField(hApiTable);
            CheckDllCallResult();
            return iReturn;
        }

        public override String AmGetTableLabel(int hApiTable)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetTableLabel(hApiTable, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override String AmGetTableDescription(int hApiTable)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetTableDescription(hApiTable, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        /// <summary>
        /// Each text property call clears strAmBuf before the fill, so text left from an earlier
        /// call is removed before the native side writes.
        /// </summary>
        public override String AmGetTableSqlName(int hApiTable)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetTableSqlName(hApiTable, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        /// <summary>
        /// Link enumeration mirrors field enumeration: a count and a position lookup, both on the
        /// caller's table handle.
        /// </summary>
        public override int AmGetLinkCount(int hApiTable)
        {
            int iReturn = Am_GetLinkCount(hApiTable);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetLink(int hApiTable, int lPos)
        {
            int iReturn = Am_GetLink(hApiTable, lPos);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetLinkFromName(int hApiTable, string strName)
        {
            int iReturn = Am_GetLinkFromName(hApiTable, strName);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// Features follow the same count and position pair, and AmGetFeat does not check the range
        /// of lPos.
        /// </summary>
        public override int AmGetFeatCount(int hApiTable)
        {
            int iReturn = Am_GetFeatCount(hApiTable);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetFeat(int hApiTable, int lPos)
        {
            int iReturn = Am_GetFeat(hApiTable, lPos);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetCalcFieldCount(int hApiTable)
        {
            int iReturn = Am_GetCalcFieldCount(hApiTable);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetCalcField(int hApiTable, int lPos)
        {
            int iReturn = Am_GetCalcField(hApiTable, lPos);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetIndexCount(int hApiTable)
        {
            int iReturn = Am_GetIndexCount(hApiTable);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetIndex(int hApiTable, int lPos)
        {
            int iReturn = Am_GetIndex(hApiTable, lPos);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// The auto-reference, reconciliation and international index lookups are independent
        /// native calls on the table handle. None of them is derived here from AmGetIndexCount or
        /// AmGetIndex.
        /// </summary>
        public override int AmGetAutoReferIndex(int hApiTable)
        {
            int iReturn = Am_GetAutoReferIndex(hApiTable);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetReconcIndex(int hApiTable)
        {
            int iReturn = Am_GetReconcIndex(hApiTable);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetInternationalIndex(int hApiTable)
        {
            int iReturn = Am_GetInternationalIndex(hApiTable);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// The three hierarchy lookups return the native int unchanged once the check has run.
        /// </summary>
        public override int AmGetHierarchyParentField(int hApiTable)
        {
            int iReturn = Am_GetHierarchyParentField(hApiTable);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetHierarchyField(int hApiTable)
        {
            int iReturn = Am_GetHierarchyField(hApiTable);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetHierarchyTestField(int hApiTable)
        {
            int iReturn = Am_GetHierarchyTestField(hApiTable);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// The one hierarchy call that returns text. It therefore records the native return in
        /// lAmStatus instead of calling CheckDllCallResult.
        /// </summary>
        public override String AmGetHierarchyLastCs(int hApiTable)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetHierarchyLastCs(hApiTable, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        /// <summary>
        /// Field property getters take a field handle from the caller and return integer properties
        /// after the check.
        /// </summary>
        public override int AmGetFieldSize(int hApiField)
        {
            int iReturn = Am_GetFieldSize(hApiField);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetFieldType(int hApiField)
        {
            int iReturn = Am_GetFieldType(hApiField);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// The Is... methods return ints because the imports are declared that way. Nothing here
        /// converts them to bool, so callers test for nonzero.
        /// </summary>
        public override int AmIsFieldMainKey(int hApiField)
        {
            int iReturn = Am_IsFieldMainKey(hApiField);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmIsFieldPrimaryKey(int hApiField)
        {
            int iReturn = Am_IsFieldPrimaryKey(hApiField);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmIsFieldForeignKey(int hApiField)
        {
            int iReturn = Am_IsFieldForeignKey(hApiField);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmIsFieldIndexed(int hApiField)
        {
            int iReturn = Am_IsFieldIndexed(hApiField);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmIsLink(int hApiField)
        {
            int iReturn = Am_IsLink(hApiField);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// Navigating a link from a field handle returns further handles, such as those of the
        /// source and target tables, as plain ints after the check.
        /// </summary>
        public override int AmGetSourceTable(int hApiField)
        {
            int iReturn = Am_GetSourceTable(hApiField);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetTargetTable(int hApiField)
        {
            int iReturn = Am_GetTargetTable(hApiField);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetForeignKey(int hApiField)
        {
            int iReturn = Am_GetForeignKey(hApiField);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetLinkDstField(int hApiField)
        {
            int iReturn = Am_GetLinkDstField(hApiField);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetReverseLink(int hApiField)
        {
            int iReturn = Am_GetReverseLink(hApiField);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// Link type and cardinality come back as raw native integers; this class maps them to no
        /// enum.
        /// </summary>
        public override int AmGetLinkType(int hApiField)
        {
            int iReturn = Am_GetLinkType(hApiField);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetLinkCardinality(int hApiField)
        {
            int iReturn = Am_GetLinkCardinality(hApiField);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmIsTypedLink(int hApiField)
        {
            int iReturn = Am_IsTypedLink(hApiField);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetTypedLinkField(int hApiField)
        {
            int iReturn = Am_GetTypedLinkField(hApiField);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// Field text properties are read into a buffer of CONST_MAX_TEXT_LENGHT characters, so
        /// text longer than that limit cannot come back whole through these methods.
        /// </summary>
        public override String AmGetFieldSqlName(int hApiField)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetFieldSqlName(hApiField, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override String AmGetFieldLabel(int hApiField)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetFieldLabel(hApiField, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override String AmGetFieldDescription(int hApiField)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetFieldDescription(hApiField, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override int AmGetFieldUserType(int hApiField)
        {
            int iReturn = Am_GetFieldUserType(hApiField);
            CheckDllCallResult();
            return iReturn;
        }

        public override String AmGetFieldFormat(int hApiField)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetFieldFormat(hApiField, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override int AmHasRelTable(int hApiField)
        {
            int iReturn = Am_HasRelTable(hApiField);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetRelTable(int hApiField)
        {
            int iReturn = Am_GetRelTable(hApiField);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetRelSrcField(int hApiField)
        {
            int iReturn = Am_GetRelSrcField(hApiField);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetRelDstField(int hApiField)
        {
            int iReturn = Am_GetRelDstField(hApiField);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// The index name uses the shared buffer, while the flags and field count below come back
        /// as ints.
        /// </summary>
        public override String AmGetIndexName(int hApiIndex)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetIndexName(hApiIndex, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override int AmGetIndexFlags(int hApiIndex)
        {
            int iReturn = Am_GetIndexFlags(hApiIndex);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetIndexFieldCount(int hApiIndex)
        {
            int iReturn = Am_GetIndexFieldCount(hApiIndex);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetIndexField(int hApiIndex, int lPos)
        {
            int iReturn = Am_GetIndexField(hApiIndex, lPos);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// Query methods never read hAmCurrentCnx, so they act on the handle the caller passes
        /// whatever connection is currently stored.
        /// </summary>
        public override int AmQueryStartTable(int hApiQuery)
        {
            int iReturn = Am_QueryStartTable(hApiQuery);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// The command text is marshaled as ANSI. Characters outside the system code page can be
        /// replaced in transit, which may change literal values inside the command.
        /// </summary>
        public override int AmQueryExec(int hApiQuery, String strQueryCommand)
        {
            int iReturn = Am_QueryExec(hApiQuery, strQueryCommand);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmQueryGet(int hApiQuery, String strQueryCommand)
        {
            int iReturn = Am_QueryGet(hApiQuery, strQueryCommand);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// Returns the native int after the check and does not loop. A caller walking through
        /// results calls it repeatedly and tests each value itself.
        /// </summary>
        public override int AmQueryNext(int hApiQuery)
        {
            int iReturn = Am_QueryNext(hApiQuery);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmQueryStop(int hApiQuery)
        {
            int iReturn = Am_QueryStop(hApiQuery);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetRecordHandle(int hApiQuery)
        {
            int iReturn = Am_GetRecordHandle(hApiQuery);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// Flags such as bAddMainField are ints, following the import; any nonzero value is passed
        /// as is and not normalized to 1.
        /// </summary>
        public override int AmQuerySetAddMainField(int hApiQuery, int bAddMainField)
        {
            int iReturn = Am_QuerySetAddMainField(hApiQuery, bAddMainField);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmQuerySetFullMemo(int hApiQuery, int bFullMemo)
        {
            int iReturn = Am_QuerySetFullMemo(hApiQuery, bFullMemo);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// The native call and the check share one try, so an exception from either is rethrown as
        /// a plain Exception with the field name appended: field Name turns message msg into 'msg
        /// (Name)'. The original exception is not kept as InnerException. The date setters call
        /// this method, so their failures pass through this wrapping first.
        /// </summary>
        public override int AmSetFieldStrValue(int hApiRecord, String strFieldName, String strValue)
        {
            int iReturn = 0;
            try
            {
                iReturn = Am_SetFieldStrValue(hApiRecord, strFieldName, strValue);
                CheckDllCallResult();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " (" + strFieldName + ")");
            }
            return iReturn;
        }

        /// <summary>
        /// The integer goes to the native side unchanged; only the exception wrapping sets this
        /// apart from the plain wrappers.
        /// </summary>
        public override int AmSetFieldLongValue(int hApiRecord, String strFieldName, int lValue)
        {
            int iReturn = 0;
            try
            {
                iReturn = Am_SetFieldLongValue(hApiRecord, strFieldName, lValue);
                CheckDllCallResult();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " (" + strFieldName + ")");
            }
            return iReturn;
        }

        /// <summary>
        /// The double is passed as a binary value, so no culture formatting is involved, unlike the
        /// date setters that send text.
        /// </summary>
        public override int AmSetFieldDoubleValue(int hApiRecord, String strFieldName, double dValue)
        {
            int iReturn = 0;
            try
            {
                iReturn = Am_SetFieldDoubleValue(hApiRecord, strFieldName, dValue);
                CheckDllCallResult();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " (" + strFieldName + ")");
            }
            return iReturn;
        }

        /// <summary>
        /// Sends the date as text through AmSetFieldStrValue rather than through
        /// Am_SetFieldDateValue, formatted with the current culture, so the native side must accept
        /// that culture's format. A null value is sent as an empty string.
        /// </summary>
        public override int AmSetFieldDateValue(int hApiRecord, String strFieldName, DateTime? tmValue)
        {
            int iReturn = 0;
            try
            {
                if (tmValue.HasValue)
                {
                    // DateTime.ToString with CurrentCulture writes the general pattern, for
                    // example 'M/d/yyyy h:mm:ss tt' under en-US, so the time of day is included.
                    iReturn = AmSetFieldStrValue(hApiRecord, strFieldName, tmValue.Value.ToString(CultureInfo.CurrentCulture));
                }
                else
                {
                    iReturn = AmSetFieldStrValue(hApiRecord, strFieldName, "");
                }
                // AmSetFieldStrValue has already run the check, so this call repeats it on the
                // same state.
                CheckDllCallResult();
            }
            catch (Exception ex)
            {
                // An exception from AmSetFieldStrValue already ends with ' (F)' for field F and
                // receives the suffix again here, so the final message reads 'msg (F) (F)'.
                throw new Exception(ex.Message + " (" + strFieldName + ")");
            }
            return iReturn;
        }

        /// <summary>
        /// Writes only the short date text and drops the time of day; a null value becomes an empty
        /// string. The culture test below decides whether the thread's UI culture is switched for
        /// the duration of the call.
        /// </summary>
        public override int AmSetFieldDateOnlyValue(int hApiRecord, String strFieldName, DateTime? ptmValue)
        {
            int iReturn = 0;
            try
            {
                if (ptmValue.HasValue)
                {
                    // AC 4.4 to AC 52 new date parser does not recognize dates in different localized format
                    if (System.Threading.Thread.CurrentThread.CurrentUICulture != System.Globalization.CultureInfo.CurrentCulture) 
                    {
                        // CultureInfo defines no == or != operator, so the test above compares
                        // references. Two distinct objects for the same culture also take this
                        // branch.
                        System.Globalization.CultureInfo oldCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;

                        // ToShortDateString formats with CurrentCulture, so it produces the same
                        // text in both branches. The switch changes only what the UI culture reads
                        // while AmSetFieldStrValue runs.
                        System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CurrentCulture;
                        // The restore sits in a finally block, so the thread gets its UI culture
                        // back even when AmSetFieldStrValue throws.
                        try
                        {
                            // Uses the short date pattern of the current culture, for example
                            // 'M/d/yyyy' under en-US, with no time part.
                            iReturn = AmSetFieldStrValue(hApiRecord, strFieldName, ptmValue.Value.ToShortDateString());
                        }
                        finally
                        {
                            System.Threading.Thread.CurrentThread.CurrentUICulture = oldCulture;
                        }
                    }
                    else { iReturn = AmSetFieldStrValue(hApiRecord, strFieldName, ptmValue.Value.ToShortDateString()); }
                }
                else
                {
                    // A null argument sends an empty string, the same convention
                    // AmSetFieldDateValue uses.
                    iReturn = AmSetFieldStrValue(hApiRecord, strFieldName, "");
                }
                CheckDllCallResult();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " (" + strFieldName + ")");
            }
            return iReturn;
        }

        /// <summary>
        /// The blob length is read from the array, so a null array throws when Length is read. That
        /// happens inside the try, so it surfaces as an Exception carrying the field name.
        /// </summary>
        public override int AmSetFieldBlobValue(int hApiRecord, String strFieldName, byte[] membufBlob)
        {
            int iReturn = 0;
            try
            {
                iReturn = Am_SetFieldBlobValue(hApiRecord, strFieldName, membufBlob, membufBlob.Length);
                CheckDllCallResult();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " (" + strFieldName + ")");
            }
            return iReturn;
        }

        /// <summary>
        /// Sets the link feature from its SQL name, the target's display value and the target id
        /// together. Exceptions are not rewrapped with a name here, unlike in the field setters
        /// above.
        /// </summary>
        public override int AmSetLinkFeatureValue(int hApiRecord, String strFeatSqlName, String strDstSelfValue, int lDstId)
        {
            int iReturn = Am_SetLinkFeatureValue(hApiRecord, strFeatSqlName, strDstSelfValue, lDstId);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// Record writes act on the caller's record handle rather than on hAmCurrentCnx, and
        /// CheckDllCallResult runs after each one.
        /// </summary>
        public override int AmUpdateRecord(int hApiRecord)
        {
            int iReturn = Am_UpdateRecord(hApiRecord);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmInsertRecord(int hApiRecord)
        {
            int iReturn = Am_InsertRecord(hApiRecord);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// bInsert is passed as an int flag, and the native int comes back unchanged after the
        /// check.
        /// </summary>
        public override int AmDuplicateRecord(int hApiRecord, int bInsert)
        {
            int iReturn = Am_DuplicateRecord(hApiRecord, bInsert);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetRecordId(int hApiRecord)
        {
            int iReturn = Am_GetRecordId(hApiRecord);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// Delete, purge, archive, backup and restore are separate native operations on a record
        /// handle, each followed by the check. None of them releases the handle here.
        /// </summary>
        public override int AmDeleteRecord(int hApiRecord)
        {
            int iReturn = Am_DeleteRecord(hApiRecord);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmPurgeRecord(int hApiRecord)
        {
            int iReturn = Am_PurgeRecord(hApiRecord);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmArchiveRecord(int hApiRecord)
        {
            int iReturn = Am_ArchiveRecord(hApiRecord);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmBackupRecord(int hApiRecord)
        {
            int iReturn = Am_BackupRecord(hApiRecord);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmRestoreRecord(int hApiRecord)
        {
            int iReturn = Am_RestoreRecord(hApiRecord);
            CheckDllCallResult();
            return iReturn;

        }

        /// <summary>
        /// The link methods from here on name the link by string and refer to the destination
        /// record by handle. The six of them differ only in which native entry point they call.
        /// </summary>
        public override int AmSetLink(int hApiRecord, String strLinkName, int hpRecDest)
        {
            int iReturn = Am_SetLink(hApiRecord, strLinkName, hpRecDest);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmClearLink(int hApiRecord, String strLinkName)
        {
            int iReturn = Am_ClearLink(hApiRecord, strLinkName);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmAddLink(int hApiRecord, String strLinkName, int hpRecDest)
        {
            int iReturn = Am_AddLink(hApiRecord, strLinkName, hpRecDest);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmRemoveLink(int hApiRecord, String strLinkName, int hpRecDest)
        {
            int iReturn = Am_RemoveLink(hApiRecord, strLinkName, hpRecDest);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmCreateLink(int hApiRecord, String strLinkName, int hpRecDest)
        {
            int iReturn = Am_CreateLink(hApiRecord, strLinkName, hpRecDest);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmDeleteLink(int hApiRecord, String strLinkName, int hpRecDest)
        {
            int iReturn = Am_DeleteLink(hApiRecord, strLinkName, hpRecDest);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// Unlike AmGetFieldBlobLengthEx, which takes a field position on an object handle, this
        /// form takes a record handle and a field id.
        /// </summary>
        public override int AmGetFieldBlobLength(int hApiRecord, int lFieldId)
        {
            int iReturn = Am_GetFieldBlobLength(hApiRecord, lFieldId);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// A fixed 100000 is used as the buffer size. The native side fills byteAmBuf, which the
        /// method returns.
        /// </summary>
        public override byte[] AmGetFieldBlobValue(int hApiRecord)
        {
            ClearByteBuffer(100000);
            // The length passed matches the 100000 given to ClearByteBuffer on the line above.
            // Changing one without the other would tell the native side a size the array does not
            // have.
            lAmStatus = Am_GetFieldBlobValue(hApiRecord, byteAmBuf, 100000);
            return byteAmBuf;
        }

        /// <summary>
        /// Handle 0 is treated as failure. The method throws with a fixed message before touching
        /// hAmCurrentCnx, so the previous handle stays stored. CheckDllCallResult is not called
        /// here.
        /// </summary>
        public override int AmOpenConnection(String strDataSource, String strUser, String strPwd)
        {
            int iReturn = Am_OpenConnection(strDataSource, strUser, strPwd);
            if (iReturn == 0)
            { throw new Exception("Can't connect to AssetCenter database, wrong connection data"); }

            // Only a successful open replaces the stored handle, and an earlier connection handle
            // is overwritten here without being closed.
            hAmCurrentCnx = iReturn;
            return iReturn;
        }

        /// <summary>
        /// Options are set with no connection handle, so they are not tied to hAmCurrentCnx.
        /// </summary>
        public override int AmSetDbOption(String strOptionName, String strValue)
        {
            int iReturn = Am_SetDbOption(strOptionName, strValue);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// Logging calls are library-wide like AmSetDbOption, and lLogMask is passed as given.
        /// </summary>
        public override int AmStartAdbLog(int lLogMask)
        {
            int iReturn = Am_StartAdbLog(lLogMask);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmStopAdbLog()
        {
            int iReturn = Am_StopAdbLog();
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmClearAdbLog()
        {
            int iReturn = Am_ClearAdbLog();
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmLogDebug(String strMessage)
        {
            int iReturn = Am_LogDebug(strMessage);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// Needs no connection; the generated name is copied out of strAmBuf.
        /// </summary>
        public override String AmGenSqlName(String strText)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GenSqlName(strText, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override int AmRgbColor(String strText)
        {
            int iReturn = Am_RgbColor(strText);
            CheckDllCallResult();
            return iReturn;
        }

        public override String AmCurrentLanguage()
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_CurrentLanguage(strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override String AmCurrentIsoLang()
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_CurrentIsoLang(strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        /// <summary>
        /// Uses CONST_MAX_LONG_TEXT_LENGTH for both the buffer and the length passed, the same
        /// limit as the AmDbGet list and string methods. The separator strings tell the native side
        /// how to join columns, lines and ids.
        /// </summary>
        public override String AmListToString(String strSource, String strColSep, String strLineSep, String strIdSep)
        {
            ClearStringBuffer(AC44.CONST_MAX_LONG_TEXT_LENGTH);
            lAmStatus = Am_ListToString(strSource, strColSep, strLineSep, strIdSep, strAmBuf, AC44.CONST_MAX_LONG_TEXT_LENGTH);
            return strAmBuf.ToString();
        }

        /// <summary>
        /// The text is parsed by the native library rather than by .NET, so the result follows the
        /// library's number format and not CultureInfo.
        /// </summary>
        public override double AmConvertStringToDouble(String strSrc)
        {
            double dReturn = Am_ConvertStringToDouble(strSrc);
            CheckDllCallResult();
            return dReturn;
        }

        public override String AmConvertDoubleToString(double dSrc)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_ConvertDoubleToString(dSrc, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override double AmConvertStringToMonetary(String strSrc)
        {
            double dReturn = Am_ConvertStringToMonetary(strSrc);
            CheckDllCallResult();
            return dReturn;
        }

        public override String AmConvertMonetaryToString(double dSrc)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_ConvertMonetaryToString(dSrc, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        /// <summary>
        /// The native int date is converted with the inherited dateCToVB. No CheckDllCallResult
        /// runs, so whatever int comes back is converted.
        /// </summary>
        public override DateTime AmCurrentDate()
        {
            return dateCToVB(Am_CurrentDate());
        }

        /// <summary>
        /// tmStart is converted to the native int form with dateVBToC, the duration is passed as an
        /// int, and the result is converted back with dateCToVB. The whole round trip skips
        /// CheckDllCallResult.
        /// </summary>
        public override DateTime AmDateAdd(DateTime tmStart, int tsDuration)
        {
            return dateCToVB(Am_DateAdd(dateVBToC(tmStart), tsDuration));
        }

        /// <summary>
        /// Follows the same conversion path as AmDateAdd but calls the logical variant of the
        /// native addition.
        /// </summary>
        public override DateTime AmDateAddLogical(DateTime tmStart, int tsDuration)
        {
            return dateCToVB(Am_DateAddLogical(dateVBToC(tmStart), tsDuration));
        }

        /// <summary>
        /// Both dates are converted with dateVBToC before the native difference is taken. The int
        /// result is returned after the check, unlike the date-returning helpers above.
        /// </summary>
        public override int AmDateDiff(DateTime tmEnd, DateTime tmStart)
        {
            int lReturn = Am_DateDiff(dateVBToC(tmEnd), dateVBToC(tmStart));
            CheckDllCallResult();
            return lReturn;
        }

        public override String AmSqlTextConst(String strText)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_SqlTextConst(strText, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override int AmRefreshAllCaches()
        {
            int iReturn = Am_RefreshAllCaches(hAmCurrentCnx);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// bNoCase and strLineSep come after the buffer and length in the native call, so the
        /// wrapper reorders them around strAmBuf.
        /// </summary>
        public override String AmEnumValList(String strEnumName, int bNoCase, String strLineSep)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = AC44.Am_EnumValList(hAmCurrentCnx, strEnumName, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT, bNoCase, strLineSep);
            return strAmBuf.ToString();
        }

        public override String AmApiCryptPassword(String strLogin, String strPassword)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_ApiCryptPassword(hAmCurrentCnx, strLogin, strPassword, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override String AmRevCryptPassword(String strPassword)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_RevCryptPassword(hAmCurrentCnx, strPassword, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        /// <summary>
        /// Read from whichever connection handle is stored at the time of the call.
        /// </summary>
        public override int AmLoginId()
        {
            int iReturn = Am_LoginId(hAmCurrentCnx);
            CheckDllCallResult();
            return iReturn;
        }

        public override String AmLoginName()
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_LoginName(hAmCurrentCnx, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override int AmHasAdminPrivilege()
        {
            int iReturn = Am_HasAdminPrivilege(hAmCurrentCnx);
            CheckDllCallResult();
            return iReturn;
        }

        public override String AmTableDesc(String strSqlName)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_TableDesc(hAmCurrentCnx, strSqlName, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        /// <summary>
        /// tmDate is converted with dateVBToC before the native conversion, and the amount comes
        /// back as a double after the check.
        /// </summary>
        public override double AmConvertCurrency(DateTime tmDate, String strSrcName, String strDstName,
                                double dVal)
        {
            double dReturn = Am_ConvertCurrency(hAmCurrentCnx, dateVBToC(tmDate), strSrcName, strDstName, dVal);
            CheckDllCallResult();
            return dReturn;
        }

        public override String AmDefaultCurrency()
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_DefaultCurrency(hAmCurrentCnx, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        /// <summary>
        /// Converts date text on the native side and returns the resulting int without passing it
        /// through dateCToVB, unlike AmCurrentDate.
        /// </summary>
        public override int AmConvertDateStringToUnix(String strDate)
        {
            int iReturn = Am_ConvertDateStringToUnix(hAmCurrentCnx, strDate);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// Takes the native int form and returns text, so no DateTime is involved in either
        /// direction.
        /// </summary>
        public override String AmConvertDateUnixToString(int lUnixDate)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_ConvertDateUnixToString(hAmCurrentCnx, lUnixDate, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override String AmConvertDateUnixToIntl(int lUnixDate)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_ConvertDateUnixToIntl(hAmCurrentCnx, lUnixDate, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override int AmConvertDateIntlToUnix(String strDate)
        {
            int iReturn = Am_ConvertDateIntlToUnix(hAmCurrentCnx, strDate);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// Uses the same dateCToVB conversion as AmCurrentDate, but the date is requested through
        /// the stored connection handle.
        /// </summary>
        public override DateTime AmCurrentServerDate()
        {
            return dateCToVB(Am_CurrentServerDate(hAmCurrentCnx));
        }

        /// <summary>
        /// The statement text is sent as an ANSI string with no escaping added here, and the native
        /// int comes back after the check.
        /// </summary>
        public override int AmDbExecAql(String strAqlStatement)
        {
            int iReturn = Am_DbExecAql(hAmCurrentCnx, strAqlStatement);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmDbGetLong(String strQuery)
        {
            int iReturn = Am_DbGetLong(hAmCurrentCnx, strQuery);
            CheckDllCallResult();
            return iReturn;
        }

        public override double AmDbGetDouble(String strQuery)
        {
            double dReturn = Am_DbGetDouble(hAmCurrentCnx, strQuery);
            CheckDllCallResult();
            return dReturn;
        }

        /// <summary>
        /// Returns 0 in every case. A nonzero native result is converted with dateCToVB and written
        /// to ptsVal; a zero result leaves ptsVal unchanged. A caller that needs to tell the cases
        /// apart has to set ptsVal to a known value before calling. No CheckDllCallResult runs.
        /// </summary>
        public override int AmDbGetDate(String strQuery, ref DateTime ptsVal)
        {
            // The native date lands in lAmStatus, so after this call that field holds a date value
            // rather than a status code.
            lAmStatus = Am_DbGetDate(hAmCurrentCnx, strQuery);
            if (lAmStatus != 0)
            {
                // When the native side returns 0 this line is skipped, and ptsVal keeps the value
                // the caller passed in.
                ptsVal = dateCToVB(lAmStatus);
            }
            return 0;
        }

        public override int AmDbGetPk(String strTableName, String strWhere)
        {
            int iReturn = Am_DbGetPk(hAmCurrentCnx, strTableName, strWhere);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// List queries size the buffer with the long text limit. The column, line and id
        /// separators follow the buffer arguments as ANSI strings.
        /// </summary>
        public override String AmDbGetList(String strQuery, String strColSep, String strLineSep, String strIdSep)
        {
            ClearStringBuffer(AC44.CONST_MAX_LONG_TEXT_LENGTH);
            lAmStatus = Am_DbGetList(hAmCurrentCnx, strQuery, strAmBuf, AC44.CONST_MAX_LONG_TEXT_LENGTH, strColSep, strLineSep, strIdSep);
            return strAmBuf.ToString();
        }

        public override String AmDbGetListEx(String strQuery, String strColSep, String strLineSep, String strIdSep)
        {
            ClearStringBuffer(AC44.CONST_MAX_LONG_TEXT_LENGTH);
            lAmStatus = Am_DbGetListEx(hAmCurrentCnx, strQuery, strAmBuf, AC44.CONST_MAX_LONG_TEXT_LENGTH, strColSep, strLineSep, strIdSep);
            return strAmBuf.ToString();
        }

        /// <summary>
        /// The string variants take no id separator, unlike the list variants above. Both forms
        /// fill the same shared buffer and return a copy of it.
        /// </summary>
        public override String AmDbGetString(String strQuery, String strColSep, String strLineSep)
        {
            ClearStringBuffer(AC44.CONST_MAX_LONG_TEXT_LENGTH);
            lAmStatus = Am_DbGetString(hAmCurrentCnx, strQuery, strAmBuf, AC44.CONST_MAX_LONG_TEXT_LENGTH, strColSep, strLineSep);
            return strAmBuf.ToString();
        }

        public override String AmDbGetStringEx(String strQuery, String strColSep, String strLineSep)
        {
            ClearStringBuffer(AC44.CONST_MAX_LONG_TEXT_LENGTH);
            lAmStatus = Am_DbGetStringEx(hAmCurrentCnx, strQuery, strAmBuf, AC44.CONST_MAX_LONG_TEXT_LENGTH, strColSep, strLineSep);
            return strAmBuf.ToString();
        }

        public override String AmGetComputeString(String strTableName, int lRecordId, String strTemplate)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetComputeString(hAmCurrentCnx, strTableName, lRecordId, strTemplate, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override int AmCalcConsolidatedFeature(int lCalcFeatId, String strSQLTableName)
        {
            int iReturn = Am_CalcConsolidatedFeature(hAmCurrentCnx, lCalcFeatId, strSQLTableName);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// A non-zero handle becomes the current connection; a zero one leaves the current
        /// connection as it is. Unlike AmOpenConnection, no exception is raised on failure.
        /// </summary>
        public override int AmGetConnection(String strDataSource, String strSudoerUser, String strSudoerPwd, String strUser)
        {
            int iReturn = AC44.Am_GetConnection(strDataSource, strSudoerUser, strSudoerPwd, strUser);
            if (iReturn != 0) hAmCurrentCnx = iReturn;
            return iReturn;
        }

        /// <summary>
        /// Releases the handle passed in and leaves hAmCurrentCnx as it is. If the stored handle is
        /// released here, it remains stored, and later connection methods would still pass it.
        /// </summary>
        public override int AmReleaseConnection(int hpCnxBase)
        {
            int iReturn = AC44.Am_ReleaseConnection(hpCnxBase);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// The NT helpers need no connection and return text through the shared buffer, capped at
        /// CONST_MAX_TEXT_LENGHT characters.
        /// </summary>
        public override String AmGetCurrentNTDomain()
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetCurrentNTDomain(strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override String AmGetCurrentNTUser()
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetCurrentNTUser(strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        /// <summary>
        /// The buffer and its length are fixed at CONST_MAX_TEXT_LENGHT, so a domain list longer
        /// than that cannot come back whole.
        /// </summary>
        public override String AmGetNTDomains()
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetNTDomains(strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override String AmGetNTUsersInDomain(String strDomain)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetNTUsersInDomain(strDomain, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        /// <summary>
        /// bUseDC comes last in the native signature, after the buffer and length, so the wrapper
        /// places it there.
        /// </summary>
        public override String AmGetNTMachinesInDomain(String strDomain, int bUseDC)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetNTMachinesInDomain(strDomain, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT, bUseDC);
            return strAmBuf.ToString();
        }

        public override String AmFormatCurrency(double dAmount, String strCurrency)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_FormatCurrency(dAmount, strCurrency, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        /// <summary>
        /// tmDate is converted with dateVBToC, and the int result is returned after the check.
        /// </summary>
        public override int AmStandIn(int lEmployeeId, DateTime tmDate)
        {
            int iReturn = Am_StandIn(hAmCurrentCnx, lEmployeeId, dateVBToC(tmDate));
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmStandInGroup(int lEmployeeId, DateTime tmDate)
        {
            int iReturn = Am_StandInGroup(hAmCurrentCnx, lEmployeeId, dateVBToC(tmDate));
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// Both dates go through dateVBToC in end-then-start order, matching the import, and the
        /// span comes back as an int.
        /// </summary>
        public override int AmWorkTimeSpanBetween(String strCalendarSqlName, DateTime tmEnd, DateTime tmStart)
        {
            int lReturn = Am_WorkTimeSpanBetween(hAmCurrentCnx, strCalendarSqlName, dateVBToC(tmEnd), dateVBToC(tmStart));
            CheckDllCallResult();
            return lReturn;
        }

        /// <summary>
        /// Works like AmDbGetDate: it always returns 0, writes ptmEnd only when the native result
        /// is nonzero, and skips CheckDllCallResult.
        /// </summary>
        public override int AmDeadLine(String strCalendarSqlName, DateTime tmStart, int tsDuration, ref DateTime ptmEnd)
        {
            lAmStatus = Am_DeadLine(hAmCurrentCnx, strCalendarSqlName, dateVBToC(tmStart), tsDuration);
            if (lAmStatus != 0)
            {
                ptmEnd = dateCToVB(lAmStatus);
            }
            return 0;
        }

        /// <summary>
        /// Uses the same out-parameter pattern as AmDeadLine, with lDayCount passed through
        /// unchanged. A zero native result leaves ptmEnd untouched.
        /// </summary>
        public override int AmEndOfNthBusinessDay(String strCalendarSqlName, DateTime tmStart, int lDayCount, ref DateTime ptmEnd)
        {
            lAmStatus = Am_EndOfNthBusinessDay(hAmCurrentCnx, strCalendarSqlName, dateVBToC(tmStart), lDayCount);
            if (lAmStatus != 0)
            {
                ptmEnd = dateCToVB(lAmStatus);
            }
            return 0;
        }

        public override int AmBusinessSecondsInDay(String strCalendarSqlName, DateTime tmDate)
        {
            int iReturn = Am_BusinessSecondsInDay(hAmCurrentCnx, strCalendarSqlName, dateVBToC(tmDate));
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// The date is converted with dateVBToC, and the rate comes back as a double after the
        /// check.
        /// </summary>
        public override double AmTaxRate(String strTaxRateName, int lTaxLocId, DateTime tmDate, double dValue)
        {
            double dReturn = Am_TaxRate(hAmCurrentCnx, strTaxRateName, lTaxLocId, dateVBToC(tmDate), dValue);
            CheckDllCallResult();
            return dReturn;
        }

        /// <summary>
        /// Both dates go through dateVBToC. iType, lDuration, dCoeff and dPrice are passed as
        /// given, with no validation in this wrapper.
        /// </summary>
        public override double AmCalcDepr(int iType, int lDuration, double dCoeff, double dPrice, DateTime tmStart, DateTime tmDate)
        {
            double dReturn = Am_CalcDepr(hAmCurrentCnx, iType, lDuration, dCoeff, dPrice, dateVBToC(tmStart), dateVBToC(tmDate));
            CheckDllCallResult();
            return dReturn;
        }

        /// <summary>
        /// Authentication and impersonation run on the stored connection and return the native int
        /// after the check. Credentials are marshaled as ANSI strings.
        /// </summary>
        public override int AmAuthenticate(String strUser, String strPasswd)
        {
            int iReturn = Am_Authenticate(hAmCurrentCnx, strUser, strPasswd);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmAuthenticateUser(String strUser, String strPasswd)
        {
            int iReturn = Am_AuthenticateUser(hAmCurrentCnx, strUser, strPasswd);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmImpersonate(String strUser, String strPasswd)
        {
            int iReturn = Am_Impersonate(hAmCurrentCnx, strUser, strPasswd);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmSUImpersonate(String strAdminLogin, String strAdminPassword, String strLoginToImpersonate)
        {
            int iReturn = Am_SUImpersonate(hAmCurrentCnx, strAdminLogin, strAdminPassword, strLoginToImpersonate);
            CheckDllCallResult();
            return iReturn;
        }

        public override String AmCryptPassword(String strUser, String strPasswd)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_CryptPassword(hAmCurrentCnx, strUser, strPasswd, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override String AmOverflowTables(String strBasisTable)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_OverflowTables(hAmCurrentCnx, strBasisTable, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        /// <summary>
        /// Needs no connection: the version text and the build number below come from the library
        /// itself.
        /// </summary>
        public override String AmGetVersion()
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetVersion(strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override int AmBuildNumber()
        {
            int iReturn = Am_BuildNumber();
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmUpdateLoginSlot()
        {
            int iReturn = Am_UpdateLoginSlot(hAmCurrentCnx);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmIsModuleActive(String strModuleName)
        {
            int iReturn = Am_IsModuleActive(hAmCurrentCnx, strModuleName);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// Session items are addressed by section and entry. Reading uses the shared buffer, while
        /// setting and resetting return a checked int.
        /// </summary>
        public override string AmGetUserEnvSessionItem(String strSection, String strEntry)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = AC44.Am_GetUserEnvSessionItem(hAmCurrentCnx, strSection, strEntry, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override int AmSetUserEnvSessionItem(String strSection, String strEntry, String strValue)
        {
            int iReturn = AC44.Am_SetUserEnvSessionItem(hAmCurrentCnx, strSection, strEntry, strValue);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmResetUserEnvSession(String strSection)
        {
            int iReturn = AC44.Am_ResetUserEnvSession(hAmCurrentCnx, strSection);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// Forwards the arguments in native order, with dMaxCost passed as a double after the two
        /// int flags.
        /// </summary>
        public override int AmApproveRequest(int lReqId, String pszComment, int bCheckCompo, int bCheckCost, double dMaxCost)
        {
            int iReturn = AC44.Am_ApproveRequest(hAmCurrentCnx, lReqId, pszComment, bCheckCompo, bCheckCost, dMaxCost);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmRefuseRequest(int lReqId, String pszComment)
        {
            int iReturn = AC44.Am_RefuseRequest(hAmCurrentCnx, lReqId, pszComment);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmSetUseUserName(int bUseUserName)
        {
            int iReturn = AC44.Am_SetUseUserName(hAmCurrentCnx, bUseUserName);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmSeCreateDefVal(int iProductTypeNature)
        {
            int iReturn = AC44.Am_SeCreateDefVal(hAmCurrentCnx, iProductTypeNature);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// The purchasing helpers below forward ids and int flags such as bMergeLines to the native
        /// side on the stored connection, and return its int after the check.
        /// </summary>
        public override int AmCreatePOFromReq(int lReqId, int lSuppId)
        {
            int iReturn = Am_CreatePOFromReq(hAmCurrentCnx, lReqId, lSuppId);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmAddReqLineToPO(int lReqLineId, int lPOrdId, int bMergeLines)
        {
            int iReturn = Am_AddReqLineToPO(hAmCurrentCnx, lReqLineId, lPOrdId, bMergeLines);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmAddReqLinesToPO(int lReqId, int lPOrdId, int bMergeLines)
        {
            int iReturn = Am_AddReqLinesToPO(hAmCurrentCnx, lReqId, lPOrdId, bMergeLines);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmCreateEstimFromReq(int lReqId, int lSuppId)
        {
            int iReturn = Am_CreateEstimFromReq(hAmCurrentCnx, lReqId, lSuppId);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmAddReqLineToEstim(int lReqLineId, int lEstimId, int bMergeLines)
        {
            int iReturn = Am_AddReqLineToEstim(hAmCurrentCnx, lReqLineId, lEstimId, bMergeLines);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmAddReqLinesToEstim(int lReqId, int lEstimId, int bMergeLines)
        {
            int iReturn = Am_AddReqLinesToEstim(hAmCurrentCnx, lReqId, lEstimId, bMergeLines);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmCreateEstimsFromAllReqLines(int lReqId, int bMergeLines, int lDefSuppId)
        {
            int iReturn = Am_CreateEstimsFromAllReqLines(hAmCurrentCnx, lReqId, bMergeLines, lDefSuppId);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmCreatePOFromEstim(int lEstimId)
        {
            int iReturn = Am_CreatePOFromEstim(hAmCurrentCnx, lEstimId);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmAddEstimLineToPO(int lEstimLineId, int lPOrdId, int bMergeLines)
        {
            int iReturn = Am_AddEstimLineToPO(hAmCurrentCnx, lEstimLineId, lPOrdId, bMergeLines);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmAddEstimLinesToPO(int lEstimId, int lPOrdId, int bMergeLines)
        {
            int iReturn = Am_AddEstimLinesToPO(hAmCurrentCnx, lEstimId, lPOrdId, bMergeLines);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// dQty is a double, so fractional quantities pass through unchanged.
        /// </summary>
        public override int AmReceivePOLine(int lPOrdLineId, int lDelivId, double dQty)
        {
            int iReturn = Am_ReceivePOLine(hAmCurrentCnx, lPOrdLineId, lDelivId, dQty);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmCreateInvFromPO(int lPOrdId)
        {
            int iReturn = Am_CreateInvFromPO(hAmCurrentCnx, lPOrdId);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmAddPOLineToInv(int lPOrdLineId, int lInvId, double dQty)
        {
            int iReturn = Am_AddPOLineToInv(hAmCurrentCnx, lPOrdLineId, lInvId, dQty);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmAddAllPOLinesToInv(int lPOrdId, int lInvId)
        {
            int iReturn = Am_AddAllPOLinesToInv(hAmCurrentCnx, lPOrdId, lInvId);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmCreateAssetsAwaitingDelivery(int lPOrdId)
        {
            int iReturn = Am_CreateAssetsAwaitingDelivery(hAmCurrentCnx, lPOrdId);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmCreateDelivFromPO(int lPOrdId)
        {
            int iReturn = Am_CreateDelivFromPO(hAmCurrentCnx, lPOrdId);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmReceiveAllPOLines(int lPOrdId, int lDelivId)
        {
            int iReturn = Am_ReceiveAllPOLines(hAmCurrentCnx, lPOrdId, lDelivId);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmCreatePOsFromAllReqLines(int lReqId, int bMergeLines, int lDefSuppId)
        {
            int iReturn = Am_CreatePOsFromAllReqLines(hAmCurrentCnx, lReqId, bMergeLines, lDefSuppId);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmAddLicContentToRequest(int lRequestId, int lLicModelId, int lParent, int bExternalParent)
        {
            int iReturn = Am_AddLicContentToRequest(hAmCurrentCnx, lRequestId, lLicModelId, lParent, bExternalParent);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// The quantity is computed natively from the unit and description arguments. The four
        /// strings are marshaled as ANSI through the import's CharSet even though they carry no
        /// MarshalAs attribute.
        /// </summary>
        public override double AmCalculateCatRefQty(int lSetQty, int lUseUnitId, int lPurchUnitId, string strModelDesc, string strCatRefDesc, string strPurchUnit, string strUseUnit, double dPkgQty, double dUnitConv, double dReqLineQty)
        {
            double dReturn = AC44.Am_CalculateCatRefQty(hAmCurrentCnx, lSetQty, lUseUnitId, lPurchUnitId, strModelDesc, strCatRefDesc, strPurchUnit, strUseUnit, dPkgQty, dUnitConv, dReqLineQty);
            CheckDllCallResult();
            return dReturn;
        }

        /// <summary>
        /// Mirrors AmCalculateCatRefQty, with dCatRefQty as the last input in place of dReqLineQty.
        /// </summary>
        public override double AmCalculateReqLineQty(int lSetQty, int lUseUnitId, int lPurchUnitId, string strModelDesc, string strCatRefDesc, string strPurchUnit, string strUseUnit, double dPkgQty, double dUnitConv, double dCatRefQty)
        {
            double dReturn = AC44.Am_CalculateReqLineQty(hAmCurrentCnx, lSetQty, lUseUnitId, lPurchUnitId, strModelDesc, strCatRefDesc, strPurchUnit, strUseUnit, dPkgQty, dUnitConv, dCatRefQty);
            CheckDllCallResult();
            return dReturn;
        }

        public override int AmCreatePOrdersFromRequest(int lRequestId)
        {
            int iReturn = Am_CreatePOrdersFromRequest(hAmCurrentCnx, lRequestId);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmCreatePOrderFromRequest(int lRequestId, int lSupplierId)
        {
            int iReturn = Am_CreatePOrderFromRequest(hAmCurrentCnx, lRequestId, lSupplierId);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmAddRequestLineToPOrder(int lRequestLineId, int lPOrderId, double dQty, int bCanMerge)
        {
            int iReturn = Am_AddRequestLineToPOrder(hAmCurrentCnx, lRequestLineId, lPOrderId, dQty, bCanMerge);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmCreateReceiptFromPOrder(int lPOrderId)
        {
            int iReturn = Am_CreateReceiptFromPOrder(hAmCurrentCnx, lPOrderId);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmAddPOrderLineToReceipt(int lPOrderLineId, int lRecptId, double dQty, int bCanMerge)
        {
            int iReturn = Am_AddPOrderLineToReceipt(hAmCurrentCnx, lPOrderLineId, lRecptId, dQty, bCanMerge);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmCreateOrUpdateInvoiceFromReceipt(int lRecptId)
        {
            int iReturn = Am_CreateOrUpdateInvoiceFromReceipt(hAmCurrentCnx, lRecptId);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmAddReceiptLineToInvoice(int lRecptLineId, int lInvoiceId, double dQty, int bCanMerge)
        {
            int iReturn = Am_AddReceiptLineToInvoice(hAmCurrentCnx, lRecptLineId, lInvoiceId, dQty, bCanMerge);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmCreateReturnFromReceipt(int lRecptId)
        {
            int iReturn = Am_CreateReturnFromReceipt(hAmCurrentCnx, lRecptId);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// strCur has no MarshalAs attribute but is still marshaled as ANSI because of the import's
        /// CharSet.
        /// </summary>
        public override int AmCreateRequestToReceipt(double dQty, int lCatRefId, double dUnitPrice, string strCur, int lRequesterId, int lCostId, int lUserId, int lStockId)
        {
            int iReturn = Am_CreateRequestToReceipt(hAmCurrentCnx, dQty, lCatRefId, dUnitPrice, strCur, lRequesterId, lCostId, lUserId, lStockId);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmCreateRequestToInvoice(double dQty, int lCatRefId, double dUnitPrice, string strCur, int lRequesterId, int lCostId, int lUserId, int lStockId)
        {
            int iReturn = Am_CreateRequestToInvoice(hAmCurrentCnx, dQty, lCatRefId, dUnitPrice, strCur, lRequesterId, lCostId, lUserId, lStockId);
            CheckDllCallResult();
            return iReturn;
        }


        /// <summary>
        /// The return helpers share one shape: an item id, a return id and a merge flag, forwarded
        /// on the stored connection.
        /// </summary>
        public override int AmReturnAsset(int lAstId, int lReturnId, int bCanMerge)
        {
            int iReturn = Am_ReturnAsset(hAmCurrentCnx, lAstId, lReturnId, bCanMerge);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// Unlike the other return helpers, this one also takes a double quantity and a receipt
        /// line id.
        /// </summary>
        public override int AmReturnPortfolioItem(int lPfId, double dQty, int lFromRecptLineId, int lReturnId, int bCanMerge)
        {
            int iReturn = Am_ReturnPortfolioItem(hAmCurrentCnx, lPfId, dQty, lFromRecptLineId, lReturnId, bCanMerge);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmReturnTraining(int lTrainingId, int lReturnId, int bCanMerge)
        {
            int iReturn = Am_ReturnTraining(hAmCurrentCnx, lTrainingId, lReturnId, bCanMerge);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmReturnWorkOrder(int lWOId, int lReturnId, int bCanMerge)
        {
            int iReturn = Am_ReturnWorkOrder(hAmCurrentCnx, lWOId, lReturnId, bCanMerge);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmReturnContract(int lCntrId, int lReturnId, int bCanMerge)
        {
            int iReturn = Am_ReturnContract(hAmCurrentCnx, lCntrId, lReturnId, bCanMerge);
            CheckDllCallResult();
            return iReturn;
        }



        /// <summary>
        /// lQty is an int here, while AmAddCatRefToPOrder below takes a double quantity.
        /// </summary>
        public override int AmAddTemplateToRequest(int lReqId, int lTemplateId, int lQty, int bCanMerge)
        {
            int iReturn = Am_AddTemplateToRequest(hAmCurrentCnx, lReqId, lTemplateId, lQty, bCanMerge);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmAddTemplateToPOrder(int lRequestId, int lPOrderId, int lTemplateId, int lQty, int bCanMerge)
        {
            int iReturn = Am_AddTemplateToPOrder(hAmCurrentCnx, lRequestId, lPOrderId, lTemplateId, lQty, bCanMerge);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmAddCatRefToPOrder(int lRequestLineId, int lCatRefId, int lPOrderId, double dQty, int bCanMerge)
        {
            int iReturn = Am_AddCatRefToPOrder(hAmCurrentCnx, lRequestLineId, lCatRefId, lPOrderId, dQty, bCanMerge);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmAddCatRefAndCompositionToPOrder(int lPOrderId, int lCatRefId, double dCatRefQty, int lRequestId, double dUnitPrice, string strCur)
        {
            int iReturn = Am_AddCatRefAndCompositionToPOrder(hAmCurrentCnx, lPOrderId, lCatRefId, dCatRefQty, lRequestId, dUnitPrice, strCur);
            CheckDllCallResult ();
            return iReturn;
        }

        public override int AmMapSubReqLineAgent(int lRequestLineId, int lPorderLineId)
        {
            int iReturn = Am_MapSubReqLineAgent(hAmCurrentCnx, lRequestLineId, lPorderLineId);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmInstantiateReqLine(int lRequestLineId, int bFinal, int lPOrderLineId, double dQty)
        {
            int iReturn = Am_InstantiateReqLine(hAmCurrentCnx, lRequestLineId, bFinal, lPOrderLineId, dQty);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmInstantiateRequest(int lRequestId, int lMulFactor)
        {
            int iReturn = Am_InstantiateRequest(hAmCurrentCnx, lRequestId, lMulFactor);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// The price comes back as a double. Its currency text is a separate call,
        /// AmGetPOLinePriceCur, which uses the shared buffer.
        /// </summary>
        public override double AmGetPOLinePrice(int lPOrdLineId)
        {
            double dReturn = Am_GetPOLinePrice(hAmCurrentCnx, lPOrdLineId);
            CheckDllCallResult();
            return dReturn;
        }

        public override String AmGetPOLinePriceCur(int lPOrdLineId)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetPOLinePriceCur(hAmCurrentCnx, lPOrdLineId, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override String AmGetPOLineReference(int lPOrdLineId)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetPOLineReference(hAmCurrentCnx, lPOrdLineId, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override int AmUpdateUser(int lId, string strNTUserName, string strNTDomain, string strNTUserDesc)
        {
            int iReturn = Am_UpdateUser(hAmCurrentCnx, lId, strNTUserName, strNTDomain, strNTUserDesc);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// Runs on the stored connection and returns the native int after the check; both passwords
        /// are sent as ANSI strings.
        /// </summary>
        public override int AmResetPassword(string strOldPassword, string strNewPassword)
        {
            int iReturn = Am_ResetPassword(hAmCurrentCnx, strOldPassword, strNewPassword);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmResetUserPassword(string strUser, string strPasswd, string strNewPasswd)
        {
            int iReturn = Am_ResetUserPassword(hAmCurrentCnx, strUser, strPasswd, strNewPasswd);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmComputeLicAndInstallCounts(int lSLCountId)
        {
            int iReturn = Am_ComputeLicAndInstallCounts(hAmCurrentCnx, lSLCountId);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmComputeAllLicAndInstallCounts()
        {
            int iReturn = Am_ComputeAllLicAndInstallCounts(hAmCurrentCnx);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmDefEscalationScheme(string strLocFullName, int lSeverityLvl)
        {
            int iReturn = Am_DefEscalationScheme(hAmCurrentCnx, strLocFullName, lSeverityLvl);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmDefGroup(int lProblemClassId, string strLocFullName, int lAssetMainCntId)
        {
            int iReturn = Am_DefGroup(hAmCurrentCnx, lProblemClassId, strLocFullName, lAssetMainCntId);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmDefAssignee(int lGroupId)
        {
            int iReturn = Am_DefAssignee(hAmCurrentCnx, lGroupId);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// The new event number is written into strAmBuf and returned as text. The native return is
        /// kept in lAmStatus instead of being checked.
        /// </summary>
        public override string AmCreateInputEvent(string strCategory, string strMessage, int lRemoveFlag)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_CreateInputEvent(hAmCurrentCnx, strCategory, strMessage, lRemoveFlag, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        /// <summary>
        /// Takes an event number as text, the form AmCreateInputEvent returns, and gives back the
        /// status as an int after the check.
        /// </summary>
        public override int AmGetInputEventStatus(string strEventNo)
        {
            int iReturn = Am_GetInputEventStatus(hAmCurrentCnx, strEventNo);
            CheckDllCallResult();
            return iReturn;
        }

        public override string AmGetInputEventResultCode(string strEventNo)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetInputEventResultCode(hAmCurrentCnx, strEventNo, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override string AmGetInputEventMessage(string strEventNo)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetInputEventMessage(hAmCurrentCnx, strEventNo, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override string AmGetInputEventFailureReason(string strEventNo)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetInputEventFailureReason(hAmCurrentCnx, strEventNo, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override int AmSetInputEventStatus(string strEventNo, int lStatus, string strResCode, string strFailureReason)
        {
            int iReturn = Am_SetInputEventStatus(hAmCurrentCnx, strEventNo, lStatus, strResCode, strFailureReason);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// The output event methods mirror the input event methods one for one, each calling the
        /// matching output entry point.
        /// </summary>
        public override string AmCreateOutputEvent(string strCategory, string strMessage, int lRemoveFlag)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_CreateOutputEvent(hAmCurrentCnx, strCategory, strMessage, lRemoveFlag, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override int AmGetOutputEventStatus(string strEventNo)
        {
            int iReturn = Am_GetOutputEventStatus(hAmCurrentCnx, strEventNo);
            CheckDllCallResult();
            return iReturn;
        }

        public override string AmGetOutputEventResultCode(string strEventNo)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetOutputEventResultCode(hAmCurrentCnx, strEventNo, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override string AmGetOutputEventMessage(string strEventNo)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetOutputEventMessage(hAmCurrentCnx, strEventNo, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override string AmGetOutputEventFailureReason(string strEventNo)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetOutputEventFailureReason(hAmCurrentCnx, strEventNo, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override int AmSetOutputEventStatus(string strEventNo, int lStatus, string strResCode, string strFailureReason)
        {
            int iReturn = Am_SetOutputEventStatus(hAmCurrentCnx, strEventNo, lStatus, strResCode, strFailureReason);
            CheckDllCallResult();
            return iReturn;
        }

        // Doc

        public override int AmImportDocument(int lDocObjId, string strTableName, string strFileName, string strCategory, string strDesignation)
        {
            // File names are marshaled as ANSI, so a path with characters outside the system code
            // page may not reach the native side unchanged.
            int iReturn = Am_ImportDocument(hAmCurrentCnx, lDocObjId, strTableName, strFileName, strCategory, strDesignation);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmExportDocument(int lDocId, string strFileName)
        {
            int iReturn = Am_ExportDocument(hAmCurrentCnx, lDocId, strFileName);
            CheckDllCallResult();
            return iReturn;
        }

        // Cabling

        public override int AmFindCable(int lPrevCableId, string strCabType, int lUserId, int lHostId, string strCableRole)
        {
            // The previous cable id is forwarded as given. The wrapper keeps no search state
            // between calls, so any continuation depends on the id the caller passes.
            int iReturn = Am_FindCable(hAmCurrentCnx, lPrevCableId, strCabType, lUserId, lHostId, strCableRole);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmCreateCable(int lModelId, int lUserId, int lHostId, string strCableRole, int lProjectId, int lWorkOrderId, string strComment, int lLabelRuleId, string strLabel)
        {
            int iReturn = Am_CreateCable(hAmCurrentCnx, lModelId, lUserId, lHostId, strCableRole, lProjectId, lWorkOrderId, strComment, lLabelRuleId, strLabel);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmMoveCable(int lCableId, int lToLocId, int lProjectId, int lWorkOrderId, string strComment)
        {
            int iReturn = Am_MoveCable(hAmCurrentCnx, lCableId, lToLocId, lProjectId, lWorkOrderId, strComment);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmRemoveCable(int lCableId, int lProjectId, int lWorkOrderId, string strComment)
        {
            int iReturn = Am_RemoveCable(hAmCurrentCnx, lCableId, lProjectId, lWorkOrderId, strComment);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmFindDevice(int lPrevDeviceId, string strDeviceType, int lLocationId)
        {
            int iReturn = Am_FindDevice(hAmCurrentCnx, lPrevDeviceId, strDeviceType, lLocationId);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmCreateDevice(int lModelId, int lLocationId, int lProjectId, int lWorkOrderId, int lLabelRuleId, string strComment)
        {
            int iReturn = Am_CreateDevice(hAmCurrentCnx, lModelId, lLocationId, lProjectId, lWorkOrderId, lLabelRuleId, strComment);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmMoveDevice(int lDeviceId, int lToLocationId, int lProjectId, int lWorkOrderId, string strComment)
        {
            int iReturn = Am_MoveDevice(hAmCurrentCnx, lDeviceId, lToLocationId, lProjectId, lWorkOrderId, strComment);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmRemoveDevice(int lDeviceId, int lProjectId, int lWorkOrderId, string strComment)
        {
            int iReturn = Am_RemoveDevice(hAmCurrentCnx, lDeviceId, lProjectId, lWorkOrderId, strComment);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// Like AmFindCable, it keeps no state between calls; the previous id for a follow-up
        /// lookup comes from the caller.
        /// </summary>
        public override int AmFindTermField(int lDutyId, int lLocationId, int lPrevTermFieldId)
        {
            int iReturn = Am_FindTermField(hAmCurrentCnx, lDutyId, lLocationId, lPrevTermFieldId);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmFindTermDevice(int iPrevTermSeq, int lTermFieldId, string strCableRole, int bPinBased, int iPinPortCount, int bCheckAvail)
        {
            int iReturn = Am_FindTermDevice(hAmCurrentCnx, iPrevTermSeq, lTermFieldId, strCableRole, bPinBased, iPinPortCount, bCheckAvail);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetNextCablePair(int lCableId, int lPairTypeId, int iStartPairSeq)
        {
            int iReturn = Am_GetNextCablePair(hAmCurrentCnx, lCableId, lPairTypeId, iStartPairSeq);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetNextAssetPin(int lAssetId, int bPinPortDir, int iPrevPinSeq)
        {
            int iReturn = Am_GetNextAssetPin(hAmCurrentCnx, lAssetId, bPinPortDir, iPrevPinSeq);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetNextCableBundle(int lCableId, int lDutyId, int bCheckUser, int bCheckHost, int bUserAvail, int bHostAvail)
        {
            int iReturn = Am_GetNextCableBundle(hAmCurrentCnx, lCableId, lDutyId, bCheckUser, bCheckHost, bUserAvail, bHostAvail);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmCreateCableBundle(int lCableId, int lPairTypeId, int lDutyId, int iPairCount, int iStartPairSeq, int bLogError)
        {
            int iReturn = Am_CreateCableBundle(hAmCurrentCnx, lCableId, lPairTypeId, lDutyId, iPairCount, iStartPairSeq, bLogError);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmGetNextAssetPort(int lAssetId, int lCabCnxTypeId, int lDutyId, int bCheckUser, int bCheckHost, int bUserAvail, int bHostAvail, int bPinPortDir, int iPrevPortSeq)
        {
            int iReturn = Am_GetNextAssetPort(hAmCurrentCnx, lAssetId, lCabCnxTypeId, lDutyId, bCheckUser, bCheckHost, bUserAvail, bHostAvail, bPinPortDir, iPrevPortSeq);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmCreateAssetPort(int lAssetId, int lCabCnxTypeId, int lDutyId, int iPinCount, int bPinPortDir, int iConnStatus, int bConsecutivePins, int iPrevPinSeq, int bLogError)
        {
            int iReturn = Am_CreateAssetPort(hAmCurrentCnx, lAssetId, lCabCnxTypeId, lDutyId, iPinCount, bPinPortDir, iConnStatus, bConsecutivePins, iPrevPinSeq, bLogError);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmCreateCableLink(int lCableId, int lDutyId, int lBundleId, int lPrevLinkId, int iTraceDir, int lLabelRuleId)
        {
            int iReturn = Am_CreateCableLink(hAmCurrentCnx, lCableId, lDutyId, lBundleId, lPrevLinkId, iTraceDir, lLabelRuleId);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmCreateDeviceLink(int lAssetId, int lPortId, int lPrevLinkId, int iTraceDir, int lLabelRuleId)
        {
            int iReturn = Am_CreateDeviceLink(hAmCurrentCnx, lAssetId, lPortId, lPrevLinkId, iTraceDir, lLabelRuleId);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmCreateTraceLink(int iLinkType, int lAstCabId, int lPrtBunId, int lPrevLinkId, int iTraceDir, int lDutyId, int lLabelRuleId)
        {
            int iReturn = Am_CreateTraceLink(hAmCurrentCnx, iLinkType, lAstCabId, lPrtBunId, lPrevLinkId, iTraceDir, lDutyId, lLabelRuleId);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// Ten arguments besides the connection handle are forwarded in native order. Source and
        /// destination link types and ids are not validated here.
        /// </summary>
        public override int AmConnectTrace(int iSrcLinkType, int lSrcPortBunId, int lSrcLabelRuleId, int iDestLinkType, int lDestPortBunId, int lDestLabelRuleId, int iTraceDir, int lDutyId, string strComment, int lCabTraceOutId)
        {
            int iReturn = Am_ConnectTrace(hAmCurrentCnx, iSrcLinkType, lSrcPortBunId, lSrcLabelRuleId, iDestLinkType, lDestPortBunId, lDestLabelRuleId, iTraceDir, lDutyId, strComment, lCabTraceOutId);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmCreateTraceHist(int lSrcLinkId, int lDestLinkId, int iTraceDir, int lCabTraceOutId, string strComment)
        {
            int iReturn = Am_CreateTraceHist(hAmCurrentCnx, lSrcLinkId, lDestLinkId, iTraceDir, lCabTraceOutId, strComment);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// strDelimiter goes before the buffer and bUpdateFlag after its length, matching the
        /// native argument order. The trace text comes back through the shared buffer.
        /// </summary>
        public override string AmGetTraceFromHist(int lProjTraceOutId, int iTraceDir, string strDelimiter, int bUpdateFlag)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetTraceFromHist(hAmCurrentCnx, lProjTraceOutId, iTraceDir, strDelimiter, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT, bUpdateFlag);
            return strAmBuf.ToString();
        }

        public override int AmRefreshTraceHist(int lCabTraceOutId, int lTraceHistId)
        {
            int iReturn = Am_RefreshTraceHist(hAmCurrentCnx, lCabTraceOutId, lTraceHistId);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmFindRootLink(int lLinkId)
        {
            int iReturn = Am_FindRootLink(hAmCurrentCnx, lLinkId);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmDisconnectTrace(int lStartId, int lEndId, string strComment, int lCabTraceOutId)
        {
            int iReturn = Am_DisconnectTrace(hAmCurrentCnx, lStartId, lEndId, strComment, lCabTraceOutId);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// The trace text is capped at CONST_MAX_TEXT_LENGHT characters by the fixed buffer, unlike
        /// the list queries, which use the long limit.
        /// </summary>
        public override string AmGetTrace(int lUserId, int lHostId, int iTraceDir, int iTraceType, int bFullTrace)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_GetTrace(hAmCurrentCnx, lUserId, lHostId, iTraceDir, iTraceType, bFullTrace, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override int AmCreateProjectTrace(int lProjectId, int lWorkOrderId, int iTraceType, int lDutyId, string strModLinkLabel, string strTrace, string strComment)
        {
            int iReturn = Am_CreateProjectTrace(hAmCurrentCnx, lProjectId, lWorkOrderId, iTraceType, lDutyId, strModLinkLabel, strTrace, strComment);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmCreateProjectCable(int lProjectId, int lWorkOrderId, int lCableId, string strComment)
        {
            int iReturn = Am_CreateProjectCable(hAmCurrentCnx, lProjectId, lWorkOrderId, lCableId, strComment);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmCreateProjectDevice(int lProjectId, int lWorkOrderId, int lAssetId, string strComment)
        {
            int iReturn = Am_CreateProjectDevice(hAmCurrentCnx, lProjectId, lWorkOrderId, lAssetId, strComment);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmCheckTraceDone(int lPortId, int lBundleId, int iTraceDir)
        {
            int iReturn = Am_CheckTraceDone(hAmCurrentCnx, lPortId, lBundleId, iTraceDir);
            CheckDllCallResult();
            return iReturn;
        }

        public override string AmRefreshLabel(int lMainId, string strTableName)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_RefreshLabel(hAmCurrentCnx, lMainId, strTableName, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        public override string AmFormatLong(int lNumber, string strFormat)
        {
            ClearStringBuffer(AC44.CONST_MAX_TEXT_LENGHT);
            lAmStatus = Am_FormatLong(hAmCurrentCnx, lNumber, strFormat, strAmBuf, AC44.CONST_MAX_TEXT_LENGHT);
            return strAmBuf.ToString();
        }

        // Actions

        public override int AmExecuteActionByName(string strSqlName, string strTableName, int lRecordId)
        {
            // Runs an action, chosen by SQL name or by id, against a table name and record id on
            // the stored connection, and returns the native int after the check.
            int iReturn = Am_ExecuteActionByName(hAmCurrentCnx, strSqlName, strTableName, lRecordId);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmExecuteActionById(int lActionId, string strTableName, int lRecordId)
        {
            int iReturn = Am_ExecuteActionById(hAmCurrentCnx, lActionId, strTableName, lRecordId);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmActionExec(string strFileName, string strDirectory, string strParameters, string strTable, int lRecordId)
        {
            int iReturn = Am_ActionExec(hAmCurrentCnx, strFileName, strDirectory, strParameters, strTable, lRecordId);
            CheckDllCallResult();
            return iReturn;
        }

        public override int AmActionDde(string strService, string strTopic, string strCommand, string strFileName, string strDirectory, string strParameters, string strTable, int lRecordId)
        {
            int iReturn = Am_ActionDde(hAmCurrentCnx, strService, strTopic, strCommand, strFileName, strDirectory, strParameters, strTable, lRecordId);
            CheckDllCallResult();
            return iReturn;
        }

        /// <summary>
        /// All string arguments, including recipients and message, are marshaled as ANSI, while
        /// iPriority and bAcknowledge pass as ints.
        /// </summary>
        public override int AmActionMail(string strTo, string strCc, string strCcc, string strSubject, string strMessage, int iPriority, int bAcknowledge, string strRefObject, string strTable, int lRecordId)
        {
            int iReturn = Am_ActionMail(hAmCurrentCnx, strTo, strCc, strCcc, strSubject, strMessage, iPriority, bAcknowledge, strRefObject, strTable, lRecordId);
            CheckDllCallResult();
            return iReturn;
        }
    }
}
