/*
 * Tests the career subject service, and the matching methods of MatriculacionesService, on an
 * in-memory database. It is seeded with two careers, four subjects, two study periods, six career
 * subjects (one inactive) and a student who entered last year. Inscribir enrols the student in
 * careers and Ventana adds a registration window, open or closed relative to now, so each test
 * builds only the state it needs. The cases pin down which subjects are offered: those of enrolled
 * careers, while that career and period's window is open, up to the student's year, not already
 * held, and with prerequisites met.
 */
using myEduSis.Data;
using myEduSis.Models;
using myEduSis.Services;

namespace myEduSis.Tests
{
    public class ServiciosAsignaturasTests
    {
        /// <summary>
        /// Person id used as the student in every test.
        /// </summary>
        private const int Alumno = 5;
        private readonly MyEduSisContext _db = Db.Nueva();
        private readonly AsignaturasCarrerasService _servicio;

        public ServiciosAsignaturasTests()
        {
            _servicio = new AsignaturasCarrerasService(_db);
            _db.Carreras.AddRange(new Carreras { IdCarrera = 1, Nombre = "Historia", Decreto = "1" }, new Carreras { IdCarrera = 2, Nombre = "Letras", Decreto = "2" });
            _db.Asignaturas.AddRange(new Asignaturas { IdAsignatura = 10, Nombre = "Didáctica" }, new Asignaturas { IdAsignatura = 11, Nombre = "Latín" },
                new Asignaturas { IdAsignatura = 12, Nombre = "Griego" }, new Asignaturas { IdAsignatura = 13, Nombre = "Arte" });
            _db.PeriodosCursados.AddRange(new PeriodoCursado { Id = 1, Nombre = "Anual" }, new PeriodoCursado { Id = 2, Nombre = "Primer cuatrimestre" });
            // Career 1 has annual subjects in years 1 to 3 and Arte (13) twice: 104 is active in
            // the first-term period and 105 is inactive. 103 repeats Didáctica (10) in career 2.
            _db.AsignaturasCarreras.AddRange(
                new AsignaturaCarrera { Id = 100, IdCarrera = 1, IdAsignatura = 10, AnioDictado = 1, Orden = 1, IdPeriodoCursado = 1, Activo = true },
                new AsignaturaCarrera { Id = 101, IdCarrera = 1, IdAsignatura = 11, AnioDictado = 2, Orden = 2, IdPeriodoCursado = 1, Activo = true },
                new AsignaturaCarrera { Id = 102, IdCarrera = 1, IdAsignatura = 12, AnioDictado = 3, Orden = 3, IdPeriodoCursado = 1, Activo = true },
                new AsignaturaCarrera { Id = 103, IdCarrera = 2, IdAsignatura = 10, AnioDictado = 1, Orden = 1, IdPeriodoCursado = 1, Activo = true },
                new AsignaturaCarrera { Id = 104, IdCarrera = 1, IdAsignatura = 13, AnioDictado = 1, Orden = 4, IdPeriodoCursado = 2, Activo = true },
                new AsignaturaCarrera { Id = 105, IdCarrera = 1, IdAsignatura = 13, AnioDictado = 1, Orden = 5, IdPeriodoCursado = 1 });
            // El alumno ingresó el año pasado: cursa el segundo año.
            _db.Personas.Add(new Persona { Id = Alumno, Nombre = "Ana", Apellido = "Paz", Documento = "1", Email = "ana@x.ar" });
            // Computed from today's date, so the expected year holds whenever the tests run;
            // subject 102, in year 3, is never offered.
            _db.EstudiantesInfo.Add(new EstudianteInfo { PersonaId = Alumno, fechaIngreso = new DateTime(DateTime.Now.Year - 1, 3, 1) });
            _db.SaveChanges();
        }

        private void Inscribir(params int[] carreras)
        {
            foreach (var idCarrera in carreras)
                _db.InscripcionesCarreras.Add(new InscripcionCarrera { IdPersona = Alumno, IdCarrera = idCarrera, Activo = true });
            _db.SaveChanges();
        }

