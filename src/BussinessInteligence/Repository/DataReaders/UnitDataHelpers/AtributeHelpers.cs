/*
 * Reads a semicolon-separated attribute file into a dictionary and has private helpers that move
 * the same kind of key/value pairs in and out of the PostgreSQL table artykul_atrybut through
 * Dapper. The public GetAtributes reads from the file. The other helpers read the table, check
 * that the table exists, and insert pairs in batches of batchSize inside one transaction. Errors
 * are logged through SVLog.
 */
using Dapper;
using Devart.Data.PostgreSql;
using SelroTro.MotoDB;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.DataReaders.UnitDataHelpers
{
    class AtributeHelpers
    {
        private const string ConnectionString = "Host=localhost;Port=5432;Database=pgpb;Unicode=true;UID=pgmbiz;Password=<password>;Initial schema=mbiz;ApplicationName=ProfiBiznes;";
        private const int batchSize = 1000;

        /// <summary>
        /// The path is built by joining the application base directory and a backslash-separated
        /// relative path.
        /// </summary>
        readonly string atributeFile = AppDomain.CurrentDomain.BaseDirectory + @"\BussinessInteligence\Resources\ErrorsCodes.csv";
        public IDictionary<string, string> GetAtributes()
        {
            return GetAtributesFromFile();
        }

        private void RemoveFile()
        {
        }
        private IDictionary<string, string> GetAtrubutesFromTable()
        {
            IDictionary<string, string> results = null;
            using (var connection = new PgSqlConnection(ConnectionString))
            {
                connection.Open();
                // The columns are aliased Key and Value to match KeyValuePair's members, and
                // ToDictionary throws if two rows share a Prefiks_indeks.
                results = connection.Query<KeyValuePair<string, string>>("SELECT Prefiks_indeks as Key, Nazwa_atrybutu as Value " +
                                                                  "FROM artykul_atrybut").ToDictionary(d => d.Key, d => d.Value);
            }
            return results;
        }
        private bool AddDataToAtributeTabel(IDictionary<string, string> result)
        {
            var failed = false;
            PgSqlTransaction transact = null;
            PgSqlConnection connection = null;
            try
            {
                using (connection = new PgSqlConnection(ConnectionString))
                {
                    connection.Open();
                    transact = connection.BeginTransaction();

                    // Each pass sends one slice. With 2500 pairs, three INSERTs of 1000, 1000 and
                    // 500 rows run.
                    for (int i = 0; i < result.Count; i += batchSize)
                    {
                        var sql = CreateInsertStatement(result.Skip(i).Take(batchSize).ToList(), out DynamicParameters dp);
                        connection.Execute(sql, param: dp);
                    }

                    // The commit comes only after every batch, so any failing batch leaves no rows
                    // written.
                    transact.Commit();
                }
            }
            catch (Exception ee)
            {
                if (transact != null)
                {
                    transact.Rollback();
                }
                // The result is true on failure and false on success.
                failed = true;
                new SVLog().ZapiszBlad("AddDataToAtributeTabel", "Zapisywanie atrybutow do bazy", ee);

            }

            return failed;

        }
        private string CreateInsertStatement(IList<KeyValuePair<string, string>> positions, out DynamicParameters dp)
        {
            var sb = new StringBuilder();
            dp = new DynamicParameters();
            sb.Append("INSERT INTO artykul_atrybut (Prefiks_indeks, Nazwa_atrybutu) VALUES ");
            int i = 0;

            foreach (var pos in positions)
            {
                // Parameter numbering restarts at 0 for each batch, which is enough because each
                // batch is its own command.
                sb.Append(string.Format("(:prefix_index{0}, :atribute{1}),", i, i));
                dp.Add(string.Format("prefix_index{0}", i), pos.Key);
                dp.Add(string.Format("atribute{0}", i), pos.Value);
                i++;
            }

            // This drops the trailing comma. For two pairs it yields "... VALUES (:prefix_index0,
            // :atribute0),(:prefix_index1, :atribute1)".
            return sb.ToString().Substring(0, sb.Length - 1);
        }

        private IDictionary<string, string> GetAtributesFromFile()
        {
            IDictionary<string, string> result = new Dictionary<string, string>();
            try
            {
                using (StreamReader f = new StreamReader(atributeFile))
                {
                    while (!f.EndOfStream)
                    {
                        var line = f.ReadLine().Split(new char[] { ';' });
                        // The key joins the first two fields and the value is the third. So the
                        // line "A;B;C" maps "AB" to "C", and a repeated key keeps its first value.
                        // A line with fewer than three fields throws.
                        if (!result.ContainsKey(line[0] + line[1]))
                        {
                            result.Add(line[0] + line[1], line[2]);
                        }

                    }
                }
            }
            catch (Exception ee)
            {
                new SVLog().ZapiszBlad("GetAtributesFromFile", "Wczytywanie atrybutow z pliku", ee);
                // After logging, the exception is rethrown, so GetAtributes never returns a
                // partial dictionary.
                throw ee;
            }

            return result;
        }
        private bool CheckIfAtributesAreInDB()
        {
            bool result = false;
            using (var connection = new PgSqlConnection(ConnectionString))
            {
                connection.Open();
                // This tests only that the table exists in schema mbiz, not that it holds any
                // rows.
                result = connection.QuerySingle<bool>("SELECT EXISTS (SELECT 1 FROM information_schema.tables " +
                                                      "WHERE table_schema = 'mbiz' AND table_name = 'artykul_atrybut') ;");

            }
            return result;
        }
    }
}
