/*
 * Reads and writes Carreras rows through the injected EF Core context. Each write is saved at
 * once, and any failure is rethrown as a plain Exception carrying only the original message.
 */
using myEduSis.Data;
using myEduSis.Models;
using Microsoft.EntityFrameworkCore;

namespace myEduSis.Services
{
    public class CarrerasService
    {
        private readonly MyEduSisContext _context;
        public CarrerasService(MyEduSisContext context)
        {
            _context = context;
        }
        public async Task<List<Carreras>> GetCarrerasAsync()
        {
            return await _context.Carreras.ToListAsync();
        }
        public async Task<Carreras> GetCarrerasByIdAsync(int IdCarrera)
        {
            // Yields null when no row has this IdCarrera.
            return await _context.Carreras.Where(c => c.IdCarrera == IdCarrera).FirstOrDefaultAsync();
        }
        public async Task<int> PostCarreras(Carreras p)
        {
            try
            {
                _context.Carreras.Add(p);
                await _context.SaveChangesAsync();
                // IdCarrera is read after SaveChangesAsync, so any key the database assigned on
                // insert is already on p.
                return p.IdCarrera;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        public async Task<bool> PutCarreras(Carreras p)
        {
            try
            {
                // Update marks every property of p as modified, so the whole row is overwritten
                // with p's values.
                _context.Carreras.Update(p);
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
