// Stand-in for the FreeSql ORM (FreeSql.Provider.Sqlite is not served here): only the surface StandardPecker calls
// (builder, Insert/Update/Select/ToDelete chains with expression Set/Where, OrderByDescending, Take, ToList, ToOne,
// ExecuteAffrows, [Column(IsPrimary)]). Rows really persist in SQLite through System.Data.SQLite: one table per entity
// type, one column per public property, created and extended automatically; filtering runs in memory over a table read.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using FreeSql.DataAnnotations;

namespace FreeSql
{
    public enum DataType
    {
        Sqlite,
    }

    public class FreeSqlBuilder
    {
        private Func<DbConnection> factory;
        private bool autoSync;

        public FreeSqlBuilder UseConnectionString(DataType dataType, string connectionString)
        {
            factory = () => new SQLiteConnection(connectionString);
            return this;
        }

        public FreeSqlBuilder UseConnectionFactory(DataType dataType, Func<DbConnection> connectionFactory)
        {
            factory = connectionFactory;
            return this;
        }

        public FreeSqlBuilder UseAutoSyncStructure(bool value)
        {
            autoSync = value;
            return this;
        }

        public IFreeSql Build()
        {
            return new SqliteOrm(factory, autoSync);
        }
    }

    public interface IInsert<T> { int ExecuteAffrows(); }

    public interface IDelete<T> { int ExecuteAffrows(); }

    public interface IUpdate<T>
    {
        IUpdate<T> Set<TMember>(Expression<Func<T, TMember>> column, TMember value);
        IUpdate<T> SetSource(T source);
        IUpdate<T> Where(Expression<Func<T, bool>> exp);
        int ExecuteAffrows();
    }

    public interface ISelect<T>
    {
        ISelect<T> Where(Expression<Func<T, bool>> exp);
        ISelect<T> OrderByDescending<TMember>(Expression<Func<T, TMember>> column);
        ISelect<T> Take(int limit);
        List<T> ToList();
        T ToOne();
        IDelete<T> ToDelete();
    }

    internal class SqliteOrm : IFreeSql
    {
        private readonly Func<DbConnection> factory;
        private readonly bool autoSync;
        private readonly HashSet<Type> synced = new HashSet<Type>();

        public SqliteOrm(Func<DbConnection> factory, bool autoSync)
        {
            this.factory = factory;
            this.autoSync = autoSync;
        }

        public IInsert<T> Insert<T>(T source) where T : class => new Command<T>(this, c => c.Insert(source));

        public IUpdate<T> Update<T>() where T : class => new Updater<T>(this);

        public IUpdate<T> Update<T>(object dywhere) where T : class
        {
            var key = Table<T>.Key;
            var id = dywhere is T entity ? key.GetValue(entity) : dywhere;
            var updater = new Updater<T>(this);
            updater.Filters.Add(x => Equals(key.GetValue(x), id));
            return updater;
        }

        public ISelect<T> Select<T>() where T : class => new Selector<T>(this);

        /// <summary>Runs work on an open connection, creating or extending the table of T first.</summary>
        internal TResult Run<T, TResult>(Func<Table<T>, TResult> work) where T : class
        {
            var conn = factory();
            var wasOpen = conn.State == System.Data.ConnectionState.Open;
            if (!wasOpen) conn.Open();
            try
            {
                var table = new Table<T>(conn);
                lock (synced)
                {
                    if (autoSync && synced.Add(typeof(T))) table.Sync();
                }
                return work(table);
            }
            finally
            {
                if (!wasOpen) conn.Dispose();
            }
        }
    }

    internal class Command<T> : IInsert<T>, IDelete<T> where T : class
    {
        private readonly SqliteOrm orm;
        private readonly Func<Table<T>, int> work;

        public Command(SqliteOrm orm, Func<Table<T>, int> work)
        {
            this.orm = orm;
            this.work = work;
        }

