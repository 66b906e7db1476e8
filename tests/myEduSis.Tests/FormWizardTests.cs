/*
 * Drives the student form end to end through an in-process test host, whose connection string
 * points at a fresh temp SQLite file seeded with two careers. Guardar loads a form page, scrapes
 * its antiforgery token and hidden ids, and posts the given fields to SaveStudent, following the
 * redirect. The tests cover the rendered dropdowns, a create followed by an update that drops a
 * career, and validation and duplicate errors that re-render the form without saving. Dispose
 * shuts the host, releases pooled connections and deletes the file.
 */
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using myEduSis.Data;
using myEduSis.Models;

namespace myEduSis.Tests
{
    // El formulario a través del host web real, con su propio archivo SQLite.
    public class FormWizardTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own file name and shares no
        /// data.
        /// </summary>
        private readonly string _archivo = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
        private readonly WebApplicationFactory<Program> _app;
        private readonly HttpClient _cliente;

        public FormWizardTests()
        {
            // Overriding the connection string makes Program's EnsureCreated build this file, with
            // its seed rows, when the host starts.
            _app = new WebApplicationFactory<Program>().WithWebHostBuilder(b => b.UseSetting("ConnectionStrings:MyEduSis", "Data Source=" + _archivo));
            _cliente = _app.CreateClient();
            // Careers have no seed rows, so two are added here for the option list and the
            // checkboxes.
            Usar(db =>
            {
                db.Carreras.AddRange(new Carreras { IdCarrera = 1, Nombre = "Historia", Decreto = "1" }, new Carreras { IdCarrera = 2, Nombre = "Letras", Decreto = "2" });
                db.SaveChanges();
            });
        }

        public void Dispose()
        {
            _app.Dispose();
            // Pooled SQLite connections can keep the file open, so pools are cleared before
            // deleting it.
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            File.Delete(_archivo);
        }

        /// <summary>
        /// Each call gets a fresh scope and context, so reads see what the host saved rather than
        /// entities tracked earlier.
        /// </summary>
        private void Usar(Action<MyEduSisContext> accion)
        {
            using var scope = _app.Services.CreateScope();
            accion(scope.ServiceProvider.GetRequiredService<MyEduSisContext>());
        }

