/*
 * Loads and saves a person's EstudianteInfo record, found either by its own key or by PersonaId.
 * Reads are untracked, so a later Put with a fresh instance can attach without clashing with a
 * tracked copy. Failures on write are rethrown as a plain Exception carrying only the message.
 */
using Microsoft.EntityFrameworkCore;
using myEduSis.Data;
using myEduSis.Models;

namespace myEduSis.Services
{
    public class EstudianteInfoService
    {
        private readonly MyEduSisContext _context;

        public EstudianteInfoService(MyEduSisContext context)
        {
            _context = context;
        }

        public async Task<EstudianteInfo> GetEstudianteInfoByIdAsync(int Id)
        {
            return await _context.EstudiantesInfo.AsNoTracking().FirstOrDefaultAsync(u => u.EstudianteInfoId == Id);
        }

        public async Task<EstudianteInfo> GetEstudianteInfoByIdPersonaAsync(int IdPersona)
        {
            // If several rows share this PersonaId, the first one the database returns is used;
            // null when there are none.
            return await _context.EstudiantesInfo.AsNoTracking().FirstOrDefaultAsync(u => u.PersonaId == IdPersona);
        }

        public async Task<int> PostEstudianteInfo(EstudianteInfo p)
        {
            try
            {
                _context.EstudiantesInfo.Add(p);
                await _context.SaveChangesAsync();
                return p.EstudianteInfoId;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public async Task<int> PutEstudianteInfo(EstudianteInfo p)
        {
            try
            {
                _context.EstudiantesInfo.Update(p);
                await _context.SaveChangesAsync();
                // Returns the key that came in on p rather than a success flag.
                return p.EstudianteInfoId;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
    }
}
