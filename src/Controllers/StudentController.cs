/*
 * Serves the student form. The GET action loads a person's student record, person data and active
 * career enrolments, or a blank record, and renders the form with four dropdown lists. The POST
 * action validates the submission and rejects a new person whose document or e-mail is already
 * stored. It then either creates the person, the student record and a login user, or updates the
 * existing person and record. Next it syncs enrolments with the checked careers and redirects to
 * the GET action for that person. The dropdowns travel in ViewBag, so both paths that render the
 * view first call CargarSeleccionables.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using myEduSis.Models;
using myEduSis.Services;

namespace myEduSis.Controllers
{
    public class StudentController : Controller
    {
        private readonly PersonasService _personasService;
        private readonly EstudianteInfoService _estudianteInfoService;
        private readonly InscripcionesCarrerasService _inscripcionesCarrerasService;
        private readonly UsersService _usersService;
        private readonly TiposDocumentosService _tiposDocumentosService;
        private readonly EstadosCivilesService _estadosCivilesService;
        private readonly ProvinciasService _provinciasService;
        private readonly CarrerasService _carrerasService;

        public StudentController(PersonasService personasService, EstudianteInfoService estudianteInfoService,
            InscripcionesCarrerasService inscripcionesCarrerasService, UsersService usersService,
            TiposDocumentosService tiposDocumentosService, EstadosCivilesService estadosCivilesService,
            ProvinciasService provinciasService, CarrerasService carrerasService)
        {
            _personasService = personasService;
            _estudianteInfoService = estudianteInfoService;
            _inscripcionesCarrerasService = inscripcionesCarrerasService;
            _usersService = usersService;
            _tiposDocumentosService = tiposDocumentosService;
            _estadosCivilesService = estadosCivilesService;
            _provinciasService = provinciasService;
            _carrerasService = carrerasService;
        }

        /// <summary>
        /// With no id, the view gets an empty record whose PersonaId is 0, which SaveStudent reads
        /// as a new student. With an id but no stored record, the fallback record still carries
        /// that PersonaId, so the posted form takes the update branch. IdCarreras is filled from
        /// active enrolments only, so the career boxes show what is active now.
        /// </summary>
        public async Task<IActionResult> FormWizard(int? id)
        {
            var estudiante = new EstudianteInfo();
            if (id.HasValue)
            {
                estudiante = await _estudianteInfoService.GetEstudianteInfoByIdPersonaAsync(id.Value) ?? new EstudianteInfo { PersonaId = id.Value };
                estudiante.Persona = await _personasService.GetPersonaByIdAsync(id.Value);
                estudiante.IdCarreras = (await _inscripcionesCarrerasService.GetInscripcionesCarrerasActivasPorPersonaAsync(id.Value))
                    .Select(ic => ic.IdCarrera).ToList();
            }
            await CargarSeleccionables();
            return View(estudiante);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public async Task<IActionResult> SaveStudent(EstudianteInfo estudiante)
        {
            var persona = estudiante.Persona;
            // The duplicate lookup runs only for a new person and only when validation passed, so
            // the Required Documento and Email are present. An edit can keep its own document and
            // e-mail without matching itself.
            if (ModelState.IsValid && estudiante.PersonaId == 0
                && await _personasService.GetPersonaByDocumentoOrEmailAsync(persona.Documento, persona.Email) != null)
            {
                // An empty key attaches the message to the form as a whole rather than to one
                // field.
                ModelState.AddModelError(string.Empty, "Ya existe una persona con ese documento o e-mail.");
            }
            if (!ModelState.IsValid)
            {
                // The dropdown lists are not posted back, so they are rebuilt before the form is
                // shown again with the submitted values and errors.
                await CargarSeleccionables();
                return View("FormWizard", estudiante);
            }

            if (estudiante.PersonaId == 0)
            {
                // The returned id becomes the PersonaId that the student record, the user and the
                // enrolments below are tied to.
                estudiante.PersonaId = await _personasService.PostPersona(persona);
                await _estudianteInfoService.PostEstudianteInfo(estudiante);
                // El formulario no pide contraseña: la primera es el número de documento.
                await _usersService.PostUsuario(new Usuario { IdPersona = persona.Id, IdRol = 2, Email = persona.Email, Contrasena = persona.Documento, Activo = true });
            }
            else
            {
                // The posted Persona gets its key from PersonaId, so the update targets the person
                // this record belongs to.
                persona.Id = estudiante.PersonaId;
                await _personasService.PutPersona(persona);
                await _estudianteInfoService.PutEstudianteInfo(estudiante);
            }

            // Runs on both branches. For a new student, EstudianteInfoId is the key set when the
            // record was stored; for an edit, it is the value posted from the hidden field.
            foreach (var idCarrera in estudiante.IdCarreras)
            {
                // Re-saving a career that is already active must not add a second row; saving
                // career 2 twice leaves one enrolment.
                await _inscripcionesCarrerasService.InscripcionesCarreras(new InscripcionCarrera { IdPersona = estudiante.PersonaId, IdCarrera = idCarrera, EstudianteInfoId = estudiante.EstudianteInfoId, Activo = true });
            }
            // Comes after the loop and receives the full checked list, so enrolments for careers
            // left unchecked are dropped while checked ones stay.
            await _inscripcionesCarrerasService.BajasCarrerasDesdeFormularioInscripcion(estudiante.PersonaId, estudiante.IdCarreras);

            // Redirecting after the post means a refresh reloads the saved form instead of
            // resubmitting it.
            return RedirectToAction("FormWizard", new { id = estudiante.PersonaId });
        }

        /// <summary>
        /// Careers use IdCarrera as the option value and the other three lists use Id; every list
        /// shows Nombre as its text.
        /// </summary>
        private async Task CargarSeleccionables()
        {
            ViewBag.TiposDocumentos = new SelectList(await _tiposDocumentosService.GetTiposDocumentosAsync(), "Id", "Nombre");
            ViewBag.EstadosCiviles = new SelectList(await _estadosCivilesService.GetEstadosCivilesAsync(), "Id", "Nombre");
            ViewBag.Provincias = new SelectList(await _provinciasService.GetProvinciasAsync(), "Id", "Nombre");
            ViewBag.Carreras = new SelectList(await _carrerasService.GetCarrerasAsync(), "IdCarrera", "Nombre");
        }
    }
}