        /// <summary>
        /// Fetches url first because the post needs that page's antiforgery token and its hidden
        /// EstudianteInfoId and PersonaId. On the blank form these are 0, so the save creates; on
        /// /Student/FormWizard/{id} they hold the saved ids, so it updates. The client follows the
        /// redirect, so the response is the reloaded form.
        /// </summary>
        private async Task<HttpResponseMessage> Guardar(string url, params (string, string)[] campos)
        {
            var pagina = await _cliente.GetStringAsync(url);
            // Group 1 captures the token value; the pattern relies on the attribute order of the
            // rendered hidden input.
            var token = Regex.Match(pagina, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;
            var valores = campos.Select(c => new KeyValuePair<string, string>(c.Item1, c.Item2)).ToList();
            valores.Add(new("__RequestVerificationToken", token));
            foreach (var oculto in new[] { "EstudianteInfoId", "PersonaId" })
                valores.Add(new(oculto, Regex.Match(pagina, $"id=\"{oculto}\" name=\"{oculto}\" type=\"hidden\" value=\"(\\d+)\"").Groups[1].Value));
            return await _cliente.PostAsync("/Student/SaveStudent", new FormUrlEncodedContent(valores));
        }

        /// <summary>
        /// A valid new student with the date as day/month/year and the decimal with a comma, as
        /// es-AR expects. Province is 6, Córdoba in the seeded order. Skip(1) drops the name for
        /// the error and rename cases.
        /// </summary>
        private static readonly (string, string)[] Ana =
        {
            ("Persona.Nombre", "Ana"), ("Persona.Apellido", "Paz"), ("Persona.Documento", "30111222"), ("Persona.Email", "ana@x.ar"),
            ("Persona.FechaNacimiento", "25/12/2000"), ("Persona.IdProvincia", "6"), ("PromedioSinAplazo", "7,5"), ("fotocopiaDni", "true")
        };

        [Fact]
        public async Task FormWizard_AbreConSusSeleccionablesLlenos()
        {
            // The root URL reaches FormWizard through the default route. Each option shows that
            // one ViewBag list was filled, and careers are matched by value and name.
            var pagina = await _cliente.GetStringAsync("/");

            Assert.Contains("id=\"formWizard\"", pagina);
            foreach (var opcion in new[] { ">DNI<", ">Soltero/a<", ">Santa Fe<", "<option value=\"2\">Letras</option>" })
                Assert.Contains(opcion, pagina);
        }

        [Fact]
        public async Task SaveStudent_GuardaPersonaFichaUsuarioEInscripciones_YAlReenviarActualizaYDaDeBaja()
        {
            // Posting IdCarreras twice binds both values into the list.
            var respuesta = await Guardar("/Student/FormWizard", Ana.Append(("IdCarreras", "1")).Append(("IdCarreras", "2")).ToArray());

            // RequestUri is the one after the redirect, so it is the edit URL carrying the new
            // PersonaId.
            var url = respuesta.RequestMessage!.RequestUri!.AbsolutePath;
            var pagina = await respuesta.Content.ReadAsStringAsync();
            Assert.Matches("^/Student/FormWizard/\\d+$", url);
            // The date comes back in dd/MM/yyyy through the edit-mode DisplayFormat. Career 2 is
            // shown selected because its enrolment is active.
            Assert.Contains("value=\"25/12/2000\"", pagina);
            Assert.Contains("<option selected=\"selected\" value=\"2\">Letras</option>", pagina);
            Usar(db =>
            {
                var ficha = db.EstudiantesInfo.Include(e => e.Persona).Single();
                // "7,5" parsed under es-AR is stored as 7.5m.
                Assert.Equal((new DateTime(2000, 12, 25), 7.5m, true), (ficha.Persona.FechaNacimiento!.Value, ficha.PromedioSinAplazo!.Value, ficha.fotocopiaDni));
                var usuario = db.Usuarios.Single();
                // Role 2 and Activo true are the controller's fixed values for a new student's
                // user.
                Assert.Equal((ficha.PersonaId, 2, "ana@x.ar", true), (usuario.IdPersona, usuario.IdRol, usuario.Email, usuario.Activo));
                Assert.Equal(new[] { 1, 2 }, db.InscripcionesCarreras.Where(i => i.EstudianteInfoId == ficha.EstudianteInfoId).Select(i => i.IdCarrera).OrderBy(i => i));
            });

            // Resubmits from the edit page with a new name and only career 2; the appended
            // Persona.Nombre replaces the one skipped.
            await Guardar(url, Ana.Skip(1).Append(("Persona.Nombre", "Ana María")).Append(("IdCarreras", "2")).ToArray());

            Usar(db =>
            {
                // The person and record are updated in place, the career 1 enrolment is gone, and
                // career 2 remains a single row.
                Assert.Equal("Ana María", db.Personas.Single().Nombre);
                Assert.Single(db.EstudiantesInfo);
                Assert.Equal(2, db.InscripcionesCarreras.Single().IdCarrera);
            });
        }

        [Fact]
        public async Task SaveStudent_ConErroresVuelveConSusMensajesYNoGuarda()
        {
            // Without Persona.Nombre the Required check fails, so the default English message is
            // shown and no person is stored.
            var sinNombre = await (await Guardar("/Student/FormWizard", Ana.Skip(1).ToArray())).Content.ReadAsStringAsync();
            Assert.Contains("The Nombre field is required.", sinNombre);
            Usar(db => Assert.Empty(db.Personas));

            await Guardar("/Student/FormWizard", Ana);
            // The second post to the blank form has PersonaId 0 and the same document, so the
            // duplicate error is shown and the count stays at one.
            var repetida = await (await Guardar("/Student/FormWizard", Ana)).Content.ReadAsStringAsync();
            Assert.Contains("Ya existe una persona con ese documento o e-mail.", repetida);
            Usar(db => Assert.Single(db.Personas));
        }
    }
}
