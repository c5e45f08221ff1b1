namespace LANROTRODatabaseWrapper
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Services.Client;
    using System.Data.Services.Common;
    using System.Globalization;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;

    using LANROTRODatabaseWrapper.BlackpointWebService;

    using SelraLin.EntityFramework;

    /// <summary>
    /// The table calls: an entity set becomes a DataTable (one column per simple property, the
    /// entity key as primary key, a single integer key counting down from -1 for new rows), and
    /// the rows of a DataTable go back as inserts, updates and deletes in one batch.
    /// </summary>
    public static partial class DatabaseServiceWrapper
    {
        private const string EntityFrameworkTypes = "SelraLin.EntityFramework";
        private const string CoreTypes = "SelraLin.Core";

        /// <summary>
        /// True when the client database lists a table of that name (TableList).
        /// </summary>
        public static bool IsClientTablePresent(string tableName)
        {
            if (EntityFrameworkDataServiceAddress == null)
            {
                return false;
            }
            try
            {
                return Context(EntityFrameworkDataServiceAddress).CreateQuery<TableList>("TableList").Where(t => t.TableName == tableName).ToList().Any();
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The entity set of that name; a table without columns when it cannot be read.
        /// </summary>
        public static DataTable GetDataTable(string tableName)
        {
            return ReadTable(EntityFrameworkDataServiceAddress, EntityFrameworkTypes, tableName);
        }

        public static DataTable GetCoreDataTable(string tableName)
        {
            return ReadTable(CoreDataServiceAddress, CoreTypes, tableName);
        }

        public static DataSet FillSecurityDataSet()
        {
            return FillDataSet("SecurityUsers", "SecurityTypes", "SecurityUserTypeLink", "SecurityTypePermissionLink");
        }

        public static DataSet FillBusinessUnitDataSet()
        {
            return FillDataSet("BusinessUnits", "BusinessUnitLinks", "TableList");
        }

        /// <summary>
        /// The material of the packages whose AutodeskCode and ParentObjectClassID match a row of
        /// the filter (AutodeskCode, objectTypeId), with every package nested in them: tables
        /// SubPackages, PackageInfo, SubComponents, Components, in that order.
        /// </summary>
        public static DataSet GetFilteredMaterialData(DataTable dtFilteredData)
        {
            DataTable packages = GetDataTable("PackageInfo");
            DataTable subPackages = GetDataTable("SubPackages");
            DataTable subComponents = GetDataTable("SubComponents");
            DataTable components = GetDataTable("Components");

            var wanted = new HashSet<string>(dtFilteredData.Rows.Cast<DataRow>().Select(r => r["AutodeskCode"] + "|" + r["objectTypeId"]));
            var packageIds = new HashSet<string>(packages.Rows.Cast<DataRow>()
                .Where(r => wanted.Contains(r["AutodeskCode"] + "|" + r["ParentObjectClassID"])).Select(r => r["PackageID"].ToString()));
            var open = new Queue<string>(packageIds);
            while (open.Count > 0)
            {
                string packageId = open.Dequeue();
                foreach (DataRow link in subPackages.Rows)
                {
                    string nested = link["MiniPackageID"].ToString();
                    if (link["PackageID"].ToString() == packageId && nested.Length > 0 && packageIds.Add(nested))
                    {
                        open.Enqueue(nested);
                    }
                }
            }

            DataTable usedSubComponents = Filter(subComponents, r => packageIds.Contains(r["PackageID"].ToString()));
            var componentIds = new HashSet<string>(usedSubComponents.Rows.Cast<DataRow>().Select(r => r["ComponentID"].ToString()));
            DataSet ds = new DataSet();
            ds.Tables.Add(Filter(subPackages, r => packageIds.Contains(r["PackageID"].ToString())));
            ds.Tables.Add(Filter(packages, r => packageIds.Contains(r["PackageID"].ToString())));
            ds.Tables.Add(usedSubComponents);
            ds.Tables.Add(Filter(components, r => componentIds.Contains(r["ComponentID"].ToString())));
            return ds;
        }

        /// <summary>
        /// Sends the table's Added, Modified and Deleted rows in one batch; the keys the service
        /// gives new rows are written into them. Throws when the service refuses.
        /// </summary>
        public static void UpdateTable(DataTable dt)
        {
            Save(EntityFrameworkDataServiceAddress, EntityFrameworkTypes, dt, false);
        }

        public static void UpdateCoreTable(DataTable dt)
        {
            Save(CoreDataServiceAddress, CoreTypes, dt, false);
        }

        /// <summary>
        /// Each of the Insert* calls writes the table's rows whatever their state: a row whose key
        /// is new (an integer below 1) or not found is inserted, any other is updated. They return
        /// the key of the last row (its first key when there are several), -1 when nothing could be
        /// written.
        /// </summary>
        public static int InsertUpdateSubComponentsCustomDataRow(DataTable dt)
        {
            return SaveRows(EntityFrameworkDataServiceAddress, EntityFrameworkTypes, dt);
        }

        public static bool InsertUpdateOpsClusterAssignment(DataTable dt)
        {
            return SaveRows(CoreDataServiceAddress, CoreTypes, dt) != -1;
        }

        public static int InsertUpdateSubComponentRow(ref DataTable dt)
        {
            return SaveRows(EntityFrameworkDataServiceAddress, EntityFrameworkTypes, dt);
        }

        public static int InsertUpdateComponentRow(ref DataTable dt)
        {
            return SaveRows(EntityFrameworkDataServiceAddress, EntityFrameworkTypes, dt);
        }

        public static int InsertOptionConditionRow(DataTable dt)
        {
            return SaveRows(EntityFrameworkDataServiceAddress, EntityFrameworkTypes, dt);
        }

        public static int InsertSecurityUserRow(DataTable dt)
        {
            return SaveRows(EntityFrameworkDataServiceAddress, EntityFrameworkTypes, dt);
        }

        public static int InsertSecurityTypeRow(DataTable dt)
        {
            return SaveRows(EntityFrameworkDataServiceAddress, EntityFrameworkTypes, dt);
        }

        public static int InsertUpdatePackageRow(ref DataTable dt)
        {
            return SaveRows(EntityFrameworkDataServiceAddress, EntityFrameworkTypes, dt);
        }

        public static int InsertUpdateSubPackageRow(ref DataTable dt)
        {
            return SaveRows(EntityFrameworkDataServiceAddress, EntityFrameworkTypes, dt);
        }

        /// <summary>
        /// Deletes the sub-package link (packageId, the nested package, is not needed to find it);
        /// false when there is no such link or the service refuses.
        /// </summary>
        public static bool DeleteSubPackage(int subPackageId, int packageId)
        {
            return Delete(context => DeleteWhere<SubPackages>(context, s => s.SubPackageID == subPackageId));
        }

        public static bool DeleteSubComponentCustomData(int subComponentId)
        {
            return Delete(context => DeleteWhere<SubComponentsCustomData>(context, d => d.SubComponentID == subComponentId), true);
        }

        public static bool DeleteSubComponent(int subComponentId)
        {
            return Delete(context => DeleteWhere<SubComponents>(context, s => s.SubComponentID == subComponentId));
        }

        /// <summary>
        /// Deletes the component with its sub-components and their custom data.
        /// </summary>
        public static bool CleanoutComponent(int componentId)
        {
            return Delete(context => DeleteSubComponents(context, s => s.ComponentID == componentId)
                + DeleteWhere<Components>(context, c => c.ComponentID == componentId));
        }

        /// <summary>
        /// Deletes the package, its sub-components (with their custom data), its links to nested
        /// packages and every link that nests it.
        /// </summary>
        public static bool CleanoutPackage(int packageId)
        {
            return Delete(context => DeleteSubComponents(context, s => s.PackageID == packageId)
                + DeleteWhere<SubPackages>(context, s => s.PackageID == packageId || s.MiniPackageID == packageId)
                + DeleteWhere<PackageInfo>(context, p => p.PackageID == packageId));
        }

        /// <summary>
        /// Replaces the business-unit links of one record of the table (named in TableList) by
        /// links to the given units; false when the table is not listed or the service refuses.
        /// </summary>
        public static bool InsertUpdateBusinessUnits(string tableName, int recordId, List<int> businessUnitIds)
        {
            if (EntityFrameworkDataServiceAddress == null)
            {
                return false;
            }
            try
            {
                DataServiceContext context = Context(EntityFrameworkDataServiceAddress);
                TableList table = context.CreateQuery<TableList>("TableList").Where(t => t.TableName == tableName).ToList().FirstOrDefault();
                if (table == null)
                {
                    return false;
                }
                int tableId = table.TableID;
                DeleteWhere<BusinessUnitLinks>(context, l => l.TableID == tableId && l.RecordID == recordId);
                foreach (int businessUnitId in businessUnitIds.Distinct())
                {
                    context.AddObject("BusinessUnitLinks", new BusinessUnitLinks { TableID = tableId, RecordID = recordId, BusinessUnitID = businessUnitId });
                }
                if (context.Entities.Count > 0)
                {
                    context.SaveChanges(SaveChangesOptions.Batch);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Gives each option string of a business unit the Id of its BOMUseOptionStrings row,
        /// adding the rows that are missing.
        /// </summary>
        public static List<BomUseOptionStringDataComposite> UpdateBOMUseOptionStringsData(List<BomUseOptionStringDataComposite> optionStrings)
        {
            if (EntityFrameworkDataServiceAddress == null || optionStrings.Count == 0)
            {
                return optionStrings;
            }
            DataServiceContext context = Context(EntityFrameworkDataServiceAddress);
            List<BOMUseOptionStrings> stored = context.CreateQuery<BOMUseOptionStrings>("BOMUseOptionStrings").ToList();
            var pairs = new List<KeyValuePair<BomUseOptionStringDataComposite, BOMUseOptionStrings>>();
            foreach (BomUseOptionStringDataComposite item in optionStrings)
            {
                BOMUseOptionStrings row = stored.FirstOrDefault(s => s.OptionString == item.OptionString && (s.BusinessUnitId ?? 0) == item.BusinessUnitId);
                if (row == null)
                {
                    row = new BOMUseOptionStrings { OptionString = item.OptionString, BusinessUnitId = item.BusinessUnitId };
                    context.AddObject("BOMUseOptionStrings", row);
                    stored.Add(row);
                }
                pairs.Add(new KeyValuePair<BomUseOptionStringDataComposite, BOMUseOptionStrings>(item, row));
            }
            if (context.Entities.Any(e => e.State == EntityStates.Added))
            {
                context.SaveChanges(SaveChangesOptions.Batch);
            }
            foreach (var pair in pairs)
            {
                pair.Key.Id = pair.Value.Id;
            }
            return optionStrings;
        }

        private static DataSet FillDataSet(params string[] tableNames)
        {
            if (EntityFrameworkDataServiceAddress == null)
            {
                return null;
            }
            DataSet ds = new DataSet();
            foreach (string tableName in tableNames)
            {
                ds.Tables.Add(GetDataTable(tableName));
            }
            return ds;
        }

        private static DataTable ReadTable(UriBuilder root, string typeNamespace, string tableName)
        {
            DataTable table = new DataTable(tableName);
            Type type = EntityType(typeNamespace, tableName);
            if (root == null || type == null)
            {
                return table;
            }
            List<object> entities;
            try
            {
                entities = Query(Context(root), type, new Uri(root.Uri, tableName));
            }
            catch (Exception)
            {
                return table;
            }

            List<PropertyInfo> properties = SimpleProperties(type).ToList();
            foreach (PropertyInfo property in properties)
            {
                table.Columns.Add(ColumnName(type, property), Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
            }
            table.PrimaryKey = KeyNames(type).Select(k => table.Columns[k]).ToArray();
            if (table.PrimaryKey.Length == 1 && table.PrimaryKey[0].DataType == typeof(int))
            {
                table.PrimaryKey[0].AutoIncrement = true;
                table.PrimaryKey[0].AutoIncrementSeed = -1;
                table.PrimaryKey[0].AutoIncrementStep = -1;
            }
            table.BeginLoadData();
            foreach (object entity in entities)
            {
                table.Rows.Add(properties.Select(p => p.GetValue(entity, null) ?? DBNull.Value).ToArray());
            }
            table.EndLoadData();
            table.AcceptChanges();
            return table;
        }

        private static void Save(UriBuilder root, string typeNamespace, DataTable dt, bool insertOrUpdate)
        {
            if (root == null || dt == null)
            {
                return;
            }
            Type type = EntityType(typeNamespace, dt.TableName);
            if (type == null)
            {
                throw new ArgumentException(string.Format("The data service has no entity set {0}.", dt.TableName));
            }
            string[] keys = KeyNames(type);
            DataServiceContext context = Context(root);
            var added = new List<KeyValuePair<DataRow, object>>();
            foreach (DataRow row in dt.Rows)
            {
                DataRowState state = row.RowState;
                if (insertOrUpdate && state != DataRowState.Deleted)
                {
                    state = IsNewKey(row, keys) || !Exists(root, type, row, keys) ? DataRowState.Added : DataRowState.Modified;
                }
                object entity;
                switch (state)
                {
                    case DataRowState.Added:
                        entity = ToEntity(type, row, DataRowVersion.Current);
                        context.AddObject(dt.TableName, entity);
                        added.Add(new KeyValuePair<DataRow, object>(row, entity));
                        break;
                    case DataRowState.Modified:
                        entity = ToEntity(type, row, DataRowVersion.Current);
                        context.AttachTo(dt.TableName, entity);
                        context.UpdateObject(entity);
                        break;
                    case DataRowState.Deleted:
                        entity = ToEntity(type, row, DataRowVersion.Original);
                        context.AttachTo(dt.TableName, entity);
                        context.DeleteObject(entity);
                        break;
                }
            }
            if (context.Entities.Count == 0)
            {
                return;
            }
            context.SaveChanges(SaveChangesOptions.Batch);

            foreach (var pair in added)
            {
                foreach (string key in keys)
                {
                    DataColumn column = dt.Columns[key];
                    bool readOnly = column.ReadOnly;
                    column.ReadOnly = false;
                    pair.Key[column] = type.GetProperty(key).GetValue(pair.Value, null) ?? DBNull.Value;
                    column.ReadOnly = readOnly;
                }
            }
        }

        private static int SaveRows(UriBuilder root, string typeNamespace, DataTable dt)
        {
            try
            {
                DataRow last = dt.Rows.Cast<DataRow>().LastOrDefault(r => r.RowState != DataRowState.Deleted);
                if (root == null || last == null)
                {
                    return -1;
                }
                Save(root, typeNamespace, dt, true);
                object key = last[KeyNames(EntityType(typeNamespace, dt.TableName))[0]];
                return key is int ? (int)key : dt.Rows.Count;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        private static bool Delete(Func<DataServiceContext, int> queueDeletes, bool noneIsSuccess = false)
        {
            if (EntityFrameworkDataServiceAddress == null)
            {
                return false;
            }
            try
            {
                DataServiceContext context = Context(EntityFrameworkDataServiceAddress);
                if (queueDeletes(context) == 0)
                {
                    return noneIsSuccess;
                }
                context.SaveChanges(SaveChangesOptions.Batch);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static int DeleteSubComponents(DataServiceContext context, Expression<Func<SubComponents, bool>> where)
        {
            List<SubComponents> subComponents = context.CreateQuery<SubComponents>("SubComponents").Where(where).ToList();
            int count = 0;
            foreach (SubComponents subComponent in subComponents)
            {
                int id = subComponent.SubComponentID;
                count += DeleteWhere<SubComponentsCustomData>(context, d => d.SubComponentID == id);
                context.DeleteObject(subComponent);
                count++;
            }
            return count;
        }

        private static int DeleteWhere<T>(DataServiceContext context, Expression<Func<T, bool>> where)
        {
            List<T> entities = context.CreateQuery<T>(typeof(T).Name).Where(where).ToList();
            foreach (T entity in entities)
            {
                context.DeleteObject(entity);
            }
            return entities.Count;
        }

        private static DataTable Filter(DataTable table, Func<DataRow, bool> keep)
        {
            DataTable result = table.Clone();
            foreach (DataRow row in table.Rows)
            {
                if (keep(row))
                {
                    result.ImportRow(row);
                }
            }
            result.AcceptChanges();
            return result;
        }

        private static Type EntityType(string typeNamespace, string setName)
        {
            Type type = typeof(TableList).Assembly.GetType(typeNamespace + "." + setName);
            return type != null && type.GetCustomAttributes(typeof(EntitySetAttribute), false).Length > 0 ? type : null;
        }

        private static string[] KeyNames(Type type)
        {
            var key = (DataServiceKeyAttribute)type.GetCustomAttributes(typeof(DataServiceKeyAttribute), false).FirstOrDefault();
            return key == null ? new string[0] : key.KeyNames.ToArray();
        }

        private static IEnumerable<PropertyInfo> SimpleProperties(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p =>
            {
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                return p.GetIndexParameters().Length == 0 && (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) ||
                    t == typeof(DateTime) || t == typeof(DateTimeOffset) || t == typeof(Guid) || t == typeof(TimeSpan) || t == typeof(byte[]));
            });
        }

        /// <summary>
        /// The table column of a property: the entity model names a column that has its table's
        /// name with a trailing 1 (Category.Category1 is the column Category).
        /// </summary>
        private static string ColumnName(Type type, PropertyInfo property)
        {
            return property.Name == type.Name + "1" ? type.Name : property.Name;
        }

        private static object ToEntity(Type type, DataRow row, DataRowVersion version)
        {
            object entity = Activator.CreateInstance(type);
            foreach (PropertyInfo property in SimpleProperties(type))
            {
                string column = ColumnName(type, property);
                if (property.CanWrite && row.Table.Columns.Contains(column) && row[column, version] != DBNull.Value)
                {
                    Type target = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    property.SetValue(entity, Convert.ChangeType(row[column, version], target, CultureInfo.InvariantCulture), null);
                }
            }
            return entity;
        }

        private static bool IsNewKey(DataRow row, string[] keys)
        {
            return keys.Length == 1 && row.Table.Columns[keys[0]].DataType == typeof(int) &&
                (row[keys[0]] == DBNull.Value || (int)row[keys[0]] < 1);
        }

        /// <summary>
        /// Asks the service for the row's entity by its key (Set(key) or Set(k1=…,k2=…)).
        /// </summary>
        private static bool Exists(UriBuilder root, Type type, DataRow row, string[] keys)
        {
            Func<string, string> literal = key => row[key] is string
                ? "'" + Uri.EscapeDataString(((string)row[key]).Replace("'", "''")) + "'"
                : Convert.ToString(row[key], CultureInfo.InvariantCulture);
            string key = keys.Length == 1 ? literal(keys[0]) : string.Join(",", keys.Select(k => k + "=" + literal(k)));
            try
            {
                return Query(Context(root), type, new Uri(root.Uri, type.Name + "(" + key + ")")).Count > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static List<object> Query(DataServiceContext context, Type type, Uri requestUri)
        {
            MethodInfo execute = typeof(DataServiceContext).GetMethods()
                .First(m => m.Name == "Execute" && m.IsGenericMethod && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(Uri));
            return ((System.Collections.IEnumerable)execute.MakeGenericMethod(type).Invoke(context, new object[] { requestUri })).Cast<object>().ToList();
        }
    }
}
