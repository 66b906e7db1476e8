/*
 * Manages academic periods through an injected EF Core context: list them newest Id first, fetch
 * one untracked by Id, add, replace, and switch the activo flag. The activation methods build a
 * stub holding only the key and flag just the activo property as modified, so the period is not
 * loaded first. Each write saves at once and rethrows failures as a plain Exception with only the
 * message.
 */
using Microsoft.EntityFrameworkCore;
using myEduSis.Data;
using myEduSis.Models;

namespace myEduSis.Services
{
    public class PeriodosAcademicosService
    {
        private readonly MyEduSisContext _context;
        public PeriodosAcademicosService(MyEduSisContext context)
        {
            _context = context;
        }

        public async Task<List<PeriodoAcademico>> GetPeriodosAcademicosAsync()
        {
            return await _context.PeriodosAcademicos
                         .OrderByDescending(p => p.Id)
                         .ToListAsync();
        }
        public async Task<PeriodoAcademico> GetPeriodosAcademicosByIdAsync(int Id)
        {
            // Returns null when no period has this Id; being untracked, the result can go to
            // PutPeriodosAcademicos without a tracking conflict from this lookup.
            return await _context.PeriodosAcademicos.AsNoTracking().Where(p => p.Id == Id).FirstOrDefaultAsync();
        }

        public async Task<bool> InactivarPeriodosAcademicosAsync(int id)
        {
            try
            {
                // Only Id and activo are set; marking just activo as modified keeps the stub's
                // other default-valued properties from being written.
                var p = new PeriodoAcademico { Id = id, activo = false };
                _context.Entry(p).Property(p => p.activo).IsModified = true;
                await _context.SaveChangesAsync();
                // Either returns true or throws; this method has no false path.
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        public async Task<bool> ActivarPeriodosAcademicosAsync(int id)
        {
            try
            {
                // Same stub pattern as InactivarPeriodosAcademicosAsync with the flag set to true.
                var p = new PeriodoAcademico { Id = id, activo = true };
                _context.Entry(p).Property(p => p.activo).IsModified = true;
                await _context.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public async Task<int> PostPeriodosAcademicos(PeriodoAcademico p)
        {
            try
            {
                _context.PeriodosAcademicos.Add(p);
                await _context.SaveChangesAsync();
                // Read after saving so it holds the key set during SaveChangesAsync.
                return p.Id;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        public async Task<bool> PutPeriodosAcademicos(PeriodoAcademico p)
        {
            try
            {
                // Update marks all properties modified, so every column is replaced from p, unlike
                // the activo-only updates above.
                _context.PeriodosAcademicos.Update(p);
                await _context.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

    }
}
