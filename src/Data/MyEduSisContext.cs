/*
 * Maps each stored entity to a table and wires AsignaturaCarrera as the join between careers and
 * subjects. It also seeds the document types, marital statuses and provinces. The seed rows are
 * part of the model, so Database.EnsureCreated inserts them when it builds a new database, and the
 * form's dropdowns have entries from the first request. Careers, subjects and the other data have
 * no seed rows and must be added by the application.
 */
using Microsoft.EntityFrameworkCore;
using myEduSis.Models;

namespace myEduSis.Data
{
    public class MyEduSisContext : DbContext
    {
        /// <summary>
        /// The caller supplies the provider. The app passes SQLite with the configured connection
        /// string; the tests pass an open in-memory connection or a temp file.
        /// </summary>
        public MyEduSisContext(DbContextOptions<MyEduSisContext> options) : base(options)
        {
        }

        public DbSet<AsignaturaCarrera> AsignaturasCarreras { get; set; }
        public DbSet<AsignaturaCarreraLms> AsignaturasCarrerasLms { get; set; }
        public DbSet<Asignaturas> Asignaturas { get; set; }
        public DbSet<Carreras> Carreras { get; set; }
        public DbSet<Categoria> Categorias { get; set; }
        public DbSet<CuponPago> CuponesPagos { get; set; }
        public DbSet<CuponPagoAlumno> CuponesPagosAlumnos { get; set; }
        public DbSet<Equivalencia> Equivalencias { get; set; }
        public DbSet<EstadoCivil> EstadosCiviles { get; set; }
        public DbSet<EstudianteInfo> EstudiantesInfo { get; set; }
        public DbSet<Etnia> Etnias { get; set; }
        public DbSet<InscripcionCarrera> InscripcionesCarreras { get; set; }
        public DbSet<Matriculacion> Matriculaciones { get; set; }
        public DbSet<MatriculacionPeriodo> MatriculacionesPeriodos { get; set; }
        public DbSet<RequisitoMatriculacion> MatriculacionesRequisitos { get; set; }
        public DbSet<MotivoBaja> MotivosBajas { get; set; }
        public DbSet<PeriodoAcademico> PeriodosAcademicos { get; set; }
        public DbSet<PeriodoCursado> PeriodosCursados { get; set; }
        public DbSet<Persona> Personas { get; set; }
        public DbSet<ProfesorInfo> ProfesorInfo { get; set; }
        public DbSet<Provincia> Provincias { get; set; }
        public DbSet<TipoDocumento> TiposDocumentos { get; set; }
        public DbSet<Usuario> Usuarios { get; set; }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Each AsignaturaCarrera row links one career to one subject, and both sides keep the
            // collection of their rows. This lets the same subject appear in several careers, each
            // with its own year and order.
            modelBuilder.Entity<AsignaturaCarrera>()
                .HasOne(ac => ac.Carrera)
                .WithMany(c => c.AsignaturasCarreras)
                .HasForeignKey(ac => ac.IdCarrera);

            modelBuilder.Entity<AsignaturaCarrera>()
                .HasOne(ac => ac.Asignatura)
                .WithMany(a => a.AsignaturasCarreras)
                .HasForeignKey(ac => ac.IdAsignatura);

            // Seeded ids are fixed values. Stored persons keep these ids in IdTipoDocumento and
            // IdEstadoCivil, so changing a seed id changes what existing rows refer to.
            modelBuilder.Entity<TipoDocumento>().HasData(
                new TipoDocumento { Id = 1, Nombre = "DNI" },
                new TipoDocumento { Id = 2, Nombre = "Pasaporte" },
                new TipoDocumento { Id = 3, Nombre = "Cédula de identidad" });

            modelBuilder.Entity<EstadoCivil>().HasData(
                new EstadoCivil { Id = 1, Nombre = "Soltero/a" },
                new EstadoCivil { Id = 2, Nombre = "Casado/a" },
                new EstadoCivil { Id = 3, Nombre = "Divorciado/a" },
                new EstadoCivil { Id = 4, Nombre = "Viudo/a" },
                new EstadoCivil { Id = 5, Nombre = "Unión convivencial" });

            string[] provincias =
            {
                "Buenos Aires", "Catamarca", "Chaco", "Chubut", "Ciudad Autónoma de Buenos Aires", "Córdoba",
                "Corrientes", "Entre Ríos", "Formosa", "Jujuy", "La Pampa", "La Rioja", "Mendoza", "Misiones",
                "Neuquén", "Río Negro", "Salta", "San Juan", "San Luis", "Santa Cruz", "Santa Fe",
                "Santiago del Estero", "Tierra del Fuego", "Tucumán"
            };
            // Provinces are numbered by array position plus one, so Buenos Aires gets 1, Córdoba 6
            // and Santa Fe 21, for 24 in all. Inserting or reordering a name renumbers every later
            // province and changes what stored IdProvincia values point to.
            modelBuilder.Entity<Provincia>().HasData(provincias.Select((nombre, i) => new Provincia { Id = i + 1, Nombre = nombre }));
        }
    }
}
