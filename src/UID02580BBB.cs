/*
 * Reads, validates and writes rows of the PORDTLM table for the UID02580B screen. One row's values
 * live in private fields, exposed through typed properties and through a string indexer that also
 * accepts table-qualified names. The public overrides at the end only forward to private
 * underscore methods, and Initialize must run first because it binds every helper to ZZLiveBlock,
 * ReadMode and the logon ID. Retrieval builds a CriteriaRetrieve query from the navigation code,
 * the AddCondition filters and the permission clauses, copies the first row into the fields, and
 * then fills the item names and UOM_CODE from PARTBLM. AddNew and Update run Validate before
 * writing through Trans.
 */
using System;
using Ixlelin.Framework;
using Ixlelin.Framework.PNML;
using Ixlelin.Framework.Business;
using Dot.StreamObject;
using Ixlelin.Entity;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
	/// <summary>
	/// UID02580B Business component.	
	/// </summary>
	public class UID02580BBB : XBBusinessLogic
	{
		/// <summary>
		/// Tags the SQL text written by ZZDebug.Write and ZZTrace.Write, so that log output can be
		/// traced back to this component.
		/// </summary>
		private const String ZFILE_NAME="UID02580BBB";
		private const String IXLELIN_EDITION="MIN";
		
		/// <summary>
		/// These three are shared scratch state. Each query in a method replaces them, so after a
		/// follow-up PARTBLM lookup they no longer hold the main query or its results.
		/// </summary>
		private CriteriaRetrieve objRetrieveEntity;
		private EntityContainer objEntityContainer;
		private Condition objCondition;
		
		/// <summary>
		/// Carries the UID_CODE set in the constructor. It supplies IsNull checks, per-field
		/// defaults through getDefault, and the audit stamps ZADD_DATE, ZADD_USER, ZCHG_DATE and
		/// ZCHG_USER.
		/// </summary>
		private ZZDefault objDefault=new ZZDefault();
		/// <summary>
		/// TABLE_NAME is reassigned before every AccessCondition, UpdateCondition, DeleteCondition
		/// or DataAccessRight call, so each call acts on whichever table was set last.
		/// </summary>
		private ZZDataPermission _DataPermission = new ZZDataPermission();
		private ZZDocsPermission objZZDocsPermission = new ZZDocsPermission();
		private XConvert _Convert=new XConvert();		
		/// <summary>
		/// Filled by AddCondition. Each entry's Name and Value are added to the condition in
		/// _Retrieve and _Update: Option "&lt;&gt;" gives a not-equal clause and any other Option
		/// gives an equal clause.
		/// </summary>
		private System.Collections.Generic.List<XContext> XCondObject=new System.Collections.Generic.List<XContext>();
		
		/// <summary>
		/// String fields start empty and numbers start at zero, so nothing is null until a caller
		/// assigns null. _PO_REQ_DATE starts at the DateTime default.
		/// </summary>
		private String _PO_NO="";
		private String _PO_DT="";
		private Int32 _SERIAL_NO=0;
		private String _ITEM_NO="";
		private String _ITEM_NAME01="";
		private String _ITEM_NAME02="";
		private Decimal _PO_REQ_QTY=0;
		private Decimal _PO_REC_QTY=0;
		private Decimal _PO_UNIT_PRICE=0;
		private Decimal _UNIT_RATE=0;
		private System.DateTime _PO_REQ_DATE;
		private String _UOM_CODE="";
		private String _PO_DT_RMKS="";

		/// <summary>
		/// Only sets UID_CODE. The helpers still have no transaction or logon ID until Initialize
		/// runs.
		/// </summary>
		public UID02580BBB()
		{
			objDefault.UID_CODE="UID02580B";
		}
		
		/// <summary>
		/// Copies the live block, the ReadMode transaction and the logon ID into each helper.
		/// DataAccessRight is called with TABLE_NAME set to PORDTLM, so _DataPermission starts out
		/// prepared for the main table.
		/// </summary>
		private void _Initialize()
		{
			objDefault.ZZLiveBlock=this.ZZLiveBlock;
			objDefault.Trans=this.ReadMode;
			objDefault.ZZLOGON_ID=this.ZZLOGON_ID;
			
			_Convert.ZZLiveBlock=this.ZZLiveBlock;
			_Convert.Trans=this.ReadMode;
			
			this._DataPermission.ZZLiveBlock=this.ZZLiveBlock; 
			this._DataPermission.Trans=this.ReadMode;
			this._DataPermission.TABLE_NAME="PORDTLM";
			this._DataPermission.ZZLOGON_ID=this.ZZLOGON_ID;
			this._DataPermission.DataAccessRight();
			
			this.objZZDocsPermission.ZZLiveBlock=this.ZZLiveBlock;
			this.objZZDocsPermission.Trans=this.ReadMode;
		}
		
		/// <summary>
		/// Required fields are checked in a fixed order: PO_NO, ITEM_NO, PO_REQ_QTY, PO_UNIT_PRICE,
		/// PO_REQ_DATE, UOM_CODE. The first one that IsNull flags raises DataMiss naming that
		/// field, so when several are missing only the earliest is reported. The lookups that
		/// follow run only once every required field has passed.
		/// </summary>
		private void _Verify()
		{
			// PO_DT must not be null here, because Trim is called on it before any other check.
			PO_DT = PO_DT.Trim();
			
			if(objDefault.IsNull(PO_NO))
				throw new LogisticException("PO_NO","DataMiss","Validate");

			if(objDefault.IsNull(ITEM_NO))
				throw new LogisticException("ITEM_NO","DataMiss","Validate");

			if(objDefault.IsNull(PO_REQ_QTY))
				throw new LogisticException("PO_REQ_QTY","DataMiss","Validate");
			
			if(objDefault.IsNull(PO_UNIT_PRICE))
				throw new LogisticException("PO_UNIT_PRICE","DataMiss","Validate");

			if(objDefault.IsNull(PO_REQ_DATE))
				throw new LogisticException("PO_REQ_DATE","DataMiss","Validate");

			if(objDefault.IsNull(UOM_CODE))
				throw new LogisticException("UOM_CODE","DataMiss","Validate");
			
			//選項檢查
			objRetrieveEntity=new CriteriaRetrieve(typeof(PARTBLMEntity));
			// Top=1 is enough because only existence matters. The PARTBLM permission clauses are
			// added to the condition, so an item hidden from this user is treated the same as a
			// missing one.
			objRetrieveEntity.Top=1;
			objCondition=objRetrieveEntity.GetNewCondition();
			objCondition.AddEqualTo("ITEM_NO",ITEM_NO);
			this._DataPermission.TABLE_NAME="PARTBLM";
			this._DataPermission.AccessCondition(objCondition);
			ZZDebug.Write(ZFILE_NAME,objRetrieveEntity.SqlString);
			objEntityContainer=Trans.DoAsEntityContainer(objRetrieveEntity);

			// An empty result and a non-persistent first row both raise DataNotFd with the entered
			// ITEM_NO. On success ITEM_NO is replaced by the value stored in PARTBLM.
			if( objEntityContainer.Count ==0 )
				throw new LogisticException("ITEM_NO","DataNotFd",ITEM_NO);
			else
			{
				PARTBLMEntity PART_objEntity=(PARTBLMEntity)objEntityContainer[0];
				if(PART_objEntity.IsPersistent)
				{
					ITEM_NO=PART_objEntity.ITEM_NO;
				}
				else
					throw new LogisticException("ITEM_NO","DataNotFd",ITEM_NO);
			}

			//選項檢查
			objRetrieveEntity=new CriteriaRetrieve(typeof(PARTBLMEntity));
			// Runs the same PARTBLM check again, this time with the ITEM_NO just read back from
			// the table.
			objRetrieveEntity.Top=1;
			objCondition=objRetrieveEntity.GetNewCondition();
			objCondition.AddEqualTo("ITEM_NO",ITEM_NO);
			this._DataPermission.TABLE_NAME="PARTBLM";
			this._DataPermission.AccessCondition(objCondition);
			ZZDebug.Write(ZFILE_NAME,objRetrieveEntity.SqlString);
			objEntityContainer=Trans.DoAsEntityContainer(objRetrieveEntity);

			if( objEntityContainer.Count ==0 )
				throw new LogisticException("ITEM_NO","DataNotFd",ITEM_NO);
			else
			{
				PARTBLMEntity PART_objEntity=(PARTBLMEntity)objEntityContainer[0];
				if(PART_objEntity.IsPersistent)
				{
					ITEM_NO=PART_objEntity.ITEM_NO;
				}
				else
					throw new LogisticException("ITEM_NO","DataNotFd",ITEM_NO);
			}

			//選項檢查
			objRetrieveEntity=new CriteriaRetrieve(typeof(UOMTBLMEntity));
			// The same pattern applied to UOMTBLM on UOM_CODE. A failure reports UOM_CODE with
			// DataNotFd; a success replaces UOM_CODE with the stored value. Afterwards TABLE_NAME
			// is left at UOMTBLM.
			objRetrieveEntity.Top=1;
			objCondition=objRetrieveEntity.GetNewCondition();
			objCondition.AddEqualTo("UOM_CODE",UOM_CODE);
			this._DataPermission.TABLE_NAME="UOMTBLM";
			this._DataPermission.AccessCondition(objCondition);
			ZZDebug.Write(ZFILE_NAME,objRetrieveEntity.SqlString);
			objEntityContainer=Trans.DoAsEntityContainer(objRetrieveEntity);

			if( objEntityContainer.Count ==0 )
				throw new LogisticException("UOM_CODE","DataNotFd",UOM_CODE);
			else
			{
				UOMTBLMEntity UOM_objEntity=(UOMTBLMEntity)objEntityContainer[0];
				if(UOM_objEntity.IsPersistent)
				{
					UOM_CODE=UOM_objEntity.UOM_CODE;
				}
				else
					throw new LogisticException("UOM_CODE","DataNotFd",UOM_CODE);
			}

		}
		
		/// <summary>
		/// Each field is passed to objDefault.getDefault with its name and current value, and the
		/// result replaces the field. Next, ITEM_NO is looked up in PARTBLM. If a persistent row is
		/// found, ITEM_NO and UOM_CODE take its stored values, which overrides any UOM_CODE
		/// default. ITEM_NAME01 and ITEM_NAME02 are not filled here. A missing item leaves the
		/// fields unchanged and raises no error.
		/// </summary>
		private void _Default()
		{
			PO_DT=objDefault.getDefault("PO_DT",PO_DT);
			SERIAL_NO=objDefault.getDefault("SERIAL_NO",SERIAL_NO);
			ITEM_NO=objDefault.getDefault("ITEM_NO",ITEM_NO);
			ITEM_NAME01=objDefault.getDefault("ITEM_NAME01",ITEM_NAME01);
			ITEM_NAME02=objDefault.getDefault("ITEM_NAME02",ITEM_NAME02);
			PO_REQ_QTY=objDefault.getDefault("PO_REQ_QTY",PO_REQ_QTY);
			PO_REC_QTY=objDefault.getDefault("PO_REC_QTY",PO_REC_QTY);
			PO_UNIT_PRICE=objDefault.getDefault("PO_UNIT_PRICE",PO_UNIT_PRICE);
			UNIT_RATE=objDefault.getDefault("UNIT_RATE",UNIT_RATE);
			PO_REQ_DATE=objDefault.getDefault("PO_REQ_DATE",PO_REQ_DATE);
			UOM_CODE=objDefault.getDefault("UOM_CODE",UOM_CODE);
			PO_DT_RMKS=objDefault.getDefault("PO_DT_RMKS",PO_DT_RMKS);
			
			if(objDefault.IsNull(ITEM_NO))
			{
			}
			//帶值邏輯
			objRetrieveEntity=new CriteriaRetrieve(typeof(PARTBLMEntity));
			objRetrieveEntity.Top=1;
			objCondition=objRetrieveEntity.GetNewCondition();
			objCondition.AddEqualTo("ITEM_NO",ITEM_NO);

			this._DataPermission.TABLE_NAME="PARTBLM";
			this._DataPermission.AccessCondition(objCondition);
			ZZDebug.Write(ZFILE_NAME,objRetrieveEntity.SqlString);
			objEntityContainer=Trans.DoAsEntityContainer(objRetrieveEntity);

			// When no persistent item matches, nothing happens, so a default UOM_CODE survives
			// only in that case.
			if(objEntityContainer.Count>0)
			{
				PARTBLMEntity objPARTBLMEntity=(PARTBLMEntity)objEntityContainer[0];
				if(objPARTBLMEntity.IsPersistent)
				{
					ITEM_NO=objPARTBLMEntity.ITEM_NO;
					UOM_CODE=objPARTBLMEntity.UOM_CODE;
				}
				else
				{
				}
			}
			else
			{
			}		
		}
		
		public void _Retrieve(XEventArgs objEventArgs)
		{
			//權限設定
			if(!objZZDocsPermission.AccessRight("UID02580B",ZZLOGON_ID,"ACCESS"))
				throw new LogisticException("UID02580B","NotAccessRight","DataBOF");
			
			// Top=2 fetches at most two rows. Only the first row is copied into the fields, while
			// DATA_NUMBER reports how many came back, so it is 0, 1 or 2.
			objRetrieveEntity=new CriteriaRetrieve(typeof(PORDTLMEntity));
			objRetrieveEntity.Top=2;
			objCondition=objRetrieveEntity.GetNewCondition();

			// The setting is read per logon ID through ReadMode. OrderByAsc decides both the sort
			// order and which side of the anchor counts as "next".
			ZZSetting objZZSetting=new ZZSetting();
			objZZSetting.ZZLOGON_ID=ZZLOGON_ID;
			objZZSetting.Trans=ReadMode;
			// ZZOrderByAsc (YES unless set) sorts by PO_DT ascending; NO sorts descending.
			Boolean OrderByAsc=objZZSetting.getBoolean("ZZOrderByAsc","YES");

			// UDEF_CODE chooses the navigation. Example with ascending order and current PO_DT
			// "B": NEXT adds PO_DT > "B" sorted ascending, so the first row is the smallest value
			// after B. PREV adds PO_DT < "B" sorted descending, so the first row is the largest
			// value before B. When OrderByAsc is false, every comparison and sort flips.
			switch(objEventArgs.UDEF_CODE)
			{
					
				case "FIRST" :
					objRetrieveEntity.OrderBy("PO_DT", OrderByAsc);
					break;

				case "NEXT" :
					// NEXT uses PREV_DATA as its anchor when it is non-empty, and the current
					// PO_DT otherwise. PREV always anchors on PO_DT.
					if( this.PREV_DATA == "" )
					{
						if( OrderByAsc )
							objCondition.AddGreaterThan("PO_DT",PO_DT);
						else
							objCondition.AddLessThan("PO_DT",PO_DT);
					}
					else
					{
						if( OrderByAsc )
							objCondition.AddGreaterThan("PO_DT",this.PREV_DATA);
						else
							objCondition.AddLessThan("PO_DT",this.PREV_DATA);
					}
					objRetrieveEntity.OrderBy("PO_DT", OrderByAsc);
					this.DATA_STATUS="DATA";
					break;
					
				// NEXT and PREV set DATA_STATUS to "DATA" before the query runs, so the status is
				// already set even if the query then ends in DataEOF or DataBOF.
				case "PREV" :
					if( OrderByAsc )
						objCondition.AddLessThan("PO_DT",PO_DT);
					else
						objCondition.AddGreaterThan("PO_DT",PO_DT);

					objRetrieveEntity.OrderBy("PO_DT", !(OrderByAsc));
					this.DATA_STATUS="DATA";
					break;
					
				// LAST only reverses the sort and adds no condition, so the first row returned is
				// the far end of the sequence.
				case "LAST" :
					objRetrieveEntity.OrderBy("PO_DT", !(OrderByAsc));
					break;

				// CANCEL sorts like FIRST with no PO_DT condition, so the first row in the
				// configured order comes back.
				case "CANCEL" :
					objRetrieveEntity.OrderBy("PO_DT", OrderByAsc);
					break;
					
				case "LOOKUP" :
					// If COLUMN_REFX contains ";", each key is matched against COLUMN_DATA. Empty
					// keys and keys without a dot are skipped: for "PORDTLM.ITEM_NO;ITEM_NO" only
					// the first key adds a clause. Without ";", the single key is matched against
					// this component's own value for it through getValue, which throws for any
					// name the indexer does not know.
					if( this.COLUMN_REFX.IndexOf(";")>=0 )
					{
						String[] ColumnKeys=this.COLUMN_REFX.Split(';');
						// The clauses go into a nested condition obtained from
						// objCondition.GetNewCondition. How they combine with the outer condition
						// is decided by that condition object.
						Condition objOrCondition=objCondition.GetNewCondition();
						foreach( String ColumnKey in ColumnKeys)
						{
							if(ColumnKey=="")
								continue;
							if(ColumnKey.IndexOf(".")<0)
								continue;

							objOrCondition.AddExpressClause(ColumnKey,this.COLUMN_DATA);
						}
					}
					else
						objCondition.AddExpressClause(this.COLUMN_REFX,getValue(this.COLUMN_REFX));
					
					objRetrieveEntity.OrderBy("PO_DT", OrderByAsc);
					break;

                // ACTIVETAB adds an exact PO_DT match only when PO_DT is neither empty nor null.
                // In both of those cases it just sorts ascending or descending.
                case "ACTIVETAB":
                    if (PO_DT != "")
                    {
                        if (PO_DT == null)
                        {

                        }
                        else
                            objCondition.AddEqualTo("PO_DT", PO_DT);
                    }
                    objRetrieveEntity.OrderBy("PO_DT", OrderByAsc);
                    break;

				// Any other code, including an empty one, matches the exact PO_DT when it is set,
				// and otherwise sorts over all visible rows.
				default :
					if( PO_DT != "" )
						objCondition.AddEqualTo("PO_DT",PO_DT);
						
					objRetrieveEntity.OrderBy("PO_DT", OrderByAsc);
					break;
			}

			// The AddCondition filters apply to every navigation code, after the switch and before
			// the permission clauses.
			for(int xRow=0;xRow<XCondObject.Count;xRow++)
			{
				XContext XCond=XCondObject[xRow];
				if(XCond.getValue("Option")=="<>")
					objCondition.AddNotEqualTo(XCond.getValue("Name"),XCond.getValue("Value"));
				else
					objCondition.AddEqualTo(XCond.getValue("Name"),XCond.getValue("Value"));
			}
			
			//权限检查
			_DataPermission.TABLE_NAME="PORDTLM";
			_DataPermission.AccessCondition(objCondition);
			
			// When PO_NO is set, every navigation stays within rows of that PO_NO. For example,
			// NEXT from "B" will not move into another PO_NO.
			if(!objDefault.IsNull(PO_NO))
                objCondition.AddEqualTo("PO_NO", PO_NO);
			
			objEntityContainer=Trans.DoAsEntityContainer(objRetrieveEntity);

			// The count is stored before the empty-result checks, so callers see 0 even when an
			// exception follows.
			DATA_NUMBER  = objEntityContainer.Count;

			// Empty results are handled by code: NEXT gives DataEOF, PREV gives DataBOF, FIRST or
			// LAST gives DataBlank, and LOOKUP is handled below. ACTIVETAB and every other code
			// (CANCEL, default) reset the fields through Default and return without error.
			if(objEntityContainer.Count==0 && objEventArgs.UDEF_CODE =="NEXT" )
				throw new LogisticException("PO_DT","DataEOF","DataEOF");
			else if(objEntityContainer.Count==0 && objEventArgs.UDEF_CODE =="PREV" )
				throw new LogisticException("PO_DT","DataBOF","DataBOF");
			else if(objEntityContainer.Count==0 && (objEventArgs.UDEF_CODE =="FIRST" || objEventArgs.UDEF_CODE =="LAST") )
				throw new LogisticException("PO_DT","DataBlank","DataBlank");
			else if(objEntityContainer.Count==0 && objEventArgs.UDEF_CODE =="LOOKUP" )
			{
				// A multi-key lookup that finds nothing returns quietly and leaves the fields
				// unchanged.
				if( this.COLUMN_REFX.IndexOf(";")>=0)
					return;
					
				String cColumnName=this.COLUMN_REFX;
				// Only the part after the first dot is reported. For example, "PORDTLM.ITEM_NO"
				// gives "ITEM_NO". A leading dot (index 0) is not split.
				if(cColumnName.IndexOf('.')>0)
				{
					String[] refKey=cColumnName.Split('.');
					cColumnName=refKey[1];
				}
				throw new LogisticException(cColumnName,"DataNotFd",getValue(this.COLUMN_REFX));
			}
            else if (objEntityContainer.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB")
            {
                // Default() is the override, which runs _Default, so an empty result clears
                // nothing but reapplies defaults and the PARTBLM lookup.
                this.Default();
                return;
            }
			else if(objEntityContainer.Count==0)
			{
				this.Default();
				return;
			}
			
			// PORDTLM supplies every stored field except ITEM_NAME01 and ITEM_NAME02, which come
			// from the PARTBLM lookup below. PO_REC_QTY is read here, but AddNew and Update never
			// write it.
			PORDTLMEntity objPORDTLMEntity=(PORDTLMEntity)objEntityContainer[0];
			if(objPORDTLMEntity.IsPersistent)
			{
				PO_NO=objPORDTLMEntity.PO_NO;
				PO_DT=objPORDTLMEntity.PO_DT;
				SERIAL_NO=objPORDTLMEntity.SERIAL_NO;
				ITEM_NO=objPORDTLMEntity.ITEM_NO;
				PO_REQ_QTY=objPORDTLMEntity.PO_REQ_QTY;
				PO_REC_QTY=objPORDTLMEntity.PO_REC_QTY;
				PO_UNIT_PRICE=objPORDTLMEntity.PO_UNIT_PRICE;
				UNIT_RATE=objPORDTLMEntity.UNIT_RATE;
				PO_REQ_DATE=objPORDTLMEntity.PO_REQ_DATE;
				UOM_CODE=objPORDTLMEntity.UOM_CODE;
				PO_DT_RMKS=objPORDTLMEntity.PO_DT_RMKS;
				
				// The audit dates are turned into text through _Convert.ToDateTimeString. The
				// users and security codes are copied into the U* properties as they are.
				this.UZADD_DATE=_Convert.ToDateTimeString(objPORDTLMEntity.ZADD_DATE);
				this.UZADD_USER=objPORDTLMEntity.ZADD_USER;
				this.UZCHG_DATE=_Convert.ToDateTimeString(objPORDTLMEntity.ZCHG_DATE);
				this.UZCHG_USER=objPORDTLMEntity.ZCHG_USER;
				this.USECURITY_CODE1=objPORDTLMEntity.ZSECURITY_CODE1;
				this.USECURITY_CODE2=objPORDTLMEntity.ZSECURITY_CODE2;
				this.USECURITY_CODE3=objPORDTLMEntity.ZSECURITY_CODE3;
				this.USECURITY_CODE4=objPORDTLMEntity.ZSECURITY_CODE4;
				this.USECURITY_CODE5=objPORDTLMEntity.ZSECURITY_CODE5;
				this.USECURITY_CODE6=objPORDTLMEntity.ZSECURITY_CODE6;

				//帶值邏輯
				if(objDefault.IsNull(ITEM_NO))
				{
				}
				//帶值邏輯
				objRetrieveEntity=new CriteriaRetrieve(typeof(PARTBLMEntity));
				// This lookup reuses the scratch query fields, so the PORDTLM results are gone
				// once it runs. If the item is missing, ITEM_NAME01 and ITEM_NAME02 keep their
				// earlier values.
				objRetrieveEntity.Top=1;
				objCondition=objRetrieveEntity.GetNewCondition();
				objCondition.AddEqualTo("ITEM_NO",ITEM_NO);

				this._DataPermission.TABLE_NAME="PARTBLM";
				this._DataPermission.AccessCondition(objCondition);
				ZZDebug.Write(ZFILE_NAME,objRetrieveEntity.SqlString);
				objEntityContainer=Trans.DoAsEntityContainer(objRetrieveEntity);

				if(objEntityContainer.Count>0)
				{
					PARTBLMEntity objPARTBLMEntity=(PARTBLMEntity)objEntityContainer[0];
					if(objPARTBLMEntity.IsPersistent)
					{
						ITEM_NO=objPARTBLMEntity.ITEM_NO;
						ITEM_NAME01=objPARTBLMEntity.ITEM_NAME01;
						ITEM_NAME02=objPARTBLMEntity.ITEM_NAME02;
						UOM_CODE=objPARTBLMEntity.UOM_CODE;
					}
					else
					{
					}
				}
				else
				{
				}
				// DATA_STATUS is set only after a persistent row was copied. A non-persistent
				// first row raises an exception carrying the UDEF_CODE and "XXX".
				this.DATA_STATUS="DATA";
			}
			else
				throw new LogisticException(objEventArgs.UDEF_CODE,"XXX","");
		}
		
		/// <summary>
		/// Same navigation scheme as _Retrieve, but over PORHDTM and ordered by PO_NO. Only PO_NO
		/// and the audit fields are copied from the row. Unlike _Retrieve, neither the AddCondition
		/// filters nor a PO_NO equality clause are added.
		/// </summary>
		public void _RetrieveParent(XEventArgs objEventArgs)
		{
			//權限設定
			if(!objZZDocsPermission.AccessRight("UID02580B",ZZLOGON_ID,"ACCESS"))
				throw new LogisticException("UID02580B","NotAccessRight","DataBOF");
			
			objRetrieveEntity=new CriteriaRetrieve(typeof(PORHDTMEntity));
			objRetrieveEntity.Top=2;
			objCondition=objRetrieveEntity.GetNewCondition();
			ZZSetting objZZSetting=new ZZSetting();
			objZZSetting.ZZLOGON_ID=ZZLOGON_ID;
			objZZSetting.Trans=ReadMode;
			Boolean OrderByAsc=objZZSetting.getBoolean("ZZOrderByAsc","YES");

			switch(objEventArgs.UDEF_CODE)
			{
					
				case "PARENT_FIRST" :
					objRetrieveEntity.OrderBy("PO_NO", OrderByAsc);
					break;

				case "PARENT_NEXT" :
					if( this.PREV_DATA == "" )
					{
						if( OrderByAsc )
							objCondition.AddGreaterThan("PO_NO",PO_NO);
						else
							objCondition.AddLessThan("PO_NO",PO_NO);
					}
					else
					{
						if( OrderByAsc )
							objCondition.AddGreaterThan("PO_NO",this.PREV_DATA);
						else
							objCondition.AddLessThan("PO_NO",this.PREV_DATA);
					}
					objRetrieveEntity.OrderBy("PO_NO", OrderByAsc);
					this.DATA_STATUS="DATA";
					break;
					
				case "PARENT_PREV" :
					if( OrderByAsc )
						objCondition.AddLessThan("PO_NO",PO_NO);
					else
						objCondition.AddGreaterThan("PO_NO",PO_NO);

					objRetrieveEntity.OrderBy("PO_NO", !(OrderByAsc));
					this.DATA_STATUS="DATA";
					break;
					
				case "PARENT_LAST" :
					objRetrieveEntity.OrderBy("PO_NO", !(OrderByAsc));
					break;

				// PARENT_LOOKUP adds no condition and no ordering, so the first row returned is
				// whatever the query yields unsorted.
				case "PARENT_LOOKUP" :
					break;

				default :
					objRetrieveEntity.OrderBy("PO_NO", OrderByAsc);
					break;
			}
			
			//权限检查
			_DataPermission.TABLE_NAME="PORDTLM";
			_DataPermission.AccessCondition(objCondition);
			
			objEntityContainer=Trans.DoAsEntityContainer(objRetrieveEntity);

			DATA_NUMBER  = objEntityContainer.Count;

			// An empty result for PARENT_FIRST or PARENT_LAST matches an empty branch. Because
			// that branch ends the if-chain, the fields stay unchanged and no error is raised.
			if(objEntityContainer.Count==0 && objEventArgs.UDEF_CODE =="PARENT_NEXT" )
				throw new LogisticException("PO_DT","DataEOF","DataEOF");
			else if(objEntityContainer.Count==0 && objEventArgs.UDEF_CODE =="PARENT_PREV" )
				throw new LogisticException("PO_DT","DataBOF","DataBOF");
			else if(objEntityContainer.Count==0 && (objEventArgs.UDEF_CODE =="PARENT_FIRST" || objEventArgs.UDEF_CODE =="PARENT_LAST") )
			{}
			else if(objEntityContainer.Count==0 && objEventArgs.UDEF_CODE =="PARENT_LOOKUP" )
			{
				if( this.COLUMN_REFX.IndexOf(";")>=0)
					return;
					
				String cColumnName=this.COLUMN_REFX;
				if(cColumnName.IndexOf('.')>0)
				{
					String[] refKey=cColumnName.Split('.');
					cColumnName=refKey[1];
				}
				throw new LogisticException(cColumnName,"DataNotFd",getValue(this.COLUMN_REFX));
			}
			else if(objEntityContainer.Count==0)
			{
				this.Default();
				return;
			}
			else
			{
				// Only PO_NO is replaced, so the PARTBLM lookup below uses whatever ITEM_NO the
				// component already held.
				PORHDTMEntity objPORHDTMEntity=(PORHDTMEntity)objEntityContainer[0];
				if(objPORHDTMEntity.IsPersistent)
				{
					PO_NO=objPORHDTMEntity.PO_NO;

					this.UZADD_DATE=_Convert.ToDateTimeString(objPORHDTMEntity.ZADD_DATE);
					this.UZADD_USER=objPORHDTMEntity.ZADD_USER;
					this.UZCHG_DATE=_Convert.ToDateTimeString(objPORHDTMEntity.ZCHG_DATE);
					this.UZCHG_USER=objPORHDTMEntity.ZCHG_USER;
					this.USECURITY_CODE1=objPORHDTMEntity.ZSECURITY_CODE1;
					this.USECURITY_CODE2=objPORHDTMEntity.ZSECURITY_CODE2;
					this.USECURITY_CODE3=objPORHDTMEntity.ZSECURITY_CODE3;
					this.USECURITY_CODE4=objPORHDTMEntity.ZSECURITY_CODE4;
					this.USECURITY_CODE5=objPORHDTMEntity.ZSECURITY_CODE5;
					this.USECURITY_CODE6=objPORHDTMEntity.ZSECURITY_CODE6;
					
					//帶值邏輯
					if(objDefault.IsNull(ITEM_NO))
					{
					}
					//帶值邏輯
					objRetrieveEntity=new CriteriaRetrieve(typeof(PARTBLMEntity));
					objRetrieveEntity.Top=1;
					objCondition=objRetrieveEntity.GetNewCondition();
					objCondition.AddEqualTo("ITEM_NO",ITEM_NO);

					this._DataPermission.TABLE_NAME="PARTBLM";
					this._DataPermission.AccessCondition(objCondition);
					ZZDebug.Write(ZFILE_NAME,objRetrieveEntity.SqlString);
					objEntityContainer=Trans.DoAsEntityContainer(objRetrieveEntity);

					if(objEntityContainer.Count>0)
					{
						PARTBLMEntity objPARTBLMEntity=(PARTBLMEntity)objEntityContainer[0];
						if(objPARTBLMEntity.IsPersistent)
						{
							ITEM_NO=objPARTBLMEntity.ITEM_NO;
							ITEM_NAME01=objPARTBLMEntity.ITEM_NAME01;
							ITEM_NAME02=objPARTBLMEntity.ITEM_NAME02;
							UOM_CODE=objPARTBLMEntity.UOM_CODE;
						}
						else
						{
						}
					}
					else
					{
					}
					this.DATA_STATUS="DATA";
				}
				else
					throw new LogisticException(objEventArgs.UDEF_CODE,"XXX","");
			}
		}
		
		/// <summary>
		/// The order matters. The ADDNEW right is checked first. ATVT_CODE is set before Validate.
		/// Validate may then rewrite ITEM_NO and UOM_CODE. Finally the key generator assigns PO_DT
		/// and the serial number, overwriting any PO_DT the caller supplied.
		/// </summary>
		private void _AddNew()
		{
			//權限設定
			if(!objZZDocsPermission.AccessRight("UID02580B",ZZLOGON_ID,"ADDNEW"))
				throw new LogisticException("UID02580B","NotAddnewRight","DataBOF");

			this.ATVT_CODE="ADDNEW";
			this.Validate();
			
			PORDTLMEntity objEntity=new PORDTLMEntity();

			//取得日期控制碼
			ZZHDKeyLib ObjZZHDKeyLib=new ZZHDKeyLib();
			ObjZZHDKeyLib.Trans=Trans;
			ObjZZHDKeyLib.LNK_COLUMN("PO_NO",PO_NO);
			ObjZZHDKeyLib.LNK_COLUMN_VALUE=PO_NO;
			ObjZZHDKeyLib.PREFIX_CODE="UID02580B";
			ObjZZHDKeyLib.getSerial("PORDTLM");
			Int32 iLastno=ObjZZHDKeyLib.LAST_NO;
			PO_DT=ObjZZHDKeyLib.DT_NO;
			
			
			// The generated PO_DT is probed first. If a persistent row already holds it, DataExist
			// is raised and nothing is saved.
			objEntity.PO_DT=PO_DT;
			Trans.DoRetrieveObject(objEntity);
			if(objEntity.IsPersistent)
				throw new LogisticException("PO_DT","DataExist",PO_DT);

			objEntity.ZADD_DATE=objDefault.ZADD_DATE;
			objEntity.ZADD_USER=objDefault.ZADD_USER;
			
			// TABLE_NAME is reset from UOMTBLM, where Validate left it, before DataAccessRight.
			// The ACCESS_AUTH values that follow then become the new row's security codes and
			// SECURITY_RIGHT.
			this._DataPermission.TABLE_NAME="PORDTLM";
			this._DataPermission.DataAccessRight();
			
			objEntity.ZSECURITY_CODE1=this._DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
			objEntity.ZSECURITY_CODE2=this._DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
			objEntity.ZSECURITY_CODE3=this._DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
			objEntity.ZSECURITY_CODE4=this._DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
			objEntity.ZSECURITY_CODE5=this._DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
			objEntity.ZSECURITY_CODE6=this._DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
			objEntity.ZSECURITY_RIGHT=this._DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");

			// The U* properties mirror the new entity. ZCHG_DATE and ZCHG_USER hold whatever a new
			// entity starts with, since only the add stamps were set.
			this.UZADD_DATE=_Convert.ToDateTimeString(objEntity.ZADD_DATE);
			this.UZADD_USER=objEntity.ZADD_USER;
			this.UZCHG_DATE=_Convert.ToDateTimeString(objEntity.ZCHG_DATE);
			this.UZCHG_USER=objEntity.ZCHG_USER;
			this.USECURITY_CODE1=objEntity.ZSECURITY_CODE1;
			this.USECURITY_CODE2=objEntity.ZSECURITY_CODE2;
			this.USECURITY_CODE3=objEntity.ZSECURITY_CODE3;
			this.USECURITY_CODE4=objEntity.ZSECURITY_CODE4;
			this.USECURITY_CODE5=objEntity.ZSECURITY_CODE5;
			this.USECURITY_CODE6=objEntity.ZSECURITY_CODE6;
			
			// PO_DT is assigned a second time here with the same value as above. PO_REC_QTY is
			// never set on a new row.
			objEntity.PO_NO=PO_NO;
			objEntity.PO_DT=PO_DT;
			objEntity.ITEM_NO=ITEM_NO;
			objEntity.PO_REQ_QTY=PO_REQ_QTY;
			objEntity.PO_UNIT_PRICE=PO_UNIT_PRICE;
			objEntity.UNIT_RATE=UNIT_RATE;
			objEntity.PO_REQ_DATE=PO_REQ_DATE;
			objEntity.UOM_CODE=UOM_CODE;
			objEntity.PO_DT_RMKS=PO_DT_RMKS;
			// The serial number comes from the key generator, not from the SERIAL_NO property, and
			// the property is updated to match.
			objEntity.SERIAL_NO=iLastno;
			SERIAL_NO=iLastno;
			
			// SaveChanges writes through Trans, but this method does not commit. In this class
			// only _UserDefine calls Trans.Commit.
			Trans.SaveChanges(objEntity);

			//帶值邏輯
			if(objDefault.IsNull(ITEM_NO))
			{
			}
			//帶值邏輯
			objRetrieveEntity=new CriteriaRetrieve(typeof(PARTBLMEntity));
			// After saving, the item display fields are refreshed from PARTBLM, as in the retrieve
			// paths.
			objRetrieveEntity.Top=1;
			objCondition=objRetrieveEntity.GetNewCondition();
			objCondition.AddEqualTo("ITEM_NO",ITEM_NO);

			this._DataPermission.TABLE_NAME="PARTBLM";
			this._DataPermission.AccessCondition(objCondition);
			ZZDebug.Write(ZFILE_NAME,objRetrieveEntity.SqlString);
			objEntityContainer=Trans.DoAsEntityContainer(objRetrieveEntity);

			if(objEntityContainer.Count>0)
			{
				PARTBLMEntity objPARTBLMEntity=(PARTBLMEntity)objEntityContainer[0];
				if(objPARTBLMEntity.IsPersistent)
				{
					ITEM_NO=objPARTBLMEntity.ITEM_NO;
					ITEM_NAME01=objPARTBLMEntity.ITEM_NAME01;
					ITEM_NAME02=objPARTBLMEntity.ITEM_NAME02;
					UOM_CODE=objPARTBLMEntity.UOM_CODE;
				}
				else
				{
				}
			}
			else
			{
			}
		}
		
		/// <summary>
		/// Needs the UPDATE right and a non-empty PO_DT before Validate runs. The row is located by
		/// PO_DT plus the AddCondition filters plus the update-permission clauses. A null result or
		/// a non-persistent entity raises DataNotFd.
		/// </summary>
		private void _Update()
		{
			//權限設定
			if(!objZZDocsPermission.AccessRight("UID02580B",ZZLOGON_ID,"UPDATE"))
				throw new LogisticException("UID02580B","NotUpdateRight","");
			this.ATVT_CODE="UPDATE";
			
			if(PO_DT=="")
				throw new LogisticException("PO_DT","DataMiss",PO_DT);

			this.Validate();
			
			objRetrieveEntity=new CriteriaRetrieve(typeof(PORDTLMEntity));
			objCondition=objRetrieveEntity.GetNewCondition();
			objCondition.AddEqualTo("PO_DT",PO_DT);
			for(int xRow=0;xRow<XCondObject.Count;xRow++)
			{
				XContext XCond=XCondObject[xRow];
				if(XCond.getValue("Option")=="<>")
					objCondition.AddNotEqualTo(XCond.getValue("Name"),XCond.getValue("Value"));
				else
					objCondition.AddEqualTo(XCond.getValue("Name"),XCond.getValue("Value"));
			}
			this._DataPermission.TABLE_NAME="PORDTLM";
			this._DataPermission.UpdateCondition(objCondition);
			ZZTrace.Write(ZFILE_NAME,"SQLString="+objRetrieveEntity.SqlString);
			// DoAsEntity returns one entity, or null when nothing matches.
			EntityObject objEntityObject=Trans.DoAsEntity(objRetrieveEntity);
			
			if( objEntityObject != null)
			{
				PORDTLMEntity objEntity=(PORDTLMEntity)objEntityObject;
				if(objEntity.IsPersistent)
				{
					// The change stamps are set before the U* copies, so UZCHG_DATE and UZCHG_USER
					// show this update rather than the previous one.
					objEntity.ZCHG_DATE=objDefault.ZCHG_DATE;
					objEntity.ZCHG_USER=objDefault.ZCHG_USER;

					this.UZADD_DATE=_Convert.ToDateTimeString(objEntity.ZADD_DATE);
					this.UZADD_USER=objEntity.ZADD_USER;
					this.UZCHG_DATE=_Convert.ToDateTimeString(objEntity.ZCHG_DATE);
					this.UZCHG_USER=objEntity.ZCHG_USER;
					this.USECURITY_CODE1=objEntity.ZSECURITY_CODE1;
					this.USECURITY_CODE2=objEntity.ZSECURITY_CODE2;
					this.USECURITY_CODE3=objEntity.ZSECURITY_CODE3;
					this.USECURITY_CODE4=objEntity.ZSECURITY_CODE4;
					this.USECURITY_CODE5=objEntity.ZSECURITY_CODE5;
					this.USECURITY_CODE6=objEntity.ZSECURITY_CODE6;
					
					// SERIAL_NO and PO_REC_QTY are not written, so they keep their stored values.
					// PO_DT is reassigned the same key used for the lookup.
					objEntity.PO_NO=PO_NO;
					objEntity.PO_DT=PO_DT;
					objEntity.ITEM_NO=ITEM_NO;
					objEntity.PO_REQ_QTY=PO_REQ_QTY;
					objEntity.PO_UNIT_PRICE=PO_UNIT_PRICE;
					objEntity.UNIT_RATE=UNIT_RATE;
					objEntity.PO_REQ_DATE=PO_REQ_DATE;
					objEntity.UOM_CODE=UOM_CODE;
					objEntity.PO_DT_RMKS=PO_DT_RMKS;
					
					// Like AddNew, the save is not committed here.
					Trans.SaveChanges(objEntity);

					//帶值邏輯
					if(objDefault.IsNull(ITEM_NO))
					{
					}
					//帶值邏輯
					objRetrieveEntity=new CriteriaRetrieve(typeof(PARTBLMEntity));
					objRetrieveEntity.Top=1;
					objCondition=objRetrieveEntity.GetNewCondition();
					objCondition.AddEqualTo("ITEM_NO",ITEM_NO);

					this._DataPermission.TABLE_NAME="PARTBLM";
					this._DataPermission.AccessCondition(objCondition);
					ZZDebug.Write(ZFILE_NAME,objRetrieveEntity.SqlString);
					objEntityContainer=Trans.DoAsEntityContainer(objRetrieveEntity);

					if(objEntityContainer.Count>0)
					{
						PARTBLMEntity objPARTBLMEntity=(PARTBLMEntity)objEntityContainer[0];
						if(objPARTBLMEntity.IsPersistent)
						{
							ITEM_NO=objPARTBLMEntity.ITEM_NO;
							ITEM_NAME01=objPARTBLMEntity.ITEM_NAME01;
							ITEM_NAME02=objPARTBLMEntity.ITEM_NAME02;
							UOM_CODE=objPARTBLMEntity.UOM_CODE;
						}
						else
						{
						}
					}
					else
					{
					}
				}
				else
					throw new LogisticException("PO_DT","DataNotFd","");
			}
			else
				throw new LogisticException("PO_DT","DataNotFd","");			
		}
		
		/// <summary>
		/// Needs the DELETE right and a non-empty PO_DT. Validate is not called and the
		/// AddCondition filters are not applied: only PO_DT and the delete-permission clauses
		/// select the row.
		/// </summary>
		private void _Delete()
		{
			//權限設定
			if(!objZZDocsPermission.AccessRight("UID02580B",ZZLOGON_ID,"DELETE"))
				throw new LogisticException("UID02580B","NotDeleteRight","");
			this.ATVT_CODE="DELETE";
			
			if(PO_DT =="")
				throw new LogisticException("PO_DT","DataMiss","");

			objRetrieveEntity=new CriteriaRetrieve(typeof(PORDTLMEntity));
			objCondition=objRetrieveEntity.GetNewCondition();
			objCondition.AddEqualTo("PO_DT",PO_DT);
			this._DataPermission.TABLE_NAME="PORDTLM";
			this._DataPermission.DeleteCondition(objCondition);
			EntityObject objEntityObject=Trans.DoAsEntity(objRetrieveEntity);
			
			if( objEntityObject != null)
			{
				// Only a persistent entity is deleted. A null result and a non-persistent result
				// both raise DataNotFd with an empty value.
				if(objEntityObject.IsPersistent)
					Trans.DoDeleteObject(objEntityObject);
				else
					throw new LogisticException("PO_DT","DataNotFd","");
			}
			else
				throw new LogisticException("PO_DT","DataNotFd","");			
		}
		
		/// <summary>
		/// Seven workflow event names are recognized, and each one does nothing. Unknown names are
		/// ignored in the same way.
		/// </summary>
		private void _PNMLEvent(object sender, PNMLEventArgs e)
		{
			switch(e.EventName)
			{
				case "ToApprove":
					break;
				case "ReScheduled":
					break;
				case "Approved":
					break;
				case "Rejected":
					break;
				case "Completed":
					break;
				case "Cancelled":
					break;
				case "Closed":
					break;
			}
		}
		
		/// <summary>
		/// Only checks the POSTED right and raises NotPostRight without it. No data is changed.
		/// </summary>
		private void _Post()
		{
			//權限設定
			if(!objZZDocsPermission.AccessRight("UID02580B",ZZLOGON_ID,"POSTED"))
				throw new LogisticException("UID02580B","NotPostRight","DataBOF");
			
		}
		
		/// <summary>
		/// Checks the "Approve" right, reporting NotAccessRight without it. Nothing else happens.
		/// </summary>
		public void _Approve()
		{
			//權限設定
			if(!objZZDocsPermission.AccessRight("UID02580B",ZZLOGON_ID,"Approve"))
				throw new LogisticException("UID02580B","NotAccessRight","DataBOF");
			
		}
		
		/// <summary>
		/// Every action case is empty, so a call has no effect for any action name, known or not.
		/// </summary>
		private void _TriggerBef(String cAction)
		{
			switch(cAction)
			{
				case "AddNew":
					break;
				case "Update":
					break;
				case "Delete":
					break;
				case "Post":
					break;
				case "PNMLEvent":
					break;
				case "UserDefine":
					break;
			}
		}
		
		/// <summary>
		/// Like _TriggerBef, every case is empty.
		/// </summary>
		private void _Trigger(String cAction)
		{
			switch(cAction)
			{
				case "AddNew":
					break;
				case "Update":
					break;
				case "Delete":
					break;
				case "Post":
					break;
				case "PNMLEvent":
					break;
				case "UserDefine":
					break;
			}
		}
		
		/// <summary>
		/// Like the other trigger hooks, every case is empty.
		/// </summary>
		private void _TriggerAft(String cAction)
		{
			switch(cAction)
			{
				case "AddNew":
					break;
				case "Update":
					break;
				case "Delete":
					break;
				case "Post":
					break;
				case "PNMLEvent":
					break;
				case "UserDefine":
					break;
			}
		}

		/// <summary>
		/// When Events is exactly "POST" (case-sensitive), runs _Post and then commits Trans. Any
		/// other event does nothing and commits nothing.
		/// </summary>
		private void _UserDefine(XEventArgs cMethod)
		{
			if("POST"==cMethod.Events)
			{
				_Post();
				Trans.Commit();
			}
			else
			{
				
			}
		}
		/// <summary>
		/// Nothing in this class removes entries, so every condition added applies to all later
		/// _Retrieve and _Update calls on this instance.
		/// </summary>
		public void AddCondition(XContext oXContext)
		{
			XCondObject.Add(oXContext);
		}
		
		/// <summary>
		/// Builds "PO_DT=" plus the current PO_DT and Base64-encodes it with
		/// ZZGeneral.Base64Encoder. For example, PO_DT "A1" encodes the text "PO_DT=A1". PO_DT
		/// alone identifies the row, matching how _Update and _Delete find it.
		/// </summary>
		public String PK_DATA
		{
			get
			{
				String sPK_DATA="PO_DT="+this.PO_DT;
				return ZZGeneral.Base64Encoder(sPK_DATA);
			}
		}




		#region "配合OBL自動產生之屬性設定 - BO_ATTRIBUTE"
		#region "get set 屬性"
		/// <summary>
		/// The properties are plain pass-throughs with no checks or conversion. The indexer setter
		/// converts values before storing them.
		/// </summary>
		public String PO_NO 
		{
			get
			{
				return this._PO_NO ;
			}
			set
			{
				this._PO_NO =value ;
			}
		}
		public String PO_DT 
		{
			get
			{
				return this._PO_DT ;
			}
			set
			{
				this._PO_DT =value ;
			}
		}
		public Int32 SERIAL_NO 
		{
			get
			{
				return this._SERIAL_NO ;
			}
			set
			{
				this._SERIAL_NO =value ;
			}
		}
		public String ITEM_NO 
		{
			get
			{
				return this._ITEM_NO ;
			}
			set
			{
				this._ITEM_NO =value ;
			}
		}
		public String ITEM_NAME01 
		{
			get
			{
				return this._ITEM_NAME01 ;
			}
			set
			{
				this._ITEM_NAME01 =value ;
			}
		}
		public String ITEM_NAME02 
		{
			get
			{
				return this._ITEM_NAME02 ;
			}
			set
			{
				this._ITEM_NAME02 =value ;
			}
		}
		public Decimal PO_REQ_QTY 
		{
			get
			{
				return this._PO_REQ_QTY ;
			}
			set
			{
				this._PO_REQ_QTY =value ;
			}
		}
		public Decimal PO_REC_QTY 
		{
			get
			{
				return this._PO_REC_QTY ;
			}
			set
			{
				this._PO_REC_QTY =value ;
			}
		}
		public Decimal PO_UNIT_PRICE 
		{
			get
			{
				return this._PO_UNIT_PRICE ;
			}
			set
			{
				this._PO_UNIT_PRICE =value ;
			}
		}
		public Decimal UNIT_RATE 
		{
			get
			{
				return this._UNIT_RATE ;
			}
			set
			{
				this._UNIT_RATE =value ;
			}
		}
		public System.DateTime PO_REQ_DATE 
		{
			get
			{
				return this._PO_REQ_DATE ;
			}
			set
			{
				this._PO_REQ_DATE =value ;
			}
		}
		public String UOM_CODE 
		{
			get
			{
				return this._UOM_CODE ;
			}
			set
			{
				this._UOM_CODE =value ;
			}
		}
		public String PO_DT_RMKS 
		{
			get
			{
				return this._PO_DT_RMKS ;
			}
			set
			{
				this._PO_DT_RMKS =value ;
			}
		}
	#endregion 
	/// <summary>
	/// Matches the name case-insensitively, either bare or qualified: PORDTLM for stored columns,
	/// VARIABLE for ITEM_NAME01 and ITEM_NAME02. It returns "C" for strings, "I" for SERIAL_NO, "N"
	/// for decimals and "D" for PO_REQ_DATE. Unknown names return null instead of throwing, and a
	/// null cName throws at ToUpper.
	/// </summary>
	public String Type(String cName)
		{
			switch (cName.ToUpper())
			{
				case "PORDTLM.PO_NO": 
				case "PO_NO": 
					return "C";
				case "PORDTLM.PO_DT": 
				case "PO_DT": 
					return "C";
				case "PORDTLM.SERIAL_NO": 
				case "SERIAL_NO": 
					return "I";
				case "PORDTLM.ITEM_NO": 
				case "ITEM_NO": 
					return "C";
				case "VARIABLE.ITEM_NAME01": 
				case "ITEM_NAME01": 
					return "C";
				case "VARIABLE.ITEM_NAME02": 
				case "ITEM_NAME02": 
					return "C";
				case "PORDTLM.PO_REQ_QTY": 
				case "PO_REQ_QTY": 
					return "N";
				case "PORDTLM.PO_REC_QTY": 
				case "PO_REC_QTY": 
					return "N";
				case "PORDTLM.PO_UNIT_PRICE": 
				case "PO_UNIT_PRICE": 
					return "N";
				case "PORDTLM.UNIT_RATE": 
				case "UNIT_RATE": 
					return "N";
				case "PORDTLM.PO_REQ_DATE": 
				case "PO_REQ_DATE": 
					return "D";
				case "PORDTLM.UOM_CODE": 
				case "UOM_CODE": 
					return "C";
				case "PORDTLM.PO_DT_RMKS": 
				case "PO_DT_RMKS": 
					return "C";

			}
			return null;
		}
			
		/// <summary>
		/// The getter accepts the same names as Type and returns text. Strings and the date go
		/// through _Convert.ToString, and decimals through ZZGeneral.FormatNumber. Unknown names
		/// throw "get Invalid Member[name]".
		/// </summary>
		public object this[string sAttributeName]
		{
			get
			{
				switch (sAttributeName.ToUpper()) 
				{
					case "PORDTLM.PO_NO": 
					case "PO_NO": 
						return this._Convert.ToString(this._PO_NO); 										
					case "PORDTLM.PO_DT": 
					case "PO_DT": 
						return this._Convert.ToString(this._PO_DT); 										
					case "PORDTLM.SERIAL_NO": 
					case "SERIAL_NO": 
						return this._Convert.ToString(this._SERIAL_NO); 										
					case "PORDTLM.ITEM_NO": 
					case "ITEM_NO": 
						return this._Convert.ToString(this._ITEM_NO); 										
					case "VARIABLE.ITEM_NAME01": 
					case "ITEM_NAME01": 
						return this._Convert.ToString(this._ITEM_NAME01); 										
					case "VARIABLE.ITEM_NAME02": 
					case "ITEM_NAME02": 
						return this._Convert.ToString(this._ITEM_NAME02); 										
					case "PORDTLM.PO_REQ_QTY": 
					case "PO_REQ_QTY": 
						// Quantities and UNIT_RATE are formatted with 2 decimals and PO_UNIT_PRICE
						// with 4, so the text callers see can differ in precision from the stored
						// decimal.
						return ZZGeneral.FormatNumber(this._PO_REQ_QTY,2); 										
					case "PORDTLM.PO_REC_QTY": 
					case "PO_REC_QTY": 
						return ZZGeneral.FormatNumber(this._PO_REC_QTY,2); 										
					case "PORDTLM.PO_UNIT_PRICE": 
					case "PO_UNIT_PRICE": 
						return ZZGeneral.FormatNumber(this._PO_UNIT_PRICE,4); 										
					case "PORDTLM.UNIT_RATE": 
					case "UNIT_RATE": 
						return ZZGeneral.FormatNumber(this._UNIT_RATE,2); 										
					case "PORDTLM.PO_REQ_DATE": 
					case "PO_REQ_DATE": 
						return this._Convert.ToString(this._PO_REQ_DATE); 										
					case "PORDTLM.UOM_CODE": 
					case "UOM_CODE": 
						return this._Convert.ToString(this._UOM_CODE); 										
					case "PORDTLM.PO_DT_RMKS": 
					case "PO_DT_RMKS": 
						return this._Convert.ToString(this._PO_DT_RMKS); 										
					default : throw new Exception("get Invalid Member[" + sAttributeName + "]"); 
				}
			}
			// The setter converts with _Convert.ToString, ToInt, ToDecimal or ToDateTime by field
			// type, and writes the backing fields directly without going through the properties.
			// Unknown names throw "set Invalid Member[name]".
			set 
			{
				switch (sAttributeName.ToUpper()) 
				{
					case "PO_NO": 
					case "PORDTLM.PO_NO": 
						this._PO_NO = this._Convert.ToString(value); 
						break; 
					case "PO_DT": 
					case "PORDTLM.PO_DT": 
						this._PO_DT = this._Convert.ToString(value); 
						break; 
					case "SERIAL_NO": 
					case "PORDTLM.SERIAL_NO": 
						this._SERIAL_NO = this._Convert.ToInt(value); 
						break; 
					case "ITEM_NO": 
					case "PORDTLM.ITEM_NO": 
						this._ITEM_NO = this._Convert.ToString(value); 
						break; 
					case "ITEM_NAME01": 
					case "VARIABLE.ITEM_NAME01": 
						this._ITEM_NAME01 = this._Convert.ToString(value); 
						break; 
					case "ITEM_NAME02": 
					case "VARIABLE.ITEM_NAME02": 
						this._ITEM_NAME02 = this._Convert.ToString(value); 
						break; 
					case "PO_REQ_QTY": 
					case "PORDTLM.PO_REQ_QTY": 
						this._PO_REQ_QTY = this._Convert.ToDecimal(value); 
						break; 
					case "PO_REC_QTY": 
					case "PORDTLM.PO_REC_QTY": 
						this._PO_REC_QTY = this._Convert.ToDecimal(value); 
						break; 
					case "PO_UNIT_PRICE": 
					case "PORDTLM.PO_UNIT_PRICE": 
						this._PO_UNIT_PRICE = this._Convert.ToDecimal(value); 
						break; 
					case "UNIT_RATE": 
					case "PORDTLM.UNIT_RATE": 
						this._UNIT_RATE = this._Convert.ToDecimal(value); 
						break; 
					case "PO_REQ_DATE": 
					case "PORDTLM.PO_REQ_DATE": 
						this._PO_REQ_DATE = this._Convert.ToDateTime(value); 
						break; 
					case "UOM_CODE": 
					case "PORDTLM.UOM_CODE": 
						this._UOM_CODE = this._Convert.ToString(value); 
						break; 
					case "PO_DT_RMKS": 
					case "PORDTLM.PO_DT_RMKS": 
						this._PO_DT_RMKS = this._Convert.ToString(value); 
						break; 
				default : throw new Exception("set Invalid Member[" + sAttributeName + "]");
				}
			}
		}

		#region "自定義欄位處理及處理事件邏輯"
		/// <summary>
		/// Has only a default case, so every name is accepted and ignored.
		/// </summary>
		public void setCDFValue(String cName, String cValue)
		{
			switch (cName.ToUpper()) 
			{

				default:
					break;
			}
		}
		/// <summary>
		/// Returns an empty string for every name.
		/// </summary>
		public String getCDFValue(String cName)
		{
			switch (cName.ToUpper()) 
			{
				default:
					break;
			}
			return "";
		}
	#endregion
	
		/// <summary>
		/// Calls ToString on the indexer's result, so it throws for the same unknown names. The
		/// LOOKUP paths use it both to build the match value and to report DataNotFd.
		/// </summary>
		public String getValue(String cName)
		{
			return this[cName].ToString();
		}
	#endregion "配合OBL自動產生之屬性設定 - BO_ATTRIBUTE"






		/// <summary>
		/// Not an override, so callers must invoke it explicitly before any other operation.
		/// Otherwise the helpers have no transaction.
		/// </summary>
		public void Initialize()
		{
			this._Initialize();
		}

		/// <summary>
		/// These overrides only forward to the private methods. Validate maps to _Verify and
		/// Default maps to _Default, which is why _AddNew, _Update and the retrieve paths reach
		/// them through the overrides.
		/// </summary>
		public override void Update()
		{
			this._Update();
		}

		public override void Validate()
		{
			this._Verify();
		}

		public override void Default()
		{
			this._Default();
		}

		/// <summary>
		/// Retrieve and RetrieveParent both check the ACCESS right themselves, so callers need no
		/// separate permission step.
		/// </summary>
		public override void Retrieve(XEventArgs objEventArgs)
		{
			this._Retrieve(objEventArgs);
		}

		public override void RetrieveParent(XEventArgs objEventArgs)
		{
			this._RetrieveParent(objEventArgs);
		}

		public override void AddNew()
		{
			this._AddNew();
		}

		public override void Delete()
		{
			this._Delete();
		}

		/// <summary>
		/// Forwards to _PNMLEvent, which ignores every event name.
		/// </summary>
		public override void PNMLEvent(object sender, PNMLEventArgs e)
		{
			this._PNMLEvent(sender,e );
		}
		
		public override void Post()
		{
			this._Post();
		}

		public override void Approve()
		{
			this._Approve();
		}

		/// <summary>
		/// This is the only path in the class that commits the transaction, and only for the "POST"
		/// event.
		/// </summary>
		public override void UserDefine(XEventArgs cMethod)
		{
			this._UserDefine(cMethod);
		}

		public override void Trigger(String cAction)
		{
			this._Trigger(cAction);
		}

		public override void TriggerBef(String cAction)
		{
			this._TriggerBef(cAction);
		}

		public override void TriggerAft(String cAction)
		{
			this._TriggerAft(cAction);
		}
	}
}
