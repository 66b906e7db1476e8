/*
 * Calls the administration services directly against an in-memory SQLite context made for each
 * test instance. The services cover equivalences, payment coupons, academic periods, categories
 * and the seeded catalogs. Sembrar adds one career with one subject and three persons enrolled in
 * it, the third inactive. Several tests clear the change tracker between calls so each call loads
 * entities from the database. Two tests read an entity and keep it tracked while activating the
 * same id, checking that activation still succeeds in that context.
 */
using myEduSis.Data;
using myEduSis.Models;
using myEduSis.Services;

namespace myEduSis.Tests
{
    public class ServiciosAdministracionTests
    {
        /// <summary>
        /// Db.Nueva opens a private in-memory database that lives as long as this context. A new
        /// instance per test means each test starts with only the seed rows.
        /// </summary>
        private readonly MyEduSisContext _db = Db.Nueva();

        // Ana (con pago) y Beto (sin pago) inscriptos en Historia; Carla con su inscripción inactiva.
        private void Sembrar()
        {
            _db.Carreras.Add(new Carreras { IdCarrera = 1, Nombre = "Historia", Decreto = "1" });
            _db.Asignaturas.Add(new Asignaturas { IdAsignatura = 10, Nombre = "Latín" });
            // Id 100 is the career subject that the equivalences point to.
            _db.AsignaturasCarreras.Add(new AsignaturaCarrera { Id = 100, IdCarrera = 1, IdAsignatura = 10, Activo = true });
            // Documento and Email reuse the name only to meet Required; Activo is false only for
            // person 3.
            foreach (var (id, nombre) in new[] { (1, "Ana"), (2, "Beto"), (3, "Carla") })
            {
                _db.Personas.Add(new Persona { Id = id, Nombre = nombre, Apellido = "Paz", Documento = nombre, Email = nombre });
                _db.InscripcionesCarreras.Add(new InscripcionCarrera { IdPersona = id, IdCarrera = 1, Activo = id != 3 });
            }
            _db.SaveChanges();
        }

        [Fact]
        public async Task Equivalencias_AltaModificacionBaja_YListaConNombres()
        {
            Sembrar();
            var servicio = new EquivalenciasService(_db);
            // Created first, for person 2, so it is the older entry.
            var vieja = await servicio.CrearEquivalencia(new Equivalencia { IdAlumno = 2, IdAsignaturaCarrera = 100, Institucion = "ISFD 1" });
            var id = await servicio.CrearEquivalencia(new Equivalencia { IdAlumno = 1, IdAsignaturaCarrera = 100, Institucion = "ISFD 2" });

            var equivalencia = await servicio.GetEquivalenciaByIdAsync(id);
            equivalencia.Resolucion = "R-7";
            await servicio.ActualizarEquivalencia(equivalencia);

            var lista = await servicio.GetEquivalenciasListaAsync();
            // The list is expected newest first, with the later id ahead of the older one.
            Assert.Equal(new[] { id, vieja }, lista.Select(e => e.Id));
            // Names are resolved through person, career and subject; the student's name is Nombre,
            // a space, then Apellido, and Resolucion shows the update.
            Assert.Equal(("Ana Paz", "Historia", "Latín", "R-7"), (lista[0].AlumnoNombre, lista[0].CarreraNombre, lista[0].AsignaturaNombre, lista[0].Resolucion));

            // Only person 1's equivalence is returned for that student.
            Assert.Equal(id, Assert.Single(await servicio.GetEquivalenciasByIdAlumnoAsync(1)).Id);
            await servicio.EliminarEquivalencia(equivalencia);
            // After deleting person 1's equivalence, only person 2's remains.
            Assert.Equal(vieja, Assert.Single(await servicio.GetEquivalenciasAsync()).Id);
        }

        [Fact]
        public async Task Cupones_ListaAlumnosConYSinPago_YUnCuponInactivoNoListaNada()
        {
            Sembrar();
            var servicio = new PagosService(_db);
            var idCupon = await servicio.CrearCuponPago(new CuponPago { Descripcion = "Marzo", Activo = true });
            var fecha = new DateTime(2026, 3, 10);
            // Only person 1 pays this coupon; person 2 has no payment, and person 3's inactive
            // enrolment keeps them off the list.
            var idPago = await servicio.CrearCuponPagoAlumno(new CuponPagoAlumno { IdCuponPago = idCupon, IdAlumno = 1, FechaPago = fecha, Importe = 100 });
            // Clearing the tracker makes the next query read from the database instead of
            // returning tracked instances.
            _db.ChangeTracker.Clear();

            // Sorted here because the service's own order is not what is checked.
            var lista = (await servicio.GetAlumnosCuponesPagosByIdCuponPago(idCupon)).OrderBy(a => a.IdPersona).ToList();
            // Two rows: persons 1 and 2, with person 3 left out by the inactive enrolment.
            Assert.Equal(2, lista.Count);
            Assert.Equal(("Ana Paz", "Historia", idCupon, idPago, fecha), (lista[0].Nombre, lista[0].Carrera, lista[0].IdCuponPago, lista[0].IdCuponPagoAlumno, lista[0].FechaPago));
            // Person 2 has no payment, so the payment id and date come back null.
            Assert.Equal((2, (long?)null, (DateTime?)null), (lista[1].IdPersona, lista[1].IdCuponPagoAlumno, lista[1].FechaPago));

            // Once the coupon is inactive, its list is empty even though a payment exists.
            Assert.True(await servicio.InactivarCuponPago(idCupon));
            Assert.Empty(await servicio.GetAlumnosCuponesPagosByIdCuponPago(idCupon));
        }

