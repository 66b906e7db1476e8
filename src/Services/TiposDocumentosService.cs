/*
 * Returns all document-type rows from the injected context as a list, with no filter or order; an
 * empty table yields an empty list.
 */
using Microsoft.EntityFrameworkCore;
using myEduSis.Data;
using myEduSis.Models;

namespace myEduSis.Services
{
    public class TiposDocumentosService
    {
        private readonly MyEduSisContext _context;

        public TiposDocumentosService(MyEduSisContext context)
        {
            _context = context;
        }

        public async Task<List<TipoDocumento>> GetTiposDocumentosAsync()
        {
            return await _context.TiposDocumentos.ToListAsync();
        }
    }
}
