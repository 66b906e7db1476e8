/*
 * Reads and writes ProfesorInfo rows through one injected MyEduSisContext. Lookups by Id or by
 * IdPersona run without tracking and return null when no row matches. Insert and update each save
 * at once and return the row's Id.
 */
using Microsoft.EntityFrameworkCore;
using myEduSis.Data;
using myEduSis.Models;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace myEduSis.Services
{
    public class ProfesorInfoService
    {
        private readonly MyEduSisContext _context;

        public ProfesorInfoService(MyEduSisContext context)
        {
            _context = context;
        }

        public async Task<ProfesorInfo> GetProfesorInfoByIdAsync(int Id)
        {
            return await _context.ProfesorInfo.AsNoTracking().FirstOrDefaultAsync(u => u.Id == Id);
        }

        public async Task<ProfesorInfo> GetProfesorInfoByIdPersonaAsync(int IdPersona)
        {
            return await _context.ProfesorInfo.AsNoTracking().FirstOrDefaultAsync(u => u.IdPersona == IdPersona);
        }

        /// <summary>
        /// Returns p.Id read after the save, so it holds any key the database generated.
        /// </summary>
        public async Task<int> PostProfesorInfo(ProfesorInfo p)
        {
            try
            {

                _context.ProfesorInfo.Add(p);

                await this._context.SaveChangesAsync();


                return p.Id;
            }
            catch (Exception e)
            {
                // Rethrown as a plain Exception that keeps only the message, dropping the original
                // type and inner exception.
                throw new Exception(e.Message);
            }
        }
        public async Task<int> PutProfesorInfo(ProfesorInfo p)
        {
            try
            {

                // Update marks every property as modified, so all columns are written, and it
                // accepts the untracked objects that the lookups above return.
                _context.ProfesorInfo.Update(p);

                await this._context.SaveChangesAsync();


                return p.Id;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
    }
}