        [Fact]
        public async Task Cupones_ActivarInactivarYActualizar_UnCuponDesconocidoDaFalso()
        {
            var servicio = new PagosService(_db);
            // Created without setting Activo, so it starts false.
            var id = await servicio.CrearCuponPago(new CuponPago { Descripcion = "Abril" });
            _db.ChangeTracker.Clear();

            Assert.True(await servicio.ActivarCuponPago(id));
            Assert.True((await servicio.GetCuponPagoPorId(id)).Activo);
            _db.ChangeTracker.Clear();
            Assert.True(await servicio.InactivarCuponPago(id));
            // Index 0 works because this is the only coupon.
            Assert.False((await servicio.GetCuponesPagos())[0].Activo);
            // Unknown id 99 makes both calls return false.
            Assert.False(await servicio.ActivarCuponPago(99));
            Assert.False(await servicio.InactivarCuponPago(99));

            // The update is applied to a freshly loaded coupon after clearing the tracker.
            _db.ChangeTracker.Clear();
            var cupon = await servicio.GetCuponPagoPorId(id);
            cupon.Descripcion = "Mayo";
            await servicio.ActualizarCuponPago(cupon);
            Assert.Equal("Mayo", (await servicio.GetCuponPagoPorId(id)).Descripcion);
        }

        [Fact]
        public async Task PeriodosAcademicos_ActivarEInactivarTrasLeerloEnElMismoContexto()
        {
            var servicio = new PeriodosAcademicosService(_db);
            var id = await servicio.PostPeriodosAcademicos(new PeriodoAcademico { Nombre = "2026" });
            _db.ChangeTracker.Clear();

            // periodo stays tracked while activation runs on the same id in the same context, and
            // the call must still return true.
            var periodo = await servicio.GetPeriodosAcademicosByIdAsync(id);
            Assert.True(await servicio.ActivarPeriodosAcademicosAsync(id));
            Assert.True((await servicio.GetPeriodosAcademicosByIdAsync(id)).activo);
            _db.ChangeTracker.Clear();
            Assert.True(await servicio.InactivarPeriodosAcademicosAsync(id));
            Assert.False((await servicio.GetPeriodosAcademicosAsync())[0].activo);

            // The object read before activation is put back after clearing; only its new name is
            // checked.
            _db.ChangeTracker.Clear();
            periodo.Nombre = "Ciclo 2026";
            await servicio.PutPeriodosAcademicos(periodo);
            Assert.Equal("Ciclo 2026", (await servicio.GetPeriodosAcademicosByIdAsync(id)).Nombre);
        }

        [Fact]
        public async Task Categorias_ListasPorPeriodoYPadre_ActivarEInactivarTrasLeerlaEnElMismoContexto()
        {
            var servicio = new CategoriasService(_db);
            // Categories form a tree through IdPadre and belong to a period: raiz is top-level in
            // period 1, hija is its child, and a third sits in period 2.
            var raiz = await servicio.PostCategorias(new Categoria { Nombre = "2026", IdPeriodoAcademico = 1 });
            var hija = await servicio.PostCategorias(new Categoria { Nombre = "Historia", IdPadre = raiz, IdPeriodoAcademico = 1 });
            await servicio.PostCategorias(new Categoria { Nombre = "2025", IdPeriodoAcademico = 2 });

            // Period 1 lists both of its categories in creation order and leaves out the period 2
            // one.
            Assert.Equal(new[] { raiz, hija }, (await servicio.GetCategoriasByPeriodosAcademicosAsync(1)).Select(c => c.Id));
            Assert.Equal(hija, Assert.Single(await servicio.GetCategoriasByParentCategoriaAsync(raiz)).Id);
            // Both the by-parent query and GetCategoriasPadresAsync return the child of raiz.
            Assert.Equal(hija, Assert.Single(await servicio.GetCategoriasPadresAsync(raiz)).Id);
            // The unfiltered list counts all three, regardless of period.
            Assert.Equal(3, (await servicio.GetCategoriasAsync()).Count);
            _db.ChangeTracker.Clear();

            // Read before activating and left tracked, as in the period test.
            var categoria = await servicio.GetCategoriaByIdAsync(hija);
            Assert.True(await servicio.ActivarCategoriaAsync(hija));
            Assert.True((await servicio.GetCategoriaByIdAsync(hija)).Activo);
            _db.ChangeTracker.Clear();
            Assert.True(await servicio.InactivarCategoriaAsync(hija));

            _db.ChangeTracker.Clear();
            // The earlier copy is put back after clearing; the saved row ends with IdLms 40 and
            // Activo false.
            categoria.IdLms = 40;
            await servicio.PutCategorias(categoria);
            var guardada = await servicio.GetCategoriaByIdAsync(hija);
            Assert.Equal((40, false), (guardada.IdLms, guardada.Activo));
        }

        [Fact]
        public async Task Catalogos_ListanLoSembrado()
        {
            // Etnias have no seed rows, so one is added.
            _db.Etnias.Add(new Etnia { Nombre = "Qom" });
            await _db.SaveChangesAsync();

            // 24 provinces, the DNI type and 5 marital statuses all come from the context's seed
            // data.
            Assert.Equal(24, (await new ProvinciasService(_db).GetProvinciasAsync()).Count);
            Assert.Contains(await new TiposDocumentosService(_db).GetTiposDocumentosAsync(), t => t.Nombre == "DNI");
            Assert.Equal(5, (await new EstadosCivilesService(_db).GetEstadosCivilesAsync()).Count);
            Assert.Equal("Qom", Assert.Single(await new EtniasService(_db).GetEtniasAsync()).Nombre);
        }
    }
}
