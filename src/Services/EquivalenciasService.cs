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
            return await _context.Equivalencias.Where(p => p.Id == Id).FirstOrDefaultAsync();
        }

       public async Task<List<Equivalencia>> GetEquivalenciasByIdAlumnoAsync(int IdAlumno)
        {
            return await _context.Equivalencias.Where(p => p.IdAlumno == IdAlumno).ToListAsync();
        }

        public async Task<List<EquivalenciaListaViewModel>> GetEquivalenciasListaAsync()
        {

            var query = from eq in _context.Equivalencias

                        // 1. Unir con InscripcionCarrera
                        join ic in _context.InscripcionesCarreras on eq.IdInscripcionCarrera equals ic.Id

                        // 2. Unir con Carrera (desde InscripcionCarrera)
                        join car in _context.Carreras on ic.IdCarrera equals car.IdCarrera

                        // 3. Unir con Alumnos (tabla Persona)
                        join p in _context.Persona on eq.IdAlumno equals p.Id

                        // 4. Unir con Materia para MATERIA_PENDIENTE (que es un int y puede ser 0)
                        join mp in _context.Materias on eq.MateriaPendiente equals mp.Id

                        // 5. Unir con Materia para MATERIA_INSCRIPTA (que es un int)
                        join mi in _context.Materias on eq.MateriaInscripta equals mi.Id

                        // 6. Ordenar
                        orderby eq.Id descending

                        // 7. Proyectar los resultados
                        select new EquivalenciaListaViewModel
                {
                    // Campos de Equivalencia
                    Id = eq.Id,
                    EsOtraInstitucion = eq.EsOtraInstitucion ?? "N", // Manejar si puede ser NULL
                    EsOtraCarrera = eq.EsOtraCarrera ?? "N", // Manejar si puede ser NULL
                    EsPorCredito = eq.EsPorCredito ?? "N", // Manejar si puede ser NULL
                    Titulo = eq.Titulo,
                    FechaCreacion = eq.FechaCreacion,
                    Activo = eq.Activo ?? false, // Manejar si puede ser NULL

                    // Campos de Carrera (a través de InscripcionCarrera)
                    NombreCarrera = car.Nombre,

                    // Campos de Persona (Alumno)
                    NombreCompletoAlumno = p.NombreCompleto,

                    // Campos de OrigenMateria (independientes)
                    NombreOrigenMateria = eq.OrigenMateria,

                    // Campos de Materia para MATERIA_PENDIENTE (puede ser 0 o NULL en la BD)
                    Cod_materia_Pendiente = mp.Id != 0 ? mp.CodMateria : null,
                    Nombre_materia_pendiente = mp.Descripcion ??  null,

                    // Campos de Materia para MATERIA_INSCRIPTA
                    Cod_materia_inscripta = mi.CodMateria,
                    NombreMateriaInscripta = mi.Descripcion
                };

            return await query.ToListAsync();
        }
        public async Task<int> CrearEquivalencia(Equivalencia p)
        {
            try
            {
                _context.Equivalencias.Add(p);
                await _context.SaveChangesAsync();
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
