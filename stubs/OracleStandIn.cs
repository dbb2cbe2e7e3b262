// Stand-in for the hospital's Oracle server: an ADO.NET provider factory that hands each statement
// on to PostgreSQL through Npgsql. Before that it turns the two Oracle-only forms of the module's
// SQL into PostgreSQL's: the (+) outer joins become a LEFT JOIN, and to_date(text,
// 'YYYY-MM-DD HH24:MI:SS') keeps its time. Nothing else is rewritten.
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Npgsql;

namespace OracleStandIn
{
    /// <summary>
    /// Only the connection, command and adapter are created here; the factory's other Create
    /// methods keep DbProviderFactory's null, where Oracle's factory returns its own objects, so
    /// parameters have to come from the command's CreateParameter.
    /// </summary>
    public sealed class OracleStandInFactory : DbProviderFactory
    {
        public static readonly OracleStandInFactory Instance = new OracleStandInFactory();

        public override DbConnection CreateConnection() { return new NpgsqlConnection(); }

        public override DbCommand CreateCommand() { return new OracleStandInCommand(); }

        public override DbDataAdapter CreateDataAdapter() { return new OracleStandInDataAdapter(); }
    }

    public sealed class OracleStandInDataAdapter : DbDataAdapter
    {
    }

    /// <summary>
    /// Wraps an NpgsqlCommand (which is sealed) and rewrites its text as it is set.
    /// </summary>
    public sealed class OracleStandInCommand : DbCommand
    {
        private static readonly Regex ToDate = new Regex(@"to_date\s*\(\s*('[^']*')\s*,\s*'YYYY-MM-DD HH24:MI:SS'\s*\)", RegexOptions.IgnoreCase);
        private static readonly Regex OuterJoin = new Regex(@"(\w+\.\w+)\s*\(\+\)\s*=\s*([\w.]+)\s*(?:AND\s+)?", RegexOptions.IgnoreCase);
        private static readonly Regex FromList = new Regex(@"\bFROM\s+(.*?)\s+WHERE\b", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private readonly NpgsqlCommand inner = new NpgsqlCommand();

        /// <summary>
        /// Unlike Oracle, one table is outer joined: the one named by the first (+) condition's
        /// alias. For example, FROM PAT_VISIT b, MR_FILE_INDEX c WHERE c.PATIENT_ID (+) =
        /// b.PATIENT_ID AND b.VISIT_ID = :p1 becomes FROM PAT_VISIT b LEFT JOIN MR_FILE_INDEX c ON
        /// c.PATIENT_ID = b.PATIENT_ID WHERE b.VISIT_ID = :p1.
        /// </summary>
        public static string Translate(string sql)
        {
            sql = ToDate.Replace(sql, "to_timestamp($1,'YYYY-MM-DD HH24:MI:SS')::timestamp");

            MatchCollection joins = OuterJoin.Matches(sql);
            if (joins.Count == 0)
            {
                return sql;
            }

            // a.X (+) = b.X: every such condition names the table a that is outer joined.
            string alias = joins[0].Groups[1].Value.Split('.')[0];
            List<string> conditions = new List<string>();
            foreach (Match join in joins)
            {
                conditions.Add(join.Groups[1].Value + " = " + join.Groups[2].Value);
            }
            sql = OuterJoin.Replace(sql, "");

            Group from = FromList.Match(sql).Groups[1];
            List<string> tables = new List<string>();
            string outerTable = null;
            foreach (string table in from.Value.Split(','))
            {
                string[] words = table.Trim().Split(' ');
                if (words[words.Length - 1] == alias)
                {
                    outerTable = table.Trim();
                }
                else
                {
                    tables.Add(table.Trim());
                }
            }

            string joined = string.Join(",", tables) + " LEFT JOIN " + outerTable + " ON " + string.Join(" AND ", conditions);
            return sql.Substring(0, from.Index) + joined + sql.Substring(from.Index + from.Length);
        }

        public override string CommandText
        {
            get { return inner.CommandText; }
            set { inner.CommandText = Translate(value); }
        }

        public override int CommandTimeout
        {
            get { return inner.CommandTimeout; }
            set { inner.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return inner.CommandType; }
            set { inner.CommandType = value; }
        }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return inner.UpdatedRowSource; }
            set { inner.UpdatedRowSource = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return inner.Connection; }
            set { inner.Connection = (NpgsqlConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return inner.Parameters; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return inner.Transaction; }
            set { inner.Transaction = (NpgsqlTransaction)value; }
        }

        public override void Cancel() { inner.Cancel(); }

        public override void Prepare() { inner.Prepare(); }

        public override int ExecuteNonQuery() { return inner.ExecuteNonQuery(); }

        public override object ExecuteScalar() { return inner.ExecuteScalar(); }

        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return inner.ExecuteReader(behavior); }
    }
}
