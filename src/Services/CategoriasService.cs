/*
 * Serves Categoria rows, which form a tree through IdPadre and belong to an academic period.
 * Queries filter by period or by parent. Activation and deactivation write only the Activo column
 * without reading the row first, and every write saves immediately.
 */
using Microsoft.EntityFrameworkCore;
using myEduSis.Data;
using myEduSis.Models;

namespace myEduSis.Services
{
    public class CategoriasService
    {
        private readonly MyEduSisContext _context;

        public CategoriasService(MyEduSisContext context)
        {
            _context = context;
        }

        public async Task<List<Categoria>> GetCategoriasAsync()
        {
            return await _context.Categorias.OrderByDescending(p => p.Id).ToListAsync();
        }

        public async Task<Categoria> GetCategoriaByIdAsync(int Id)
        {
            // AsNoTracking leaves the result untracked, so a later PutCategorias with another
            // instance of the same Id does not conflict with it in this context.
            return await _context.Categorias.AsNoTracking().Where(p => p.Id == Id).FirstOrDefaultAsync();
        }

        public async Task<List<Categoria>> GetCategoriasByPeriodosAcademicosAsync(int IdPeriodoAcademico)
        {
            // Siblings are grouped under their parent; rows (Id 5, IdPadre 0), (Id 2, IdPadre 1)
            // and (Id 3, IdPadre 0) come back as 3, 5, 2.
            return await _context.Categorias.Where(p => p.IdPeriodoAcademico == IdPeriodoAcademico).OrderBy(p => p.IdPadre).ThenBy(p => p.Id).ToListAsync();
        }

        public async Task<List<Categoria>> GetCategoriasByParentCategoriaAsync(int IdCategoriaPadre)
        {
            return await _context.Categorias.Where(p => p.IdPadre == IdCategoriaPadre).OrderBy(p => p.Id).ToListAsync();
        }

        public async Task<List<Categoria>> GetCategoriasPadresAsync(int IdCategoriaPadre)
        {
            // Same filter and order as GetCategoriasByParentCategoriaAsync: both return the direct
            // children of the given parent.
            return await _context.Categorias.Where(p => p.IdPadre == IdCategoriaPadre).OrderBy(p => p.Id).ToListAsync();
        }

        public async Task<bool> InactivarCategoriaAsync(int id)
        {
            try
            {
                // Attaches a stub holding only Id and Activo; marking just Activo as modified
                // makes SaveChanges update that one column for this Id. If no row has this Id, EF
                // Core throws a concurrency exception, which is rewrapped below.
                var categoria = new Categoria { Id = id, Activo = false };
                _context.Entry(categoria).Property(p => p.Activo).IsModified = true;
                await _context.SaveChangesAsync();
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public async Task<bool> ActivarCategoriaAsync(int id)
        {
            try
            {
                // Same single-column stub update as InactivarCategoriaAsync, with Activo set to
                // true.
                var categoria = new Categoria { Id = id, Activo = true };
                _context.Entry(categoria).Property(p => p.Activo).IsModified = true;
                await _context.SaveChangesAsync();
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        public async Task<int> PostCategorias(Categoria p)
        {
            try
            {
                _context.Categorias.Add(p);
                await _context.SaveChangesAsync();
                return p.Id;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        public async Task<bool> PutCategorias(Categoria p)
        {
            try
            {
                _context.Categorias.Update(p);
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
