/*
 * Declares an abstract wrapper over a handle-based AC API and builds shared helpers on top of it,
 * so each concrete subclass only supplies the raw Am* calls. The helpers turn the last API error
 * into an exception, size the reusable string and byte buffers from field metadata, and convert
 * between Unix-second integers and DateTime. They also map AC field types to .NET types and copy
 * an AQL query result into a DataTable. The rest keeps a run log in the amProcess table: prc_Start
 * or prc_StartContinous creates or reuses a row and returns its id, prc_Update, prc_End and
 * prc_EndError change that row only while its ilStatus is still running, prc_Error writes a
 * one-off error row, and prc_Report emails a summary of matching rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Data;
using System.Security.Cryptography;
using System.Net.Mail;
using System.Diagnostics;

using ACDbDef = ITAM.AC.AC_52.ACDeclare;

namespace ITAM.AC
{
	/// <summary>
	/// Subclasses provide every abstract Am* member, and the concrete methods below reach the API
	/// only through those members, so they behave the same over any implementation. Handles are
	/// plain Int32 values, and each helper here that obtains a field, record or query handle
	/// releases it with AmReleaseHandle after use.
	/// </summary>
	public abstract class ACDb
	{
		/// <summary>
		/// Capacity used by ClearStringBuffer(hApiObject, lFieldPos) when the field is not of type
		/// String and has no declared size to size the buffer from.
		/// </summary>
		protected const Int32 CONST_MAX_TEXT_LENGHT = 10000;
		protected const Int32 CONST_MAX_LONG_TEXT_LENGTH = 10000000;
		#region protected attributes
		/// <summary>
		/// Shared text buffer; ClearStringBuffer replaces it with a new StringBuilder of the wanted
		/// capacity rather than clearing it in place, so any reference taken earlier keeps the old
		/// builder.
		/// </summary>
		protected StringBuilder strAmBuf;
		/// <summary>
		/// Shared byte buffer; ClearByteBuffer replaces it with a new array of the requested size,
		/// so its Length always equals the last size asked for.
		/// </summary>
		protected byte[] byteAmBuf;
		protected Int32 lAmStatus;
		protected Int32 hAmCurrentCnx;
		#endregion

		/// <summary>
		/// Modes for the checkIfRunning argument of prc_Start, prc_StartContinous and
		/// prc_IsRunning: NONE skips the check, NAME counts running rows with the same Name, GROUP
		/// counts running rows with the same GroupText, and ANY counts every running row. Any other
		/// value is treated like NONE by prc_IsRunning.
		/// </summary>
		public const Int32 AMPROCESS_CHECK_NONE = 0;	
		public const Int32 AMPROCESS_CHECK_NAME = 1;	
		public const Int32 AMPROCESS_CHECK_GROUP = 2;	
		public const Int32 AMPROCESS_CHECK_ANY = 9;		

		/// <summary>
		/// Values written to amProcess.ilStatus. Start methods write RUNNING, or OTHER when a
		/// running-check refuses the start; prc_End writes ARCHIVED and prc_EndError writes ERROR.
		/// prc_Update, prc_End and prc_EndError act only on a row whose status is RUNNING, and the
		/// running-check counts only RUNNING rows.
		/// </summary>
		private const Int32 AMPROCESS_STATUS_ARCHIVED = 0;
		private const Int32 AMPROCESS_STATUS_RUNNING = 1;
		private const Int32 AMPROCESS_STATUS_ERROR = 2;
		private const Int32 AMPROCESS_STATUS_OTHER = 3;

		/// <summary>
		/// Integer codes returned by AmGetFieldType, recovered by a plain cast. A code outside this
		/// list still casts without error and is rejected later by the default branches of the
		/// switches that use it, as is Unknown.
		/// </summary>
		public enum ACFieldType : int
		{
			Unknown = 0,
			Byte = 1,
			Short = 2,
			Long = 3,
			Float = 4,
			Double = 5,
			String = 6,
			TimeStamp = 7,
			Bin = 8,
			Blob = 9,
			Date = 10,
			Time = 11,
			Memo = 12
		}

		/// <summary>
		/// Integer codes returned by AmGetFieldUserType. The numbering skips 6 and 9, so a cast of
		/// those values yields an enum value with no name rather than an error.
		/// </summary>
		public enum ACFieldUserType : int
		{
			Default = 0,
			Number = 1,
			YesNo = 2,
			Money = 3,
			DateOnly = 4,
			DateAndTime = 5,
			SystemItemizedList = 7,
			CustomItemizedList = 8,
			Percentage = 10,
			TimeSpan = 11,
			TableOrFieldSQLName = 12
		}

		/// <summary>
		/// ordinal version of the active AC instance. This version is the result of Mid(AmGetVersion(),1, leftpos("."))
		/// </summary>
		public abstract ACDbDef.ACVersion Version { get; }

		#region Abstract methods
		/// <summary>
		/// Each member maps one API entry point. Most return an Int32 that is either a handle or a
		/// status; the helpers in this class treat a query call returning 0 as a positioned row and
		/// rely on AmLastError and AmLastErrorMsg for error details.
		/// </summary>
		public abstract void AmCleanup();
		public abstract Int32 AmGetFieldCount(Int32 hApiObject);
		public abstract Int32 AmGetField(Int32 hApiObject, Int32 lPos);
		public abstract Int32 AmGetFieldFromName(Int32 hApiObject, String strName);
		public abstract String AmGetFieldName(Int32 hApiObject, Int32 lFieldPos);
		public abstract String AmGetFieldRights(Int32 hApiObject, Int32 lFieldPos);
		public abstract String AmGetFieldStrValue(Int32 hApiObject, Int32 lFieldPos);
		public abstract Int32 AmGetFieldLongValue(Int32 hApiObject, Int32 lFieldPos);
		public abstract Double AmGetFieldDoubleValue(Int32 hApiObject, Int32 lFieldPos);
		public abstract DateTime? AmGetFieldDateValue(Int32 hApiObject, Int32 lFieldPos);
		public abstract DateTime? AmGetFieldDateOnlyValue(Int32 hApiObject, Int32 lFieldPos);
		public abstract Int32 AmGetFieldBlobLengthEx(Int32 hApiObject, Int32 lFieldPos);
		public abstract byte[] AmGetFieldBlobValueEx(Int32 hApiObject, Int32 lFieldPos);
		public abstract Int32 AmGetLinkFeatureValue(Int32 hApiObject, Int32 lFieldPos, Int32 lRecordId);
		public abstract Int32 AmReleaseHandle(Int32 hApiObject);
		public abstract Int32 AmIsConnected();
		public abstract Int32 AmGetTableCount();
		public abstract Int32 AmGetTable(Int32 lPos);
		public abstract Int32 AmGetTableFromName(String strName);
		public abstract String AmGetFieldLabelFromName(String strTableName, String strFieldName);
		public abstract String AmGetFieldFormatFromName(String strTableName, String strFieldName);
		public abstract String AmGetSelfFromMainId(String strTableName, Int32 Id);
		public abstract Int32 AmQueryCreate();
		public abstract Int32 AmCreateRecord(String strTable);
		public abstract Int32 AmGetRecordFromMainId(String strTable, Int32 lId);
		public abstract Int32 AmCloseAllChilds();
		public abstract Int32 AmCloseAllChildren();
		public abstract Int32 AmLastError();
		public abstract String AmLastErrorMsg();
		public abstract Int32 AmClearLastError();
		public abstract Int32 AmCloseConnection();
		public abstract Int32 AmStartTransaction();
		public abstract Int32 AmFlushTransaction();
		public abstract Int32 AmCommit();
		public abstract Int32 AmRollback();
		public abstract String AmConnectionName();
		public abstract String AmGetTableName(Int32 hApiTable);
		public abstract String AmGetTableRights(Int32 hApiTable);
		public abstract Int32 AmGetMainField(Int32 hApiTable);
		public abstract Int32 AmGetMemoField(Int32 hApiTable);
		public abstract String AmGetTableLabel(Int32 hApiTable);
		public abstract String AmGetTableDescription(Int32 hApiTable);
		public abstract String AmGetTableSqlName(Int32 hApiTable);
		public abstract Int32 AmGetLinkCount(Int32 hApiTable);
		public abstract Int32 AmGetLink(Int32 hApiTable, Int32 lPos);
		public abstract Int32 AmGetLinkFromName(Int32 hApiTable, String strName);
		public abstract Int32 AmGetFeatCount(Int32 hApiTable);
		public abstract Int32 AmGetFeat(Int32 hApiTable, Int32 lPos);
		public abstract Int32 AmGetCalcFieldCount(Int32 hApiTable);
		public abstract Int32 AmGetCalcField(Int32 hApiTable, Int32 lPos);
		public abstract Int32 AmGetIndexCount(Int32 hApiTable);
		public abstract Int32 AmGetIndex(Int32 hApiTable, Int32 lPos);
		public abstract Int32 AmGetAutoReferIndex(Int32 hApiTable);
		public abstract Int32 AmGetReconcIndex(Int32 hApiTable);
		public abstract Int32 AmGetInternationalIndex(Int32 hApiTable);
		public abstract Int32 AmGetHierarchyParentField(Int32 hApiTable);
		public abstract Int32 AmGetHierarchyField(Int32 hApiTable);
		public abstract Int32 AmGetHierarchyTestField(Int32 hApiTable);
		public abstract String AmGetHierarchyLastCs(Int32 hApiTable);
		public abstract Int32 AmGetFieldSize(Int32 hApiField);
		public abstract Int32 AmGetFieldType(Int32 hApiField);
		public abstract Int32 AmIsFieldMainKey(Int32 hApiField);
		public abstract Int32 AmIsFieldPrimaryKey(Int32 hApiField);
		public abstract Int32 AmIsFieldForeignKey(Int32 hApiField);
		public abstract Int32 AmIsFieldIndexed(Int32 hApiField);
		public abstract Int32 AmIsLink(Int32 hApiField);
		public abstract Int32 AmGetSourceTable(Int32 hApiField);
		public abstract Int32 AmGetTargetTable(Int32 hApiField);
		public abstract Int32 AmGetForeignKey(Int32 hApiField);
		public abstract Int32 AmGetLinkDstField(Int32 hApiField);
		public abstract Int32 AmGetReverseLink(Int32 hApiField);
		public abstract Int32 AmGetLinkType(Int32 hApiField);
		public abstract Int32 AmGetLinkCardinality(Int32 hApiField);
		public abstract Int32 AmIsTypedLink(Int32 hApiField);
		public abstract Int32 AmGetTypedLinkField(Int32 hApiField);
		public abstract String AmGetFieldSqlName(Int32 hApiField);
		public abstract String AmGetFieldLabel(Int32 hApiField);
		public abstract String AmGetFieldDescription(Int32 hApiField);
		public abstract Int32 AmGetFieldUserType(Int32 hApiField);
		public abstract String AmGetFieldFormat(Int32 hApiField);
		public abstract Int32 AmHasRelTable(Int32 hApiField);
		public abstract Int32 AmGetRelTable(Int32 hApiField);
		public abstract Int32 AmGetRelSrcField(Int32 hApiField);
		public abstract Int32 AmGetRelDstField(Int32 hApiField);
		public abstract String AmGetIndexName(Int32 hApiIndex);
		public abstract Int32 AmGetIndexFlags(Int32 hApiIndex);
		public abstract Int32 AmGetIndexFieldCount(Int32 hApiIndex);
		public abstract Int32 AmGetIndexField(Int32 hApiIndex, Int32 lPos);
		public abstract Int32 AmQueryStartTable(Int32 hApiQuery);
		public abstract Int32 AmQueryExec(Int32 hApiQuery, String strQueryCommand);
		public abstract Int32 AmQueryGet(Int32 hApiQuery, String strQueryCommand);
		public abstract Int32 AmQueryNext(Int32 hApiQuery);
		public abstract Int32 AmQueryStop(Int32 hApiQuery);
		public abstract Int32 AmGetRecordHandle(Int32 hApiQuery);
		public abstract Int32 AmQuerySetAddMainField(Int32 hApiQuery, Int32 bAddMainField);
		public abstract Int32 AmQuerySetFullMemo(Int32 hApiQuery, Int32 bFullMemo);
		public abstract Int32 AmSetFieldStrValue(Int32 hApiRecord, String strFieldName, String strValue);
		public abstract Int32 AmSetFieldLongValue(Int32 hApiRecord, String strFieldName, Int32 lValue);
		public abstract Int32 AmSetFieldDoubleValue(Int32 hApiRecord, String strFieldName, Double dValue);
		public abstract Int32 AmSetFieldDateValue(Int32 hApiRecord, String strFieldName, DateTime? tmValue);
		public abstract Int32 AmSetFieldDateOnlyValue(Int32 hApiRecord, String strFieldName, DateTime? ptmValue);
		public abstract Int32 AmSetFieldBlobValue(Int32 hApiRecord, String strFieldName, byte[] membufBlob);
		public abstract Int32 AmSetLinkFeatureValue(Int32 hApiRecord, String strFeatSqlName, String strDstSelfValue, Int32 lDstId);
		public abstract Int32 AmUpdateRecord(Int32 hApiRecord);
		public abstract Int32 AmInsertRecord(Int32 hApiRecord);
		public abstract Int32 AmDuplicateRecord(Int32 hApiRecord, Int32 bInsert);
		public abstract Int32 AmGetRecordId(Int32 hApiRecord);
		public abstract Int32 AmDeleteRecord(Int32 hApiRecord);
		public abstract Int32 AmPurgeRecord(Int32 hApiRecord);
		public abstract Int32 AmArchiveRecord(Int32 hApiRecord);
		public abstract Int32 AmBackupRecord(Int32 hApiRecord);
		public abstract Int32 AmRestoreRecord(Int32 hApiRecord);
		public abstract Int32 AmSetLink(Int32 hApiRecord, String strLinkName, Int32 hpRecDest);
		public abstract Int32 AmClearLink(Int32 hApiRecord, String strLinkName);
		public abstract Int32 AmAddLink(Int32 hApiRecord, String strLinkName, Int32 hpRecDest);
		public abstract Int32 AmRemoveLink(Int32 hApiRecord, String strLinkName, Int32 hpRecDest);
		public abstract Int32 AmCreateLink(Int32 hApiRecord, String strLinkName, Int32 hpRecDest);
		public abstract Int32 AmDeleteLink(Int32 hApiRecord, String strLinkName, Int32 hpRecDest);
		public abstract Int32 AmGetFieldBlobLength(Int32 hApiRecord, Int32 lFieldId);
		public abstract byte[] AmGetFieldBlobValue(Int32 hApiRecord);
		public abstract Int32 AmOpenConnection(String strDataSource, String strUser, String strPwd);
		public abstract Int32 AmSetDbOption(String strOptionName, String strValue);
		public abstract Int32 AmStartAdbLog(Int32 lLogMask);
		public abstract Int32 AmStopAdbLog();
		public abstract Int32 AmClearAdbLog();
		public abstract Int32 AmLogDebug(String strMessage);
		public abstract String AmGenSqlName(String strText);
		public abstract Int32 AmRgbColor(String strText);
		public abstract String AmCurrentLanguage();
		public abstract String AmCurrentIsoLang();
		public abstract String AmListToString(String strSource, String strColSep, String strLineSep, String strIdSep);
		public abstract Double AmConvertStringToDouble(String strSrc);
		public abstract String AmConvertDoubleToString(Double dSrc);
		public abstract Double AmConvertStringToMonetary(String strSrc);
		public abstract String AmConvertMonetaryToString(Double dSrc);
		public abstract DateTime AmCurrentDate();
		public abstract DateTime AmDateAdd(DateTime tmStart, Int32 tsDuration);
		public abstract DateTime AmDateAddLogical(DateTime tmStart, Int32 tsDuration);
		public abstract Int32 AmDateDiff(DateTime tmEnd, DateTime tmStart);
		public abstract String AmSqlTextConst(String strText);
		public abstract Int32 AmRefreshAllCaches();
		public abstract String AmEnumValList(String strEnumName, Int32 bNoCase, String strLineSep);
		public abstract String AmApiCryptPassword(String strLogin, String strPassword);
		public abstract String AmRevCryptPassword(String strPassword);
		public abstract Int32 AmLoginId();
		public abstract String AmLoginName();
		public abstract Int32 AmHasAdminPrivilege();
		public abstract String AmTableDesc(String strSqlName);
		public abstract Double AmConvertCurrency(DateTime tmDate, String strSrcName, String strDstName, Double dVal);
		public abstract String AmDefaultCurrency();
		public abstract Int32 AmConvertDateStringToUnix(String strDate);
		public abstract String AmConvertDateUnixToString(Int32 lUnixDate);
		public abstract String AmConvertDateUnixToIntl(Int32 lUnixDate);
		public abstract Int32 AmConvertDateIntlToUnix(String strDate);
		public abstract DateTime AmCurrentServerDate();
		public abstract Int32 AmDbExecAql(String strAqlStatement);
		public abstract Int32 AmDbGetLong(String strQuery);
		public abstract Double AmDbGetDouble(String strQuery);
		public abstract Int32 AmDbGetDate(String strQuery, ref DateTime ptsVal);
		public abstract Int32 AmDbGetPk(String strTableName, String strWhere);
		public abstract String AmDbGetList(String strQuery, String strColSep, String strLineSep, String strIdSep);
		public abstract String AmDbGetListEx(String strQuery, String strColSep, String strLineSep, String strIdSep);
		public abstract String AmDbGetString(String strQuery, String strColSep, String strLineSep);
		public abstract String AmDbGetStringEx(String strQuery, String strColSep, String strLineSep);
		public abstract String AmGetComputeString(String strTableName, Int32 lRecordId, String strTemplate);
		public abstract Int32 AmCalcConsolidatedFeature(Int32 lCalcFeatId, String strSQLTableName);
		public abstract Int32 AmGetConnection(String strDataSource, String strSudoerUser, String strSudoerPwd, String strUser);
		public abstract Int32 AmReleaseConnection(Int32 hpCnxBase);
		public abstract String AmGetCurrentNTDomain();
		public abstract String AmGetCurrentNTUser();
		public abstract String AmGetNTDomains();
		public abstract String AmGetNTUsersInDomain(String strDomain);
		public abstract String AmGetNTMachinesInDomain(String strDomain, Int32 bUseDC);
		public abstract String AmFormatCurrency(Double dAmount, String strCurrency);
		public abstract Int32 AmStandIn(Int32 lEmployeeId, DateTime tmDate);
		public abstract Int32 AmStandInGroup(Int32 lEmployeeId, DateTime tmDate);
		public abstract Int32  AmWorkTimeSpanBetween(String strCalendarSqlName, DateTime tmEnd, DateTime tmStart);
		public abstract Int32 AmDeadLine(String strCalendarSqlName, DateTime tmStart, Int32 tsDuration, ref DateTime ptmEnd);
		public abstract Int32 AmEndOfNthBusinessDay(String strCalendarSqlName, DateTime tmStart, Int32 lDayCount, ref DateTime ptmEnd);
		public abstract Int32 AmBusinessSecondsInDay(String strCalendarSqlName, DateTime tmDate);
		public abstract Double AmTaxRate(String strTaxRateName, Int32 lTaxLocId, DateTime tmDate, Double dValue);
		public abstract Double AmCalcDepr(Int32 iType, Int32 lDuration, Double dCoeff, Double dPrice, DateTime tmStart, DateTime tmDate);
		public abstract Int32 AmAuthenticate(String strUser, String strPasswd);
		public abstract Int32 AmAuthenticateUser(String strUser, String strPasswd);
		public abstract Int32 AmImpersonate(String strUser, String strPasswd);
		public abstract Int32 AmSUImpersonate(String strAdminLogin, String strAdminPassword, String strLoginToImpersonate);
		public abstract String AmCryptPassword(String strUser, String strPasswd);
		public abstract String AmOverflowTables(String strBasisTable);

		public abstract String AmGetVersion();
		public abstract Int32 AmBuildNumber();
		public abstract Int32 AmUpdateLoginSlot();
		public abstract Int32 AmIsModuleActive(String strModuleName);

		public abstract String AmGetUserEnvSessionItem(String strSection, String strEntry);
		public abstract Int32 AmSetUserEnvSessionItem(String strSection, String strEntry, String strValue);
		public abstract Int32 AmResetUserEnvSession(String strSection);

		public abstract Int32 AmApproveRequest(Int32 lReqId, String pszComment, Int32 bCheckCompo, Int32 bCheckCost, Double dMaxCost);
		public abstract Int32 AmRefuseRequest(Int32 lReqId, String pszComment);
		public abstract Int32 AmSetUseUserName(Int32 bUseUserName);
		public abstract Int32 AmSeCreateDefVal(Int32 iProductTypeNature);

		public abstract Int32 AmCreatePOFromReq(Int32 lReqId, Int32 lSuppId);
		public abstract Int32 AmAddReqLineToPO(Int32 lReqLineId, Int32 lPOrdId, Int32 bMergeLines);
		public abstract Int32 AmAddReqLinesToPO(Int32 lReqId, Int32 lPOrdId, Int32 bMergeLines);

		public abstract Int32 AmCreateEstimFromReq(Int32 lReqId, Int32 lSuppId);
		public abstract Int32 AmAddReqLineToEstim(Int32 lReqLineId, Int32 lEstimId, Int32 bMergeLines);
		public abstract Int32 AmAddReqLinesToEstim(Int32 lReqId, Int32 lEstimId, Int32 bMergeLines);

		public abstract Int32 AmCreateEstimsFromAllReqLines(Int32 lReqId, Int32 bMergeLines, Int32 lDefSuppId);
		public abstract Int32 AmCreatePOFromEstim(Int32 lEstimId);
		public abstract Int32 AmAddEstimLineToPO(Int32 lEstimLineId, Int32 lPOrdId, Int32 bMergeLines);
		public abstract Int32 AmAddEstimLinesToPO(Int32 lEstimId, Int32 lPOrdId, Int32 bMergeLines);

		public abstract Int32 AmReceivePOLine(Int32 lPOrdLineId, Int32 lDelivId, Double dQty);
		public abstract Int32 AmCreateInvFromPO(Int32 lPOrdId);
		public abstract Int32 AmAddPOLineToInv(Int32 lPOrdLineId, Int32 lInvId, Double dQty);
		public abstract Int32 AmAddAllPOLinesToInv(Int32 lPOrdId, Int32 lInvId);
		public abstract Int32 AmCreateAssetsAwaitingDelivery(Int32 lPOrdId);

		public abstract Int32 AmCreateDelivFromPO(Int32 lPOrdId);
		public abstract Int32 AmReceiveAllPOLines(Int32 lPOrdId, Int32 lDelivId);
		public abstract Int32 AmCreatePOsFromAllReqLines(Int32 lReqId, Int32 bMergeLines, Int32 lDefSuppId);

		public abstract Int32 AmAddLicContentToRequest(Int32 lRequestId, Int32 lLicModelId, Int32 lParent, Int32 bExternalParent);
		public abstract Double AmCalculateCatRefQty(Int32 lSetQty, Int32 lUseUnitId, Int32 lPurchUnitId, String strModelDesc, String strCatRefDesc, String strPurchUnit, String strUseUnit, Double dPkgQty, Double dUnitConv, Double dReqLineQty);
		public abstract Double AmCalculateReqLineQty(Int32 lSetQty, Int32 lUseUnitId, Int32 lPurchUnitId, String strModelDesc, String strCatRefDesc, String strPurchUnit, String strUseUnit, Double dPkgQty, Double dUnitConv, Double dCatRefQty);
		public abstract Int32 AmCreatePOrdersFromRequest(Int32 lRequestId);
		public abstract Int32 AmCreatePOrderFromRequest(Int32 lRequestId, Int32 lSupplierId);
		public abstract Int32 AmAddRequestLineToPOrder(Int32 lRequestLineId, Int32 lPOrderId, Double dQty, Int32 bCanMerge);
		public abstract Int32 AmCreateReceiptFromPOrder(Int32 lPOrderId);
		public abstract Int32 AmAddPOrderLineToReceipt(Int32 lPOrderLineId, Int32 lRecptId, Double dQty, Int32 bCanMerge);
		public abstract Int32 AmCreateOrUpdateInvoiceFromReceipt(Int32 lRecptId);
		public abstract Int32 AmAddReceiptLineToInvoice(Int32 lRecptLineId, Int32 lInvoiceId, Double dQty, Int32 bCanMerge);
		public abstract Int32 AmCreateReturnFromReceipt(Int32 lRecptId);
		public abstract Int32 AmCreateRequestToReceipt(Double dQty, Int32 lCatRefId, Double dUnitPrice, String strCur, Int32 lRequesterId, Int32 lCostId, Int32 lUserId, Int32 lStockId);
		public abstract Int32 AmCreateRequestToInvoice(Double dQty, Int32 lCatRefId, Double dUnitPrice, String strCur, Int32 lRequesterId, Int32 lCostId, Int32 lUserId, Int32 lStockId);
		public abstract Int32 AmReturnAsset(Int32 lAstId, Int32 lReturnId, Int32 bCanMerge);
		public abstract Int32 AmReturnPortfolioItem(Int32 lPfId, Double dQty, Int32 lFromRecptLineId, Int32 lReturnId, Int32 bCanMerge);
		public abstract Int32 AmReturnTraining(Int32 lTrainingId, Int32 lReturnId, Int32 bCanMerge);
		public abstract Int32 AmReturnWorkOrder(Int32 lWOId, Int32 lReturnId, Int32 bCanMerge);
		public abstract Int32 AmReturnContract(Int32 lCntrId, Int32 lReturnId, Int32 bCanMerge);
		public abstract Int32 AmAddTemplateToRequest(Int32 lReqId, Int32 lTemplateId, Int32 lQty, Int32 bCanMerge);
		public abstract Int32 AmAddTemplateToPOrder(Int32 lRequestId, Int32 lPOrderId, Int32 lTemplateId, Int32 lQty, Int32 bCanMerge);
		public abstract Int32 AmAddCatRefToPOrder(Int32 lRequestLineId, Int32 lCatRefId, Int32 lPOrderId, Double dQty, Int32 bCanMerge);
		public abstract Int32 AmAddCatRefAndCompositionToPOrder(Int32 lPOrderId, Int32 lCatRefId, Double dCatRefQty, Int32 lRequestId, Double dUnitPrice, String strCur);
		public abstract Int32 AmMapSubReqLineAgent(Int32 lRequestLineId, Int32 lPorderLineId);
		public abstract Int32 AmInstantiateReqLine(Int32 lRequestLineId, Int32 bFinal, Int32 lPOrderLineId, Double dQty);
		public abstract Int32 AmInstantiateRequest(Int32 lRequestId, Int32 lMulFactor);
		public abstract Double AmGetPOLinePrice(Int32 lPOrdLineId);
		public abstract String AmGetPOLinePriceCur(Int32 lPOrdLineId);
		public abstract String AmGetPOLineReference(Int32 lPOrdLineId);
		public abstract Int32 AmUpdateUser(Int32 lId, String strNTUserName, String strNTDomain, String strNTUserDesc);

		public abstract Int32 AmResetPassword(String strOldPassword, String strNewPassword);
		public abstract Int32 AmResetUserPassword(String strUser, String strPasswd, String strNewPasswd);

		public abstract Int32 AmComputeLicAndInstallCounts(Int32 lSLCountId);
		public abstract Int32 AmComputeAllLicAndInstallCounts();

		public abstract Int32 AmDefEscalationScheme(String strLocFullName, Int32 lSeverityLvl);
		public abstract Int32 AmDefGroup(Int32 lProblemClassId, String strLocFullName, Int32 lAssetMainCntId);
		public abstract Int32 AmDefAssignee(Int32 lGroupId);

		// Batch processing
		public abstract String AmCreateInputEvent(String strCategory, String strMessage, Int32 lRemoveFlag);
		public abstract Int32 AmGetInputEventStatus(String strEventNo);
		public abstract String AmGetInputEventResultCode(String strEventNo);
		public abstract String AmGetInputEventMessage(String strEventNo);
		public abstract String AmGetInputEventFailureReason(String strEventNo);
		public abstract Int32 AmSetInputEventStatus(String strEventNo, Int32 lStatus, String strResCode, String strFailureReason);
		public abstract String AmCreateOutputEvent(String strCategory, String strMessage, Int32 lRemoveFlag);
		public abstract Int32 AmGetOutputEventStatus(String strEventNo);
		public abstract String AmGetOutputEventResultCode(String strEventNo);
		public abstract String AmGetOutputEventMessage(String strEventNo);
		public abstract String AmGetOutputEventFailureReason(String strEventNo);
		public abstract Int32 AmSetOutputEventStatus(String strEventNo, Int32 lStatus, String strResCode, String strFailureReason);

		public abstract Int32 AmImportDocument(Int32 lDocObjId, String strTableName, String strFileName, String strCategory, String strDesignation);
		public abstract Int32 AmExportDocument(Int32 lDocId, String strFileName);

		// wiring part
		public abstract Int32 AmFindCable(Int32 lPrevCableId, String strCabType, Int32 lUserId, Int32 lHostId, String strCableRole);
		public abstract Int32 AmCreateCable(Int32 lModelId, Int32 lUserId, Int32 lHostId, String strCableRole, Int32 lProjectId, Int32 lWorkOrderId, String strComment, Int32 lLabelRuleId, String strLabel);
		public abstract Int32 AmMoveCable(Int32 lCableId, Int32 lToLocId, Int32 lProjectId, Int32 lWorkOrderId, String strComment);
		public abstract Int32 AmRemoveCable(Int32 lCableId, Int32 lProjectId, Int32 lWorkOrderId, String strComment);
		
		public abstract Int32 AmFindDevice(Int32 lPrevDeviceId, String strDeviceType, Int32 lLocationId);
		public abstract Int32 AmCreateDevice(Int32 lModelId, Int32 lLocationId, Int32 lProjectId, Int32 lWorkOrderId, Int32 lLabelRuleId, String strComment);
		public abstract Int32 AmMoveDevice(Int32 lDeviceId, Int32 lToLocationId, Int32 lProjectId, Int32 lWorkOrderId, String strComment);
		public abstract Int32 AmRemoveDevice(Int32 lDeviceId, Int32 lProjectId, Int32 lWorkOrderId, String strComment);
		
		public abstract Int32 AmFindTermField(Int32 lDutyId, Int32 lLocationId, Int32 lPrevTermFieldId);
		public abstract Int32 AmFindTermDevice(Int32 iPrevTermSeq, Int32 lTermFieldId, String strCableRole, Int32 bPinBased, Int32 iPinPortCount, Int32 bCheckAvail);
		
		public abstract Int32 AmGetNextCablePair(Int32 lCableId, Int32 lPairTypeId, Int32 iStartPairSeq);
		public abstract Int32 AmGetNextAssetPin(Int32 lAssetId, Int32 bPinPortDir, Int32 iPrevPinSeq);
		public abstract Int32 AmGetNextCableBundle(Int32 lCableId, Int32 lDutyId, Int32 bCheckUser, Int32 bCheckHost, Int32 bUserAvail, Int32 bHostAvail);
		public abstract Int32 AmCreateCableBundle(Int32 lCableId, Int32 lPairTypeId, Int32 lDutyId, Int32 iPairCount, Int32 iStartPairSeq, Int32 bLogError);
		public abstract Int32 AmGetNextAssetPort(Int32 lAssetId, Int32 lCabCnxTypeId, Int32 lDutyId, Int32 bCheckUser, Int32 bCheckHost, Int32 bUserAvail, Int32 bHostAvail, Int32 bPinPortDir, Int32 iPrevPortSeq);
		public abstract Int32 AmCreateAssetPort(Int32 lAssetId, Int32 lCabCnxTypeId, Int32 lDutyId, Int32 iPinCount, Int32 bPinPortDir, Int32 iConnStatus, Int32 bConsecutivePins, Int32 iPrevPinSeq, Int32 bLogError);
		
		public abstract Int32 AmCreateCableLink(Int32 lCableId, Int32 lDutyId, Int32 lBundleId, Int32 lPrevLinkId, Int32 iTraceDir, Int32 lLabelRuleId);
		public abstract Int32 AmCreateDeviceLink(Int32 lAssetId, Int32 lPortId, Int32 lPrevLinkId, Int32 iTraceDir, Int32 lLabelRuleId);
		public abstract Int32 AmCreateTraceLink(Int32 iLinkType, Int32 lAstCabId, Int32 lPrtBunId, Int32 lPrevLinkId, Int32 iTraceDir, Int32 lDutyId, Int32 lLabelRuleId);
		public abstract Int32 AmConnectTrace(Int32 iSrcLinkType, Int32 lSrcPortBunId, Int32 lSrcLabelRuleId, Int32 iDestLinkType, Int32 lDestPortBunId, Int32 lDestLabelRuleId, Int32 iTraceDir, Int32 lDutyId, String strComment, Int32 lCabTraceOutId);
		public abstract Int32 AmCreateTraceHist(Int32 lSrcLinkId, Int32 lDestLinkId, Int32 iTraceDir, Int32 lCabTraceOutId, String strComment);
		public abstract String AmGetTraceFromHist(Int32 lProjTraceOutId, Int32 iTraceDir, String strDelimiter, Int32 bUpdateFlag);
		public abstract Int32 AmRefreshTraceHist(Int32 lCabTraceOutId, Int32 lTraceHistId);

		public abstract Int32 AmFindRootLink(Int32 lLinkId);
		public abstract Int32 AmDisconnectTrace(Int32 lStartId, Int32 lEndId, String strComment, Int32 lCabTraceOutId);
		public abstract String AmGetTrace(Int32 lUserId, Int32 lHostId, Int32 iTraceDir, Int32 iTraceType, Int32 bFullTrace);
		public abstract Int32 AmCreateProjectTrace(Int32 lProjectId, Int32 lWorkOrderId, Int32 iTraceType, Int32 lDutyId, String strModLinkLabel, String strTrace, String strComment);
		public abstract Int32 AmCreateProjectCable(Int32 lProjectId, Int32 lWorkOrderId, Int32 lCableId, String strComment);
		public abstract Int32 AmCreateProjectDevice(Int32 lProjectId, Int32 lWorkOrderId, Int32 lAssetId, String strComment);
		public abstract Int32 AmCheckTraceDone(Int32 lPortId, Int32 lBundleId, Int32 iTraceDir);
		
		public abstract String AmRefreshLabel(Int32 lMainId, String strTableName);
		public abstract String AmFormatLong(Int32 lNumber, String strFormat);

		public abstract Int32 AmExecuteActionByName(String strSqlName, String strTableName, Int32 lRecordId);
		public abstract Int32 AmExecuteActionById(Int32 lActionId, String strTableName, Int32 lRecordId);
		public abstract Int32 AmActionExec(String strFileName, String strDirectory, String strParameters, String strTable, Int32 lRecordId);
		public abstract Int32 AmActionDde(String strService, String strTopic, String strCommand, String strFileName, String strDirectory, String strParameters, String strTable, Int32 lRecordId);
		public abstract Int32 AmActionMail(String strTo, String strCc, String strCcc, String strSubject, String strMessage, Int32 iPriority, Int32 bAcknowledge, String strRefObject, String strTable, Int32 lRecordId);
		#endregion

		#region protected support methods
		/// <summary>
		/// Turns the API's sticky last-error state into an exception. The message is read before
		/// AmClearLastError runs, and the clear happens before the throw, so the next check does
		/// not report the same error again.
		/// </summary>
		protected void CheckDllCallResult()
		{
			// Any non-zero code counts as failure; zero returns without touching the error state.
			int status = AmLastError();
			if (status != 0)
			{
				String errmsg = AmLastErrorMsg();
				AmClearLastError();
				throw new Exception(errmsg);
			}
		}

		/// <summary>
		/// Clears internal string buffer and preallocates space for string of length, bassed on data in amQuery.
		/// </summary>
		/// <param name="amQuery"></param>
		protected void ClearStringBuffer(Int32 hApiObject, Int32 lFieldPos)
		{
			// Starts at 0 so the finally block has a defined value to pass to AmReleaseHandle even
			// when AmGetField itself throws.
			int hAmField = 0;

			try {
				hAmField = AmGetField(hApiObject, lFieldPos);
				// String fields get exactly their declared size (for example, size 80 gives
				// capacity 81 through the overload below); every other type falls back to
				// CONST_MAX_TEXT_LENGHT.
				if (AmGetFieldType(hAmField) == (int)ACFieldType.String)
					ClearStringBuffer(AmGetFieldSize(hAmField));
				else
					ClearStringBuffer( CONST_MAX_TEXT_LENGHT );
			}
			finally {
				// Releases the field handle on every path, including when AmGetFieldType or
				// AmGetFieldSize throws, so field metadata lookups do not leak handles.
				AmReleaseHandle(hAmField);
			}
		}

		/// <summary>
		/// Clears internal string buffer and preallocates space for string of length, bassed on query.
		/// </summary>
		/// <param name="amQuery"></param>
		protected void ClearStringBuffer(Int32 StringLength)
		{
			// A zero length yields an empty builder with zero capacity instead of one with room
			// for a single character.
			if (StringLength == 0) {
				strAmBuf = new StringBuilder(0);
				return;
			}
			// One extra slot is reserved beyond the requested length, so a length of 80 gives
			// capacity 81.
			strAmBuf = new StringBuilder(StringLength + 1);
		}

		/// <summary>
		/// Clears internal byte buffer and preallocates space for blob length, bassed on data in amQuery.
		/// </summary>
		/// <param name="amQuery"></param>
		protected void ClearByteBuffer(Int32 hApiObject, Int32 lFieldPos)
		{
			// Initialised to 0 so the finally block can release it even if AmGetField throws
			// before assigning a handle.
			int hAmField = 0;

			try {
				hAmField = AmGetField(hApiObject, lFieldPos);
				// Unlike the string overload, the size is taken from AmGetFieldSize whatever the
				// field type, with no fallback constant.
				ClearByteBuffer(AmGetFieldSize(hAmField));
			}
			finally {
				AmReleaseHandle(hAmField);
			}
		}
		/// <summary>
		/// Clears internal byte buffer and preallocates space for blob length.
		/// </summary>
		/// <param name="amQuery"></param>
		protected void ClearByteBuffer(Int32 size)
		{
			// Both branches produce an array of exactly the requested length; zero gives an empty
			// array rather than a null reference.
			if (size == 0) {
				byteAmBuf = new byte[0];
				return;
			}
			byteAmBuf = new byte[size];
		}
		#endregion

		#region Date conversion routines
		/// <summary>
		/// Converts AssetCenter GMT date to VB date format
		/// </summary>
		/// <param name="tmDate"></param>
		/// <returns></returns>
		protected DateTime dateCToVB(Int32 lDate)
		{
			// Treats lDate as seconds since the Unix epoch and turns it into an OLE Automation
			// date, whose day 25569 is that epoch. For example, 86400 seconds becomes 86400 /
			// 86400 = 1 day, plus 25569 gives 25570, one day after the epoch.
			double tmpDdate;
			tmpDdate = lDate;
			// The division is done in double, so fractions of a day are kept as the time of day;
			// 43200 seconds gives 0.5, which is noon.
			tmpDdate = tmpDdate / ( 24 * 3600 );
			tmpDdate = tmpDdate + 25569;
			// FromOADate applies no time zone conversion; the result carries whatever zone the
			// stored seconds were counted in.
			return DateTime.FromOADate(tmpDdate);
		}

		/// <summary>
		/// Converts .NET local time to AssetCenter UTC time
		/// </summary>
		/// <param name="dDate"></param>
		/// <returns></returns>
		protected Int32 dateVBToC(DateTime dDate)
		{
			// Reverses dateCToVB: the OLE Automation value minus 25569 gives days since the Unix
			// epoch, and multiplying by 86400 gives seconds. For example, a value of 25570.5
			// becomes 1.5 days, then 129600 seconds.
			double tmpDate = dDate.ToOADate();
			tmpDate = tmpDate - 25569;
			tmpDate = tmpDate * ( 24 * 3600 );
			// Only the upper bound is checked here, because the API stores the value as a signed
			// 32-bit number; a larger count of seconds cannot be represented.
			if (tmpDate > int.MaxValue)
				throw new Exception("AC date format owerflow, date " + dDate.ToString("yyyy-MM-dd HH:mm:ss") + " is too big and does not fit into AssetCenter date.");
			// Convert.ToInt32 rounds to the nearest integer, with halves going to the even
			// neighbour, so 1.5 seconds becomes 2 and 2.5 becomes 2; a value below Int32.MinValue
			// makes it throw OverflowException.
			return Convert.ToInt32( tmpDate );
		}
		#endregion ...

		/// <summary>
		/// convert AC SDK type to .NET stadnard type. Memo is treated as System.String.
		/// </summary>
		/// <param name="FieldType"></param>
		/// <returns></returns>
		public static Type ConvertACFieldType2DotNetType(ACFieldType FieldType)
		{
			// Bin and Blob both map to byte[], Memo and String both map to string, and Date, Time
			// and TimeStamp all map to DateTime, so callers cannot tell these pairs apart by .NET
			// type alone.
			switch (FieldType)
			{
				case ACFieldType.Bin:		return typeof(byte[]);
				case ACFieldType.Blob:		return typeof(byte[]);
				case ACFieldType.Byte:		return typeof(byte);
				case ACFieldType.Date:		return typeof(DateTime);
				case ACFieldType.Double:	return typeof(Double);
				case ACFieldType.Float:		return typeof(Single);
				case ACFieldType.Long:		return typeof(int);
				case ACFieldType.Memo:		return typeof(string);
				case ACFieldType.Short:		return typeof(Int16);
				case ACFieldType.String:	return typeof(string);
				case ACFieldType.Time:		return typeof(DateTime);
				case ACFieldType.TimeStamp:	return typeof(DateTime);
				// Reached for Unknown and for any integer code outside the enum, so callers get an
				// exception instead of a null Type.
				default:					throw new Exception("Unknown field type " + FieldType.ToString());
			}
		}

		/// <summary>
		/// Returns .Net type, corresponding to AC field type.
		/// </summary>
		/// <param name="hApiField"></param>
		/// <returns></returns>
		public Type AmGetFieldTypeDotNet(Int32 hApiField)
		{
			// Fetches the raw type code for the field handle and passes it through the static
			// mapping, so an unlisted code throws here.
			return ConvertACFieldType2DotNetType( (ACFieldType) AmGetFieldType(hApiField) );
		}

		public ACFieldType AmGetFieldTypeAsEnum(Int32 hApiField)
		{
			// A plain cast; an unlisted code comes back as an unnamed enum value rather than an
			// error.
			return (ACFieldType) AmGetFieldType(hApiField);
		}

		public ACFieldUserType AmGetFieldUserTypeAsEnum(Int32 hApiField)
		{
			// A plain cast with no validation, as for the field type above.
			return (ACFieldUserType) AmGetFieldUserType(hApiField);
		}

        public DataTable GetDataTable(string AQLQuery)
		{
			// Calls the full overload with a throwaway list, so callers that do not need the
			// per-column types get the same table.
			List<ACFieldType>	arDataTypes=null;
			return GetDataTable(AQLQuery, ref arDataTypes);
		}

		public DataTable GetDataTable(string AQLQuery, ref List<ACFieldType>	arDataTypes)
		{
			// The table is filled in two passes: first one column per query field, then one row
			// per result row, both indexed by field position.
			DataTable		dt		= new DataTable();
			Int32			hAmQuery = 0;
			Int32			hAmField = 0;

			try {
				hAmQuery = AmQueryCreate();

				// The return code is kept because 0 means a first row is positioned; any other
				// value leaves the table with columns but no rows.
				Int32	retCode = AmQueryExec(hAmQuery, AQLQuery);
				// The caller's list is replaced only after the query has been created and
				// executed, so if either throws the caller's previous list is left as it was.
				arDataTypes = new List<ACFieldType>();

			
				// Fields are enumerated on the query handle itself, after execution, so the
				// columns follow the field order of the select list.
				int	fieldCount = AmGetFieldCount(hAmQuery);
				for (int i = 0; i < fieldCount; i++)
				{
					hAmField = AmGetField(hAmQuery, i);

					string fieldName = AmGetFieldName(hAmQuery, i);

					// Repeated field names get a numeric suffix, so two fields called Name become
					// columns Name and Name_1. The loop tries suffixes 1 to 99 only; if all are
					// taken, the name stays taken and DataTable rejects the column when it is
					// added.
					string uniqueName = fieldName;
					for(int postfixId = 1; dt.Columns.Contains(uniqueName) && postfixId<100; postfixId++)
					{
						uniqueName = fieldName + "_" + postfixId.ToString();
					}
					DataColumn	dc = new DataColumn(uniqueName);
                    // The column type comes from ConvertACFieldType2DotNetType, so an unknown
                    // field type throws here, before any row is read.
                    dc.DataType = AmGetFieldTypeDotNet(hAmField);
                    dt.Columns.Add(dc);
					// The raw type is kept per position so the row loop can choose a getter
					// without fetching field handles again.
					arDataTypes.Add( (ACFieldType)AmGetFieldType(hAmField) );

					// Each field handle is released within the same iteration and the variable
					// reset to 0, so only one field handle is open at a time.
					AmReleaseHandle(hAmField);
					hAmField = 0;
				}

				// Rows are read until AmQueryNext returns a non-zero code; each pass reads the row
				// the query is currently positioned on.
				while (retCode == 0)
				{
					DataRow dr = dt.NewRow();
					ACFieldType fieldType;
					object fieldValue;

					for (int i = 0; i < fieldCount; i++)
					{
						// The getter is chosen from the type list built above, indexed by the same
						// position as the column.
						fieldType = arDataTypes[i];
                        fieldValue = null;
						switch (fieldType)
						{
							case ACFieldType.Bin:	fieldValue = AmGetFieldBlobValueEx(hAmQuery, i);			break;
							case ACFieldType.Blob:	fieldValue = AmGetFieldBlobValueEx(hAmQuery, i);			break;
							case ACFieldType.Memo:	fieldValue = AmGetFieldStrValue(hAmQuery, i);			break;
							// Byte and Short values are read through the 32-bit getter and stored
							// in columns typed byte and Int16.
							case ACFieldType.Byte:	fieldValue = AmGetFieldLongValue(hAmQuery, i);			break;
							// Date, Time and TimeStamp use the nullable date getter, which is why
							// a missing value can arrive here as null.
							case ACFieldType.Date:	fieldValue = AmGetFieldDateValue(hAmQuery, i);			break;
							case ACFieldType.Double:fieldValue = AmGetFieldDoubleValue(hAmQuery, i);		break;
							// Float values are read with the double getter although the column
							// type is Single.
							case ACFieldType.Float:	fieldValue = AmGetFieldDoubleValue(hAmQuery, i);		break;
							case ACFieldType.Long:	fieldValue = AmGetFieldLongValue(hAmQuery, i);			break;
							case ACFieldType.Short:	fieldValue = AmGetFieldLongValue(hAmQuery, i);			break;
							case ACFieldType.String:fieldValue = AmGetFieldStrValue(hAmQuery, i);			break;
							case ACFieldType.Time:	fieldValue = AmGetFieldDateValue(hAmQuery, i);			break;
							case ACFieldType.TimeStamp:	fieldValue = AmGetFieldDateValue(hAmQuery, i);		break;
							default:					throw new Exception("Unknown field type " + fieldType.ToString());
						}

						// Cells are assigned by position, which matches the column positions
						// because both loops run 0 to fieldCount-1. An empty date is DBNull.
						dr[i] = fieldValue ?? DBNull.Value;
					}
					dt.Rows.Add(dr);
					
					// Moves to the next row; the returned code decides whether the loop runs
					// again.
					retCode = AmQueryNext(hAmQuery);
				}
			}
			finally {
				// Only the query handle is released here; the per-field handles are already
				// released inside the column loop.
				if (hAmQuery != 0)
					AmReleaseHandle(hAmQuery);
			}
			return dt;
		}




		/// <summary>
		/// This method should be called from the begining of script, that should log its activities, unless impossible.
		/// Logging is intended to enable detection of scripts, that fail to execute. 
		/// </summary>
		/// <param name="scriptName">Name of the process, e.g. name of the script file in AssetCenter Binder. 
		/// This function automatically converts any possible upper case characters in script name to lower case to 
		/// avoid case sensitive search issues on log level.</param>
		/// <param name="strGroup">optional group variable, mostly not used now.</param>
		/// <param name="inputFile">optional variable defining imported file, if needed.</param>
		/// <param name="outputFile">optional variable defining generated file, if needed.</param>
		/// <param name="logFile">optional variable defining log file, if needed.</param>
		/// <param name="checkIfRunning">define check type for running status - see constants</param>
		/// <param name="cntMax">number of elements to be processed. If > 0 partial processing is declared and sequencer does not reset status (use prc_Start)</param>
		/// <returns>record id of logging record, or zero if something was wrong.</returns>
		public int prc_Start(String scriptName, String strGroup, String inputFile, String outputFile, String logFile, Int32 checkIfRunning, Int32 cntMax)
		{
			// Inserts a new amProcess row marking the start of a run and returns its id, which
			// callers pass to prc_Update and the prc_End methods. When a running-check finds a
			// conflicting run, a row is still inserted, with status OTHER and an explanatory
			// Description, but 0 is returned so the caller knows it must not proceed.
			Int32		recordId=0;
			Int32		recordHandle;
			Int32		lStatus = AMPROCESS_STATUS_RUNNING;
			Boolean		isRunning = false;
			String		ErrMessage = "";

			// An empty name returns 0 at once, before any query or insert.
			if (scriptName == "") 
				return 0; 

			// A negative count is stored as 0.
			if (cntMax < 0)
				cntMax = 0;

			// The running-check happens before the new row is inserted, so this run's own row is
			// never counted as running.
			if (checkIfRunning != AMPROCESS_CHECK_NONE) 
				isRunning = prc_IsRunning(scriptName, strGroup, checkIfRunning);
			if (isRunning) {
				lStatus = AMPROCESS_STATUS_OTHER;
				ErrMessage = "Attempt to run script while other script is running .check flag = " + checkIfRunning.ToString();
			}
		
			// The record handle comes from AmCreateRecord on the amProcess table; its id is read
			// right away so it can be returned after insertion.
			recordHandle = this.AmCreateRecord("amProcess");
			// recordId is taken from the newly created record before AmInsertRecord runs.
			recordId = this.AmGetRecordId(recordHandle);
			
			this.AmSetFieldDateValue(recordHandle, "dtStart", DateTime.Now);
			this.AmSetFieldLongValue(recordHandle, "ilStatus", lStatus);
			// Name and GroupText are stored lower-cased, which is why prc_IsRunning and
			// prc_StartContinous lower-case their inputs before comparing.
			this.AmSetFieldStrValue(recordHandle, "Name", scriptName.ToLower());
			this.AmSetFieldStrValue(recordHandle, "GroupText", strGroup.ToLower());
			// Each path is trimmed and then cut to its first 250 characters; a 300-character path
			// keeps only characters 0 to 249.
			this.AmSetFieldStrValue(recordHandle, "InputFile", inputFile.Trim().Length > 250 ? inputFile.Trim().Substring(0, 250) : inputFile.Trim());
			this.AmSetFieldStrValue(recordHandle, "OutputFile", outputFile.Trim().Length > 250 ? outputFile.Trim().Substring(0, 250) : outputFile.Trim());
			this.AmSetFieldStrValue(recordHandle, "LogFile", logFile.Trim().Length > 250 ? logFile.Trim().Substring(0, 250) : logFile.Trim());
			this.AmSetFieldStrValue(recordHandle, "Description", ErrMessage);
			this.AmSetFieldLongValue(recordHandle, "cntMax", cntMax);
			// The row is inserted once with all fields set, including cntMax, status and the
			// Description that is empty unless the start was refused.
			this.AmInsertRecord(recordHandle);

			// The record handle is released whether or not the start was refused.
			this.AmReleaseHandle(recordHandle);
			// A refused start returns 0 even though its row exists, so callers see the same result
			// as for an empty name.
			if (isRunning)
				return 0;
			return recordId;
		}


		/// <summary>
		/// This method should be called from the begining of sequencer.
		/// Sequencer was designed to execute one sequence per day, but now can be used for continous measurement too.
		/// Sequencer can update existing process logging if process can be its continuation.
		/// </summary>
		/// <param name="scriptName">Name of the process, e.g. name of the script file in AssetCenter Binder. 
		/// This function automatically converts any possible upper case characters in script name to lower case to 
		/// avoid case sensitive search issues on log level.</param>
		/// <param name="strGroup">optional group variable, mostly not used now.</param>
		/// <param name="inputFile">optional variable defining imported file, if needed.</param>
		/// <param name="outputFile">optional variable defining generated file, if needed.</param>
		/// <param name="logFile">optional variable defining log file, if needed.</param>
		/// <param name="checkIfRunning">define check type for running status - see constants</param>
		/// <param name="cntMax">number of elements to be processed. If > 0 partial processing is declared and sequencer does not reset status</param>
		/// <param name="cntCurrent">continuation in processing - last cntCurrent value.</param>
		/// <param name="cntIgnored">ignored by script - last cntIgnored value.</param>
		/// <param name="cntUpdated">continuation in processing - last cntUpdated value.</param>
		/// <param name="cntInserted">continuation in processing - last cntInserted value.</param>
		/// <param name="cntError">continuation in processing - last cntError value.</param>
		/// <param name="cntFatalError">continuation in processing - last cntFatalError value.</param>
		/// <param name="cntNewMax">new cntMax value (last value + new number of processed elements)</param>
		/// <returns>record id of logging record, or zero if something was wrong.</returns>
		public int prc_StartContinous(String scriptName, String strGroup, String inputFile, String outputFile, String logFile, Int32 checkIfRunning, Int32 cntMax, out Int32 cntCurrent, out Int32 cntIgnored, out Int32 cntUpdated, out Int32 cntInserted, out Int32 cntError, out Int32 cntFatalError, out Int32 cntNewMax)
		{
			// Like prc_Start, but reuses today's amProcess row for the same name and group if one
			// exists, so one run can be split into several starts within a day. The out counters
			// return the values stored in that row, or 0 for a fresh row, and cntNewMax is the
			// stored cntMax plus the new cntMax.
			Int32 recordId = 0;
			Int32 recordHandle;
			Int32 dbresult;
			Int32 hAmQuery;				//query handle
			DateTime startDate = DateTime.Now;
			string startDateString;
			string endDateString;
			string filterString;
			Int32 lStatus = AMPROCESS_STATUS_RUNNING;
			Boolean isRunning = false;
			String ErrMessage = "";

			// The day's bounds are built as AQL date literals between # signs, padding
			// single-digit month and day with a leading zero, so month 3 becomes 03. Both bounds
			// are compared strictly in the filter below.
			startDateString = "#" + startDate.Year + "-" +( startDate.Month < 10 ? "0" + startDate.Month : startDate.Month.ToString()) + "-" + (startDate.Day < 10 ? "0" + startDate.Day : startDate.Day.ToString())+" 00:00:00#";
			endDateString = "#" + startDate.Year + "-" +( startDate.Month < 10 ? "0" + startDate.Month : startDate.Month.ToString()) + "-" + (startDate.Day < 10 ? "0" + startDate.Day : startDate.Day.ToString())+" 23:59:59#";
			// Name and group are looked up lower-cased, as they are stored. Single quotes are doubled
			// so a name containing ' stays inside the string literal. Null name or group becomes an
			// empty string here only.
			filterString = "Name='" + (scriptName ?? "").ToLower().Replace("'", "''") + "' AND GroupText='" + (strGroup ?? "").ToLower().Replace("'", "''") + "' AND dtStart > " + startDateString + " AND dtStart < " + endDateString;

			// Reset to the defaults already set in the declarations; the running-check below may
			// change them.
			lStatus = AMPROCESS_STATUS_RUNNING;
			ErrMessage = "";

			if (cntMax < 0)
				cntMax = 0;

			// An empty name sets every out value, as C# requires before return, and returns 0
			// without any database access; cntNewMax is the clamped cntMax.
			if (scriptName == "") {
				cntCurrent = 0;
				cntIgnored = 0;
				cntUpdated = 0;
				cntInserted = 0;
				cntError = 0;
				cntFatalError = 0;
				cntNewMax = cntMax;

				return 0; 
			}		

			// The running-check runs before the lookup and applies whichever path is taken below.
			if (checkIfRunning != AMPROCESS_CHECK_NONE) 
				isRunning = prc_IsRunning(scriptName, strGroup, checkIfRunning);
			if (isRunning) {
				lStatus = AMPROCESS_STATUS_OTHER;
				ErrMessage = "Attempt to run script while other script is running .check flag = " + checkIfRunning.ToString();
			}
			
			// Counts today's rows for the name and group to choose between inserting a new row and
			// continuing an existing one.
			dbresult = AmDbGetLong("SELECT COUNT(1) FROM amProcess WHERE " + filterString);

			// No row today: the counters start at zero, and a new row is inserted exactly as
			// prc_Start does.
			if (dbresult == 0) {

				cntCurrent = 0;
				cntIgnored = 0;
				cntUpdated = 0;
				cntInserted = 0;
				cntError = 0;
				cntFatalError = 0;
				cntNewMax = cntMax;

				// The new row's id is read from the created record before insertion and is
				// returned unless the start was refused.
				recordHandle = this.AmCreateRecord("amProcess");
				recordId = this.AmGetRecordId(recordHandle);
				this.AmSetFieldDateValue(recordHandle, "dtStart", DateTime.Now);
				this.AmSetFieldLongValue(recordHandle, "ilStatus", lStatus);
				this.AmSetFieldStrValue(recordHandle, "Name", scriptName.ToLower());
				this.AmSetFieldStrValue(recordHandle, "GroupText", strGroup.ToLower());
				this.AmSetFieldStrValue(recordHandle, "InputFile", inputFile.Trim().Length > 250 ? inputFile.Trim().Substring(0, 250) : inputFile.Trim());
				this.AmSetFieldStrValue(recordHandle, "OutputFile", outputFile.Trim().Length > 250 ? outputFile.Trim().Substring(0, 250) : outputFile.Trim());
				this.AmSetFieldStrValue(recordHandle, "LogFile", logFile.Trim().Length > 250 ? logFile.Trim().Substring(0, 250) : logFile.Trim());
				this.AmSetFieldStrValue(recordHandle, "Description", ErrMessage);
				this.AmSetFieldLongValue(recordHandle, "cntMax", cntMax);
				this.AmInsertRecord(recordHandle);
				this.AmReleaseHandle(recordHandle);

			} else {
				
				// A row exists: it is read through a query so both its stored counters and a
				// record handle for updating it are available.
				hAmQuery = this.AmQueryCreate();
				// The select list order fixes the positions read below: 0 lProcessId, 6 cntMax, 7
				// cntCurrent, 8 cntUpdated, 9 cntIgnored, 10 cntInserted, 11 cntError, 12
				// cntFatalError.
				this.AmQueryGet( hAmQuery, "SELECT lProcessId, ilStatus, InputFile, OutputFile, LogFile, Description, cntMax, cntCurrent, cntUpdated, cntIgnored, cntInserted, cntError, cntFatalError FROM amProcess WHERE " + filterString );
				recordHandle = this.AmGetRecordHandle(hAmQuery);

				// The id of the existing row becomes the return value, so later prc_Update and
				// prc_End calls act on that row.
				recordId = AmGetFieldLongValue(recordHandle, 0);
				// The stored maximum grows by the new count; a stored 40 and a cntMax of 10 give
				// 50, which is both written back and returned.
				cntNewMax = AmGetFieldLongValue(recordHandle, 6) + cntMax;
				
				// The counters are returned as stored so the caller can keep counting from where
				// the last start left off.
				cntCurrent = AmGetFieldLongValue(recordHandle, 7);
				cntUpdated = AmGetFieldLongValue(recordHandle, 8);
				cntIgnored = AmGetFieldLongValue(recordHandle, 9);
				cntInserted = AmGetFieldLongValue(recordHandle, 10);
				cntError = AmGetFieldLongValue(recordHandle, 11);
				cntFatalError = AmGetFieldLongValue(recordHandle, 12);

				// A refused start leaves the status of the row as it is, so a running process can
				// still update and end it.
				if (!isRunning) this.AmSetFieldLongValue(recordHandle, "ilStatus", lStatus);

				// An empty string keeps the path already stored in the row; a non-empty one is
				// trimmed and cut to 250 characters.
				if (inputFile != "") this.AmSetFieldStrValue(recordHandle, "InputFile", inputFile.Trim().Length > 250 ? inputFile.Trim().Substring(0, 250) : inputFile.Trim());
				if (outputFile != "") this.AmSetFieldStrValue(recordHandle, "OutputFile", outputFile.Trim().Length > 250 ? outputFile.Trim().Substring(0, 250) : outputFile.Trim());
				if (logFile != "") this.AmSetFieldStrValue(recordHandle, "LogFile", logFile.Trim().Length > 250 ? logFile.Trim().Substring(0, 250) : logFile.Trim());
				if (ErrMessage != "") this.AmSetFieldStrValue(recordHandle, "Description", ErrMessage);
				// The summed maximum is written back even when the start is refused.
				this.AmSetFieldLongValue(recordHandle, "cntMax", cntNewMax);
				// The existing row is updated in place rather than a new row being inserted, and
				// both the record and the query handles are released afterwards.
				this.AmUpdateRecord(recordHandle);
				this.AmReleaseHandle(recordHandle);
				this.AmReleaseHandle(hAmQuery);

			}

			// A refused start returns 0 whichever path was taken, although the out counters are
			// still filled.
			if (isRunning)
				return 0;
			return recordId;
		}

		/// <summary>
		/// Check running status of the process.
		/// </summary>
		/// <param name="scriptName">Name of the script</param>
		/// <param name="strGroup">process group name (the same, as in prc_Start or prc_Sequencer)</param>
		/// <param name="checkIfRunning">check method - see  AMPROCESS_CHECK_XXX constants</param>
		public Boolean prc_IsRunning(String scriptName, String strGroup, Int32 checkIfRunning) {
			// Returns true when at least one amProcess row with running status matches the chosen
			// mode. Inputs are lower-cased to match how the start methods store them, and quotes
			// are doubled so they stay inside the string literal.
			String SqlQuery, SqlStatus;
			Int32  cntRunning;
			Boolean isRunning = false;

			// Both inputs are lower-cased even in modes that do not use them.
			scriptName = scriptName.ToLower();
			strGroup = strGroup.ToLower();
			cntRunning= 0;

			SqlQuery = "select count(lProcessId) from amProcess where ";

			// NAME mode counts running rows by Name only, whatever their group.
			if (checkIfRunning == AMPROCESS_CHECK_NAME) {
				SqlStatus = " ilStatus = "+AMPROCESS_STATUS_RUNNING+" and Name = '" + scriptName.Replace("'", "''") + "'";
				SqlQuery = SqlQuery + SqlStatus;
				cntRunning = AmDbGetLong(SqlQuery);
			} else
			if (checkIfRunning == AMPROCESS_CHECK_GROUP) {
				// GROUP mode counts running rows by GroupText only, whatever their name.
				SqlStatus = " ilStatus = "+AMPROCESS_STATUS_RUNNING+" and GroupText = '" + strGroup.Replace("'", "''") + "'";
				SqlQuery = SqlQuery + SqlStatus;
				cntRunning = AmDbGetLong (SqlQuery);
			} else
			if (checkIfRunning == AMPROCESS_CHECK_ANY) {
				// ANY mode counts all running rows, so any unfinished run blocks the start.
				SqlStatus = " ilStatus = "+AMPROCESS_STATUS_RUNNING+" ";
				SqlQuery = SqlQuery + SqlStatus;
				cntRunning = AmDbGetLong(SqlQuery);
			} else 
				isRunning = false;
			
			// Any unknown mode leaves cntRunning at 0, so it returns false without querying.
			if (cntRunning > 0)
				isRunning = true;

			return isRunning;
		}

		/// <summary>
		/// updates running process
		/// </summary>
		/// <param name="processID">process ID - process should be running.</param>
		/// <param name="cntCurrent">process processed record counter (how many records received by script has been already processed, not nesessary completed successfully)</param>
		/// <param name="cntIgnored">process ignored record counter (how many records received by script has been ignored - not processed at all  e.g. unknown request type in import file)</param>
		/// <param name="cntUpdated">process updated record counter (how many records successfully updated during current run)</param>
		/// <param name="cntInserted">process inserted record counter (how many new records successfully inserted during current run)</param>
		/// <param name="cntError">process recoverable errors counter (how many errors caused 'not completely successfull' state of the given record in process)</param>
		/// <param name="cntFatalError">process unrecoverable errors counter (how many errors caused such problems, that record in process cannot be updated or inserted, e.g. missing value in mandatory field)</param>
		public Int32 prc_Update(Int32 processID, Int32 cntCurrent, Int32 cntIgnored, Int32 cntUpdated, Int32 cntInserted, Int32 cntError, Int32 cntFatalError) {
			// Overwrites the counters of a running amProcess row with absolute values; the values
			// are replaced, not added to the stored ones. Returns 0 on success, 2 when processID
			// is 0, and 5 when the row's status is anything other than running, which also covers
			// an id with no row if AmDbGetLong yields 0 for it.
			Int32 lStatus, hProcessRecord;
			String SqlQuery;

			// An id of 0 is what the start methods return for an empty name or a refused start, so
			// an update after such a start does nothing.
			if (processID == 0) {
				return 2;
			}
			SqlQuery = "Select ilStatus from amProcess where lProcessId = " + processID;
			// The status is read with a single-value query before the record is opened, so
			// finished or refused rows are never changed.
			lStatus = AmDbGetLong(SqlQuery);
			if (lStatus != AMPROCESS_STATUS_RUNNING ) {
				return 5;
			}
			// update process record status
			hProcessRecord = AmGetRecordFromMainId("amProcess", processID);
			// All six counters are written, so callers pass the full running totals each time.
			this.AmSetFieldLongValue(hProcessRecord, "cntCurrent", cntCurrent);
			this.AmSetFieldLongValue(hProcessRecord, "cntIgnored", cntIgnored);
			this.AmSetFieldLongValue(hProcessRecord, "cntUpdated", cntUpdated);
			this.AmSetFieldLongValue(hProcessRecord, "cntInserted", cntInserted);
			this.AmSetFieldLongValue(hProcessRecord, "cntError", cntError);
			this.AmSetFieldLongValue(hProcessRecord, "cntFatalError", cntFatalError);
			// The update is committed through the record handle, which is then released.
			this.AmUpdateRecord(hProcessRecord);
			this.AmReleaseHandle(hProcessRecord);
			return 0;
		}

		/// <summary>
		/// End of the continous process - changes status to archived
		/// </summary>
		/// <param name="processID">process ID - process should be running.</param>
		public Int32 prc_End(Int32 processID, String inputFile, String outputFile, String logFile){
			// Closes a running amProcess row: sets status to archived and stamps dtEnd with the
			// local time. Returns 0 on success, 2 for id 0 and 5 when the row is not running, so
			// calling it twice leaves the first end unchanged.
			Int32 lStatus, hProcessRecord;
			String SqlQuery;

			if (processID == 0)
				return 2;
			// The same status check as prc_Update guards against ending a row that was already
			// closed or never ran.
			SqlQuery = "Select ilStatus from amProcess where lProcessId = " + processID;
			lStatus = AmDbGetLong(SqlQuery);
			if (lStatus != AMPROCESS_STATUS_RUNNING ) 
				return 5;

			// update process record status
			hProcessRecord = AmGetRecordFromMainId("amProcess", processID);
			// Archived is the normal finished status, and once set it blocks later prc_Update,
			// prc_End and prc_EndError calls for this row.
			this.AmSetFieldLongValue(hProcessRecord, "ilStatus", AMPROCESS_STATUS_ARCHIVED);
			this.AmSetFieldDateValue(hProcessRecord, "dtEnd", DateTime.Now);
			// Empty strings keep the paths stored at start; non-empty ones are trimmed and cut to
			// 250 characters.
			if (inputFile != "") this.AmSetFieldStrValue(hProcessRecord, "InputFile", inputFile.Trim().Length > 250 ? inputFile.Trim().Substring(0, 250) : inputFile.Trim());
			if (outputFile != "") this.AmSetFieldStrValue(hProcessRecord, "OutputFile", outputFile.Trim().Length > 250 ? outputFile.Trim().Substring(0, 250) : outputFile.Trim());
			if (logFile != "") this.AmSetFieldStrValue(hProcessRecord, "LogFile", logFile.Trim().Length > 250 ? logFile.Trim().Substring(0, 250) : logFile.Trim());
			this.AmUpdateRecord(hProcessRecord);
			this.AmReleaseHandle(hProcessRecord);
			return 0;
		}

		/// <summary>
		/// Method for successfull ending of running process with error - sets status to error.
		/// </summary>
		/// <param name="processID">process ID - process should be running.</param>
		public Int32 prc_EndError(Int32 processID, String inputFile, String outputFile, String logFile, String errorComment) {
			// Closes a running amProcess row with error status and end time, optionally storing an
			// error comment. Return codes match prc_End: 0 on success, 2 for id 0, 5 when the row
			// is not running.
			Int32 lStatus, hProcessRecord;
			String SqlQuery;

			if (processID == 0)
				return 2;
			SqlQuery = "Select ilStatus from amProcess where lProcessId = " + processID;
			lStatus = AmDbGetLong(SqlQuery);
			if (lStatus != AMPROCESS_STATUS_RUNNING)
				return 5;

			// update process record status
			hProcessRecord = AmGetRecordFromMainId("amProcess", processID);
			// The error status also makes the row invisible to the running-check, so a new run can
			// start afterwards.
			this.AmSetFieldLongValue(hProcessRecord, "ilStatus", AMPROCESS_STATUS_ERROR);
			this.AmSetFieldDateValue(hProcessRecord, "dtEnd", DateTime.Now);
			if (inputFile != "") this.AmSetFieldStrValue(hProcessRecord, "InputFile", inputFile.Trim().Length > 250 ? inputFile.Trim().Substring(0, 250) : inputFile.Trim());
			if (outputFile != "") this.AmSetFieldStrValue(hProcessRecord, "OutputFile", outputFile.Trim().Length > 250 ? outputFile.Trim().Substring(0, 250) : outputFile.Trim());
			if (logFile != "") this.AmSetFieldStrValue(hProcessRecord, "LogFile", logFile.Trim().Length > 250 ? logFile.Trim().Substring(0, 250) : logFile.Trim());
			// The comment is written through the linked path Comment.memComment rather than a
			// field of amProcess itself, and only when the text is not empty.
			if (errorComment != "") 
				this.AmSetFieldStrValue(hProcessRecord, "Comment.memComment", errorComment);
			this.AmUpdateRecord(hProcessRecord);
			this.AmReleaseHandle(hProcessRecord);
			return 0;
		}

		/// <summary>
		/// Logs error for one iteration - too late to start process, so logging is for each iteration.
		/// </summary>
		/// <param name="scriptName">Name of the script</param>
		/// <param name="strGroup">process group name (the same, as in prc_Start or prc_Sequencer)</param>
		/// <param name="inputFile">optional variable defining imported file, if needed.</param>
		/// <param name="outputFile">optional variable defining generated file, if needed.</param>
		/// <param name="logFile">optional variable defining log file, if needed.</param>
		public Int32 prc_Error(String scriptName, String strGroup, String inputFile, String outputFile, String logFile, String errorText) {
			// Inserts one self-contained error row, for failures that happen without a started
			// run. It needs no process id and does no status check, and always returns 0 if the
			// calls it makes do not throw.
			Int32 recordHandle = this.AmCreateRecord("amProcess");
			// dtStart and dtEnd both take DateTime.Now from separate calls, so they can differ by
			// the time between them.
			this.AmSetFieldDateValue(recordHandle, "dtStart", DateTime.Now);
			this.AmSetFieldDateValue(recordHandle, "dtEnd", DateTime.Now);
			this.AmSetFieldLongValue(recordHandle, "ilStatus", AMPROCESS_STATUS_ERROR);
			this.AmSetFieldStrValue(recordHandle, "Name", scriptName.ToLower());
			this.AmSetFieldStrValue(recordHandle, "GroupText", strGroup.ToLower());
			this.AmSetFieldStrValue(recordHandle, "InputFile", inputFile.Trim().Length > 250 ? inputFile.Trim().Substring(0, 250) : inputFile.Trim());
			this.AmSetFieldStrValue(recordHandle, "OutputFile", outputFile.Trim().Length > 250 ? outputFile.Trim().Substring(0, 250) : outputFile.Trim());
			this.AmSetFieldStrValue(recordHandle, "LogFile", logFile.Trim().Length > 250 ? logFile.Trim().Substring(0, 250) : logFile.Trim());
			// The error text is written through the same linked comment path as in prc_EndError,
			// here even when it is empty.
			this.AmSetFieldStrValue(recordHandle, "Comment.memComment", errorText);
			this.AmInsertRecord(recordHandle);
			this.AmReleaseHandle(recordHandle);
			return 0;
		}

		/// <summary>
		/// Sends email with information of script execution	
		/// </summary>
		/// <param name="Emails">Email adresses separated with ','</param>
		/// <param name="Subject">Subject of the email</param>
		/// <param name="WhereCondition">SQL Filter criterias (e.g. Name='MyProcess' and dtEnd between #2005-01-01 00:00:00# and #2005-01-01 23:59:59#)</param>
		/// <param name="smtpHost">Adresse of smtp server</param>
		/// <param name="smtpPort">Port of SMTP server</param>
		/// <param name="EmailSender">Email of the sender</param>
		/// <returns></returns>
		public int prc_Report(String Emails, String Subject, String WhereCondition, String smtpHost, int smtpPort, String EmailSender) {
			// Builds a tab-separated plain-text report of amProcess rows matching WhereCondition,
			// newest first, and emails it through SMTP. Returns 0 when the message was sent and -1
			// when building or sending the message throws; errors from the query part are not
			// caught.
			Int32 hQuery, status, emailStart, emailEnds;
			string Report;
			string sep = "\r\n";
			string colSep = "\t";
			
			// The subject is repeated as the first line of the body, followed by blank lines
			// before the header row.
			Report = Subject + sep + sep + sep;
			
			// Each header cell starts with a pipe and ends with a tab; rows below use the same
			// layout, so columns line up in a fixed-width view.
			Report += 	
				"| Process group" + colSep+ 
				"| Process name" + colSep +
				"| Process started" + colSep +
				"| Duration" + colSep + 
				"| Max" + colSep +
				"| Error" + colSep + 
				"| Fatal Error" + sep;

			hQuery = AmQueryCreate();
			// WhereCondition is inserted as given into the AQL text, so the caller writes it in
			// AQL syntax with date literals between # signs.
			status = AmQueryExec(hQuery, "SELECT lProcessId, Name, GroupText, dtStart, dtEnd, cntCurrent, cntMax, cntInserted, cntUpdated, cntIgnored, cntError, cntFatalError FROM amProcess WHERE " + WhereCondition + " ORDER BY dtStart DESC");
			while (status == 0)
			{
				String name = AmGetFieldStrValue(hQuery, 1);
				String group = AmGetFieldStrValue(hQuery, 2);
				DateTime? start = AmGetFieldDateValue(hQuery, 3);
				DateTime? ends = AmGetFieldDateValue(hQuery, 4);
				// Positions 5, 7, 8 and 9 are read without use; only name, group, start, end,
				// cntMax, cntError and cntFatalError reach the report.
				AmGetFieldLongValue(hQuery, 5);
				int cntMax = AmGetFieldLongValue(hQuery, 6);
				AmGetFieldLongValue(hQuery, 7);
				AmGetFieldLongValue(hQuery, 8);
				AmGetFieldLongValue(hQuery, 9);
				int cntError = AmGetFieldLongValue(hQuery, 10);
				int cntFatalError = AmGetFieldLongValue(hQuery, 11);


				// Subtracting nullable dates yields null when either is missing, and a missing
				// value becomes zero, so an unfinished run shows a duration of 0 seconds.
				TimeSpan tsDuration = (ends - start) ?? new TimeSpan(0);


				// build the email
				Report +=
					"| " + group + colSep +
					"| " + name + colSep +
					"| " + start + colSep +
					"| " + tsDuration.TotalSeconds.ToString() + colSep +
					"| " + cntMax + colSep +
					"| " + cntError + colSep +
					"| " + cntFatalError + sep;

				// Rows are appended until AmQueryNext returns a non-zero code; an empty result
				// leaves only the header.
				status = AmQueryNext(hQuery);
			}
			// The query handle is released before any mail work, so a failure in sending does not
			// leave it open.
			AmReleaseHandle(hQuery);

			// The local generation time is appended after the table.
			Report += sep + sep + sep + "Report generated at: " + DateTime.Now + sep;
			try {
				// The SMTP client is created per call with the given host and port, with SSL
				// switched off.
				SmtpClient mySmtpClient = new SmtpClient();
				mySmtpClient.Host = smtpHost;
				mySmtpClient.Port = smtpPort;
				mySmtpClient.EnableSsl = false;

				MailAddress from = new MailAddress(EmailSender);

				MailMessage myMail= new MailMessage();
				
				// Subject and body are encoded as UTF-16, so script names in any script survive
				// transport.
				myMail.SubjectEncoding=System.Text.Encoding.Unicode;
				myMail.BodyEncoding=System.Text.Encoding.Unicode;
				myMail.From=from;
				// if more than one email defined, they are sepparated with ','
				if (Emails.IndexOf(',') < 0)
				{
					// A single address is added after trimming.
					myMail.To.Add(Emails.Trim());
					
				}else {
					// emailEnds marks where the current address starts and emailStart finds the
					// next comma. For the list "p, q, r", commas at 1 and 4 give "p" and "q", and
					// the tail after the last comma gives "r".
					emailStart = 0;
					emailEnds = 0;
					// After each comma the search resumes one character past it, so consecutive
					// commas yield an empty address, which MailAddressCollection rejects and the
					// catch turns into -1.
					while ((emailStart = Emails.IndexOf(',',emailStart)) != -1 )
					{
						myMail.To.Add(Emails.Substring(emailEnds, emailStart - emailEnds).Trim());
						emailStart ++;
						emailEnds = emailStart;
					} 
					// The text after the last comma is always added, so a trailing comma leaves an
					// empty last entry.
					myMail.To.Add(Emails.Substring(emailEnds).Trim());
				}

				myMail.Subject = Subject;
				myMail.Body = Report;
				mySmtpClient.Send(myMail);
			}
			catch
			{
				// Any exception from address parsing, message setup or sending ends up here.
				return -1;
			}
			return 0;
		}


		private int prc_ReportFromMidnight(String Emails, String smtpHost, int smtpPort, String EmailSender) 
		{
			// Reports runs started since local midnight today, with the connection name in the
			// subject so reports from several databases can be told apart.
			string WhereCondition;
			string AmConnName;
			string Subject;
			DateTime dateCurrent = DateTime.Now;
			
			int day = dateCurrent.Day;
			int month = dateCurrent.Month;
			int year = dateCurrent.Year;
			
			// The date literal is built without zero padding, so month 3 and day 7 appear as -3-7
			// in the literal.
			WhereCondition = "dtStart>#" + year + "-" + month + "-" + day + " 00:00:00#";

			AmConnName = this.AmConnectionName();
			Subject = "[" + AmConnName + "] Script processing report: scripts executed from midnight";
			
			return prc_Report(Emails, Subject, WhereCondition, smtpHost, smtpPort, EmailSender);		
		}


		private int prc_ReportFromEndOfLastDay(String Emails, String smtpHost, int smtpPort, String EmailSender) 
		{
			// Reports runs started after 17:00 on the previous local day, covering the evening
			// before and the current day so far.
			string WhereCondition;
			string AmConnName;
			string Subject;
			DateTime dateCurrent = DateTime.Now;
			const int day_as_seconds = 24*60*60;

			// Subtracting 86400 seconds moves to the same clock time on the previous day, so the
			// year, month and day below follow month and year boundaries.
			dateCurrent = dateCurrent.AddSeconds(-day_as_seconds); // going to prior day
			int day = dateCurrent.Day;
			int month = dateCurrent.Month;
			int year = dateCurrent.Year;
			
			// The filter starts at 17:00:00 of that previous day, using the same unpadded date
			// format as the midnight report.
			WhereCondition = "dtStart>#" + year + "-" + month + "-" + day + " 17:00:00#";

			AmConnName = this.AmConnectionName();
			Subject = "[" + AmConnName + "] Script processing report: scripts executed from end of the previous day";
			
			return prc_Report(Emails, Subject, WhereCondition, smtpHost, smtpPort, EmailSender);		
		}

		private int prc_ReportFromLastDay(String Emails, String smtpHost, int smtpPort, String EmailSender)
		{
			// Reports runs started since midnight of the previous local day, so the report covers
			// yesterday and today.
			string WhereCondition;
			string AmConnName;
			string Subject;
			DateTime dateCurrent = DateTime.Now;

			const int day_as_seconds = 24*60*60;

			dateCurrent = dateCurrent.AddSeconds(-day_as_seconds); // going to prior day
			int day = dateCurrent.Day;
			int month = dateCurrent.Month;
			int year = dateCurrent.Year;
			
			// The bound is midnight of the day one day back, built with the same unpadded format
			// as the other report filters.
			WhereCondition = "dtStart>#" + year + "-" + month + "-" + day + " 00:00:00#";

			AmConnName = this.AmConnectionName();
			Subject = "[" + AmConnName + "] Script processing report: scripts executed from previous day";
			
			return prc_Report(Emails, Subject, WhereCondition, smtpHost, smtpPort, EmailSender);		
		}

	}
}
