/*
 * Tests the subject-enrollment, enrollment-period and prerequisite services against one context
 * per test. The tests cover create, update and delete and the filtered queries by student,
 * subject, period and equivalence. They show that state 5 records are left out of the filtered
 * lists while the full list keeps them, and that failed saves return 0 or false instead of
 * throwing. They also check which periods count as active by their time window, career,
 * self-enrollment flag and the person's active career enrollment.
 */
using myEduSis.Data;
using myEduSis.Models;
using myEduSis.Services;

namespace myEduSis.Tests
{
    public class ServiciosMatriculacionesTests
    {
        /// <summary>
        /// xUnit creates the class once per test, so each test has its own `_db` from its own
        /// `Db.Nueva` call.
        /// </summary>
        private readonly MyEduSisContext _db = Db.Nueva();

        [Fact]
        public async Task Matriculaciones_AltaModificacionBaja_YLasDeEstado5QuedanFueraDeLasListas()
        {
            var servicio = new MatriculacionesService(_db);
            var id = await servicio.PostMatriculaciones(new Matriculacion { IdAlumno = 5, IdAsignaturaCarrera = 100, IdEstadoMatricula = 1, IdMatriculacionPeriodo = 3, idEquivalencia = 9 });
            // A second record for the same student, subject and period, in state 5. Each filtered
            // query below must return only the first record, which is why they use
            // `Assert.Single`.
            await servicio.PostMatriculaciones(new Matriculacion { IdAlumno = 5, IdAsignaturaCarrera = 100, IdEstadoMatricula = 5, IdMatriculacionPeriodo = 3 });

            var matriculacion = await servicio.GetMatriculacionPorIdAsync(id);
            matriculacion.IdEstadoMatricula = 2;
            Assert.True(await servicio.PutMatriculaciones(matriculacion));

            Assert.Equal(2, Assert.Single(await servicio.GetMatriculacionesPorIdPersonaAsync(5)).IdEstadoMatricula);
            Assert.Single(await servicio.GetMatriculacionesPorIdAsignaturaCarreraAsync(100));
            Assert.Single(await servicio.GetMatriculacionesPorIdPeriodoMatriculacionAsync(3));
            // `idEquivalencia` 9 was set only on the first record, so the lookup by equivalence
            // must return that record's id.
            Assert.Equal(id, (await servicio.GetMatriculacionPorIdEquivalenciaAsync(9)).Id);
            // The unfiltered list is the only query here that includes the state 5 record, giving
            // 2.
            Assert.Equal(2, (await servicio.GetMatriculacionesAsync()).Count);

            Assert.True(await servicio.DeleteMatriculaciones(matriculacion));
            // After the delete, looking up the removed id yields null rather than an exception.
            Assert.Null(await servicio.GetMatriculacionPorIdAsync(id));
        }

        [Fact]
        public async Task Matriculaciones_UnFalloDaCeroOFalso()
        {
            var servicio = new MatriculacionesService(_db);
            // The row with Id 1 is seeded directly and the tracker is cleared. The service then
            // inserts a new object with the same key, which clashes with the stored row, and the
            // test expects 0 instead of an exception.
            _db.Matriculaciones.Add(new Matriculacion { Id = 1, IdAlumno = 5 });
            await _db.SaveChangesAsync();
            _db.ChangeTracker.Clear();

            Assert.Equal(0, await servicio.PostMatriculaciones(new Matriculacion { Id = 1, IdAlumno = 6 }));
            // The tracker is cleared again so the failed insert's entity is not still tracked.
            // Updating Id 2, which was never stored, must then return false.
            _db.ChangeTracker.Clear();
            Assert.False(await servicio.PutMatriculaciones(new Matriculacion { Id = 2 }));
        }

        [Fact]
        public async Task PeriodosDeMatriculacion_ActivosPorCarreraPeriodoPersonaYAutomatriculables()
        {
            var servicio = new MatriculacionesPeriodosService(_db);
            // Windows are set relative to now: the first two periods run from yesterday to
            // tomorrow, while the third ended two days ago. That makes only the first two active.
            var hoy = DateTime.Now;
            await servicio.CrearMatriculacionesPeriodos(new MatriculacionPeriodo { IdCarrera = 1, IdPeriodoCursado = 1, FechaHoraInicio = hoy.AddDays(-1), FechaHoraFin = hoy.AddDays(1), Automatriculacion = true });
            await servicio.CrearMatriculacionesPeriodos(new MatriculacionPeriodo { IdCarrera = 1, IdPeriodoCursado = 2, FechaHoraInicio = hoy.AddDays(-1), FechaHoraFin = hoy.AddDays(1) });
            await servicio.CrearMatriculacionesPeriodos(new MatriculacionPeriodo { IdCarrera = 2, IdPeriodoCursado = 1, FechaHoraInicio = hoy.AddDays(-9), FechaHoraFin = hoy.AddDays(-2), Automatriculacion = true });
            _db.InscripcionesCarreras.Add(new InscripcionCarrera { IdPersona = 5, IdCarrera = 1, Activo = true });
            await _db.SaveChangesAsync();

            // Career 1 owns both open periods, giving 2. Career 2 has only the expired one, giving
            // an empty list.
            Assert.Equal(2, (await servicio.GetMatriculacionesPeriodosActivosPorIdCarreraAsync(1)).Count);
            Assert.Empty(await servicio.GetMatriculacionesPeriodosActivosPorIdCarreraAsync(2));
            var periodo = await servicio.GetMatriculacionesPeriodosActivosPorIdCarreraAndIdPeriodoCursadoAsync(1, 2);
            Assert.False(periodo.Automatriculacion);
            // Two periods allow self-enrollment, but the career 2 one has expired, so only cursado
            // period 1 of career 1 is returned.
            Assert.True(Assert.Single(await servicio.GetMatriculacionesPeriodosActivosAutomatriculables()).IdPeriodoCursado == 1);
            // Person 5 is actively enrolled only in career 1. The query must return exactly one
            // entry for it even though career 1 has two open periods.
            Assert.Equal(1, Assert.Single(await servicio.GetMatriculacionesPeriodosActivosPorIdPersonaAsync(5)).IdCarrera);

            periodo.Automatriculacion = true;
            await servicio.UpdateMatriculacionesPeriodos(periodo);
            Assert.True((await servicio.GetMatriculacionesPeriodosPorIdAsync(periodo.Id)).Automatriculacion);
            // The full list ignores the time window and returns all three periods, the expired one
            // included.
            Assert.Equal(3, (await servicio.GetMatriculacionesPeriodosAsync()).Count);
        }

        [Fact]
        public async Task RequisitosMatriculaciones_ListaLosRequisitos()
        {
            // The requisite is seeded directly on the context because the service is only used
            // here to list.
            _db.MatriculacionesRequisitos.Add(new RequisitoMatriculacion { IdAsignatura = 11, IdCarrera = 1, IdAsignaturaCorrelativa = 100, IdEstadoMatricula = 2 });
            await _db.SaveChangesAsync();

            Assert.Equal(100, Assert.Single(await new RequisitosMatriculacionesService(_db).GetRequisitosMatriculacionesAsync()).IdAsignaturaCorrelativa);
        }
    }
}
