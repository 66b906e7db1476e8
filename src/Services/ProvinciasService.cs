/*
 * Returns all Provincia rows from the injected context as a list. It sets no filter or order, and
 * the rows are tracked.
 */
using Microsoft.EntityFrameworkCore;
using myEduSis.Data;
using myEduSis.Models;

namespace myEduSis.Services
{
    public class ProvinciasService
    {
        private readonly MyEduSisContext _context;

        public ProvinciasService(MyEduSisContext context)
        {
            _context = context;
        }

        public async Task<List<Provincia>> GetProvinciasAsync()
        {
            return await _context.Provincias.ToListAsync();
        }
    }
}
