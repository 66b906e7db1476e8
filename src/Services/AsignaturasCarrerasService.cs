using myEduSis.Data;
using Microsoft.EntityFrameworkCore;
using myEduSis.Models;

namespace myEduSis.Services
{
    /// <summary>
    /// Servicio que proporciona las asignaturas de cada carrera ofertadas por la institución.
    /// </summary>
    public class AsignaturasCarrerasService
    {
        private readonly MyEduSisContext _context;

        public AsignaturasCarrerasService(MyEduSisContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Información de las asignaturas que pertenecen a una carrera.
        /// </summary>
        /// <param name="idCarrera">Identificador de la carrera de interés.</param>
        /// <returns>Asignaturas que pertenecen a la carrera de interés.</returns>
        public async Task<List<AsignaturaCarrera>> GetAsignaturasCarrerasPorIdCarreraAsync(int idCarrera)
        {
            // Only active rows are returned; inactive links between subject and career are left
            // out.
            return await _context.AsignaturasCarreras   
                .Where(p => p.IdCarrera == idCarrera && p.Activo == true)    
                .ToListAsync();
        }

        /// <summary>
        /// Información de una asignatura específica.
        /// </summary>
        /// <param name="idAsignatura">Identificador de la asignatura de interés.</param>
        /// <returns>Información de interés de la asignatura.</returns>
        public async Task<List<AsignaturaCarrera>> GetAsignaturasCarrerasPorIdAsignaturaAsync(int idAsignatura)
        {
            return await _context.AsignaturasCarreras
                .Where(p => p.IdAsignatura == idAsignatura && p.Activo == true)
                .ToListAsync();
        }

        /// <summary>
        /// Servicio que proporciona información de todas las asignaturas ofertadas por la institución.
        /// </summary>
        /// <returns>Asignaturas existentes.</returns>
        public async Task<List<AsignaturaCarrera>> GetAsignaturasCarrerasAsync()
        {
            // Returns every row, including inactive ones, unlike the filtered queries above.
            return await _context.AsignaturasCarreras.ToListAsync();
        }

        /// <summary>
        /// Servicio que proporciona las opciones de los periodos cursados (ingreso, cuatrimestrales, anuales).
        /// </summary>
        /// <returns>Arreglo con los diferentes seleccionables predefinidos.</returns>
        public async Task<List<PeriodoCursado>> GetPeriodosCursadosAsync()
        {
            return await _context.PeriodosCursados.ToListAsync();
        }

        /// <summary>
        /// Información extendida de las asignaturas de cada carrera, incluyendo el Id de la misma.
        /// </summary>
        /// <returns>Las asignaturas que pertenecen a cada carrera.</returns>
        public async Task<List<AsignaturaCarreraViewModel>> GetAsignaturasCarrerasIncludesAsync()
        {
            // Ordered by career name and then by the order within the career, and the name joins
            // career and subject so entries from different careers can be told apart.
            return await _context.AsignaturasCarreras
            .Where(ac => ac.Activo)
            .OrderBy(ac => ac.Carrera.Nombre)
            .ThenBy(ac => ac.Orden)
            .Select(ac => new AsignaturaCarreraViewModel
            {
                Id = ac.Id,
                Nombre = ac.Carrera.Nombre + " / " + ac.Asignatura.Nombre,
                AnioCursado = ac.AnioDictado
            })
            .ToListAsync();
        }

        /// <summary>
        /// Obtiene las asignaturas carrera disponibles para un alumno específico, validando:
        /// - Pertenencia a sus carreras inscritas
        /// - Periodos de matriculación vigentes (por carrera)
        /// - Año de cursado permitido según su antigüedad
        /// </summary>
        /// <param name="studentId">ID de la persona del alumno.</param>
        /// <returns>Lista de AsignaturaCarreraViewModel disponibles para matrícula concreta.</returns>
        public async Task<List<AsignaturaCarreraViewModel>> GetAsignaturasCarrerasByAlumnoIncludesAsync(int studentId)
        {
            return await _context.AsignaturasCarreras
                .Where(ac => ac.Activo)
                // Asignaturas de carreras donde está inscrito
                .Where(ac => _context.InscripcionesCarreras
                    .Any(ic => ic.IdPersona == studentId && ic.Activo && ic.IdCarrera == ac.IdCarrera))
                // Año de cursado permitido según fecha de ingreso
                .Where(ac => _context.EstudiantesInfo
                    .Where(ei => ei.PersonaId == studentId)
                    .Select(ei => ei.fechaIngreso)
                    .FirstOrDefault() != null && ac.AnioDictado <= (DateTime.Now.Year - _context.EstudiantesInfo
                        .Where(ei => ei.PersonaId == studentId)
                        .Select(ei => ei.fechaIngreso)
                        .FirstOrDefault()!.Value.Year + 1))
                // Asignaturas de carreras con periodos activos
                .Where(ac => _context.MatriculacionesPeriodos
                    .Where(p => p.IdCarrera == ac.IdCarrera && DateTime.Now >= p.FechaHoraInicio && DateTime.Now <= p.FechaHoraFin)
                    .Select(p => p.IdPeriodoCursado)
                    .Contains(ac.IdPeriodoCursado))
                .OrderBy(ac => ac.Carrera.Nombre)
                .ThenBy(ac => ac.Orden)
                // Proyección a ViewModel
                .Select(ac => new AsignaturaCarreraViewModel
                {
                    Id = ac.Id,
                    Nombre = ac.Asignatura.Nombre,
                    AnioCursado = ac.AnioDictado
                })
                .ToListAsync();
        }

        /// <summary>
        /// Devuelve la lista completa de asignaturas (ignorando IdCarrera) para mostrar todas.
        /// Usado en modo directo para evitar el filtro por carreras del alumno.
        /// </summary>
        public async Task<List<AsignaturaListaViewModel>> GetAsignaturasListaCompletaAsync()
        {
            // Ordering by id after the name keeps subjects with the same name in a stable order.
            return await _context.Asignaturas
                                      .OrderBy(a => a.Nombre)
                                      .ThenBy(a => a.IdAsignatura)
                                      .Select(a => new AsignaturaListaViewModel { IdAsignatura = a.IdAsignatura, AsignaturaNombre = a.Nombre })
                                      .ToListAsync();
        }

        /// <summary>
        /// Información de las asignaturas-plan de estudio de un curso dado.
        /// </summary>
        /// <param name="CourseId">Identificador del curso de interés.</param>
        /// <returns>Datos de los cursos para tal inscripción.</returns>
        public async Task<List<AsignaturaCarreraLms>> GetAsignaturaCarreraLmsPorIdLmsCourseAsync(int CourseId)
        {
            // Returns every subject-career linked to the given course, with no filter on active
            // state.
            return await _context.AsignaturasCarrerasLms
                                                       .Where(p => p.IdLms == CourseId)
                                                       .ToListAsync();
        }

        /// <summary>
        /// Método auxiliar para comprobar la existencia de la inscripción.
        /// </summary>
        /// <param name="CourseId">Curso LMS.</param>
        /// <param name="IdAsignaturaCarrera">Asignatura-carrera seleccionada.</param>
        /// <returns>Verdadero o falso.</returns>
        private async Task<bool> ExisteAsignacionLms(int CourseId, int IdAsignaturaCarrera)
        {
            return await _context.AsignaturasCarrerasLms.AnyAsync(i => i.IdLms == CourseId && i.IdAsignaturaCarrera == IdAsignaturaCarrera);
        }

        /// <summary>
        /// Servicio que para dar de alta las inscripciones de los alumnos a cada curso en el LMS
        /// </summary>
        /// <param name="_idAsignaturasCarreras">Asignaturas para un plan de estudio.</param>
        /// <param name="_idLms">Curso asignado en el LMS.</param>
        /// <returns>Verdadero o falso.</returns>
        public async Task<bool> InscripcionesAsignaturasCarrerasLms(List<int> _idAsignaturasCarreras, int _idLms)
        {
            try
            {
                foreach (var item in _idAsignaturasCarreras)
                {
                    // Existing links are skipped, so repeating the call with the same ids adds no
                    // duplicates. Each new link is saved on its own, so a failure part way keeps
                    // the links saved before it.
                    var existe = await ExisteAsignacionLms(_idLms, item);
                    if (!existe)
                    {
                        var ac = new AsignaturaCarreraLms();
                        ac.IdAsignaturaCarrera = item;
                        ac.IdLms = _idLms;
                        _context.AsignaturasCarrerasLms.Add(ac);

                        await _context.SaveChangesAsync();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Rethrowing keeps only the message; the original exception type and stack trace
                // are lost to the caller.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Actualiza las inscripciones en el LMS de acuerdo a la selección realizada por el docente.
        /// </summary>
        /// <param name="CourseId">Curso elegido por el docente.</param>
        /// <param name="idAsignaturasCarreras">Asignaturas marcadas por el docente.</param>
        /// <returns>Verdadero o falso.</returns>
        public async Task<bool> BajasAsignaturasCarrerasLmsDesdeFormularioCursos(int CourseId, List<int> idAsignaturasCarreras)
        {
            try
            {
                // Links of this course whose subject-career was not among the ids submitted are
                // deleted; links that were submitted but do not exist are not created here. An
                // empty list removes every link of the course.
                var asignaturasCarrerasCurso = _context.AsignaturasCarrerasLms
                                                    .Where(ic => ic.IdLms == CourseId)
                                                    .ToList();

                var asignaturasCarrerasBaja = asignaturasCarrerasCurso
                                                .Where(ic => !idAsignaturasCarreras.Contains(ic.IdAsignaturaCarrera))
                                                .ToList();

                // Nothing is saved when every existing link is still selected.
                if (asignaturasCarrerasBaja.Any())
                {
                    _context.AsignaturasCarrerasLms.RemoveRange(asignaturasCarrerasBaja);
                    _context.SaveChanges();
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }   
    
        /// <summary>
        /// Servicio para actualizar la información del Lms cuando se da de baja un curso en el sistema.
        /// </summary>
        /// <param name="inscripcion">Datos del curso a bajar.</param>
        /// <returns>Verdadero o falso.</returns>
        public async Task<bool> BajasAsignaturasCarrerasLms(AsignaturaCarreraLms inscripcion)
        {
            try
            {
                // The entity is attached as modified only when a link with the same course and
                // subject-career already exists; otherwise nothing is written and the call still
                // reports true.
                var existe = await ExisteAsignacionLms(inscripcion.IdLms, inscripcion.IdAsignaturaCarrera);
                if (existe)
                {
                    _context.AsignaturasCarrerasLms.Update(inscripcion);
                    await _context.SaveChangesAsync();
                }
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }           
    
        /// <summary>
        /// Obtiene asignaturas-carrera disponibles para un alumno en periodo activo de matriculación,
        /// validando carreras, periodo activo, año cursado y requisitos de correlatividad.
        /// </summary>
        /// <param name="idPersona">Id de la persona del alumno.</param>
        /// <returns>Lista de AsignaturaCarrera que cumplen criterios.</returns>
        public List<AsignaturaCarrera> ObtenerAsignaturasDisponibles(int idPersona)
        {
            // 1. Obtener información del alumno
            var fechaIngreso = _context.EstudiantesInfo
                .Where(ei => ei.PersonaId == idPersona)
                .Select(ei => ei.fechaIngreso)
                .FirstOrDefault();

            // Year of study counts the calendar year of entry as year 1: entering in 2022 and
            // running in 2024 gives 2024 - 2022 + 1 = 3, so subjects taught in years 1 to 3
            // qualify. A student with no entry date is treated as year 1.
            int anioCursado = fechaIngreso.HasValue
                ? DateTime.Now.Year - fechaIngreso.Value.Year + 1
                : 1;

            // 1.1 Obtener carreras del alumno
            var carrerasAlumno = _context.InscripcionesCarreras
                .Where(ic => ic.IdPersona == idPersona && ic.Activo)
                .Select(ic => ic.IdCarrera)
                .ToList();

            // 1.2 Obtener carreras con periodo de matriculación activo
            var carrerasConPeriodoActivo = _context.MatriculacionesPeriodos
                .Where(p =>
                    carrerasAlumno.Contains(p.IdCarrera) &&
                    DateTime.Now >= p.FechaHoraInicio &&
                    DateTime.Now <= p.FechaHoraFin)
                .ToList()
                .Select(p => p.IdCarrera)
                .Distinct()
                .ToList();

            // With no open window for any of the student's careers, nothing is offered, and the
            // remaining queries are skipped.
            if (!carrerasConPeriodoActivo.Any())
                return new List<AsignaturaCarrera>();

            // 2. Obtener todas las matriculaciones del alumno
            var matriculacionesAlumno = _context.Matriculaciones
                .Where(m => m.IdAlumno == idPersona)
                .ToList();

            // 3. Obtener asignaturas candidatas
            var candidatas = _context.AsignaturasCarreras
                .Where(ac =>
                    carrerasConPeriodoActivo.Contains(ac.IdCarrera) &&
                    ac.Activo &&
                    ac.AnioDictado <= anioCursado &&
                    _context.MatriculacionesPeriodos
                        .Where(pm => pm.IdCarrera == ac.IdCarrera && DateTime.Now >= pm.FechaHoraInicio && DateTime.Now <= pm.FechaHoraFin)
                        .Select(pm => pm.IdPeriodoCursado)
                        .Contains(ac.IdPeriodoCursado) &&
                    !_context.Matriculaciones
                        .Where(m => m.IdAlumno == idPersona && (m.IdEstadoMatricula == 4 || m.IdEstadoMatricula == 1 || m.IdEstadoMatricula == 2))
                        .Select(m => m.IdAsignaturaCarrera)
                        .Contains(ac.Id))
                .ToList();

            // 4. Validar requisitos de correlatividad
            var disponibles = new List<AsignaturaCarrera>();
            foreach (var asignatura in candidatas)
            {
                // Requirements are looked up by subject and career, so a subject shared between
                // careers may carry different prerequisites in each one.
                var requisitos = _context.MatriculacionesRequisitos
                    .Where(r => r.IdAsignatura == asignatura.IdAsignatura && r.IdCarrera == asignatura.IdCarrera)
                    .ToList();

                // A prerequisite is met only when every requirement row for the subject has a
                // matching enrolment in the correlative subject-career; status 1 required accepts
                // an enrolment in status 1 or 2, status 2 required accepts only status 2.
                // Enrolments in status 4 never count toward a requirement. A subject with no
                // requirement rows passes.
                bool cumpleRequisitos = requisitos.Any()
                    ? requisitos.All(req => matriculacionesAlumno
                        .Where(m => m.IdEstadoMatricula != 4)
                        .Any(m => m.IdAsignaturaCarrera == req.IdAsignaturaCorrelativa &&
                            ((req.IdEstadoMatricula == 1 && (m.IdEstadoMatricula == 1 || m.IdEstadoMatricula == 2)) ||
                             (req.IdEstadoMatricula == 2 && m.IdEstadoMatricula == 2))))
                    : true;

                if (cumpleRequisitos)
                    disponibles.Add(asignatura);
            }

            return disponibles;
        }

    }
}
