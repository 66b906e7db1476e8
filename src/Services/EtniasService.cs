/*
 * Returns all Etnia rows from the injected context, unfiltered and unordered, in whatever order
 * the database yields them.
 */
using Microsoft.EntityFrameworkCore;
using myEduSis.Data;
using myEduSis.Models;

namespace myEduSis.Services
{
    public class EtniasService
    {
        private readonly MyEduSisContext _context;

        public EtniasService(MyEduSisContext context)
        {
            _context = context;
        }

        public async Task<List<Etnia>> GetEtniasAsync()
        {
            return await _context.Etnias.ToListAsync();
        }
    }
}