        private void Ventana(int idCarrera, int idPeriodoCursado, bool abierta)
        {
            // An open window began yesterday and ends in four days. A closed one ran from ten to
            // five days ago. Both last five days.
            var inicio = DateTime.Now.AddDays(abierta ? -1 : -10);
            _db.MatriculacionesPeriodos.Add(new MatriculacionPeriodo { IdCarrera = idCarrera, IdPeriodoCursado = idPeriodoCursado, FechaHoraInicio = inicio, FechaHoraFin = inicio.AddDays(5) });
            _db.SaveChanges();
        }

        /// <summary>
        /// Ids are sorted because the service's order is not what is checked.
        /// </summary>
        private int[] Disponibles() => _servicio.ObtenerAsignaturasDisponibles(Alumno).Select(a => a.Id).OrderBy(id => id).ToArray();

        [Fact]
        public async Task Listas_DeAsignaturasPorCarreraAsignaturaYCompletas()
        {
            // Career 1 returns only its active rows, so 105 is missing.
            Assert.Equal(new[] { 100, 101, 102, 104 }, (await _servicio.GetAsignaturasCarrerasPorIdCarreraAsync(1)).Select(a => a.Id).OrderBy(id => id));
            // Didáctica (10) appears in both careers.
            Assert.Equal(new[] { 100, 103 }, (await _servicio.GetAsignaturasCarrerasPorIdAsignaturaAsync(10)).Select(a => a.Id).OrderBy(id => id));
            // The full list counts all six rows, the inactive one included.
            Assert.Equal(6, (await _servicio.GetAsignaturasCarrerasAsync()).Count);
            Assert.Equal(2, (await _servicio.GetPeriodosCursadosAsync()).Count);

            var nombres = new[] { "Historia / Didáctica", "Historia / Latín", "Historia / Griego", "Historia / Arte", "Letras / Didáctica" };
            // Each name is career, slash, subject for active rows, ordered by career and then
            // Orden. The same list is expected from MatriculacionesService.
            Assert.Equal(nombres, (await _servicio.GetAsignaturasCarrerasIncludesAsync()).Select(a => a.Nombre));
            Assert.Equal(nombres, (await new MatriculacionesService(_db).GetAsignaturasCarrerasIncludesAsync()).Select(a => a.Nombre));

            var completa = await _servicio.GetAsignaturasListaCompletaAsync();
            // One entry per subject, sorted by name: Arte, Didáctica, Griego, Latín.
            Assert.Equal(new[] { 13, 10, 12, 11 }, completa.Select(a => a.IdAsignatura));
            Assert.Equal("Arte", completa[0].AsignaturaNombre);
        }

        [Fact]
        public async Task PorAlumno_OfreceSoloLasDeCarrerasConSuPropiaVentanaAbiertaYSuAnio()
        {
            // Career 1's window is closed and career 2's is open, so only 103 is offered, career
            // 2's year-1 subject. Career 2's open window does not open career 1.
            Inscribir(1, 2);
            Ventana(1, 1, abierta: false);
            Ventana(2, 1, abierta: true);

            var ofrecidas = await _servicio.GetAsignaturasCarrerasByAlumnoIncludesAsync(Alumno);

            Assert.Equal(103, Assert.Single(ofrecidas).Id);
            Assert.Equal("Didáctica", ofrecidas[0].Nombre);
        }

        /// <summary>
        /// The student holds 100 in status estado, and Latín (101) requires 100 in estadoRequerido.
        /// Status 3 leaves 100 available again, while 1, 2 and 4 exclude it. 101 opens when the
        /// held status is 2 and 2 is required, or 1 and 1; it stays closed for 1 against 2, 4
        /// against 1 and 3 against 1.
        /// </summary>
        [Theory]
        [InlineData(2, 2, new[] { 101 })]
        [InlineData(1, 2, new int[0])]
        [InlineData(1, 1, new[] { 101 })]
        [InlineData(4, 1, new int[0])]
        [InlineData(3, 1, new[] { 100 })]
        public void Disponibles_ExcluyenLasCursadasYExigenCorrelativasPorEstado(int estado, int estadoRequerido, int[] esperadas)
        {
            Inscribir(1);
            Ventana(1, 1, abierta: true);
            _db.Matriculaciones.Add(new Matriculacion { IdAlumno = Alumno, IdAsignaturaCarrera = 100, IdEstadoMatricula = estado });
            // The rule names the subject and career (11 in career 1), while the correlative is the
            // career subject id 100.
            _db.MatriculacionesRequisitos.Add(new RequisitoMatriculacion { IdAsignatura = 11, IdCarrera = 1, IdAsignaturaCorrelativa = 100, IdEstadoMatricula = estadoRequerido });
            _db.SaveChanges();

            Assert.Equal(esperadas, Disponibles());
        }