        public int ExecuteAffrows() => orm.Run(work);
    }

    internal class Updater<T> : IUpdate<T> where T : class
    {
        private readonly SqliteOrm orm;
        private readonly List<Action<T>> sets = new List<Action<T>>();
        internal readonly List<Func<T, bool>> Filters = new List<Func<T, bool>>();

        public Updater(SqliteOrm orm)
        {
            this.orm = orm;
        }

        public IUpdate<T> Set<TMember>(Expression<Func<T, TMember>> column, TMember value)
        {
            var property = (PropertyInfo)((MemberExpression)column.Body).Member;
            sets.Add(x => property.SetValue(x, value));
            return this;
        }

        public IUpdate<T> SetSource(T source)
        {
            var id = Table<T>.Key.GetValue(source);
            Filters.Add(x => Equals(Table<T>.Key.GetValue(x), id));
            sets.Add(x => Table<T>.Columns.ForEach(p => p.SetValue(x, p.GetValue(source))));
            return this;
        }

        public IUpdate<T> Where(Expression<Func<T, bool>> exp)
        {
            Filters.Add(exp.Compile());
            return this;
        }

        public int ExecuteAffrows()
        {
            if (sets.Count == 0) return 0;
            return orm.Run<T, int>(table =>
            {
                var rows = table.ReadAll().Where(x => Filters.All(f => f(x))).ToList();
                foreach (var row in rows)
                {
                    sets.ForEach(s => s(row));
                    table.Update(row);
                }
                return rows.Count;
            });
        }
    }

    internal class Selector<T> : ISelect<T> where T : class
    {
        private readonly SqliteOrm orm;
        private readonly List<Func<T, bool>> filters = new List<Func<T, bool>>();
        private Func<IEnumerable<T>, IEnumerable<T>> order = x => x;
        private int limit = int.MaxValue;

        public Selector(SqliteOrm orm)
        {
            this.orm = orm;
        }

        public ISelect<T> Where(Expression<Func<T, bool>> exp)
        {
            filters.Add(exp.Compile());
            return this;
        }

        public ISelect<T> OrderByDescending<TMember>(Expression<Func<T, TMember>> column)
        {
            var key = column.Compile();
            order = x => x.OrderByDescending(key);
            return this;
        }

        public ISelect<T> Take(int limit)
        {
            this.limit = limit;
            return this;
        }

        public List<T> ToList() => orm.Run<T, List<T>>(table => Query(table).ToList());

        public T ToOne() => ToList().FirstOrDefault();

        public IDelete<T> ToDelete() => new Command<T>(orm, table =>
        {
            var rows = Query(table).ToList();
            rows.ForEach(table.Delete);
            return rows.Count;
        });

        private IEnumerable<T> Query(Table<T> table) => order(table.ReadAll().Where(x => filters.All(f => f(x)))).Take(limit);
    }

    /// <summary>The SQLite table of an entity type: one column per public read/write property.</summary>
    internal class Table<T> where T : class
    {
        internal static readonly List<PropertyInfo> Columns = typeof(T).GetProperties()
            .Where(p => p.CanRead && p.CanWrite && SqlType(p.PropertyType) != null).ToList();

        internal static readonly PropertyInfo Key = Columns.FirstOrDefault(p => p.GetCustomAttribute<ColumnAttribute>()?.IsPrimary == true)
            ?? Columns.First(p => p.Name == "Id");

        private static readonly string Name = typeof(T).Name;
        private readonly DbConnection conn;

        public Table(DbConnection conn)
        {
            this.conn = conn;
        }

