/*
 * Tests the person, user, authentication and student and teacher info services. The `Persona`
 * helper creates a person plus an active user with a given role, and most tests start from it. The
 * tests check that the password is stored transformed, that login works only with the right
 * password of an active user, and that lookups by document or email work. They also check that the
 * student list yields one row per career enrollment while the teacher list is chosen by role 3,
 * and that info records can be saved, edited and read by person.
 */
using myEduSis.Data;
using myEduSis.Models;
using myEduSis.Services;

namespace myEduSis.Tests
{
    public class ServiciosPersonasTests
    {
        private readonly MyEduSisContext _db = Db.Nueva();

        private async Task<int> Persona(string nombre, int rol)
        {
            var id = await new PersonasService(_db).PostPersona(new Persona { Nombre = nombre, Apellido = "Paz", Documento = "D" + nombre, Email = nombre + "@x.ar" });
            await new UsersService(_db).PostUsuario(new Usuario { IdPersona = id, IdRol = rol, Email = nombre + "@x.ar", Contrasena = "clave", Activo = true });
            return id;
        }

        [Fact]
        public async Task AuthenticateAsync_AceptaSoloLaClaveCorrectaDeUnUsuarioActivo()
        {
            var auth = new AuthService(_db);
            var id = await Persona("ana", 2);
            var usuario = await new UsersService(_db).GetUserByIdAsync(id);

            // The stored password is a fixed 32-character hex string rather than `"clave"`, so
            // `PostUsuario` transforms it before saving. Login with `"clave"` on the next line
            // must then succeed against that stored form.
            Assert.Equal("fbc71ce36cc20790f2eeed2197898e71", usuario.Contrasena);
            Assert.Equal(id, (await auth.AuthenticateAsync("ana@x.ar", "clave"))!.IdPersona);
            Assert.Null(await auth.AuthenticateAsync("ana@x.ar", "otra"));

            usuario.Activo = false;
            // The password is reset to plain `"clave"` before the update, so the later failure
            // comes from `Activo` being false, not from a wrong password. `GetUserByIdAsync` must
            // also return null for the inactive user.
            usuario.Contrasena = "clave";
            await new UsersService(_db).PutUsuario(usuario);
            Assert.Null(await auth.AuthenticateAsync("ana@x.ar", "clave"));
            Assert.Null(await new UsersService(_db).GetUserByIdAsync(id));
        }

        [Fact]
        public async Task PersonasService_CreaActualizaYBuscaPorIdDocumentoOEmail()
        {
            var servicio = new PersonasService(_db);
            var id = await Persona("ana", 2);

            var persona = await servicio.GetPersonaByIdAsync(id);
            persona.Apellido = "Sosa";
            Assert.True(await servicio.PutPersona(persona));

            // The document `"Dana"` matches while the email does not, and the person is still
            // found, so either field is enough.
            Assert.Equal("Sosa", (await servicio.GetPersonaByDocumentoOrEmailAsync("Dana", "nadie@x.ar")).Apellido);
            Assert.Equal(id, (await servicio.GetPersonaByDocumentoOrEmailAsync("0", "ana@x.ar")).Id);
            // Neither document `"0"` nor the unknown email matches, so the lookup returns null.
            Assert.Null(await servicio.GetPersonaByDocumentoOrEmailAsync("0", "nadie@x.ar"));
        }

        [Fact]
        public async Task Listas_EstudiantesConRol2FichaEInscripcionPorCarrera_ProfesoresConRol3()
        {
            var ana = await Persona("ana", 2);
            await Persona("beto", 2);
            var profe = await Persona("carla", 3);
            _db.Carreras.AddRange(new Carreras { IdCarrera = 1, Nombre = "Historia", Decreto = "1" }, new Carreras { IdCarrera = 2, Nombre = "Letras", Decreto = "2" });
            _db.MotivosBajas.Add(new MotivoBaja { Id = 7, Detalle = "Mudanza" });
            var ficha = await new EstudianteInfoService(_db).PostEstudianteInfo(new EstudianteInfo { PersonaId = ana });
            // The second enrollment is not active but carries reason 7. The student list still
            // includes it, one row per enrollment with the career name and the reason detail, or
            // null for the active one.
            _db.InscripcionesCarreras.AddRange(
                new InscripcionCarrera { IdPersona = ana, IdCarrera = 1, EstudianteInfoId = ficha, Activo = true },
                new InscripcionCarrera { IdPersona = ana, IdCarrera = 2, EstudianteInfoId = ficha, IdMotivoBaja = 7 });
            await _db.SaveChangesAsync();

            // The rows are sorted by career here because the test does not rely on the service's
            // order.
            var estudiantes = (await new PersonasService(_db).GetEstudiantesListaActivosAsync()).OrderBy(e => e.Carrera).ToList();
            Assert.Equal(new[] { "Historia", "Letras" }, estudiantes.Select(e => e.Carrera));
            // Beto has role 2 but no enrollment and produces no rows, so every row belongs to Ana.
            Assert.All(estudiantes, e => Assert.Equal(ana, e.Id));
            Assert.Equal(new[] { null, "Mudanza" }, estudiantes.Select(e => e.MotivoBaja));

            var profesores = await new PersonasService(_db).GetProfesoresListaActivosAsync();
            // Only Carla has role 3, so she alone appears among the teachers.
            Assert.Equal(profe, Assert.Single(profesores).Id);
        }

        [Fact]
        public async Task Fichas_DeEstudianteYProfesor_SeGuardanYSeLeenPorPersona()
        {
            var ana = await Persona("ana", 2);
            var estudiantes = new EstudianteInfoService(_db);
            var id = await estudiantes.PostEstudianteInfo(new EstudianteInfo { PersonaId = ana, LibroMatriz = "L1" });
            var ficha = await estudiantes.GetEstudianteInfoByIdPersonaAsync(ana);
            ficha.LibroMatriz = "L2";
            // Clearing the tracker detaches the loaded record, so the update receives an untracked
            // object and does not clash with a tracked instance.
            _db.ChangeTracker.Clear();
            // `PutEstudianteInfo` returns the id of the updated record.
            Assert.Equal(id, await estudiantes.PutEstudianteInfo(ficha));
            Assert.Equal("L2", (await estudiantes.GetEstudianteInfoByIdAsync(id)).LibroMatriz);

            var profesores = new ProfesorInfoService(_db);
            var idProfesor = await profesores.PostProfesorInfo(new ProfesorInfo { IdPersona = ana });
            _db.ChangeTracker.Clear();
            // A fresh object carrying only the same `Id` and `IdPersona` is enough for the update
            // to return that id.
            Assert.Equal(idProfesor, await profesores.PutProfesorInfo(new ProfesorInfo { Id = idProfesor, IdPersona = ana }));
            Assert.Equal(idProfesor, (await profesores.GetProfesorInfoByIdPersonaAsync(ana)).Id);
            Assert.Equal(ana, (await profesores.GetProfesorInfoByIdAsync(idProfesor)).IdPersona);
        }
    }
}