        [Fact]
        public void Disponibles_SinVentanaAbiertaNoOfreceNada()
        {
            Inscribir(1);
            Ventana(1, 1, abierta: false);

            // Enrolled and in the right year, but the only window is closed, so nothing is
            // offered.
            Assert.Empty(Disponibles());
        }

        [Fact]
        public void Disponibles_LaVentanaDebeSerLaDeSuCarreraYPeriodoYEstarAbierta()
        {
            Inscribir(1, 2);
            Ventana(1, 1, abierta: false);
            Ventana(1, 2, abierta: true);

            // Only the first-term window is open, so 104 is offered and the annual subjects are
            // not.
            Assert.Equal(new[] { 104 }, Disponibles());
        }

        [Fact]
        public void Disponibles_LosRequisitosSonLosDeLaCarreraDeLaAsignatura()
        {
            Inscribir(1, 2);
            Ventana(1, 1, abierta: true);
            Ventana(2, 1, abierta: true);
            // This rule blocks 103 only; 100, the same subject in career 1, stays available, and
            // 101 is offered for year two.
            _db.MatriculacionesRequisitos.Add(new RequisitoMatriculacion { IdAsignatura = 10, IdCarrera = 2, IdAsignaturaCorrelativa = 101, IdEstadoMatricula = 2 });
            _db.SaveChanges();

            Assert.Equal(new[] { 100, 101 }, Disponibles());
        }

        [Fact]
        public async Task CursosLms_NoDuplicanVinculos_YElFormularioQuitaSoloLosNoMarcados()
        {
            // Both services handle the same LMS links, so their methods are expected to agree.
            var matriculaciones = new MatriculacionesService(_db);
            // The repeated 100, and 101 posted again on the next call, still leave one link per
            // pair: course 7 holds 100, 101 and 102, and course 8 holds 100.
            await _servicio.InscripcionesAsignaturasCarrerasLms(new List<int> { 100, 101, 100 }, 7);
            await matriculaciones.InscripcionesAsignaturasCarrerasLms(new List<int> { 101, 102 }, 7);
            await matriculaciones.InscripcionesAsignaturasCarrerasLms(new List<int> { 100 }, 8);
            Assert.Equal(3, (await _servicio.GetAsignaturaCarreraLmsPorIdLmsCourseAsync(7)).Count);

            // Keeping 101 and 102 drops 100 from course 7, and then keeping only 102 drops 101;
            // course 8 is not touched.
            await _servicio.BajasAsignaturasCarrerasLmsDesdeFormularioCursos(7, new List<int> { 101, 102 });
            await matriculaciones.BajasAsignaturasCarrerasLmsDesdeFormularioCursos(7, new List<int> { 102 });

            var vinculo = Assert.Single(await matriculaciones.GetAsignaturaCarreraLmsPorIdLmsCourseAsync(7));
            Assert.Equal(102, vinculo.IdAsignaturaCarrera);
            Assert.Equal(8, Assert.Single(await matriculaciones.GetAsignaturaCarreraLmsPorIdAsignaturaCarreraAsync(100)).IdLms);

            // Both calls are expected to return true, one for a stored link and one for a pair
            // that was never stored, and the table still holds two rows afterwards.
            Assert.True(await _servicio.BajasAsignaturasCarrerasLms(vinculo));
            Assert.True(await matriculaciones.BajasAsignaturasCarrerasLms(new AsignaturaCarreraLms { IdAsignaturaCarrera = 100, IdLms = 9 }));
            Assert.Equal(2, _db.AsignaturasCarrerasLms.Count());
        }
    }
}
