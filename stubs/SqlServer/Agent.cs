// Stand-in for SQL Server for this project's tests and runs: BACKUP DATABASE (a pg_dump of the database) and
// SQL Server Agent's backup job. The client keeps the job in MYSYSTEMBAKSET (系统设置 → 自动备份数据库): IsEnld,
// which SystemSetDAL.StartOrStopJobBak sets, enables or pauses it (read again after statements of that database);
// for each database this server has opened, it runs daily at BakTime the backup the client's manual 备份 makes
// (BACKUP DATABASE to the folder LoadRoute) and then deletes the .bak files there older than iDeleteBakTime days.
using System.Collections.Concurrent;
using System.Diagnostics;
using Npgsql;

namespace SqlServerStandIn;

static class Agent
{
    /// <summary>Databases opened (lower case) → name as logged in; those with statements since their job was last read.</summary>
    static readonly ConcurrentDictionary<string, string> Names = new();
    static readonly ConcurrentDictionary<string, bool> Changed = new();
    /// <summary>Each database's job as last read: on, folder, time of day, days kept (the agent's thread only).</summary>
    static readonly Dictionary<string, (bool on, string dir, TimeSpan at, int days)> Jobs = new();

    public static void Served(string db, string name) { Names[db] = name; Changed[db] = true; }
    public static void Touched(string db) { if (db != null) Changed[db] = true; }

    public static void Start() => new Thread(() =>
    {
        var last = DateTime.Now;
        while (true)
        {
            Thread.Sleep(2000);
            var now = DateTime.Now;
            foreach (var db in Changed.Keys)
            {
                Changed.TryRemove(db, out _);
                try { Jobs[db] = Read(db); }
                catch (PostgresException e) when (e.SqlState == "3D000") { Jobs.Remove(db); Names.TryRemove(db, out _); }
                catch (Exception e) { Program.Log($"backup job of {db} not read: {e.Message}"); }
            }
            foreach (var (db, j) in Jobs)
                if (j.on && new[] { last.Date + j.at, now.Date + j.at }.Any(t => t > last && t <= now))
                    try { Run(db, j.dir, j.days, now); } catch (Exception e) { Program.Log($"backup job of {db} failed: {e.Message}"); }
            last = now;
        }
    }) { IsBackground = true }.Start();

    static (bool, string, TimeSpan, int) Read(string db)
    {
        using var c = new NpgsqlConnection(Program.Cs(db) + ";Pooling=false");
        c.Open();
        using var q = new NpgsqlCommand("select coalesce(IsEnld, false), LoadRoute, BakTime, coalesce(iDeleteBakTime, 0) from mysystembakset limit 1", c);
        using var r = q.ExecuteReader();
        if (!r.Read() || r.IsDBNull(1) || !TimeSpan.TryParse(r.IsDBNull(2) ? "" : r.GetString(2), out var at)) return (false, null, TimeSpan.Zero, 0);
        return (r.GetBoolean(0), r.GetString(1), at, r.GetInt32(3));
    }

    /// <summary>The job: the backup into dir, then the .bak files there older than days deleted.</summary>
    static void Run(string db, string dir, int days, DateTime now)
    {
        if (!Directory.Exists(dir)) throw new IOException($"backup folder {dir} not found");
        Program.Log("backup job: " + Backup(db, dir));
        if (days > 0)
            foreach (var f in new DirectoryInfo(dir).GetFiles("*.bak").Where(f => f.LastWriteTime < now.AddDays(-days))) f.Delete();
    }

    /// <summary>BACKUP DATABASE name TO DISK = path: a dump of the database to that file, or into that folder as name_yyyyMMddHHmmss.bak.</summary>
    public static string Backup(string db, string path)
    {
        if (Directory.Exists(path)) path = Path.Combine(path, $"{(Names.TryGetValue(db, out var name) ? name : db)}_{DateTime.Now:yyyyMMddHHmmss}.bak");
        var cs = new NpgsqlConnectionStringBuilder(Program.PgBase);
        var psi = new ProcessStartInfo("pg_dump", new[] { "-h", cs.Host, "-p", cs.Port.ToString(), "-U", cs.Username, "-Fc", "-f", path, db })
            { RedirectStandardError = true, UseShellExecute = false };
        psi.Environment["PGPASSWORD"] = cs.Password;
        using var p = Process.Start(psi);
        string err = p.StandardError.ReadToEnd();
        p.WaitForExit();
        if (p.ExitCode != 0) throw new InvalidOperationException($"BACKUP DATABASE is terminating abnormally. {err.Trim()}");
        return path;
    }
}
