/*
 * Manages Equivalencia rows, each linking a student (a Persona) to an AsignaturaCarrera with an
 * institution and a resolution. Plain reads return raw rows. The list query joins in the career,
 * subject and student names for display. Create, update and delete each save at once and rethrow
 * failures as a plain Exception that keeps only the message.
 */
using Microsoft.EntityFrameworkCore;
using myEduSis.Data;
using myEduSis.Models;

namespace myEduSis.Services
{
    public class EquivalenciasService
    {
		private readonly MyEduSisContext _context;
    
        public EquivalenciasService(MyEduSisContext context)
        {
            _context = context;
        }

		public async Task<List<Equivalencia>> GetEquivalenciasAsync()
        {
            return await _context.Equivalencias.OrderByDescending(p => p.Id).ToListAsync();
        }

		public async Task<Equivalencia> GetEquivalenciaByIdAsync(int Id)
        {
            // Yields null when no row has this Id.
            return await _context.Equivalencias.Where(p => p.Id == Id).FirstOrDefaultAsync();
        }

       public async Task<List<Equivalencia>> GetEquivalenciasByIdAlumnoAsync(int IdAlumno)
        {
            // Returns an empty list when the student has no equivalences.
            return await _context.Equivalencias.Where(p => p.IdAlumno == IdAlumno).ToListAsync();
        }

        public async Task<List<EquivalenciaListaViewModel>> GetEquivalenciasListaAsync()
        {

            // These are inner joins, so an equivalence is left out of the list when its
            // AsignaturaCarrera, Carrera, Persona or Asignatura row is missing. It is not shown
            // with blank names.
            var query = from eq in _context.Equivalencias

                        // 1. Unir con AsignaturaCarrera
                        join ac in _context.AsignaturasCarreras on eq.IdAsignaturaCarrera equals ac.Id

                        // 2. Unir con Carrera (desde AsignaturaCarrera)
                        join car in _context.Carreras on ac.IdCarrera equals car.IdCarrera

                        // 3. Unir con Alumnos (tabla Persona)
                        join p in _context.Personas on eq.IdAlumno equals p.Id

                        // 4. Unir con Asignatura (desde AsignaturaCarrera)
                        join a in _context.Asignaturas on ac.IdAsignatura equals a.IdAsignatura

                        // 5. Ordenar
                        orderby eq.Id descending

                        // 6. Proyectar los resultados
                        select new EquivalenciaListaViewModel
                {
                    // Campos de Equivalencia
                    Id = eq.Id,
                    IdAlumno = eq.IdAlumno,
                    IdAsignaturaCarrera = eq.IdAsignaturaCarrera,
                    Institucion = eq.Institucion,
                    Resolucion = eq.Resolucion,
                    FechaAlta = eq.FechaAlta,

                    // Campos de Carrera (a través de AsignaturaCarrera)
                    CarreraNombre = car.Nombre,

                    // Campos de Persona (Alumno)
                    AlumnoNombre = p.Nombre + " " + p.Apellido,

                    // Campos de Asignatura
                    AsignaturaNombre = a.Nombre
                };

            // The query runs only here, as one database statement that includes the name
            // concatenation.
            return await query.ToListAsync();
        }
        public async Task<int> CrearEquivalencia(Equivalencia p)
        {
            try
            {
                _context.Equivalencias.Add(p);
                await _context.SaveChangesAsync();
                // Id is read after saving, so any key generated on insert is already on p.
                return p.Id;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public async Task<bool> ActualizarEquivalencia(Equivalencia p)
        {
            try
            {
                // Every property of p is written, so p must carry the full current state of the
                // row.
                _context.Equivalencias.Update(p);
                await _context.SaveChangesAsync();
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public async Task<bool> EliminarEquivalencia(Equivalencia p)
        {
            try
            {
                // Deletion goes by the key on p. If no such row exists, EF Core throws a
                // concurrency exception, which is rewrapped below.
                _context.Equivalencias.Remove(p);
                await _context.SaveChangesAsync();
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
    }
}
