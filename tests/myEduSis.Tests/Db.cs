using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using myEduSis.Data;

namespace myEduSis.Tests
{
    // Cada prueba tiene su propia base SQLite en memoria, abierta mientras dure el contexto.
    public static class Db
    {
        public static MyEduSisContext Nueva()
        {
            var conexion = new SqliteConnection("Data Source=:memory:");
            conexion.Open();
            var context = new MyEduSisContext(new DbContextOptionsBuilder<MyEduSisContext>().UseSqlite(conexion).Options);
            context.Database.EnsureCreated();
            return context;
        }
    }
}