        private static string SqlType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(string) || type == typeof(DateTime) || type == typeof(Guid)) return "TEXT";
            if (type == typeof(double) || type == typeof(float) || type == typeof(decimal)) return "REAL";
            if (type.IsPrimitive || type.IsEnum) return "INTEGER";
            return null;
        }

        public void Sync()
        {
            var existing = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using (var cmd = Cmd($"PRAGMA table_info(\"{Name}\")"))
            using (var reader = cmd.ExecuteReader())
            {
                while (reader.Read()) existing.Add(reader.GetString(1));
            }
            if (existing.Count == 0)
            {
                var cols = Columns.Select(p => $"\"{p.Name}\" {SqlType(p.PropertyType)}{(p == Key ? " PRIMARY KEY" : "")}");
                Exec($"CREATE TABLE \"{Name}\" ({string.Join(", ", cols)})");
                return;
            }
            foreach (var p in Columns.Where(p => !existing.Contains(p.Name)))
            {
                Exec($"ALTER TABLE \"{Name}\" ADD COLUMN \"{p.Name}\" {SqlType(p.PropertyType)}");
            }
        }

        public List<T> ReadAll()
        {
            var list = new List<T>();
            using (var cmd = Cmd($"SELECT {string.Join(", ", Columns.Select(p => "\"" + p.Name + "\""))} FROM \"{Name}\""))
            using (var reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    var item = Activator.CreateInstance<T>();
                    for (int i = 0; i < Columns.Count; i++)
                    {
                        Columns[i].SetValue(item, FromDb(reader.IsDBNull(i) ? null : reader.GetValue(i), Columns[i].PropertyType));
                    }
                    list.Add(item);
                }
            }
            return list;
        }

        public int Insert(T item)
        {
            var names = string.Join(", ", Columns.Select(p => "\"" + p.Name + "\""));
            var values = string.Join(", ", Columns.Select((p, i) => "@p" + i));
            return Exec($"INSERT INTO \"{Name}\" ({names}) VALUES ({values})", Columns.Select(p => p.GetValue(item)).ToArray());
        }

        public int Update(T item)
        {
            var sets = string.Join(", ", Columns.Select((p, i) => $"\"{p.Name}\" = @p{i}"));
            var args = Columns.Select(p => p.GetValue(item)).Concat(new[] { Key.GetValue(item) }).ToArray();
            return Exec($"UPDATE \"{Name}\" SET {sets} WHERE \"{Key.Name}\" = @p{Columns.Count}", args);
        }

        public void Delete(T item)
        {
            Exec($"DELETE FROM \"{Name}\" WHERE \"{Key.Name}\" = @p0", Key.GetValue(item));
        }

        private int Exec(string sql, params object[] args)
        {
            using (var cmd = Cmd(sql, args)) return cmd.ExecuteNonQuery();
        }

        private DbCommand Cmd(string sql, params object[] args)
        {
            var cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < args.Length; i++)
            {
                var p = cmd.CreateParameter();
                p.ParameterName = "@p" + i;
                p.Value = ToDb(args[i]);
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        private static object ToDb(object value)
        {
            if (value == null) return DBNull.Value;
            if (value is DateTime time) return time.ToString("o", CultureInfo.InvariantCulture);
            if (value is Guid guid) return guid.ToString();
            if (value is Enum) return Convert.ToInt64(value);
            return value;
        }

        private static object FromDb(object value, Type type)
        {
            if (value == null) return null;
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(DateTime)) return DateTime.Parse(value.ToString(), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            if (type == typeof(Guid)) return Guid.Parse(value.ToString());
            if (type.IsEnum) return Enum.ToObject(type, Convert.ToInt64(value));
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}

namespace FreeSql.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnAttribute : Attribute
    {
        public bool IsPrimary { get; set; }
    }
}

/// <summary>FreeSql's entry interface (global namespace, as in the package).</summary>
public interface IFreeSql
{
    FreeSql.IInsert<T> Insert<T>(T source) where T : class;
    FreeSql.IUpdate<T> Update<T>() where T : class;
    FreeSql.IUpdate<T> Update<T>(object dywhere) where T : class;
    FreeSql.ISelect<T> Select<T>() where T : class;
}
