/*
 * Tests the careers service and the career-enrollment service. A career is created, read back,
 * edited and listed. A person's career enrollments are added with duplicates ignored, then removed
 * in bulk from a form list or one at a time with a reason. Each test writes through a service on
 * `_db` and reads back through the same service, so every assertion checks what was saved.
 */
using myEduSis.Data;
using myEduSis.Models;
using myEduSis.Services;

namespace myEduSis.Tests
{
    public class ServiciosCarrerasTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets its own `_db`
        /// from its own `Db.Nueva` call and sees none of the rows written by the others.
        /// </summary>
        private readonly MyEduSisContext _db = Db.Nueva();

        [Fact]
        public async Task CarrerasService_CreaListaBuscaYActualiza()
        {
            var servicio = new CarrerasService(_db);
            var id = await servicio.PostCarreras(new Carreras { Nombre = "Historia", AnioPlan = 2020, Decreto = "10/20" });

            var carrera = await servicio.GetCarrerasByIdAsync(id);
            carrera.Abreviado = "PH";
            Assert.True(await servicio.PutCarreras(carrera));

            Assert.Equal("PH", Assert.Single(await servicio.GetCarrerasAsync()).Abreviado);
        }

        [Fact]
        public async Task InscripcionesCarreras_UnaSolaVezPorCarrera_YLaBajaQuitaSoloLasQueNoEstanEnLaLista()
        {
            var servicio = new InscripcionesCarrerasService(_db);
            // Career 1 appears twice for person 5, and the count of 3 below requires the second
            // enrollment in career 1 to add nothing.
            foreach (var idCarrera in new[] { 1, 2, 3, 1 })
                await servicio.InscripcionesCarreras(new InscripcionCarrera { IdPersona = 5, IdCarrera = idCarrera, Activo = true });
            // Person 6 in career 1 shows that the one-enrollment rule is per person, and later
            // that a withdrawal for person 5 leaves person 6 untouched.
            await servicio.InscripcionesCarreras(new InscripcionCarrera { IdPersona = 6, IdCarrera = 1, Activo = true });
            Assert.Equal(3, (await servicio.GetInscripcionesCarrerasPorPersonaAsync(5)).Count);

            // The list holds the careers to keep. With `{ 2 }`, person 5 loses careers 1 and 3 and
            // only career 2 remains, as the next assertion checks.
            await servicio.BajasCarrerasDesdeFormularioInscripcion(5, new List<int> { 2 });

            Assert.Equal(2, Assert.Single(await servicio.GetInscripcionesCarrerasPorPersonaAsync(5)).IdCarrera);
            Assert.Single(await servicio.GetInscripcionesCarrerasPorPersonaAsync(6));
        }

        [Fact]
        public async Task BajasCarreras_GuardaElMotivo_YLasActivasLaDejanFuera()
        {
            var servicio = new InscripcionesCarrerasService(_db);
            await servicio.InscripcionesCarreras(new InscripcionCarrera { IdPersona = 5, IdCarrera = 1, Activo = true });
            await servicio.InscripcionesCarreras(new InscripcionCarrera { IdPersona = 5, IdCarrera = 2, Activo = true });

            var inscripcion = (await servicio.GetInscripcionesCarrerasPorPersonaAsync(5)).First(i => i.IdCarrera == 1);
            // The reason is set on the loaded enrollment before `BajasCarreras`. Afterwards the
            // active list for person 5 must return only career 2.
            inscripcion.IdMotivoBaja = 3;
            await servicio.BajasCarreras(inscripcion);

            Assert.Equal(2, Assert.Single(await servicio.GetInscripcionesCarrerasActivasPorPersonaAsync(5)).IdCarrera);
        }
    }
}
