/*
 * Reads the schema of each configured SQL Server database and merges it into shared dictionaries
 * of tables, indexes, foreign keys, procedures and views. Execute handles databases in list order.
 * For each one it runs a six-query batch on a worker thread, polls it while raising
 * UpdateUIStatistics, and writes results into the slot matching the connection's position. Cancel
 * and Error set Status from outside, and Execute checks it to stop early. After loading, table
 * presence is copied into columns, and Status becomes Succeeded unless an error or cancel
 * occurred.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using System.Threading;

using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;

namespace dbAnalyst
{
    public class clsStructureComparison
    {
        /// <summary>
        /// One connection per database; its index in this list is the slot index used in every
        /// per-database array of the result objects.
        /// </summary>
        private List<clsConnection> _connections = new List<clsConnection>();
        private string _errorMessage = String.Empty;

        /// <summary>
        /// Public field written by Execute, Cancel and Error; IsError and IsCanceled only test its
        /// value.
        /// </summary>
        public CompareStatusEnum Status;

        public List<clsConnection> Connections
        {
            get { return _connections; }
        }

        /// <summary>
        /// The result dictionaries are created fresh at the start of each Execute, so they are null
        /// before the first run and are replaced, not merged, by later runs.
        /// </summary>
        private SortedDictionary<string, clsTable> _tables;

        public SortedDictionary<string, clsTable> Tables
        {
            get { return _tables; }
        }

        private SortedDictionary<string, clsIndex> _indexes;

        public SortedDictionary<string, clsIndex> Indexes
        {
            get { return _indexes; }
        }

        private SortedDictionary<string, clsForeignKey> _foreignKeys;

        public SortedDictionary<string, clsForeignKey> ForeignKeys
        {
            get { return _foreignKeys; }
        }

        private SortedDictionary<string, clsStoredProcedure> _storedProcedures;

        public SortedDictionary<string, clsStoredProcedure> StoredProcedures
        {
            get { return _storedProcedures; }
        }

        private SortedDictionary<string, clsViewDef> _viewDefinitions;

        public SortedDictionary<string, clsViewDef> ViewDefinitions
        {
            get { return _viewDefinitions; }
        }

        public event UpdateUIStatisticsDelegate UpdateUIStatistics;
        public event UpdateUIStatusDelegate UpdateUIStatus;

        /// <summary>
        /// Runs on the calling thread; each database's queries run on a worker, and this method
        /// blocks in a polling loop until that worker finishes.
        /// </summary>
        public void Execute()
        {
            Status = CompareStatusEnum.Executing;

            _tables = new SortedDictionary<string, clsTable>();
            _foreignKeys = new SortedDictionary<string, clsForeignKey>();
            _storedProcedures = new SortedDictionary<string, clsStoredProcedure>();
            _indexes = new SortedDictionary<string, clsIndex>();
            _viewDefinitions = new SortedDictionary<string, clsViewDef>();

            // SQL to get tables and columns

            StringBuilder SQLtablestep1 = new StringBuilder();

            // Result set 0: one row per column of each user table ('U') or view ('V'), ordered by
            // type, schema, name and column_id, which the loader relies on to number column
            // positions.
            SQLtablestep1.Append("select\n");
            SQLtablestep1.Append("   o.type\n");
            SQLtablestep1.Append("  ,s.name as [schema]\n");
            SQLtablestep1.Append("  ,o.name\n as [table]");
            SQLtablestep1.Append("  ,c.column_id as [column_id]\n");
            SQLtablestep1.Append("  ,c.name as [column]\n");
            SQLtablestep1.Append("  ,case when t.name in ('char', 'varchar', 'text', 'image') then t.name + ' (' + cast(c.max_length as varchar) + ')'\n");
            // nchar, nvarchar and ntext lengths are stored in bytes, so they are halved to give
            // characters, while -1, the max marker, is kept. Example: nvarchar with max_length 100
            // reports "nvarchar (50)".
            SQLtablestep1.Append("        when t.name in ('nchar', 'nvarchar', 'ntext')       then t.name + ' (' + cast(case when c.max_length = -1 then -1 else c.max_length / 2 end as varchar) + ')'\n");
            SQLtablestep1.Append("        when t.name in ('decimal', 'numeric')               then t.name + ' (' + cast(c.precision as varchar) + ',' + cast(c.scale as varchar) +')'\n");
            SQLtablestep1.Append("        else                                                     t.name\n");
            SQLtablestep1.Append("   end as [data_type]\n");
            // Nullability is rendered as text so it can be compared like the other per-database
            // strings.
            SQLtablestep1.Append("  ,case when c.is_nullable = 0 then 'no nulls' else 'nulls' end as nullable\n");
            SQLtablestep1.Append("  ,d.definition as [default]\n");
            SQLtablestep1.Append("from\n");
            SQLtablestep1.Append("  sys.objects o\n");
            SQLtablestep1.Append("  inner join sys.schemas s on o.schema_id = s.schema_id\n");
            SQLtablestep1.Append("  inner join sys.columns c on o.object_id = c.object_id\n");
            SQLtablestep1.Append("  inner join sys.types   t on c.system_type_id = t.user_type_id\n");
            SQLtablestep1.Append("  left outer join sys.default_constraints d\n");
            SQLtablestep1.Append("    on o.object_id = d.parent_object_id\n");
            SQLtablestep1.Append("       and c.column_id = d.parent_column_id\n");
            SQLtablestep1.Append("  where o.type in ('U', 'V')\n");
            SQLtablestep1.Append("order by 1,2,3,4\n");

            // SQL to get indexes

            StringBuilder SQLindex = new StringBuilder();

            // Result set 1: one row per column of each index outside the sys schema; index_id > 0
            // leaves out heaps. Ordering by object and index keeps each index's rows adjacent and
            // its columns in index_column_id order, which the grouping loop depends on.
            SQLindex.Append("select\n");
            SQLindex.Append("   a.object_id\n");
            SQLindex.Append("  ,object_schema_name(a.object_id) [table_schema]\n");
            SQLindex.Append("  ,object_name(a.object_id) as [table_name]\n");
            SQLindex.Append("  ,a.index_id\n");
            SQLindex.Append("  ,a.name as [index_name]\n");
            SQLindex.Append("  ,a.type_desc as [type]\n");
            SQLindex.Append("  ,a.is_unique\n");
            SQLindex.Append("  ,a.is_primary_key\n");
            SQLindex.Append("  ,b.index_column_id\n");
            SQLindex.Append("  ,b.key_ordinal\n");
            SQLindex.Append("  ,c.name as [column_name]\n");
            SQLindex.Append("  ,b.is_descending_key\n");
            SQLindex.Append("  ,b.is_included_column \n");
            SQLindex.Append("from sys.indexes a\n");
            SQLindex.Append("  inner join sys.index_columns b\n");
            SQLindex.Append("    on a.object_id = b.object_id\n");
            SQLindex.Append("   and a.index_id = b.index_id\n");
            SQLindex.Append("inner join sys.columns c\n");
            SQLindex.Append("   on b.object_id = c.object_id\n");
            SQLindex.Append("  and b.column_id = c.column_id\n");
            SQLindex.Append("where object_schema_name(a.object_id) != 'sys'\n");
            SQLindex.Append("  and a.index_id > 0\n");
            SQLindex.Append("order by\n");
            SQLindex.Append("   object_schema_name(a.object_id)\n");
            SQLindex.Append("  ,object_name(a.object_id)\n");
            SQLindex.Append("  ,a.object_id\n");
            SQLindex.Append("  ,a.name\n");
            SQLindex.Append("  ,a.index_id\n");
            SQLindex.Append("  ,b.index_column_id\n");

            // SQL to get foreign keys
            
            StringBuilder SQLfkstep1 = new StringBuilder();

            // Result set 2: one row per foreign-key column pair, with each side given as
            // schema.table.column.
            SQLfkstep1.Append("select\n");
            SQLfkstep1.Append("   object_schema_name(fk.parent_object_id)\n");
            SQLfkstep1.Append("     + '.' + object_name(fk.parent_object_id)\n");
            SQLfkstep1.Append("     + '.' + col_name(fkc.parent_object_id, fkc.parent_column_id) as constrained\n");
            SQLfkstep1.Append("  ,object_schema_name(fk.referenced_object_id)\n");
            SQLfkstep1.Append("     + '.' + object_name(fk.referenced_object_id)\n");
            SQLfkstep1.Append("     + '.' + col_name(fkc.referenced_object_id, fkc.referenced_column_id) as reference\n");
            SQLfkstep1.Append("  ,fk.name as fk_name\n");
            SQLfkstep1.Append("from sys.foreign_keys fk\n");
            SQLfkstep1.Append("  inner join sys.foreign_key_columns fkc\n");
            SQLfkstep1.Append("  on fk.object_id = fkc.constraint_object_id\n");
            SQLfkstep1.Append("order by 1\n");

            // SQL to get check constraints

            StringBuilder SQLcc = new StringBuilder();
            // Result set 3: check constraints per table column.
            SQLcc.AppendLine("select");
            SQLcc.AppendLine("   c.name + '.' + b.name as [table]");
            SQLcc.AppendLine("  ,d.name as [column]");
            SQLcc.AppendLine("  ,a.name as [constraint]");
            SQLcc.AppendLine("  ,a.definition as [check]");
            SQLcc.AppendLine("from sys.check_constraints a");
            SQLcc.AppendLine("  inner join sys.tables b");
            SQLcc.AppendLine("  on a.parent_object_id = b.object_id");
            SQLcc.AppendLine("  inner join sys.schemas c");
            SQLcc.AppendLine("  on b.schema_id = c.schema_id");
            SQLcc.AppendLine("  inner join sys.columns d");
            SQLcc.AppendLine("  on a.parent_object_id = d.object_id");
            SQLcc.AppendLine("     and a.parent_column_id = d.column_id");
            SQLcc.AppendLine("order by 1,2,3");

            // SQL to get stored procedure definition

            StringBuilder SQLspStep1 = new StringBuilder();

            // Result set 4: procedure source from syscomments, which can split one definition over
            // several rows; ordering by name, id and colid puts the chunks in sequence for
            // concatenation.
            SQLspStep1.Append("select\n");
            SQLspStep1.Append("   a.id\n");
            SQLspStep1.Append("  ,b.colid\n");
            SQLspStep1.Append("  ,object_schema_name(a.id) + '.' + a.name as [name]\n");
            SQLspStep1.Append("  ,b.text\n");
            SQLspStep1.Append("from sysobjects a\n");
            SQLspStep1.Append("inner join syscomments b on a.id = b.id\n");
            SQLspStep1.Append("where a.xtype='P'\n");
            SQLspStep1.Append("  and a.name not like 'dt\\_%' escape '\\'\n"); // exclude sys system procs
            SQLspStep1.Append("order by 3,1,2\n");

            // SQL to get view definition
            // VERY similar to Stored procedures

            StringBuilder SQLviewStep1 = new StringBuilder();

            // Result set 5: view source, read the same way as the procedures.
            SQLviewStep1.Append("select\n");
            SQLviewStep1.Append("   a.id\n");
            SQLviewStep1.Append("  ,b.colid\n");
            SQLviewStep1.Append("  ,object_schema_name(a.id) + '.' + a.name as [name]\n");
            SQLviewStep1.Append("  ,b.text\n");
            SQLviewStep1.Append("from sysobjects a\n");
            SQLviewStep1.Append("inner join syscomments b on a.id = b.id\n");
            SQLviewStep1.Append("where a.xtype='V'\n");
            SQLviewStep1.Append("order by 3,1,2\n");

            // Process each database in turn

            for (int iDBinstance = 0; iDBinstance <= _connections.Count - 1; iDBinstance++)
            {
                // Pumps pending UI messages before each database starts; IsCanceled is checked
                // right after.
                Application.DoEvents();

                if (IsCanceled)
                {
                    return;
                }

                // Build the SQL which will be executed on the thread

                string SQL = string.Format("{0};\n{1};\n{2};\n{3};\n{4};\n{5}",
                                            SQLtablestep1.ToString(),
                                            SQLindex.ToString(),
                                            SQLfkstep1.ToString(),
                                            SQLcc.ToString(),
                                            SQLspStep1.ToString(),
                                            SQLviewStep1.ToString());

                // The order of statements in the batch fixes the result-set numbers used below:
                // columns 0, indexes 1, foreign keys 2, check constraints 3, procedures 4, views
                // 5.
                clsDataSetThread dbComparisonDataSetThread = new clsDataSetThread(_connections[iDBinstance], SQL);
                dbComparisonDataSetThread.SpinUp();

                // Polls every half second, copying the worker's status to the connection and
                // raising UpdateUIStatistics; on cancel the worker is told to stop and Execute
                // returns without reaching the final status update.
                while (!dbComparisonDataSetThread.IsDone)
                {
                    _connections[iDBinstance].Status = dbComparisonDataSetThread.Status;
                    UpdateUIStatistics();

                    if (IsCanceled)
                    {
                        dbComparisonDataSetThread.Cancel();
                        return;
                    }

                    Thread.Sleep(500);
                }

                // A failed database ends the whole run: break skips the remaining databases, and
                // the Error status then prevents both the column presence copy and the Succeeded
                // status.
                if (_connections[iDBinstance].IsError)
                {
                    Status = CompareStatusEnum.Error;
                    _errorMessage = string.Format("{0}\n\n{1}", _connections[iDBinstance].Connection, _connections[iDBinstance].ErrorMessage);
                    _connections[iDBinstance].Status = "Error";
                    break;
                }

                DataSet ds = dbComparisonDataSetThread.DataSet;

                // Load tables into in-memory struc

                _connections[iDBinstance].Status = "Processing Results ...";
                UpdateUIStatistics();

                // prevTableKey and columnOrder number columns per table. The count restarts
                // whenever the table key changes, relying on the column_id ordering. Example: rows
                // for one table with column_id 1, 2, 5 get orders 1, 2, 3, so positions are
                // compared by sequence, not by raw column_id.
                string prevTableKey = string.Empty;
                string thisTableKey = string.Empty;
                clsTable table;
                bool isView;
                string columnName;
                int columnOrder = 0;

                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    // The object type column is fixed width, so it is trimmed before testing for
                    // "V"; r[1] and r[2] are schema and name.
                    isView = r[0].ToString().TrimEnd().Equals("V");

                    thisTableKey = clsTable.BuildKey(isView, r[1].ToString(), r[2].ToString());

                    if (!thisTableKey.Equals(prevTableKey))
                    {
                        columnOrder = 0;
                    }

                    columnOrder++;

                    if (!_tables.ContainsKey(thisTableKey))
                    {
                        _tables.Add(thisTableKey, new clsTable(isView,
                                                                r[1].ToString(),
                                                                r[2].ToString(),
                                                                _connections.Count));
                    }

                    table = _tables[thisTableKey];

                    // Any row for the object marks it present in this database; false, the
                    // constructor default, means absent.
                    table.IsPresent[iDBinstance] = true;

                    columnName = clsColumn.BuildKey(r[4].ToString());

                    if (!table.Columns.ContainsKey(columnName))
                    {
                        table.Columns.Add(columnName, new clsColumn(r[4].ToString(), _connections.Count));
                    }

                    clsColumn column = table.Columns[columnName];

                    // Definition joins datatype, nullability and the raw default, so it is
                    // non-empty whenever the column exists here, which the column orphan check
                    // relies on.
                    column.Definition[iDBinstance] = string.Format("{0}--{1}--{2}", r[5].ToString(), r[6].ToString(), r[7].ToString());
                    column.Datatype[iDBinstance] = r[5].ToString();
                    column.Nullable[iDBinstance] = r[6].ToString();

                    string value = r[7].ToString().Trim();

                    column.Default[iDBinstance] = value.Length == 0 ? "<none>" : value;
                    column.Order[iDBinstance] = columnOrder;

                    prevTableKey = thisTableKey;
                }

                // And indexes

                string prevKey = null;
                string thisKey = null;

                string currIndex = null;
                string indexTable = null;

                StringBuilder columns = null;
                StringBuilder props = null;

                // Rows are grouped by object_id.index_id; when that key changes, the index built
                // so far is stored and a new one begins, with columns and properties accumulating
                // in StringBuilders until then.
                foreach (DataRow r in ds.Tables[1].Rows)
                {
                    thisKey = string.Format("{0}.{1}", r[0], r[3]);

                    // Check for new index

                    if (thisKey != prevKey)
                    {
                        // If the last index was not null then store it

                        if (prevKey != null)
                        {
                            // The index is keyed by table and column text, not by name; if this
                            // database has two indexes with the same table and column text, the
                            // later one's name and properties overwrite the earlier one's in this
                            // slot.
                            thisTableKey = clsIndex.BuildKey(indexTable, columns.ToString());

                            if (!_indexes.ContainsKey(thisTableKey))
                            {
                                _indexes.Add(thisTableKey, new clsIndex(indexTable, columns.ToString(), _connections.Count));
                            }

                            _indexes[thisTableKey].Names[iDBinstance] = currIndex;
                            _indexes[thisTableKey].Properties[iDBinstance] = props.ToString();
                        }

                        // Start processing new index

                        prevKey = thisKey;

                        props = new StringBuilder();
                        columns = new StringBuilder();

                        indexTable = string.Format("{0}.{1}", r[1].ToString(), r[2].ToString());
                        currIndex = r[4].ToString();

                        // Properties start with the lowercased type_desc, e.g. "nonclustered",
                        // then gain "|unique" and "|primary" where flagged; a clustered primary
                        // key gives "clustered|unique|primary".
                        props.Append(r[5].ToString().ToLower());

                        // Save unique, primary key properties if present

                        if ((bool)r[6])
                        {
                            props.Append("|unique");
                        }

                        if ((bool)r[7])
                        {
                            props.Append("|primary");
                        }
                    }

                    // Regardless of whether the row starts a new index (above), append the column
                    // (rows are ordered by index_column_id) to the columns string

                    if ((bool)r[12])
                    {
                        // Included columns are tested first, so they are marked "(included)"
                        // whatever their direction; key columns get "-" for descending and "+" for
                        // ascending. Example: Id ascending then Date descending give
                        // "+Id\n-Date\n".
                        columns.Append("(included)");
                    }
                    else if ((bool)r[11])
                    {
                        columns.Append("-");
                    }
                    else
                    {
                        columns.Append("+");
                    }

                    columns.Append(r[10].ToString());
                    columns.Append("\n");
                }

                // At the end of the foreach the last index will have remained unsaved. So need to store it here if one was found

                if (ds.Tables[1].Rows.Count > 0)
                {
                    // The loop stores an index only when the next one starts, so the last index is
                    // flushed here; the row-count test guarantees that columns and props were
                    // created.
                    thisTableKey = clsIndex.BuildKey(indexTable, columns.ToString());

                    if (!_indexes.ContainsKey(thisTableKey))
                    {
                        _indexes.Add(thisTableKey, new clsIndex(indexTable, columns.ToString(), _connections.Count));
                    }

                    _indexes[thisTableKey].Names[iDBinstance] = currIndex;
                    _indexes[thisTableKey].Properties[iDBinstance] = props.ToString();
                }

                // And foreign keys

                foreach (DataRow r in ds.Tables[2].Rows)
                {
                    // Each foreign-key column pair becomes its own entry, so a multi-column
                    // constraint yields several entries that share one name.
                    thisTableKey = clsForeignKey.BuildKey(r[0].ToString(), r[1].ToString());

                    if (!_foreignKeys.ContainsKey(thisTableKey))
                    {
                        _foreignKeys.Add(thisTableKey, new clsForeignKey(r[0].ToString(),
                                                                            r[1].ToString(),
                                                                            _connections.Count));
                    }

                    _foreignKeys[thisTableKey].Name[iDBinstance] = r[2].ToString();
                }

                // And stored procedure definitions

                foreach (DataRow r in ds.Tables[4].Rows)
                {
                    // The key on the dictionary is simply the lower case proc name

                    thisTableKey = r[2].ToString().ToLower();

                    if (!_storedProcedures.ContainsKey(thisTableKey))
                    {
                        _storedProcedures.Add(thisTableKey, new clsStoredProcedure(r[2].ToString(), _connections.Count));
                    }

                    // Appends each syscomments chunk to this database's slot, rebuilding the full
                    // text in colid order.
                    _storedProcedures[thisTableKey].Text[iDBinstance] += r[3].ToString();
                }

                // Same for view definition

                foreach (DataRow r in ds.Tables[5].Rows)
                {
                    // The key on the dictionary is simply the lower case view name

                    thisTableKey = r[2].ToString().ToLower();

                    if (!_viewDefinitions.ContainsKey(thisTableKey))
                    {
                        _viewDefinitions.Add(thisTableKey, new clsViewDef(r[2].ToString(), _connections.Count));
                    }

                    _viewDefinitions[thisTableKey].Text[iDBinstance] += r[3].ToString();
                }

                _connections[iDBinstance].Status = "Done";
                UpdateUIStatistics();
            }

            // Column presence is set only after every database has loaded, because each table's
            // IsPresent array is complete only then; a run marked canceled keeps its Canceled
            // status.
            if (Status != CompareStatusEnum.Error)
            {
                foreach (clsTable t in _tables.Values)
                {
                    t.SetColumnTablePresent();
                }

                if (!IsCanceled)
                {
                    Status = CompareStatusEnum.Succeeded;
                }
            }
        }

        /// <summary>
        /// Lets a caller record a failure from outside Execute; IsError then reports true and
        /// ErrorMessage returns the given text.
        /// </summary>
        public void Error(string error)
        {
            Status = CompareStatusEnum.Error;
            _errorMessage = error;
        }

        public bool IsError
        {
            get { return Status == CompareStatusEnum.Error; }
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
        }

        /// <summary>
        /// Only sets Status; Execute notices it at its next check, between databases or on the next
        /// poll, and then cancels the worker.
        /// </summary>
        public void Cancel()
        {
            Status = CompareStatusEnum.Canceled;
        }

        public bool IsCanceled
        {
            get { return Status == CompareStatusEnum.Canceled; }
        }
    }
}
