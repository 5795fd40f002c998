// Stand-in for the data layer Dot.StreamObject: entities and name/value contexts read and written
// on a SQLite file (the context's DbName) through Mono.Data.Sqlite, every value as a parameter.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
	public class ObjectException : Exception
	{
		public ObjectException(String cMessage, Exception objInner) : base(cMessage, objInner)
		{
		}
	}

	/// <summary>
	/// Name to value, names in any case: a missing name reads as "" or 0.
	/// </summary>
	public class XContext
	{
		private Dictionary<String, Object> _Values = new Dictionary<String, Object>(StringComparer.OrdinalIgnoreCase);

		public Object this[String cName]
		{
			get
			{
				Object oValue;
				return _Values.TryGetValue(cName, out oValue) ? oValue : null;
			}
			set
			{
				_Values[cName] = value;
			}
		}

		public IEnumerable<String> Names
		{
			get
			{
				return _Values.Keys;
			}
		}

		public String getValue(String cName)
		{
			Object oValue = this[cName];
			return oValue == null || oValue == DBNull.Value ? "" : Convert.ToString(oValue, CultureInfo.InvariantCulture);
		}

		public Int32 getInteger(String cName)
		{
			String cValue = getValue(cName);
			return cValue == "" ? 0 : Convert.ToInt32(Convert.ToDecimal(cValue, CultureInfo.InvariantCulture));
		}

		public Boolean getBoolean(String cName)
		{
			String cValue = getValue(cName).ToUpper();
			return cValue == "YES" || cValue == "Y" || cValue == "1" || cValue == "TRUE";
		}
	}

	public class VContexts : List<XContext>
	{
	}

	/// <summary>
	/// An entity is a row of the table named as its class without "Entity"; its properties are the columns.
	/// </summary>
	public abstract class EntityObject
	{
		public Boolean IsPersistent { get; internal set; }

		internal String TableName
		{
			get
			{
				return GetType().Name.Substring(0, GetType().Name.Length - "Entity".Length);
			}
		}

		internal List<PropertyInfo> Columns
		{
			get
			{
				List<PropertyInfo> objColumns = new List<PropertyInfo>();
				foreach (PropertyInfo objProperty in GetType().GetProperties())
				{
					if (objProperty.DeclaringType != typeof(EntityObject))
						objColumns.Add(objProperty);
				}
				return objColumns;
			}
		}

		/// <summary>
		/// Takes the row's values by property name and marks the entity as stored.
		/// </summary>
		internal void Fill(XContext objRow)
		{
			foreach (PropertyInfo objProperty in Columns)
			{
				Object oValue = objRow[objProperty.Name];
				if (oValue == null || oValue == DBNull.Value)
					continue;
				if (objProperty.PropertyType == typeof(DateTime) && !(oValue is DateTime))
					oValue = DateTime.Parse(Convert.ToString(oValue, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
				objProperty.SetValue(this, Convert.ChangeType(oValue, objProperty.PropertyType, CultureInfo.InvariantCulture));
			}
			IsPersistent = true;
		}

		internal Object Value(PropertyInfo objProperty)
		{
			Object oValue = objProperty.GetValue(this);
			if (oValue is DateTime && (DateTime)oValue == DateTime.MinValue)
				return DBNull.Value;
			return oValue;
		}
	}

	public class EntityContainer : List<EntityObject>
	{
	}

	/// <summary>
	/// A group of clauses joined by AND (the root) or OR (a nested group).
	/// </summary>
	public class Condition
	{
		private String _Joiner;
		private List<Object> _Clauses = new List<Object>();

		internal Condition(String cJoiner)
		{
			_Joiner = cJoiner;
		}

		public Condition GetNewCondition()
		{
			Condition objCondition = new Condition(" OR ");
			_Clauses.Add(objCondition);
			return objCondition;
		}

		private void Add(String cColumn, String cOperator, Object oValue)
		{
			_Clauses.Add(new Object[] { cColumn, cOperator, oValue });
		}

		public void AddEqualTo(String cColumn, Object oValue)
		{
			Add(cColumn, " = {0}", oValue);
		}

		public void AddNotEqualTo(String cColumn, Object oValue)
		{
			Add(cColumn, " <> {0}", oValue);
		}

		public void AddGreaterThan(String cColumn, Object oValue)
		{
			Add(cColumn, " > {0}", oValue);
		}

		public void AddLessThan(String cColumn, Object oValue)
		{
			Add(cColumn, " < {0}", oValue);
		}

		/// <summary>
		/// The column contains the text.
		/// </summary>
		public void AddExpressClause(String cColumn, String cText)
		{
			Add(cColumn, " LIKE '%' || {0} || '%'", cText);
		}

		internal String Build(List<Object> objValues)
		{
			List<String> objParts = new List<String>();
			foreach (Object oClause in _Clauses)
			{
				if (oClause is Condition)
				{
					String cGroup = ((Condition)oClause).Build(objValues);
					if (cGroup != "")
						objParts.Add("(" + cGroup + ")");
					continue;
				}
				Object[] oParts = (Object[])oClause;
				objParts.Add(StreamContext.Quote((String)oParts[0]) + String.Format((String)oParts[1], "@p" + objValues.Count));
				objValues.Add(oParts[2]);
			}
			return String.Join(_Joiner, objParts);
		}
	}

	public class CriteriaRetrieve
	{
		private Type _EntityType;
		private Condition _Condition = new Condition(" AND ");
		private List<String> _Orders = new List<String>();

		public Int32 Top { get; set; }

		public CriteriaRetrieve(Type objEntityType)
		{
			_EntityType = objEntityType;
		}

		public Condition GetNewCondition()
		{
			_Condition = new Condition(" AND ");
			return _Condition;
		}

		/// <summary>
		/// bAscending true sorts the column ascending.
		/// </summary>
		public void OrderBy(String cColumn, Boolean bAscending)
		{
			_Orders.Add(StreamContext.Quote(cColumn) + (bAscending ? " ASC" : " DESC"));
		}

		internal EntityObject NewEntity()
		{
			return (EntityObject)Activator.CreateInstance(_EntityType);
		}

		internal String Build(List<Object> objValues)
		{
			StringBuilder objSql = new StringBuilder("SELECT * FROM " + StreamContext.Quote(NewEntity().TableName));
			String cWhere = _Condition.Build(objValues);
			if (cWhere != "")
				objSql.Append(" WHERE " + cWhere);
			if (_Orders.Count > 0)
				objSql.Append(" ORDER BY " + String.Join(", ", _Orders));
			if (Top > 0)
				objSql.Append(" LIMIT " + Top);
			return objSql.ToString();
		}

		public String SqlString
		{
			get
			{
				return Build(new List<Object>());
			}
		}
	}

	/// <summary>
	/// A connection to the SQLite file DbName, opened on first use. A writeable context runs its work in a
	/// deferred transaction that Commit or RollBack ends; the next use starts another. A read-only context
	/// reads outside any transaction, so it holds no lock once a read is done.
	/// </summary>
	public class StreamContext
	{
		private SqliteConnection _Connection;
		private SqliteTransaction _Transaction;

		public String DbName { get; set; } = "";
		public Boolean Writeable { get; set; }
		public String LOGON_LANG { get; set; } = "";
		public String ZZLiveBlock { get; set; } = "";

		internal static String Quote(String cName)
		{
			return "`" + cName.Replace("`", "``").Replace(".", "`.`") + "`";
		}

		private SqliteCommand Command(String cSql, Object[] oValues)
		{
			if (_Connection == null)
			{
				_Connection = new SqliteConnection("Data Source=" + DbName + ";Default Timeout=10");
				_Connection.Open();
			}
			if (Writeable && _Transaction == null)
				_Transaction = _Connection.BeginTransaction(true);
			SqliteCommand objCommand = _Connection.CreateCommand();
			objCommand.Transaction = _Transaction;
			objCommand.CommandText = cSql;
			for (Int32 i = 0; i < oValues.Length; i++)
				objCommand.Parameters.AddWithValue("@p" + i, oValues[i] ?? DBNull.Value);
			return objCommand;
		}

		public Int32 Execute(String cSql, params Object[] oValues)
		{
			try
			{
				using (SqliteCommand objCommand = Command(cSql, oValues))
					return objCommand.ExecuteNonQuery();
			}
			catch (SqliteException objException)
			{
				throw new ObjectException(objException.Message, objException);
			}
		}

		public VContexts Query(String cSql, params Object[] oValues)
		{
			VContexts objRows = new VContexts();
			try
			{
				using (SqliteCommand objCommand = Command(cSql, oValues))
				using (SqliteDataReader objReader = objCommand.ExecuteReader())
				{
					while (objReader.Read())
					{
						XContext objRow = new XContext();
						for (Int32 i = 0; i < objReader.FieldCount; i++)
							objRow[objReader.GetName(i)] = objReader.GetValue(i);
						objRows.Add(objRow);
					}
				}
			}
			catch (SqliteException objException)
			{
				throw new ObjectException(objException.Message, objException);
			}
			return objRows;
		}

		public EntityContainer DoAsEntityContainer(CriteriaRetrieve objRetrieve)
		{
			EntityContainer objEntities = new EntityContainer();
			List<Object> objValues = new List<Object>();
			foreach (XContext objRow in Query(objRetrieve.Build(objValues), objValues.ToArray()))
			{
				EntityObject objEntity = objRetrieve.NewEntity();
				objEntity.Fill(objRow);
				objEntities.Add(objEntity);
			}
			return objEntities;
		}

		public EntityObject DoAsEntity(CriteriaRetrieve objRetrieve)
		{
			EntityContainer objEntities = DoAsEntityContainer(objRetrieve);
			return objEntities.Count > 0 ? objEntities[0] : null;
		}

		/// <summary>
		/// The primary key of the entity's table, read from the schema, as "col = @pN AND ..." with its values.
		/// </summary>
		private String KeyClause(EntityObject objEntity, List<Object> objValues)
		{
			List<String> objParts = new List<String>();
			foreach (XContext objColumn in Query("PRAGMA table_info(" + Quote(objEntity.TableName) + ")"))
			{
				if (objColumn.getInteger("pk") == 0)
					continue;
				objParts.Add(Quote(objColumn.getValue("name")) + " = @p" + objValues.Count);
				objValues.Add(objEntity.GetType().GetProperty(objColumn.getValue("name")).GetValue(objEntity));
			}
			return String.Join(" AND ", objParts);
		}

		public void DoRetrieveObject(EntityObject objEntity)
		{
			List<Object> objValues = new List<Object>();
			String cKey = KeyClause(objEntity, objValues);
			VContexts objRows = Query("SELECT * FROM " + Quote(objEntity.TableName) + " WHERE " + cKey, objValues.ToArray());
			if (objRows.Count > 0)
				objEntity.Fill(objRows[0]);
		}

		/// <summary>
		/// Inserts a new entity or updates a stored one by its key.
		/// </summary>
		public void SaveChanges(EntityObject objEntity)
		{
			List<Object> objValues = new List<Object>();
			List<String> objNames = new List<String>();
			foreach (PropertyInfo objProperty in objEntity.Columns)
			{
				objNames.Add(Quote(objProperty.Name));
				objValues.Add(objEntity.Value(objProperty));
			}
			if (objEntity.IsPersistent)
			{
				for (Int32 i = 0; i < objNames.Count; i++)
					objNames[i] += " = @p" + i;
				String cKey = KeyClause(objEntity, objValues);
				Execute("UPDATE " + Quote(objEntity.TableName) + " SET " + String.Join(", ", objNames) + " WHERE " + cKey, objValues.ToArray());
			}
			else
			{
				List<String> objParameters = new List<String>();
				for (Int32 i = 0; i < objNames.Count; i++)
					objParameters.Add("@p" + i);
				Execute("INSERT INTO " + Quote(objEntity.TableName) + " (" + String.Join(", ", objNames) + ") VALUES (" + String.Join(", ", objParameters) + ")", objValues.ToArray());
				objEntity.IsPersistent = true;
			}
		}

		public void DoDeleteObject(EntityObject objEntity)
		{
			List<Object> objValues = new List<Object>();
			String cKey = KeyClause(objEntity, objValues);
			Execute("DELETE FROM " + Quote(objEntity.TableName) + " WHERE " + cKey, objValues.ToArray());
			objEntity.IsPersistent = false;
		}

		public void Commit()
		{
			if (_Transaction != null)
				_Transaction.Commit();
			_Transaction = null;
		}

		public void RollBack()
		{
			if (_Transaction != null)
				_Transaction.Rollback();
			_Transaction = null;
		}

		public void Close()
		{
			RollBack();
			if (_Connection != null)
				_Connection.Close();
			_Connection = null;
		}
	}
}
