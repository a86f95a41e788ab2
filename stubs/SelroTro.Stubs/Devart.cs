// Stand-in for Devart dotConnect for PostgreSQL: the connection and transaction this library uses,
// handed on to Npgsql. Devart's connection-string keys are translated to Npgsql's.
using System.Data;
using System.Data.Common;
using Npgsql;

namespace Devart.Data.PostgreSql
{
    public class PgSqlConnection : IDbConnection
    {
        private readonly NpgsqlConnection _polaczenie;

        public PgSqlConnection(string connectionString)
        {
            _polaczenie = new NpgsqlConnection(Przetlumacz(connectionString));
        }

        /// <summary>
        /// UID becomes the user, Initial schema the search path; Unicode has no Npgsql key. The
        /// library runs no ambient transactions, so none is joined (under Mono one can be left on
        /// a thread, and reads would stay in it).
        /// </summary>
        private static string Przetlumacz(string devart)
        {
            var wejscie = new DbConnectionStringBuilder { ConnectionString = devart };
            var wyjscie = new NpgsqlConnectionStringBuilder { Enlist = false };
            foreach (string klucz in wejscie.Keys)
            {
                var wartosc = wejscie[klucz];
                switch (klucz.ToLowerInvariant())
                {
                    case "uid": wyjscie.Username = wartosc.ToString(); break;
                    case "initial schema": wyjscie.SearchPath = wartosc.ToString(); break;
                    case "unicode": break;
                    default: wyjscie[klucz] = wartosc; break;
                }
            }
            return wyjscie.ConnectionString;
        }

        public string ConnectionString { get => _polaczenie.ConnectionString; set => _polaczenie.ConnectionString = value; }
        public int ConnectionTimeout => _polaczenie.ConnectionTimeout;
        public string Database => _polaczenie.Database;
        public ConnectionState State => _polaczenie.State;

        public void Open() => _polaczenie.Open();
        public void Close() => _polaczenie.Close();
        public void ChangeDatabase(string databaseName) => _polaczenie.ChangeDatabase(databaseName);
        public IDbCommand CreateCommand() => _polaczenie.CreateCommand();
        public PgSqlTransaction BeginTransaction() => new PgSqlTransaction(this, _polaczenie.BeginTransaction());
        IDbTransaction IDbConnection.BeginTransaction() => BeginTransaction();
        IDbTransaction IDbConnection.BeginTransaction(IsolationLevel il) => new PgSqlTransaction(this, _polaczenie.BeginTransaction(il));
        public void Dispose() => _polaczenie.Dispose();
    }

    public class PgSqlTransaction : IDbTransaction
    {
        private readonly NpgsqlTransaction _transakcja;

        internal PgSqlTransaction(PgSqlConnection polaczenie, NpgsqlTransaction transakcja)
        {
            Connection = polaczenie;
            _transakcja = transakcja;
        }

        public IDbConnection Connection { get; }
        public IsolationLevel IsolationLevel => _transakcja.IsolationLevel;

        public void Commit() => _transakcja.Commit();
        public void Rollback() => _transakcja.Rollback();
        public void Dispose() => _transakcja.Dispose();
    }
}
