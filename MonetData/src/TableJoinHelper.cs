using System;
using System.Collections;
using System.Data;

/*
Args:
tableName: new table name
dt0: the table acting as parent table.
dt1: the table acting as child table.
keyColumn: key column common to both tables.
FieldList: syntax:
	\w+\.?\w+ (+ " " + \w+)? separated by ','
	first term is the table name(table alias) to the field to(i.e. tb0.name).
	The second term is joion table and child table key fields.
	The last term is for field alias. "tb0/tb1" is table alias, "name" is field name to join.
	Note: the same key column should not appear in the list.
	Key column appears once only as "tb0.head" unless defined alias, then appears twice("tb0.head,tb0.head head").
RowFilter,Sort: the same with method DataTable.Select().
*/
/*
Example:
	System.Data.DataTable dt_nw=SQLHelper.ExecuteDataTable(SQLHelper.ConnectionString_LOCALHOST,System.Data.CommandType.Text,"select * from northwind..customers" );
	System.Data.DataTable dt_z = TableJoinHelper.Join(null,dt_nw,"tb0",dt1,"tb1", "cust_id","tb0.cust_id tb0.cust_id, tb0.cust_name fkname, tb0.cust_name name, tb1.name count_child2","fkname<>'name0'",null);
dt_z is the result.
it emulates this hierarchical SQL query:
	select tb0.cust_id,tb0.cust_name as fkname,tb0.cust_name as name tb0.*, 
	tb1.name as count_child2 
	from northwind..customers tb0, child_table tb1
	where tb0.cust_id *= tb1.cust_id 
*/
namespace MonetData
{
    /// <summary>
    /// Summary description for TableJoinHelper.
    /// </summary>
    public class TableJoinHelper
    {
		/// <summary>
		/// One parsed entry of the field list: where the value comes from and what the result
		/// column is called.
		/// </summary>
		private class FieldInfo
		{
				/// <summary>
				/// null  for the field matching tb0.
				/// joining relation name  for matching tb1
				/// </summary>
			public string RelationName;
				/// <summary>
				/// field name to join
				/// </summary>
			public string FieldName;
				/// <summary>
				/// field alias for the new table
				/// </summary>
			public string FieldAlias;
		}

        /// <summary>
        /// Left join of two tables
        /// </summary>
        /// <param name="tableName">null for default table name</param>
        /// <param name="dt0"></param>
        /// <param name="dt0_alias"></param>
        /// <param name="dt1"></param>
        /// <param name="dt1_alias"></param>
        /// <param name="keyColumn"></param>
        /// <param name="FieldList"></param>
        /// <param name="RowFilter"></param>
        /// <param name="Sort"></param>
        /// <returns></returns>
		static public DataTable Join(string tableName,DataTable dt0,string dt0_alias, DataTable dt1,string dt1_alias, string keyColumn,string FieldList,string RowFilter,string Sort)
		{
			// A new helper per call, because the constructor moves both tables into its own
			// DataSet.
			TableJoinHelper x=new TableJoinHelper(dt0,dt0_alias,dt1,dt1_alias,keyColumn);
			try
			{
				return x.DoJoin(tableName,FieldList,RowFilter,Sort);
			}
			finally
			{
				// Detach both tables again so they can be used in a later join.
				x.m_dataSet.Relations.Clear();
				x.m_dataSet.Tables.Clear();
			}
		}
		
		private DataSet m_dataSet;
		private ArrayList m_FieldInfo; 
		private string m_FieldList;
		/// <summary>
		/// Name of the relation between the two tables; field entries for the second table carry
		/// this name to mark where their value comes from.
		/// </summary>
		private string m_joinRelation="LeftJoin";
		private string m_tb1Alias;
		private string m_tb0Alias;

		public TableJoinHelper(DataTable dt0,string dt0_Alias,DataTable dt1,string dt1_alias,string keyColumn)
        {
            // Both tables must exist and the second must have an alias, since its fields can only
            // be named through that alias.
            if (dt0 == null || dt1 == null)
            {
                throw new System.ArgumentException("invalid tables");
            }
			if(dt1_alias==null || dt1_alias.Length==0)
			{
				throw new System.ArgumentException("must use an alias for the second table");
			}
			if(keyColumn==null || keyColumn.Length==0)
			{
                throw new System.ArgumentException("invalid key");
			}
			m_tb0Alias=dt0_Alias;
			m_tb1Alias=dt1_alias;
			// Adding a DataTable that already belongs to another DataSet throws, so both inputs
			// must be free-standing tables.
			m_dataSet=new DataSet();
			m_dataSet.Tables.Clear();
			m_dataSet.Tables.Add(dt0);
			m_dataSet.Tables.Add(dt1);
			// Parent key is dt0's column and child key is dt1's column of the same name; a missing
			// column gives null here and the relation constructor fails.
			m_dataSet.Relations.Add(new DataRelation(m_joinRelation, dt0.Columns[keyColumn], dt1.Columns[keyColumn], false));
		}

