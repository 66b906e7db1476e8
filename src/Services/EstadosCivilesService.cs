/*
 * Returns all EstadoCivil rows from the injected context, unfiltered and unordered, so the order
 * is whatever the database yields.
 */
using Microsoft.EntityFrameworkCore;
using myEduSis.Data;
using myEduSis.Models;

namespace myEduSis.Services
{
    public class EstadosCivilesService
    {
        private readonly MyEduSisContext _context;

        public EstadosCivilesService(MyEduSisContext context)
        {
            _context = context;
        }

        public async Task<List<EstadoCivil>> GetEstadosCivilesAsync()
        {
            return await _context.EstadosCiviles.ToListAsync();
        }
    }
}
