/*
 * Looks up enrollment windows per career and study period. A window counts as open when the
 * current time lies between FechaHoraInicio and FechaHoraFin, inclusive. Some queries also require
 * Automatriculacion, which marks windows students may use to enroll themselves. Writes save at
 * once and rethrow failures as a plain Exception with the message.
 */
using Microsoft.EntityFrameworkCore;
using myEduSis.Data;
using myEduSis.Models;

namespace myEduSis.Services
{
    public class MatriculacionesPeriodosService
    {
        private readonly MyEduSisContext _context;
        public MatriculacionesPeriodosService(MyEduSisContext context)
        {
            _context = context;
        }

        public async Task<List<MatriculacionPeriodo>> GetMatriculacionesPeriodosActivosPorIdCarreraAsync(int idCarrera)
        {
            // Both bounds are inclusive: a window from 08:00 to 18:00 is still returned at exactly
            // 18:00.
            return await _context.MatriculacionesPeriodos.Where(p => p.IdCarrera == idCarrera && DateTime.Now >= p.FechaHoraInicio && DateTime.Now <= p.FechaHoraFin).ToListAsync();
        }

        public async Task<MatriculacionPeriodo> GetMatriculacionesPeriodosActivosPorIdCarreraAndIdPeriodoCursadoAsync(int idCarrera, int idPeriodoCursado)
        {
            // Returns the first open window for this career and study period, or null.
            return await _context.MatriculacionesPeriodos.Where(p => p.IdCarrera == idCarrera && DateTime.Now >= p.FechaHoraInicio && DateTime.Now <= p.FechaHoraFin && p.IdPeriodoCursado == idPeriodoCursado).FirstOrDefaultAsync();
        }

        public async Task<List<MatriculacionPeriodo>> GetMatriculacionesPeriodosActivosAutomatriculables()
        {
            return await _context.MatriculacionesPeriodos.Where(p => DateTime.Now >= p.FechaHoraInicio && DateTime.Now <= p.FechaHoraFin && p.Automatriculacion == true).ToListAsync();
        }

        public async Task<MatriculacionPeriodo> GetMatriculacionesPeriodosPorIdAsync(int Id)
        {
            return await _context.MatriculacionesPeriodos.Where(p => p.Id == Id).FirstOrDefaultAsync();
        }

        public async Task<List<MatriculacionPeriodo>> GetMatriculacionesPeriodosActivosPorIdPersonaAsync(int idPersona)
        {
            // Takes the IdCarrera of every enrollment the person has, whatever its Activo or
            // IdMotivoBaja. The second query then keeps open self-enrollment windows for those
            // careers; no enrollments gives an empty result.
            var inscCarreras = await _context.InscripcionesCarreras.Where(c => c.IdPersona == idPersona).Select(c => c.IdCarrera).ToListAsync();
            return await _context.MatriculacionesPeriodos.Where(p => inscCarreras.Contains(p.IdCarrera) && DateTime.Now >= p.FechaHoraInicio && DateTime.Now <= p.FechaHoraFin && p.Automatriculacion == true).ToListAsync();
        }

        public async Task<List<MatriculacionPeriodo>> GetMatriculacionesPeriodosAsync()
        {
            return await _context.MatriculacionesPeriodos.ToListAsync();
        }

        public async Task<bool> CrearMatriculacionesPeriodos(MatriculacionPeriodo m)
        {
            try
            {
                _context.MatriculacionesPeriodos.Add(m);
                await _context.SaveChangesAsync();
                // Returns true rather than the new window's Id.
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public async Task<bool> UpdateMatriculacionesPeriodos(MatriculacionPeriodo m)
        {
            try
            {
                _context.MatriculacionesPeriodos.Update(m);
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