		/// <summary>
		/// </summary>
		/// <param name="tableName">null for default table name</param>
		/// <param name="FieldList">comma seperated list of field to select. Syntax:aliastable.field[ field_alias],..</param>
		/// <param name="RowFilter">sql HAVING condition</param>
		/// <param name="Sort">sql ORDER BY</param>
		/// <returns></returns>
		public DataTable DoJoin(string tableName,string FieldList,string RowFilter,string Sort)
		{
			// The result columns come from the field list before any rows are read, so an invalid
			// list fails before any work is done.
			DataTable dt = SetupJoinTable(tableName,FieldList);
			// RowFilter and Sort apply to the parent table only; child rows are never filtered.
			System.Data.DataRow[] drParents =m_dataSet.Tables[0].Select(RowFilter, Sort);
			foreach (DataRow drParent in drParents) 
			{
				DataRow[] drChildren = drParent.GetChildRows(m_joinRelation);
				ArrayList newRows=new ArrayList();
				// One output row per child, but at least one, so a parent with no children still
				// appears with its child columns left empty. Example: 3 children give 3 rows, 0
				// children give 1 row.
				int i=drChildren.Length>1?drChildren.Length:1;
				while(i-->0)
				{
					DataRow drNew = dt.NewRow();
					newRows.Add(drNew);
				}
				// Parent fields are copied into every output row; child fields go into row i1 for
				// child i1.
				foreach(FieldInfo fi in m_FieldInfo)
				{
					if(fi.RelationName==null)
					{
						foreach (DataRow drNew in newRows) 
						{
							drNew[fi.FieldAlias] = drParent[fi.FieldName];
						}
						continue;
					}
					for (int i1=0;i1<drChildren.Length;i1++) 
					{
						((DataRow)newRows[i1])[fi.FieldAlias] = drChildren[i1][fi.FieldName];
					}
				}
				// Rows are added only after all fields are filled, so the table never holds a
				// half-filled row.
				foreach (DataRow drNew in newRows) 
				{
                    dt.Rows.Add(drNew);
				}
			}
			return dt;
		}
		/// <summary>
		/// The parsed list is cached, so joining again with the same list skips parsing.
		/// </summary>
		private void ParseFieldList(string FieldList)
		{
            if (m_FieldList == FieldList)
            {
                return;
            }
			m_FieldInfo=new ArrayList();
			m_FieldList=FieldList;
            String fl = FieldList;
            FieldInfo fi;
			string[] Term1;

			// Each comma-separated term is "alias.field" or "field", optionally followed by one
			// space and a result alias.
			string[] Term0= fl.Split(new char[]{','});

            for (int i = 0; i <= Term0.Length - 1; i++)
            {
				fi=new FieldInfo();
                // Any extra space, such as a double space inside a term, makes more than two parts
                // and is rejected.
                Term1 = Term0[i].Trim().Split(new Char[] { ' ' });
                switch (Term1.Length)
                {
                    case 2:
                        fi.FieldAlias = Term1[1];
                        break;
                    default:
                        throw new Exception("Too many spaces in field definition: '" + Term0[i] + "'");
                    case 1:
                        break;
                }
                // A term with no dot is taken from the first table.
                Term1 = Term1[0].Split(new Char[] { '.' });
                switch (Term1.Length)
                {
                    case 1:

                        fi.FieldName = Term1[0];
                        break;
                    case 2:
                        string tbl;
                        tbl = Term1[0].Trim();
                        // Alias matching ignores case; a null first-table alias never matches, so
                        // such fields must be written without a prefix.
                        if (string.Compare(tbl,this.m_tb0Alias,true)==0)
                        {
                            //1st table
                        	fi.FieldName = Term1[1].Trim();
                        }
                            //2nd table
						else if(string.Compare(tbl,this.m_tb1Alias,true)==0)
                        {
							fi.RelationName = this.m_joinRelation;
                        	fi.FieldName = Term1[1].Trim();
                        }
                        else
                        {
							throw new Exception("invalid alias: '" + Term0[i] + "'");
                        }
                        break;
                    default:
						throw new Exception("Invalid field definition: '" + Term0[i] + "'");
                }
                // Without an alias the result column takes the field name.
                if (fi.FieldAlias == null)
                {
                    fi.FieldAlias = fi.FieldName;
                }
				m_FieldInfo.Add(fi);
            }
        }
        /// <summary>
        /// Builds an empty result table with one column per parsed field, copying each column's
        /// type and expression from its source table.
        /// </summary>
        private DataTable SetupJoinTable(string destTableName, string FieldList)
        {
            if (FieldList == null)
            {
                throw new System.ArgumentException("invalid arguments");
            }
            DataTable destTable;
            if (destTableName == null)
            {
                destTable = new DataTable();
            }
            else
            {
                destTable = new DataTable(destTableName);
            }
			ParseFieldList(FieldList);
			DataColumn dc0;
			DataColumn dc1;
			foreach(FieldInfo fi in this.m_FieldInfo)
			{
				if(fi.RelationName==null)
				{
					dc0=m_dataSet.Tables[0].Columns[fi.FieldName];
					// The result column takes FieldAlias, so the same field may appear twice
					// under different aliases.
					destTable.Columns.Add(fi.FieldAlias,dc0.DataType,dc0.Expression);
					continue;
				}
				// Second-table columns are reached through the join relation's child table.
				dc1=m_dataSet.Tables[0].ChildRelations[fi.RelationName].ChildTable.Columns[fi.FieldName];
				destTable.Columns.Add(fi.FieldAlias,dc1.DataType,dc1.Expression);
			}
			return destTable;
		}
    }
}
