/*
 * Wraps Dapper calls on MySqlConnector connections in static helpers that run a statement, fetch
 * rows or fetch one row, each in async and blocking forms. Every family of overloads funnels into
 * one method that takes a connection string, SQL and a parameter object. The shorter overloads
 * supply Configs.ConnectionString, and the Dictionary ones wrap the dictionary in
 * DynamicParameters. Each core method builds a new connection per call and disposes it before
 * returning, so no connection or transaction is shared between calls. Database errors come back as
 * false, null or default instead of exceptions, and only the async execute path logs them.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Dapper;
using MySqlConnector;

namespace PelriRa
{
    public static class DataAccess
    {
        /// <summary>
        /// A call such as ExecuteAsync(sql, someString) does not reach this overload. Two string
        /// arguments bind to ExecuteAsync(stringConexao, sql, parametros = null), because a
        /// string-to-string conversion beats string-to-object, so the SQL would be used as the
        /// connection string.
        /// </summary>
        public static async Task<bool> ExecuteAsync(string sql, object parametros = null) 
        {
            return await ExecuteAsync(Configs.ConnectionString, sql, parametros);
        }
        public static async Task<bool> ExecuteAsync(string sql, Dictionary<string, object> parametros)
        {
            return await ExecuteAsync(Configs.ConnectionString, sql, new DynamicParameters(parametros));
        }
        public static async Task<bool> ExecuteAsync(string stringConexao, string sql, Dictionary<string, object> parametros)
        {
            return await ExecuteAsync(stringConexao, sql, new DynamicParameters(parametros));
        }
        /// <summary>
        /// Core execute: returns true only when Dapper reports at least one affected row, so a
        /// valid UPDATE or DELETE that matches nothing returns false, just like a failure.
        /// </summary>
        public static async Task<bool> ExecuteAsync(string stringConexao, string sql, object parametros = null)
        {
            // The connection is never opened here; Dapper opens a closed connection for the
            // command and closes it again afterwards.
            MySqlConnection connection = new MySqlConnection(stringConexao);
            try
            {                
                int retorno = 0;
                if (parametros != null)
                    retorno = await connection.ExecuteAsync(sql, parametros);
                else
                    retorno = await connection.ExecuteAsync(sql);               
                
                // Example: an UPDATE touching 3 rows gives retorno 3 and true, while one touching
                // 0 rows gives false.
                return retorno > 0 ? true : false;
            }
            catch (Exception ex)
            {
                // Every exception type lands here: the full SQL text and the message are logged,
                // and failure is reported as false rather than rethrown.
                LogToFile.SalvarLog($"Erro de SQL: {sql} \r\n{ex.Message}");
                return false;
            }
            finally
            {
                // Runs on the success path and on the failure path alike, so the connection is
                // released whichever way the try block ends.
                connection?.Dispose();
            }
           
        }


        /// <summary>
        /// Same overload pattern as ExecuteAsync: the default connection string, or a dictionary
        /// wrapped in DynamicParameters, forwarded to the four-argument method.
        /// </summary>
        public static async Task<int?> ExecuteGetIdAsync(string sql, object parametros = null) 
        {
            return await ExecuteGetIdAsync(Configs.ConnectionString, sql, parametros);
        }
        public static async Task<int?> ExecuteGetIdAsync(string sql, Dictionary<string, object> parametros)
        {
            return await ExecuteGetIdAsync(Configs.ConnectionString, sql, new DynamicParameters(parametros));
        }
        public static async Task<int?> ExecuteGetIdAsync(string stringConexao, string sql, Dictionary<string, object> parametros)
        {
            return await ExecuteGetIdAsync(stringConexao, sql, new DynamicParameters(parametros));
        }
        /// <summary>
        /// Runs the statement and reads LAST_INSERT_ID() on the same open connection inside one
        /// transaction, then commits. LAST_INSERT_ID() is tracked per connection, so both commands
        /// must share this connection for the generated key to be visible.
        /// </summary>
        public static async Task<int?> ExecuteGetIdAsync(string stringConexao, string sql, object parametros = null)
        {
            int? retorno;
            try
            {
                using (MySqlConnection connection = new MySqlConnection(stringConexao))
                {
                    // Opened explicitly because a transaction can only begin on an open
                    // connection.
                    await connection.OpenAsync();
                    using (var transaction = await connection.BeginTransactionAsync())
                    {
                        try
                        {
                            if (parametros != null)
                                await connection.ExecuteAsync(sql, parametros, transaction);
                            else
                                await connection.ExecuteAsync(sql, null, transaction);

                            // For an INSERT into a table with an auto-increment column, this is
                            // the generated key, for example 42 for the new row. SELECT
                            // LAST_INSERT_ID() always returns one row, so a null result here does
                            // not signal that nothing was inserted; null comes from the catch
                            // blocks.
                            retorno = await connection.QueryFirstOrDefaultAsync<int?>("SELECT LAST_INSERT_ID();", null, transaction);
                            // Commit happens only after the id has been read, so a MySqlException
                            // in either command leaves nothing committed.
                            await transaction.CommitAsync();
                        }
                        catch (MySqlException)
                        {
                            // A MySQL error in either command rolls the transaction back and
                            // yields null. Other exception types skip this handler and reach the
                            // outer catch.
                            retorno = null;
                            await transaction.RollbackAsync();
                        }
                    }
                } 
            }
            catch (Exception)
            {
                // Catches failures while opening the connection or starting the transaction, any
                // non-MySqlException from the inner block, and a throwing rollback. All of them
                // are reported as null.
                retorno = null;
            }

            return retorno;
        }

        public static async Task<IEnumerable<object>> QueryAsync(string sql, object parametros = null) 
        {
            return await QueryAsync(Configs.ConnectionString, sql, parametros);
        }
        public static async Task<IEnumerable<object>> QueryAsync(string sql, Dictionary<string, object> parametros)
        {
            return await QueryAsync(Configs.ConnectionString, sql, new DynamicParameters(parametros));
        }
        public static async Task<IEnumerable<object>> QueryAsync(string stringConexao, string sql, Dictionary<string, object> parametros)
        {
            return await QueryAsync(stringConexao, sql, new DynamicParameters(parametros));
        }
        /// <summary>
        /// Returns each row as a Dapper dynamic object whose members are the column names. A
        /// MySqlException gives null, which differs from the empty sequence returned for zero rows.
        /// Other exception types propagate, though the finally block still disposes the connection.
        /// </summary>
        public static async Task<IEnumerable<object>> QueryAsync(string stringConexao, string sql, object parametros = null)
        {
            MySqlConnection connection = new MySqlConnection(stringConexao);
            try
            {               
                IEnumerable<object> retorno;
                if (parametros != null)
                    retorno = await connection.QueryAsync(sql, parametros);
                else
                    retorno = await connection.QueryAsync(sql);

                // Dapper buffers rows by default, so the sequence is fully read before finally
                // disposes the connection and stays usable by the caller.
                return retorno;
            }
            catch (MySqlException)
            {               
                return null;
            }
            finally
            {
                connection?.Dispose();
            }
        }

        public static async Task<IEnumerable<T>> QueryAsync<T>(string sql, object parametros = null) 
        {
            return await QueryAsync<T>(Configs.ConnectionString, sql, parametros);
        }
        public static async Task<IEnumerable<T>> QueryAsync<T>(string sql, Dictionary<string, object> parametros)
        {
            return await QueryAsync<T>(Configs.ConnectionString, sql, new DynamicParameters(parametros));
        }
        public static async Task<IEnumerable<T>> QueryAsync<T>(string stringConexao, string sql, Dictionary<string, object> parametros)
        {
            return await QueryAsync<T>(stringConexao, sql, new DynamicParameters(parametros));
        }
        /// <summary>
        /// Same flow as the untyped version, but Dapper maps each row's columns onto T by name, or
        /// reads the first column for simple types such as int.
        /// </summary>
        public static async Task<IEnumerable<T>> QueryAsync<T>(string stringConexao, string sql, object parametros = null)
        {
            MySqlConnection connection = new MySqlConnection(stringConexao);
            try
            {               
                IEnumerable<T> retorno;
                if (parametros != null)
                    retorno = await connection.QueryAsync<T>(sql, parametros);
                else
                    retorno = await connection.QueryAsync<T>(sql);

                return retorno;
            }
            catch (MySqlException)
            {                
                return null;
            }
            finally
            {
                connection?.Dispose();
            }
        }

        public static async Task<dynamic> QueryFirstAsync(string sql, object parametros = null) 
        {
            return await QueryFirstAsync(Configs.ConnectionString, sql, parametros);
        }
        public static async Task<dynamic> QueryFirstAsync(string sql, Dictionary<string, object> parametros)
        {
            return await QueryFirstAsync(Configs.ConnectionString, sql, new DynamicParameters(parametros));
        }
        public static async Task<dynamic> QueryFirstAsync(string stringConexao, string sql, Dictionary<string, object> parametros)
        {
            return await QueryFirstAsync(stringConexao, sql, new DynamicParameters(parametros));
        }
        /// <summary>
        /// Returns the first row as a dynamic object. It returns null both when the query finds no
        /// rows and when a MySqlException occurs, so the result alone cannot tell these apart.
        /// </summary>
        public static async Task<dynamic> QueryFirstAsync(string stringConexao, string sql, object parametros = null)
        {
            MySqlConnection connection = new MySqlConnection(stringConexao);
            try
            {                               
                dynamic retorno;
                if (parametros != null)
                    retorno = await connection.QueryFirstOrDefaultAsync(sql, parametros);
                else
                    retorno = await connection.QueryFirstOrDefaultAsync(sql);

                // Any rows after the first are ignored rather than treated as an error.
                return retorno;
            }
            catch (MySqlException)
            {                
                return null;
            }
            finally
            {
                connection?.Dispose();
            }
        }

        public static async Task<T> QueryFirstAsync<T>(string sql, object parametros = null) 
        {
            return await QueryFirstAsync<T>(Configs.ConnectionString, sql, parametros);
        }
        public static async Task<T> QueryFirstAsync<T>(string sql, Dictionary<string, object> parametros)
        {          
            return await QueryFirstAsync<T>(Configs.ConnectionString, sql, new DynamicParameters(parametros));
        }
        public static async Task<T> QueryFirstAsync<T>(string stringConexao, string sql, Dictionary<string, object> parametros)
        {          
            return await QueryFirstAsync<T>(stringConexao, sql, new DynamicParameters(parametros));
        }
        /// <summary>
        /// Typed single-row read that yields default(T) for no rows and for a MySqlException. For T
        /// = int both give 0, indistinguishable from a real 0; for T = int? both give null.
        /// </summary>
        public static async Task<T> QueryFirstAsync<T>(string stringConexao, string sql, object parametros = null)
        {
            MySqlConnection connection = new MySqlConnection(stringConexao);
            try
            {               
                T retorno;
                if (parametros != null)
                    retorno = await connection.QueryFirstOrDefaultAsync<T>(sql, parametros);
                else
                    retorno = await connection.QueryFirstOrDefaultAsync<T>(sql);

                return retorno;
            }
            catch (MySqlException)
            {               
                return default;
            }
            finally
            {
                connection?.Dispose();
            }
        }



        /// <summary>
        /// Blocking overloads follow the same forwarding pattern as their async counterparts above.
        /// </summary>
        public static bool Execute(string sql, object parametros = null) 
        {
            return Execute(Configs.ConnectionString, sql, parametros);
        }
        public static bool Execute(string sql, Dictionary<string, object> parametros)
        {           
            return Execute(Configs.ConnectionString, sql, new DynamicParameters(parametros));           
        }
        public static bool Execute(string stringConexao, string sql, Dictionary<string, object> parametros)
        {
            return Execute(stringConexao, sql, new DynamicParameters(parametros));
        }
        /// <summary>
        /// Blocking counterpart of ExecuteAsync with the same rule of true only when rows are
        /// affected, but its catch takes every exception type and writes no log.
        /// </summary>
        public static bool Execute(string stringConexao, string sql, object parametros = null)
        {
            using (MySqlConnection connection = new MySqlConnection(stringConexao))
            {                
                try
                {                   
                    int retorno;
                    if (parametros != null)
                        retorno = connection.Execute(sql, parametros);
                    else
                        retorno = connection.Execute(sql);

                    return retorno > 0 ? true : false;
                }
                catch
                {                  
                    // Errors are swallowed silently, so false covers SQL errors, connection
                    // failures and zero affected rows alike.
                    return false;
                }
            }
        }

        public static IEnumerable<object> Query(string sql, object parametros = null) 
        {
            return Query(Configs.ConnectionString, sql, parametros);
        }
        public static IEnumerable<object> Query(string sql, Dictionary<string, object> parametros)
        {
            return Query(Configs.ConnectionString, sql, new DynamicParameters(parametros));
        }
        public static IEnumerable<object> Query(string stringConexao, string sql, Dictionary<string, object> parametros)
        {
            return Query(stringConexao, sql, new DynamicParameters(parametros));
        }
        /// <summary>
        /// Blocking untyped query: a MySqlException yields null instead of an empty sequence, and
        /// other exception types propagate after using disposes the connection.
        /// </summary>
        public static IEnumerable<object> Query(string stringConexao, string sql, object parametros = null)
        {
            using (MySqlConnection connection = new MySqlConnection(stringConexao))
            {                
                try
                {                   
                    // Dapper's default buffering reads every row before the method returns, so
                    // leaving the using block does not invalidate the result.
                    return parametros != null ? connection.Query(sql, parametros) : connection.Query(sql);
                }
                catch (MySqlException)
                {                    
                    return null;
                }
            }
        }

        public static IEnumerable<T> Query<T>(string sql, object parametros = null) 
        {
            return Query<T>(Configs.ConnectionString, sql, parametros);
        }
        public static IEnumerable<T> Query<T>(string sql, Dictionary<string, object> parametros)
        {
            return Query<T>(Configs.ConnectionString, sql, new DynamicParameters(parametros));
        }
        public static IEnumerable<T> Query<T>(string stringConexao, string sql, Dictionary<string, object> parametros)
        {
            return Query<T>(stringConexao, sql, new DynamicParameters(parametros));
        }
        /// <summary>
        /// Typed blocking query with the same null-on-MySqlException rule; rows map onto T by
        /// column name.
        /// </summary>
        public static IEnumerable<T> Query<T>(string stringConexao, string sql, object parametros = null)
        {
            using (MySqlConnection connection = new MySqlConnection(stringConexao))
            {                
                try
                {                   
                    return parametros != null ? connection.Query<T>(sql, parametros) : connection.Query<T>(sql);
                }
                catch (MySqlException)
                {                    
                    return null;
                }
            }
        }

        public static dynamic QueryFirst(string sql, object parametros = null) 
        {
            return QueryFirst(Configs.ConnectionString, sql, parametros);
        }
        public static dynamic QueryFirst(string sql, Dictionary<string, object> parametros)
        {
            return QueryFirst(Configs.ConnectionString, sql, new DynamicParameters(parametros)); 
        }
        public static dynamic QueryFirst(string stringConexao, string sql, Dictionary<string, object> parametros)
        {
            return QueryFirst(stringConexao, sql, new DynamicParameters(parametros));
        }
        /// <summary>
        /// Blocking first-row read: no rows and a MySqlException both give null.
        /// </summary>
        public static dynamic QueryFirst(string stringConexao, string sql, object parametros = null)
        {
            using (MySqlConnection connection = new MySqlConnection(stringConexao))
            {                
                try
                {                    
                    // QueryFirstOrDefault reads only the first row; any extra rows are ignored
                    // rather than raising an error.
                    return parametros != null ? connection.QueryFirstOrDefault(sql, parametros) : connection.QueryFirstOrDefault(sql);
                }
                catch (MySqlException)
                {                  
                    return null;
                }
                
            }
        }

        public static T QueryFirst<T>(string sql, object parametros = null) 
        {
            return QueryFirst<T>(Configs.ConnectionString, sql, parametros);
        }
        public static T QueryFirst<T>(string sql, Dictionary<string, object> parametros)
        {
            return QueryFirst<T>(Configs.ConnectionString, sql, new DynamicParameters(parametros));
        }
        public static T QueryFirst<T>(string stringConexao, string sql, Dictionary<string, object> parametros)
        {
            return QueryFirst<T>(stringConexao, sql, new DynamicParameters(parametros));
        }
        /// <summary>
        /// Typed blocking first-row read: no rows or a MySqlException both return default(T), which
        /// is null for classes and 0 for int.
        /// </summary>
        public static T QueryFirst<T>(string stringConexao, string sql, object parametros = null)
        {
            using (MySqlConnection connection = new MySqlConnection(stringConexao))
            {                
                try
                {                  
                    return parametros != null ? connection.QueryFirstOrDefault<T>(sql, parametros) : connection.QueryFirstOrDefault<T>(sql);
                }
                catch (MySqlException)
                {                    
                    return default;
                }
                
            }
        }
    }


}
