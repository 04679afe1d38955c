/*
 * Copies values by property or column name between plain objects, BaseTable instances and
 * DataRows, and turns a typed list into a DataTable, all through reflection. Each public copy
 * method checks its two arguments for null, puts the ignore names into a List for Contains
 * lookups, walks the source's properties or columns, and passes each value to one of three private
 * setters. The setters skip null and DBNull values and convert a value to the member's type when
 * the types differ, unwrapping Nullable first. A property whose type has a direct base class named
 * BaseField is read and written through that field object's Value property.
 */
namespace Util.DataMapping
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Globalization;
	using System.Reflection;
	using Util.DataLibrary;
	
	/// <summary>
	/// Holds no fields, so one instance can serve any number of copy calls.
	/// </summary>
	public class Mapping
	{
		public Mapping()
		{
		}

		#region Object <-> Object

		/// <summary>
		/// Drives the copy from the target's public properties, so properties that exist only on
		/// the source are never read.
		/// </summary>
		public void ObjectToObject(object objSource, object objTarget, bool isSuppress, params string[] ignoreList)
		{
			if (objSource == null)
			{
				throw new Exception("Source object can not be null!");
			}

			if (objTarget == null)
			{
				throw new Exception("Target object can not be null!");
			}

			List<string> ignoreLists = null;
			if (ignoreList != null)
			{
				ignoreLists = new List<string>(ignoreList);
			}

			PropertyInfo[] objTargetPropertys = objTarget.GetType().GetProperties();
			foreach (PropertyInfo objPI in objTargetPropertys)
			{               

				string propertyName = objPI.Name;

				// The source lookup is by exact name only; when the source lacks the property the
				// value is null, and SetObjectValue then leaves the target property unchanged.
				PropertyInfo objSourcePI = objSource.GetType().GetProperty(propertyName);
				object objPropertyValue = objSourcePI != null ? objSourcePI.GetValue(objSource, null) : null;
				if (ignoreLists == null || !ignoreLists.Contains(propertyName))
				{
					SetObjectValue(objTarget, propertyName, objPropertyValue);
				}
			}
		}

		/// <summary>
		/// Despite its name, objTarget is the source here: its properties are read and written into
		/// baseTable.
		/// </summary>
		public void ObjectToBaseTable(object objTarget, BaseTable baseTable, bool isSuppress = false, params string[] ignoreList)
		{
			if (baseTable == null)
			{
				throw new Exception("BaseTable can not be null!");
			}

			if (objTarget == null)
			{
				throw new Exception("Target object can not be null!");
			}

			List<string> ignoreLists = null;
			if (ignoreList != null)
			{
				ignoreLists = new List<string>(ignoreList);
			}

			PropertyInfo[] objTargetPropertys = objTarget.GetType().GetProperties();
			foreach (PropertyInfo objPI in objTargetPropertys)
			{
				// Only the immediate base type's name is compared, so a field type that derives
				// from BaseField through an intermediate class falls to the else branch and its
				// field object itself is passed on as the value.
				if (objPI.PropertyType.BaseType != null && objPI.PropertyType.BaseType.Name == "BaseField")
				{
					BaseField baseField = objPI.GetValue(objTarget, null) as BaseField;
					string propertyName = objPI.Name;
					object objPropertyValue = baseField != null ? baseField.Value : null;

					if (ignoreLists == null || !ignoreLists.Contains(propertyName))
					{
						SetBaseTableValue(baseTable, propertyName, objPropertyValue);
					}
				}
				else
				{
					string propertyName = objPI.Name;
					object objPropertyValue = objPI.GetValue(objTarget, null);

					if (ignoreLists == null || !ignoreLists.Contains(propertyName))
					{
						SetBaseTableValue(baseTable, propertyName, objPropertyValue);
					}
				}
			}
		}

		/// <summary>
		/// Copies only the BaseTable properties that are BaseField-typed and hold a non-null field
		/// instance; their Value goes to the object property of the same or normalised name.
		/// </summary>
		public void BaseTableToObject(BaseTable baseTable, object objTarget, bool isSuppress = false, params string[] ignoreList)
		{
			if (baseTable == null)
			{
				throw new Exception("BaseTable can not be null!");
			}

			if (objTarget == null)
			{
				throw new Exception("Target object can not be null!");
			}

			List<string> ignoreLists = null;
			if (ignoreList != null)
			{
				ignoreLists = new List<string>(ignoreList);
			}

			PropertyInfo[] objBaseTablePropertyInfos = baseTable.GetType().GetProperties();
			foreach (PropertyInfo objPI in objBaseTablePropertyInfos)
			{

				if (objPI.PropertyType.BaseType.Name == "BaseField")
				{
					string propertyName = objPI.Name;
					BaseField baseField = objPI.GetValue(baseTable, null) as BaseField;
					if (baseField != null)
					{
						object objPropertyValue = baseField.Value;
						if (ignoreLists == null || !ignoreLists.Contains(propertyName))
						{
							SetObjectValue(objTarget, propertyName, objPropertyValue);
						}
					}
				}
			}
		}

		/// <summary>
		/// Column names reach SetBaseTableValue's fallback matching, so a column "USER_NAME"
		/// normalises to "username" and fills a property "UserName", which normalises the same way.
		/// </summary>
		public void DataRowToBaseTable(DataRow dataRow, BaseTable baseTable, bool isSuppress, params string[] ignoreList)
		{
			if (dataRow == null)
			{
				throw new Exception("DataRow can not be null!");
			}

			if (baseTable == null)
			{
				throw new Exception("BaseTable can not be null!");
			}

			List<string> ignoreLists = null;
			if (ignoreList != null)
			{
				ignoreLists = new List<string>(ignoreList);
			}

			foreach (DataColumn dataColumn in dataRow.Table.Columns)
			{
				if (ignoreLists == null || !ignoreLists.Contains(dataColumn.ColumnName))
				{
					var columnValue = dataRow[dataColumn];
					//判断取出来的列是否有值，没值则跳过该列
					if (columnValue == null || columnValue == DBNull.Value)
					{
						// A null or DBNull cell leaves the existing field value in place rather
						// than clearing it.
						continue;
					}
					SetBaseTableValue(baseTable, dataColumn.ColumnName, dataRow[dataColumn]);
				}
			}
		}

		/// <summary>
		/// Null and DBNull cells are not filtered here, but SetObjectValue ignores them, so the
		/// target keeps its current values for those columns.
		/// </summary>
		public void DataRowToObject(DataRow dataRow, object objTarget, bool isSuppress = false, params string[] ignoreList)
		{
			if (dataRow == null)
			{
				throw new Exception("DataRow can not be null!");
			}

			if (objTarget == null)
			{
				throw new Exception("Object can not be null!");
			}

			List<string> ignoreLists = null;
			if (ignoreList != null)
			{
				ignoreLists = new List<string>(ignoreList);
			}

			foreach (DataColumn dataColumn in dataRow.Table.Columns)
			{
				if (ignoreLists == null || !ignoreLists.Contains(dataColumn.ColumnName))
				{
					SetObjectValue(objTarget, dataColumn.ColumnName, dataRow[dataColumn]);
				}
			}
		}

		/// <summary>
		/// Unlike the other methods there is no normalised name matching: a source column is copied
		/// only into a target column whose name is exactly equal.
		/// </summary>
		public void DataRowToDataRow(DataRow dataRow, DataRow objTarget, bool isSuppress, params string[] ignoreList)
		{
			if (dataRow == null)
			{
				throw new Exception("DataRow can not be null!");
			}

			if (objTarget == null)
			{
				throw new Exception("Object can not be null!");
			}

			List<string> ignoreLists = null;
			if (ignoreList != null)
			{
				ignoreLists = new List<string>(ignoreList);
			}

			foreach (DataColumn dataColumn in dataRow.Table.Columns)
			{
				if (ignoreLists == null || !ignoreLists.Contains(dataColumn.ColumnName))
				{
					SetDataRowValue(objTarget, dataColumn.ColumnName, dataRow[dataColumn]);
				}
			}
		}

		/// <summary>
		/// Uses an as-cast on each property value, so any property holding a BaseField instance is
		/// copied regardless of how deep its type sits below BaseField.
		/// </summary>
		public void BaseTableToBaseTable(BaseTable baseTableSource, BaseTable baseTableTarget, bool isSuppress = false, params string[] ignoreList)
		{
			if (baseTableSource == null)
			{
				throw new Exception("Source BaseTable can not be null!");
			}

			if (baseTableTarget == null)
			{
				throw new Exception("Target BaseTable can not be null!");
			}

			List<string> ignoreLists = null;
			if (ignoreList != null)
			{
				ignoreLists = new List<string>(ignoreList);
			}

			//获取源BaseTable的属性
			PropertyInfo[] baseTableSourcePropertyInfos = baseTableSource.GetType().GetProperties();
			foreach (PropertyInfo objPI in baseTableSourcePropertyInfos)
			{
				string propertyName = objPI.Name;
				BaseField sourceField = objPI.GetValue(baseTableSource, null) as BaseField;
				if (sourceField != null)
				{
					object val = sourceField.Value;
					if (ignoreLists == null || !ignoreLists.Contains(propertyName))
					{
						SetBaseTableValue(baseTableTarget, propertyName, val);
					}
				}
			}
		}

		#endregion

		#region Set Property Value

		/// <summary>
		/// Resolves the property by exact name, then by a normalised name, and writes into the
		/// Value property of the BaseField object it holds; if that field object is null nothing is
		/// written, so the BaseTable must have created its fields beforehand.
		/// </summary>
		private void SetBaseTableValue(BaseTable baseTable, string propertyName, object val)
		{
			if (val != null && val != DBNull.Value)
			{
				PropertyInfo objPI = baseTable.GetType().GetProperty(propertyName);

				if (objPI == null)
				{
					// Normalisation removes underscores and lowercases with a fixed en-US culture,
					// so matching does not depend on the thread's current culture; the first
					// property that normalises equal wins.
					string formatPropertyValue = propertyName.Replace("_", null).ToLower(new CultureInfo("en-US", false));
					PropertyInfo[] objPropertys = baseTable.GetType().GetProperties();
					foreach (PropertyInfo objPI2 in objPropertys)
					{
						string propertyNameFormat = objPI2.Name.Replace("_", null).ToLower(new CultureInfo("en-US", false));
						if (propertyNameFormat == formatPropertyValue)
						{
							objPI = baseTable.GetType().GetProperty(objPI2.Name);
							break;
						}
					}
				}

				if (objPI != null)
				{
					BaseField baseField = objPI.GetValue(baseTable, null) as BaseField;
					if (baseField != null)
					{
						// Value is looked up on the declared property type, not on the runtime
						// type of the field object.
						PropertyInfo[] basePTys = objPI.PropertyType.GetProperties();
						foreach (PropertyInfo objPI2 in basePTys)
						{
							if (objPI2.Name == "Value")
							{
								// Both sides are unwrapped from Nullable, so a boxed int matches a
								// Value of type int?; a boxed long 5 against an int Value goes to
								// Convert.ChangeType and stores int 5.
								var t = GetPropertyType(objPI2.PropertyType);
								var valT = GetPropertyType(val.GetType());

								if (t.Equals(valT))
								{
									objPI2.SetValue(baseField, val, null);
								}
								else
								{
									if (valT.Equals(typeof(DBNull)))
									{
										objPI2.SetValue(baseField, DBNull.Value, null);
									}
									else
									{
										// Guid is built from the value's text, enums are parsed by
										// name from strings, and anything else uses
										// Convert.ChangeType, which throws when the value cannot
										// be converted, for example "abc" to int.
										if (t.Equals(typeof(Guid)))
											objPI2.SetValue(baseField, new Guid(val.ToString()), null);
										else if (t.IsEnum && valT.Equals(typeof(string)))
											objPI2.SetValue(baseField, Enum.Parse(t, val.ToString()), null);
										else
											objPI2.SetValue(baseField, Convert.ChangeType(val, t), null);
									}
								}
								// Stops after the Value property, since only that one member is
								// written.
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Same resolution and conversion as SetBaseTableValue, but the target may be a
		/// BaseField-typed property or an ordinary one; propertyName is overwritten with its
		/// normalised form when the exact lookup fails.
		/// </summary>
		private void SetObjectValue(object objTarget, string propertyName, object val)
		{
			if (val != null && val != DBNull.Value)
			{
				PropertyInfo objPI = objTarget.GetType().GetProperty(propertyName);
				if (objPI == null)
				{
					propertyName = propertyName.Replace("_", null).ToLower(new CultureInfo("en-US", false));
					PropertyInfo[] objPropertys = objTarget.GetType().GetProperties();
					foreach (PropertyInfo objPI2 in objPropertys)
					{
						string propertyNameFormat = objPI2.Name.Replace("_", null).ToLower(new CultureInfo("en-US", false));
						if (propertyNameFormat == propertyName)
						{
							objPI = objTarget.GetType().GetProperty(objPI2.Name);
							break;
						}
					}
				}

				if (objPI != null)
				{
					var t = GetPropertyType(objPI.PropertyType);

					// The check runs on the Nullable-unwrapped type and only on its direct base
					// class name.
					if (t.BaseType != null && t.BaseType.Name == "BaseField")
					{
						// The existing field object is filled in place; when it is null the loop
						// finds Value but writes nothing.
						BaseField baseField = objPI.GetValue(objTarget, null) as BaseField;
						PropertyInfo[] basePTys = objPI.PropertyType.GetProperties();

						foreach (PropertyInfo objPI2 in basePTys)
						{
							if (objPI2.Name == "Value" && baseField != null)
							{
								if (val != null && val != DBNull.Value)
								{
									var tVal = GetPropertyType(objPI2.PropertyType);
									var valT = GetPropertyType(val.GetType());

									if (tVal.Equals(valT))
									{
										objPI2.SetValue(baseField, val, null);
									}
									else
									{
										if (valT.Equals(typeof(DBNull)))
										{
											objPI2.SetValue(baseField, DBNull.Value, null);
										}
										else
										{
											if (tVal.Equals(typeof(Guid)))
												objPI2.SetValue(baseField, new Guid(val.ToString()), null);
											else if (tVal.IsEnum && valT.Equals(typeof(string)))
												objPI2.SetValue(baseField, Enum.Parse(tVal, val.ToString()), null);
											else
												objPI2.SetValue(baseField, Convert.ChangeType(val, tVal), null);
										}
									}
								}
								break;
							}
						}
					}
					else
					{
						if (val == null)
						{
							objPI.SetValue(objTarget, null, null);
						}
						else
						{
							// For plain properties the same three-way conversion applies: equal
							// types assign directly, Guid and enum-from-string are parsed, other
							// pairs go through Convert.ChangeType.
							var valT = GetPropertyType(val.GetType());
							if (t.Equals(valT))
							{
								objPI.SetValue(objTarget, val, null);
							}
							else
							{
								if (t.Equals(typeof(Guid)))
									objPI.SetValue(objTarget, new Guid(val.ToString()), null);
								else if (t.IsEnum && valT.Equals(typeof(string)))
									objPI.SetValue(objTarget, Enum.Parse(t, val.ToString()), null);
								else
									objPI.SetValue(objTarget, Convert.ChangeType(val, t), null);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes the value into every column whose name equals propertyName exactly; null or
		/// DBNull leaves the target cell as it was.
		/// </summary>
		private void SetDataRowValue(DataRow dataRow, string propertyName, object val)
		{
			if (val != null && val != DBNull.Value)
			{
				foreach (DataColumn dataColumn in dataRow.Table.Columns)
				{
					if (dataColumn.ColumnName == propertyName)
					{
						dataRow.SetField<object>(dataColumn, val);
					}
				}
			}
		}

		/// <summary>
		/// Returns the underlying type for Nullable types, e.g. int? gives int, and the type itself
		/// otherwise; boxed values never report a Nullable type, so callers unwrap the target side
		/// to compare like with like.
		/// </summary>
		private Type GetPropertyType(Type objPropertyType)
		{
			Type t = objPropertyType;
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>)) return Nullable.GetUnderlyingType(t);
			return t;
		}
		#endregion

		/// <summary>
		/// 把list转化为datatable输出
		/// </summary>
		/// <typeparam name="TDataClass">list泛型类型</typeparam>
		/// <param name="dataList">list</param>
		/// <returns>结果datatable</returns>
		public DataTable ConvertListToDataTable<TDataClass>(List<TDataClass> dataList)
			where TDataClass : class
		{
			// The table is named after the element type, and its columns come from TDataClass's
			// public properties in reflection order.
			Type t = typeof(TDataClass);
			DataTable dt = new DataTable(t.Name);

			//获取目标DATA属性
			PropertyInfo[] ps0 = t.GetProperties();
			foreach (PropertyInfo pi in ps0)
			{
				var pi1 = typeof(TDataClass).GetProperty(pi.Name);

				// Nullable properties become columns of their underlying type, because DataColumn
				// does not accept Nullable types.
				if (pi1.PropertyType.IsGenericType && pi1.PropertyType.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
				{
					var t1 = Nullable.GetUnderlyingType(pi.PropertyType);
					dt.Columns.Add(new DataColumn(pi.Name, t1));
				}
				else
				{
					// Value types keep their type; every reference-typed property, including
					// strings and BaseField-typed ones, is declared as a string column.
					dt.Columns.Add(new DataColumn(pi.Name, pi.PropertyType.IsValueType ? pi.PropertyType : typeof(string)));
				}
			}

			// A null list yields a table with columns but no rows.
			if (dataList != null)
			{
				foreach (var dto in dataList)
				{
					DataRow dataRow = dt.NewRow();
					foreach (DataColumn dc in dt.Columns)
					{
						// Looks the property up on each item's runtime type by the column's exact
						// name.
						var pi = dto.GetType().GetProperty(dc.ColumnName);
						if (pi.PropertyType.BaseType != null && pi.PropertyType.BaseType.Name == "BaseField")
						{
							BaseField baseField = pi.GetValue(dto, null) as BaseField;
							PropertyInfo[] basePTypes = pi.PropertyType.GetProperties();

							foreach (PropertyInfo pi2 in basePTypes)
							{
								if (pi2.Name == "Value")
								{
									// A missing field object is stored as DBNull, the form a
									// DataRow uses for an empty cell.
									dataRow[dc.ColumnName] = baseField != null ? baseField.Value : DBNull.Value;
									break;
								}
							}
						}
						else
						{
							var temp = dto.GetType().GetProperty(dc.ColumnName).GetValue(dto, null);
							// Null property values are likewise stored as DBNull.
							if (temp == null)
							{
								dataRow[dc.ColumnName] = DBNull.Value;
							}
							else
							{
								dataRow[dc.ColumnName] = dto.GetType().GetProperty(dc.ColumnName).GetValue(dto, null);
							}
						}
					}
					// The row joins the table only after every column has been filled.
					dt.Rows.Add(dataRow);
				}
			}

			return dt;
		}

	}
}
