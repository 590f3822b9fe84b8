// Stand-in for the company's web API (http://api.example/mdoadr_*.php) and its database, which can't be had here.
// A minimal ASP.NET Core app over SQLite on 127.0.0.1: it stores registry and environment values, runs the SQL the
// app sends and signs users on from its own account table (always as an unpaid user). The app reaches it through
// the standard http_proxy setting: requests arrive in proxy form (GET http://api.example/...).
// Answers are code page 949: rows as ~>f1'f2'...<P>, then ~~CNT:n<P>; no rows ~><P>; an error is text without ~>.
using System.Globalization;
using System.Text;
using Microsoft.Data.Sqlite;

namespace BraveTo.Server;

public static class ApiServer
{
    public static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: Server PORT DATABASE-FILE");
            return 2;
        }
        var app = Start(int.Parse(args[0]), args[1]);
        Console.WriteLine("stand-in server on http://127.0.0.1:" + args[0]);
        app.WaitForShutdown();
        return 0;
    }

    // Starts the server; a new database file gets src/schema.sql and the seed.
    public static WebApplication Start(int port, string dbFile)
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        var connect = new SqliteConnectionStringBuilder { DataSource = dbFile }.ToString();
        if (!File.Exists(dbFile))
        {
            using var db = Open(connect);
            foreach (var file in new[] { "schema.sql", "seed.sql" })
                Execute(db, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, file)), []);
        }

        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(k =>
        {
            k.ListenLocalhost(port);
            k.Limits.MaxRequestLineSize = 4 * 1024 * 1024;   // a chit's SQL travels in the query string
            k.Limits.MaxRequestHeadersTotalSize = 5 * 1024 * 1024;
            k.Limits.MaxRequestBufferSize = 8 * 1024 * 1024;
        });
        var app = builder.Build();

        app.MapGet("/mdoadr_registry.php", (HttpRequest r) => Answer(connect, db =>
            Rows(db, "Select RegVal From Registry Where RegKey=@p1 And RegSel=@p2", [Q(r, "hk"), Q(r, "ho")])));
        app.MapGet("/mdoadr_registryup.php", (HttpRequest r) => Answer(connect, db =>
            Done(db, "Insert Or Replace Into Registry (RegKey, RegSel, RegVal) Values (@p1, @p2, @p3)", [Q(r, "hk"), Q(r, "ho"), Q(r, "ht")])));
        app.MapGet("/mdoadr_environment.php", (HttpRequest r) => Answer(connect, db =>
            Rows(db, "Select EnvVal From Environment Where EnvID=@p1 And EnvKey=@p2", [Q(r, "hi"), Q(r, "hk")])));
        app.MapGet("/mdoadr_environmentup.php", (HttpRequest r) => Answer(connect, db =>
            Done(db, "Insert Or Replace Into Environment (EnvID, EnvKey, EnvVal) Values (@p1, @p2, @p3)", [Q(r, "hi"), Q(r, "hk"), Q(r, "ht")])));
        app.MapGet("/mdoadr_select.php", (HttpRequest r) => Answer(connect, db => Rows(db, Sql(Q(r, "hq")), Params(r))));
        app.MapGet("/mdoadr_execute.php", (HttpRequest r) => Answer(connect, db => Done(db, Sql(Q(r, "hq")), Params(r))));
        // Sign-in: the company connection and the user's PsnCode key; the pay flag is always 0 (unpaid).
        app.MapGet("/mdoadr_logon.php", (HttpRequest r) => Answer(connect, db =>
            Rows(db, "Select LogServer, LogDB, LogSqlID, LogSqlPass, LogPort, LogGods, 0, LogPsnKey, LogName" +
                     " From LogUser Where LogID=@p1 And LogPass=@p2 And LogID<>''", [Q(r, "hi"), Q(r, "hp")])));

        app.Start();
        return app;
    }

    static string Q(HttpRequest r, string name) => r.Query[name].LastOrDefault() ?? "";

    static string[] Params(HttpRequest r)
    {
        var list = new List<string>();
        for (int i = 1; r.Query.ContainsKey("p" + i); i++) list.Add(Q(r, "p" + i));
        return list.ToArray();
    }

    // The app's SQL is written for SQL Server with quote markers.
    static string Sql(string sql) => sql.Replace('『', '\'').Replace('』', '\'').Replace(" <<UNI/ALL>> ", " UNION ALL ")
        .Replace("IsNull(", "IfNull(", StringComparison.OrdinalIgnoreCase);

    static SqliteConnection Open(string connect)
    {
        var db = new SqliteConnection(connect);
        db.Open();
        return db;
    }

    static SqliteCommand Command(SqliteConnection db, string sql, string[] args)
    {
        var cmd = db.CreateCommand();
        cmd.CommandText = sql;
        for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + (i + 1), args[i]);
        return cmd;
    }

    static void Execute(SqliteConnection db, string sql, string[] args)
    {
        using var tx = db.BeginTransaction();
        using var cmd = Command(db, sql, args);
        cmd.Transaction = tx;
        cmd.ExecuteNonQuery();
        tx.Commit();
    }

    static string Done(SqliteConnection db, string sql, string[] args)
    {
        Execute(db, sql, args);
        return "~><P>";
    }

    static string Rows(SqliteConnection db, string sql, string[] args)
    {
        using var cmd = Command(db, sql, args);
        using var reader = cmd.ExecuteReader();
        var text = new StringBuilder();
        int count = 0;
        while (reader.Read())
        {
            count++;
            text.Append("~>");
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (i > 0) text.Append('\'');
                text.Append(Field(reader.GetValue(i)));
            }
            text.Append("<P>");
        }
        return count == 0 ? "~><P>" : text.Append("~~CNT:" + count + "<P>").ToString();
    }

    // A value may not carry the protocol's separators.
    static string Field(object value) => value is DBNull ? "" :
        Convert.ToString(value, CultureInfo.InvariantCulture).Replace('\'', '`').Replace("<P>", "").Replace('\r', ' ').Replace('\n', ' ');

    static IResult Answer(string connect, Func<SqliteConnection, string> work)
    {
        string body;
        try
        {
            using var db = Open(connect);
            body = work(db);
        }
        catch (SqliteException e)
        {
            body = "SQL오류: " + e.Message.Replace("~>", "");
        }
        return Results.Bytes(Encoding.GetEncoding(949).GetBytes(body), "text/plain; charset=ks_c_5601-1987");
    }
}
