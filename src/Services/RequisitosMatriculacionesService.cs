/*
 * Loads every row of the MatriculacionesRequisitos set into a list through the injected context,
 * with no filter or order; an empty table gives an empty list.
 */
using Microsoft.EntityFrameworkCore;
using myEduSis.Data;
using myEduSis.Models;

namespace myEduSis.Services
{
    public class RequisitosMatriculacionesService
    {
        private readonly MyEduSisContext _context;

        public RequisitosMatriculacionesService(MyEduSisContext context)
        {
            _context = context;
        }

        public async Task<List<RequisitoMatriculacion>> GetRequisitosMatriculacionesAsync()
        {
            return await _context.MatriculacionesRequisitos.ToListAsync();
        }
    }
}
