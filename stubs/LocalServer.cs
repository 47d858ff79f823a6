// Stand-in for the native GIS kernel: the local geodatabase server "RalteTecLocal". The server is a folder (the
// environment variable RALTETEC_SERVER_DIR, else RalteTecLocal under the user's local application data); a
// database is a file NAME.hdf in it (an empty file is an empty database) that keeps the database's catalogue.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RalteTec.GeoDataBase;
using RalteTec.GeoObjects.Att;

/// <summary>What a class object of the server keeps once open: its database, its type and its ID (0: not open).</summary>
internal unsafe struct XClsOpen
{
    public CGDataBase* gdb;
    public int type;
    public int id;
}

/// <summary>
/// The catalogue of one database: its feature datasets and classes, one tab-separated line each (type, ID,
/// dataset ID, geometry or annotation type, name, fields as the base64 of each saved field joined by commas).
/// Each call reads it from the database's file, and a change is written back at once.
/// </summary>
internal sealed unsafe class GdbCatalogue
{
    private sealed class Entry
    {
        public int Type, ID, DsID, Geom;
        public string Name, Fields;
    }

    private readonly string path;
    private readonly List<Entry> entries = new List<Entry>();

    private GdbCatalogue(string path)
    {
        this.path = path;
        foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(f => f.Length == 6))
        {
            entries.Add(new Entry { Type = int.Parse(f[0]), ID = int.Parse(f[1]), DsID = int.Parse(f[2]), Geom = int.Parse(f[3]), Name = f[4], Fields = f[5] });
        }
    }

    private void Save() => File.WriteAllLines(path, entries.Select(e => string.Join("\t", e.Type, e.ID, e.DsID, e.Geom, e.Name, e.Fields)));

    private Entry Get(int type, int id) => entries.FirstOrDefault(e => e.Type == type && e.ID == id);

    internal static string Folder => Environment.GetEnvironmentVariable("RALTETEC_SERVER_DIR")
        ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RalteTecLocal");

    internal static string Text(sbyte* s) => s == null ? "" : Module1.UnManagedString2ManagedStringA(s);

    /// <summary>Copies s into the buffer buf of len bytes; 1, or 0 for no text.</summary>
    internal static int PutText(string s, sbyte* buf, int len)
    {
        if (s == null || buf == null) return 0;
        sbyte* c = Module1.ManagedString2UnmanagedStringA(s);
        Module1.lstrcpynA(buf, c, len);
        Module1.free(c);
        return 1;
    }

    // ---- the server: database i+1 is the i-th NAME.hdf of the folder in name order ----

    internal static int Connect(CGDBServer* server, sbyte* svc) => server->connected = Text(svc) == "RalteTecLocal" && Directory.Exists(Folder) ? 1 : 0;

    internal static List<string> Names(CGDBServer* server)
    {
        if (server->connected == 0 || !Directory.Exists(Folder)) return new List<string>();
        List<string> names = Directory.GetFiles(Folder, "*.hdf").Select(Path.GetFileNameWithoutExtension).ToList();
        names.Sort(StringComparer.Ordinal);
        return names;
    }

    internal static string DBName(CGDBServer* server, int dbid) => Names(server).ElementAtOrDefault(dbid - 1);

    internal static int DBID(CGDBServer* server, string name) => Names(server).IndexOf(name) + 1;

    /// <summary>Copies an existing data file in as the database name; its ID, or 0.</summary>
    internal static int Attach(CGDBServer* server, sbyte* name, sbyte* datafile)
    {
        string file = Path.Combine(Folder, Text(name) + ".hdf");
        if (server->connected == 0 || Text(name).Length == 0 || File.Exists(file) || !File.Exists(Text(datafile))) return 0;
        File.Copy(Text(datafile), file);
        return DBID(server, Text(name));
    }

    // ---- the catalogue of an open database: each gives the neutral result for a database that is not open ----

    private static GdbCatalogue Of(CGDataBase* gdb)
    {
        if (gdb == null || gdb->name[0] == 0) return null;
        string file = Path.Combine(Folder, Text(gdb->name) + ".hdf");
        return File.Exists(file) ? new GdbCatalogue(file) : null;
    }

    private static IEnumerable<int> IDs(CGDataBase* gdb, int type, int dsID)
        => Of(gdb)?.entries.Where(e => e.Type == type && e.DsID == dsID).Select(e => e.ID) ?? Enumerable.Empty<int>();

    internal static int Count(CGDataBase* gdb, int type, int dsID) => IDs(gdb, type, dsID).Count();

    internal static int IDAt(CGDataBase* gdb, int type, int dsID, int index) => IDs(gdb, type, dsID).ElementAtOrDefault(index);

    internal static int Name(CGDataBase* gdb, int type, int id, sbyte* buf, int len) => PutText(Of(gdb)?.Get(type, id)?.Name, buf, len);

    internal static int Find(CGDataBase* gdb, int type, sbyte* name) => Of(gdb)?.entries.FirstOrDefault(e => e.Type == type && e.Name == Text(name))?.ID ?? 0;

    /// <summary>Adds a dataset or class; its new ID, or 0 when the name is empty or taken for the type, or no such dataset.</summary>
    internal static int Add(CGDataBase* gdb, int type, sbyte* name, int dsID, int geom, CATT_STRU* stru)
    {
        GdbCatalogue cat = Of(gdb);
        string n = Text(name);
        if (cat == null || n.Length == 0 || cat.entries.Any(x => x.Type == type && x.Name == n) || (dsID != 0 && cat.Get((int)XClsType.Fds, dsID) == null)) return 0;
        var e = new Entry { Type = type, ID = cat.entries.Where(x => x.Type == type).Select(x => x.ID).DefaultIfEmpty().Max() + 1, DsID = dsID, Geom = geom, Name = n, Fields = "" };
        for (int i = 0; stru != null && i < stru->fldNum; i++)
        {
            byte[] b = new byte[Module1.CalculateFieldSize(AttStandIn.Entry(stru, i))];
            fixed (byte* p = b) Module1.SaveField(AttStandIn.Entry(stru, i), (sbyte*)p, (uint)b.Length, 0);
            e.Fields += (i > 0 ? "," : "") + Convert.ToBase64String(b);
        }
        cat.entries.Add(e);
        cat.Save();
        return e.ID;
    }

    internal static int Remove(CGDataBase* gdb, int type, int id)
    {
        GdbCatalogue cat = Of(gdb);
        if (cat == null || cat.entries.RemoveAll(e => e.Type == type && e.ID == id) == 0) return 0;
        cat.Save();
        return 1;
    }

    // ---- class objects ----

    /// <summary>Adds a class and opens the class object on it; its ID, or 0.</summary>
    internal static int Create(XClsOpen* cls, CGDataBase* gdb, int type, sbyte* name, int dsID, int geom, CATT_STRU* stru)
    {
        int id = Add(gdb, type, name, dsID, geom, stru);
        if (id > 0) Open(cls, gdb, type, id);
        return id;
    }

    internal static int Open(XClsOpen* cls, CGDataBase* gdb, int type, int id)
    {
        if (Of(gdb)?.Get(type, id) == null) return 0;
        *cls = new XClsOpen { gdb = gdb, type = type, id = id };
        return 1;
    }

    internal static int HasOpen(XClsOpen* cls) => cls != null && cls->id > 0 ? 1 : 0;

    internal static int Close(XClsOpen* cls)
    {
        if (HasOpen(cls) == 0) return 0;
        cls->id = 0;
        return 1;
    }

    /// <summary>The ID of an open class object, or -1, as a converter's source or destination; kept in side.</summary>
    internal static int ConvOpen(int* side, XClsOpen* cls) => *side = HasOpen(cls) > 0 ? cls->id : -1;

    private static Entry Opened(XClsOpen* cls) => HasOpen(cls) > 0 ? Of(cls->gdb)?.Get(cls->type, cls->id) : null;

    internal static int GeomType(XClsOpen* cls) => Opened(cls)?.Geom ?? 0;

    /// <summary>Fills the common start of a class record: ID at 0, name at 4 (128 bytes), dataset ID at 162.</summary>
    internal static int Info(XClsOpen* cls, void* rec)
    {
        Entry e = Opened(cls);
        if (e == null) return 0;
        *(int*)rec = e.ID;
        PutText(e.Name, (sbyte*)rec + 4, 128);
        *(int*)((byte*)rec + 162) = e.DsID;
        return 1;
    }

    /// <summary>Copies the fields of an open class into dest.</summary>
    internal static int Fields(XClsOpen* cls, CATT_STRU* dest)
    {
        Entry e = Opened(cls);
        if (e == null || dest == null) return 0;
        AttStandIn.ClearAtt(dest);
        foreach (string s in e.Fields.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
        {
            byte[] b = Convert.FromBase64String(s);
            var f = (CFIELD_HEAD*)Module1.@new(AttStandIn.FLD_SIZE);
            fixed (byte* p = b) Module1.LoadField(f, (sbyte*)p, (uint)b.Length, 0);
            AttStandIn.InsertFields(dest, 1, f, dest->fldNum);
            Module1.DeleteField(f, 1);
        }
        return 1;
    }
}
