using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Npgsql;

namespace SelroTro.UslugiZewnetrzne.Tests
{
    /// <summary>
    /// A throwaway PostgreSQL cluster on 127.0.0.1:5432 (the port the BI helpers name), run as the
    /// postgres user, with the database pgbi made anew from the shipped schema. No database pgpb,
    /// the one the code's fixed connection strings name, so only the host's BI setting reaches the data.
    /// </summary>
    public sealed class BazaBI : IDisposable
    {
        private const string Katalog = "/tmp/selrotro-bi-pg";
        /// <summary>
        /// Uses the last PostgreSQL version directory in string order.
        /// </summary>
        private readonly string _bin = Directory.GetDirectories("/usr/lib/postgresql").OrderBy(d => d).Last() + "/bin/";
        private readonly bool _uruchomiona;

        public BazaBI()
        {
            // pg_isready is run without failing on a non-zero exit, which means nothing is
            // listening. initdb runs only when the data directory is missing, so a cluster left
            // behind by a previous run is reused.
            if (!Uruchom("runuser", $"-u postgres -- {_bin}pg_isready -h 127.0.0.1 -p 5432", false))
            {
                if (!Directory.Exists(Katalog))
                    Uruchom("runuser", $"-u postgres -- {_bin}initdb -D {Katalog} -A trust -U postgres");
                Uruchom("runuser", $"-u postgres -- {_bin}pg_ctl -D {Katalog} -l {Katalog}/log -o \"-h 127.0.0.1 -p 5432 -k /tmp\" -w start");
                _uruchomiona = true;
            }
            // pgbi is dropped before its owner role pgmbiz, and the role is created before the
            // database it owns, so every run starts empty.
            foreach (var polecenie in new[] { "DROP DATABASE IF EXISTS pgpb", "DROP DATABASE IF EXISTS pgbi", "DROP ROLE IF EXISTS pgmbiz", "CREATE ROLE pgmbiz LOGIN", "CREATE DATABASE pgbi OWNER pgmbiz" })
                Uruchom("runuser", $"-u postgres -- {_bin}psql -h 127.0.0.1 -p 5432 -U postgres -v ON_ERROR_STOP=1 -c \"{polecenie}\"");
            var schemat = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BussinessInteligence", "Resources", "schema.sql");
            // ON_ERROR_STOP makes psql exit non-zero on the first failing schema statement, which
            // Uruchom turns into an exception.
            Uruchom("runuser", $"-u postgres -- {_bin}psql -h 127.0.0.1 -p 5432 -U pgmbiz -d pgbi -v ON_ERROR_STOP=1", wejscie: File.ReadAllText(schemat));
        }

        public void Dispose()
        {
            if (_uruchomiona)
                Uruchom("runuser", $"-u postgres -- {_bin}pg_ctl -D {Katalog} -w stop");
        }

        private static bool Uruchom(string program, string argumenty, bool wymagany = true, string wejscie = "")
        {
            using (var proces = Process.Start(new ProcessStartInfo(program, argumenty) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = "/tmp" }))
            {
                proces.StandardInput.Write(wejscie);
                // Closing standard input tells psql the script has ended. Callers without input
                // send nothing.
                proces.StandardInput.Close();
                // Stderr is read asynchronously while stdout is drained, so neither pipe can fill
                // up and block the child process.
                var bledy = proces.StandardError.ReadToEndAsync();
                proces.StandardOutput.ReadToEnd();
                proces.WaitForExit();
                if (wymagany && proces.ExitCode != 0)
                    throw new InvalidOperationException($"{program} {argumenty}: {bledy.Result}");
                return proces.ExitCode == 0;
            }
        }

        /// <summary>Runs one statement with its values as parameters (@p0, @p1, ...).</summary>
        public void Wykonaj(string sql, params object[] wartosci)
        {
            // Each call opens its own connection, and Search Path resolves unqualified tables in
            // schema mbiz.
            using (var polaczenie = new NpgsqlConnection("Host=127.0.0.1;Port=5432;Database=pgbi;Username=pgmbiz;Search Path=mbiz;Enlist=false"))
            using (var polecenie = new NpgsqlCommand(sql, polaczenie))
            {
                polaczenie.Open();
                for (int i = 0; i < wartosci.Length; i++)
                    polecenie.Parameters.AddWithValue("p" + i, wartosci[i] ?? DBNull.Value);
                polecenie.ExecuteNonQuery();
            }
        }
    }
}
