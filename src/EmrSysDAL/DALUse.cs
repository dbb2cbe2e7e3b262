using System;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace ELBEREX.EmrSysDAL
{
    /// <summary>
    /// Runs SQL on the EMR database through the provider and connection string that the host's
    /// .config names under connectionStrings "EMR"; a connection per call.
    /// </summary>
    public class DALUse
    {
        /// <summary>
        /// Values, when given, are bound in order to the parameters :p0, :p1, ...
        /// </summary>
        public static DataSet Query(string strSql, params object[] values)
        {
            ConnectionStringSettings objSettings = ConfigurationManager.ConnectionStrings["EMR"];
            DbProviderFactory objFactory = DbProviderFactories.GetFactory(objSettings.ProviderName);
            DataSet ds = new DataSet();

            using (DbConnection objConn = objFactory.CreateConnection())
            {
                objConn.ConnectionString = objSettings.ConnectionString;

                DbCommand objCmd = objFactory.CreateCommand();
                objCmd.Connection = objConn;
                objCmd.CommandText = strSql;

                for (int i = 0; i < values.Length; i++)
                {
                    DbParameter objParam = objCmd.CreateParameter();
                    objParam.ParameterName = "p" + i.ToString();
                    objParam.Value = values[i] ?? DBNull.Value;
                    objCmd.Parameters.Add(objParam);
                }

                DbDataAdapter objAdapter = objFactory.CreateDataAdapter();
                objAdapter.SelectCommand = objCmd;
                objAdapter.Fill(ds);
            }

            return ds;
        }

        /// <summary>
        /// The first value of the first row; null when there is no row or the value is NULL.
        /// </summary>
        public static object GetSingle(string strSql, params object[] values)
        {
            DataTable dt = Query(strSql, values).Tables[0];

            if (dt.Rows.Count == 0 || dt.Rows[0][0] == DBNull.Value)
            {
                return null;
            }

            return dt.Rows[0][0];
        }
    }
}
