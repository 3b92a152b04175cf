// Stand-in for the application server: creates the logic objects and keeps their data in an in-memory store.
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Gin.AppServer
{
    /// <summary>
    /// Server se svým úložištěm: tabulky se jmény tabulek databáze (GINSMAS, GINTCFG, ...),
    /// typové tam, kde smlouva typ má.
    /// </summary>
    public class GAppServer : IGApplicationServer
    {
        private long m_nLastId;
        private int? m_nDbCulture;

        public GAppServer()
        {
            Store = new DataSet("GIN");
        }

        public DataSet Store { get; private set; }

        /// <summary>Kultura databáze; čtení nenastavené kultury selže.</summary>
        public int DbCulture
        {
            get { return m_nDbCulture ?? throw new InvalidOperationException("The database culture is not configured."); }
            set { m_nDbCulture = value; }
        }

        /// <summary>
        /// Tabulka úložiště; vznikne prázdná při prvním použití, typová tam, kde ji některá
        /// serverová třída atributem GStoreTable určí.
        /// </summary>
        public DataTable Table(string name)
        {
            DataTable table = Store.Tables[name];
            if (table == null)
            {
                GStoreTableAttribute typed = GetType().Assembly.GetTypes().SelectMany(t => t.GetCustomAttributes<GStoreTableAttribute>()).FirstOrDefault(a => a.Name == name);
                table = typed == null ? new DataTable() : (DataTable)Activator.CreateInstance(typed.Type);
                table.TableName = name;
                Store.Tables.Add(table);
            }
            return table;
        }

        public T Table<T>(string name) where T : DataTable
        {
            return (T)Table(name);
        }

        /// <summary>Přidá řádek z vlastností objektu; sloupce, které tabulka nemá, doplní.</summary>
        public DataRow AddRow(string table, object values)
        {
            DataTable t = Table(table);
            PropertyInfo[] properties = values.GetType().GetProperties();
            foreach (PropertyInfo property in properties.Where(p => !t.Columns.Contains(p.Name)))
                t.Columns.Add(property.Name, typeof(object));
            DataRow row = t.NewRow();
            foreach (PropertyInfo property in properties)
                row[property.Name] = GDbValue.Cell(property.GetValue(values));
            t.Rows.Add(row);
            return row;
        }

        /// <summary>Nový dvanáctiznakový identifikátor, jaký dosud žádné volání nedalo.</summary>
        public string NewId()
        {
            long id = Interlocked.Increment(ref m_nLastId);
            string text = string.Empty;
            for (; id > 0; id /= 36)
                text = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ"[(int)(id % 36)] + text;
            return text.PadLeft(12, '0');
        }

        public object CreateObject(string serializationName, Type type, GUserProcess userProcess)
        {
            Type logic = GetType().Assembly.GetTypes().FirstOrDefault(t => !t.IsAbstract && typeof(GServerObject).IsAssignableFrom(t)
                && (serializationName == null ? type.IsAssignableFrom(t) : t.GetCustomAttribute<GSerializationNameAttribute>()?.Name == serializationName));
            if (logic == null)
                throw new NotSupportedException("No server logic implements " + type.FullName);
            GServerObject result = (GServerObject)Activator.CreateInstance(logic);
            result.Server = this;
            result.UserProcess = userProcess;
            return result;
        }

        public string GetDatabaseParameter(string name, GUserProcess userProcess)
        {
            DataRow row = GStore.Find(Table("GINTCFG"), "parametr", name);
            return row == null || row["config"] == DBNull.Value ? null : row["config"].ToString();
        }

        public string GetUserSetting(GUserProcess userProcess, string key, string name)
        {
            DataRow row = GStore.Find(Table("NASTAVENI"), "ixs_zmp", userProcess.SessionInfo.IxsZmp.Value, "klic", key, "nazev", name);
            return row == null ? null : row["hodnota"].ToString();
        }

        public void SetUserSetting(GUserProcess userProcess, string key, string name, string value)
        {
            DataRow row = GStore.Find(Table("NASTAVENI"), "ixs_zmp", userProcess.SessionInfo.IxsZmp.Value, "klic", key, "nazev", name);
            if (row == null)
                AddRow("NASTAVENI", new { ixs_zmp = userProcess.SessionInfo.IxsZmp.Value, klic = key, nazev = name, hodnota = value });
            else
                row["hodnota"] = (object)value ?? DBNull.Value;
        }

        /// <summary>Verze databáze, proti níž se zkouší minimální verze.</summary>
        public string DbVersion { get; set; }

        public string ZkrAg { get; set; }

        public short TypAg { get; set; }

        /// <summary>Věty z tabulky EKOCFU (poradi, nazev, db_nazev) podle pořadí; deník uživatele z tabulky EKODEN (ixs_zmp, ixp_den).</summary>
        public GEkoParams GetEkoParams(GUserProcess userProcess)
        {
            return new GEkoParams
            {
                SortedEkoCfuSet = Table("EKOCFU").Rows.Cast<DataRow>().Select(r => new GEkoCfuItem
                {
                    Poradi = Convert.ToInt16(r["poradi"]), Nazev = Telvovio.General.GString.Parse(r["nazev"]), DbNazev = Telvovio.General.GString.Parse(r["db_nazev"])
                }).OrderBy(i => i.Poradi).ToArray(),
                IxpDen = Telvovio.General.GString.Parse(GStore.Find(Table("EKODEN"), "ixs_zmp", userProcess.SessionInfo.IxsZmp)?["ixp_den"])
            };
        }

        /// <summary>Uložené procedury jsou kroky v tabulce SYSPROC (nazev, krok).</summary>
        public bool StoredProcedureExists(string name, GUserProcess userProcess)
        {
            return GStore.Find(Table("SYSPROC"), "nazev", name) != null;
        }

        /// <summary>Tajemství trezoru: tabulka SERVERVAULT (nazev, heslo).</summary>
        public string GetPasswordSecret(string name, GUserProcess userProcess)
        {
            DataRow row = GStore.Find(Table("SERVERVAULT"), "nazev", name);
            return row == null ? null : row["heslo"].ToString();
        }
    }

    /// <summary>Tabulka úložiště, kterou serverová třída drží jako typovou tabulku smlouvy.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class GStoreTableAttribute : Attribute
    {
        public GStoreTableAttribute(string name, Type type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; private set; }

        public Type Type { get; private set; }
    }

    /// <summary>Jméno, pod kterým klient serverovou třídu vytváří (CreateObject se jménem).</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class GSerializationNameAttribute : Attribute
    {
        public GSerializationNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>Základ serverových objektů logiky.</summary>
    public abstract class GServerObject
    {
        public GAppServer Server { get; internal set; }

        /// <summary>Proces volajícího: jeho relace.</summary>
        public GUserProcess UserProcess { get; internal set; }
    }
}
