/*
 * Reads and writes enrollment records, and links between career-subject entries and LMS course
 * ids, through one injected EF Core context. Enrollment lists filtered by student, career-subject
 * or period skip rows whose state id is 5, and single lookups return null when nothing matches.
 * Enrollment writes report failure as 0 or false, while the LMS link methods rethrow errors as a
 * plain Exception carrying the message. Linking checks each pair before inserting it, and
 * unlinking from the course form removes the course's links that are absent from the given list.
 */
using Microsoft.EntityFrameworkCore;
using myEduSis.Data;
using myEduSis.Models;

namespace myEduSis.Services
{
    public class MatriculacionesService
    {
        /// <summary>
        /// Shared by every method; each write saves all changes this context tracks, not just the
        /// entity passed in.
        /// </summary>
        private readonly MyEduSisContext _context;

        public MatriculacionesService(MyEduSisContext context)
        {
            _context = context;
        }

        public async Task<List<Matriculacion>> GetMatriculacionesPorIdPersonaAsync(int IdPersona)
        {
            try
            {
                return await _context.Matriculaciones.Where(p => p.IdAlumno == IdPersona && p.IdEstadoMatricula!=5).ToListAsync();
            }
            catch (Exception e)
            {
                // Callers get a base Exception with the original message, without the original
                // type or inner exception.
                throw new Exception(e.Message);
            }
        }

        public async Task<Matriculacion> GetMatriculacionPorIdAsync(int Id)
        {
            // No state filter here, so a row with state id 5 is still returned.
            return await _context.Matriculaciones.Where(p => p.Id == Id).FirstOrDefaultAsync();
        }

        public async Task<Matriculacion> GetMatriculacionPorIdEquivalenciaAsync(int IdEquivalencia)
        {
            // With no ordering, if several enrollments share the equivalence id, which one comes
            // back is not fixed.
            return await _context.Matriculaciones.Where(p => p.idEquivalencia == IdEquivalencia).FirstOrDefaultAsync();
        }

        public async Task<List<Matriculacion>> GetMatriculacionesPorIdAsignaturaCarreraAsync(int idAsignaturaCarrera)
        {
            return await _context.Matriculaciones.Where(p => p.IdAsignaturaCarrera == idAsignaturaCarrera && p.IdEstadoMatricula!=5).ToListAsync();
        }

        public async Task<List<Matriculacion>> GetMatriculacionesPorIdPeriodoMatriculacionAsync(int idPeriodo)
        {
            return await _context.Matriculaciones.Where(p => p.IdMatriculacionPeriodo == idPeriodo && p.IdEstadoMatricula != 5).ToListAsync();
        }

        public async Task<List<Matriculacion>> GetMatriculacionesAsync()
        {
            // Unfiltered, so this includes state-5 rows that the filtered lists leave out.
            return await _context.Matriculaciones.ToListAsync();
        }
        public async Task<List<AsignaturaCarreraViewModel>> GetAsignaturasCarrerasIncludesAsync()
        {
            // Only active rows, sorted by career name then Orden; the projection runs in SQL, so
            // the navigations need no Include. A row reads like "Career / Subject".
            return await _context.AsignaturasCarreras
                .Where(ac=>ac.Activo==true)
                 .OrderBy(ac => ac.Carrera.Nombre)
                 .ThenBy(ac => ac.Orden)
                 .Select(ac => new AsignaturaCarreraViewModel
                 {
                     Id = ac.Id,
                     Nombre = ac.Carrera.Nombre + " / " + ac.Asignatura.Nombre,
                 })
                 .ToListAsync();
        }



        public async Task<List<AsignaturaCarreraLms>> GetAsignaturaCarreraLmsPorIdLmsCourseAsync(int CourseId)
        {
            // One course id can be linked to several career-subjects, hence a list.
            return await _context.AsignaturasCarrerasLms.Where(p => p.IdLms == CourseId).ToListAsync();
        }
        public async Task<List<AsignaturaCarreraLms>> GetAsignaturaCarreraLmsPorIdAsignaturaCarreraAsync(int idAsignaturaCarrera)
        {
            return await _context.AsignaturasCarrerasLms.Where(p => p.IdAsignaturaCarrera == idAsignaturaCarrera).ToListAsync();
        }

        private async Task<bool> ExisteAsignacionLms(int CourseId, int IdAsignaturaCarrera)
        {
            // Matches on both ids, so the same career-subject may still be linked to other
            // courses.
            return await _context.AsignaturasCarrerasLms.AnyAsync(i => i.IdLms == CourseId && i.IdAsignaturaCarrera == IdAsignaturaCarrera);
        }



        public async Task<int> PostMatriculaciones(Matriculacion m)
        {
            try
            {
                _context.Matriculaciones.Add(m);
                await _context.SaveChangesAsync();
                // After the save, EF has filled m.Id with the stored key.
                return m.Id;
            }
            catch (Exception e)
            {
                // 0 signals failure; m stays tracked as Added, so a later save on this context
                // would try it again.
                return 0;
            }
        }

        public async Task<bool> PutMatriculaciones(Matriculacion m)
        {
            try
            {
                // Update marks every property modified, so all columns are written from m.
                _context.Matriculaciones.Update(m);
                await _context.SaveChangesAsync();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        public async Task<bool> DeleteMatriculaciones(Matriculacion m)
        {
            try
            {
                _context.Matriculaciones.Remove(m);
                await _context.SaveChangesAsync();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }



        /// <summary>
        /// Each id is checked and saved separately: ids [3,3,7] for course 12, with 7 already
        /// linked, insert only (3,12). An error partway keeps the earlier inserts.
        /// </summary>
        public async Task<bool> InscripcionesAsignaturasCarrerasLms(List<int>_idAsignaturasCarreras, int _idLms)
        {
            try
            {
                foreach (int id in _idAsignaturasCarreras)
                {
                    bool existe = await ExisteAsignacionLms(_idLms, id);
                    if (!existe)
                    {
                        AsignaturaCarreraLms ic = new AsignaturaCarreraLms();
                        ic.IdAsignaturaCarrera = id;
                        ic.IdLms = _idLms;
                        _context.AsignaturasCarrerasLms.Add(ic);
                        await _context.SaveChangesAsync();
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public async Task<bool> BajasAsignaturasCarrerasLmsDesdeFormularioCursos(int CourseId, List<int> idAsignaturasCarreras)
        {
            try
            {
                // Course 12 linked to 3, 5 and 9 with list [3,9] loses only 5; an empty list
                // removes every link of the course.
                List<AsignaturaCarreraLms> asignaturasCarrerasCurso = _context.AsignaturasCarrerasLms.Where(ic => ic.IdLms == CourseId).ToList();
                List<AsignaturaCarreraLms> asignaturasCarrerasBaja = asignaturasCarrerasCurso.Where(ic => !idAsignaturasCarreras.Contains(ic.IdAsignaturaCarrera)).ToList();

                // Skips the save when there is nothing to remove.
                if (asignaturasCarrerasBaja.Any())
                {
                    _context.AsignaturasCarrerasLms.RemoveRange(asignaturasCarrerasBaja);
                    _context.SaveChanges();
                }
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public async Task<bool> BajasAsignaturasCarrerasLms(AsignaturaCarreraLms p)
        {
            try
            {
                bool existe = await ExisteAsignacionLms(p.IdLms, p.IdAsignaturaCarrera);
                // Returns true whether or not the pair existed; when it does, p's values are
                // written as an update.
                if (existe)
                {
                    _context.AsignaturasCarrerasLms.Update(p);
                    await _context.SaveChangesAsync();
                }
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

    }
}
