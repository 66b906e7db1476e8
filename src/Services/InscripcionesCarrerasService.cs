/*
 * Records which careers a person is enrolled in. Inserts are skipped when the person already has a
 * row for that career. A form-driven sync hard-deletes enrollments that the submitted list no
 * longer contains, and withdrawals update an existing row in place.
 */
using Microsoft.EntityFrameworkCore;
using myEduSis.Data;
using myEduSis.Models;

namespace myEduSis.Services
{
    public class InscripcionesCarrerasService
    {
        private readonly MyEduSisContext _context;
        public InscripcionesCarrerasService(MyEduSisContext context)
        {
            _context = context;
        }

        public async Task<List<InscripcionCarrera>> GetInscripcionesCarrerasPorPersonaAsync(int idPersona)
        {
            return await _context.InscripcionesCarreras.Where(p => p.IdPersona == idPersona).ToListAsync();
        }

        public async Task<List<InscripcionCarrera>> GetInscripcionesCarrerasActivasPorPersonaAsync(int idPersona)
        {
            // Active requires both Activo true and IdMotivoBaja 0, so a row with a withdrawal
            // reason stays excluded even if Activo is still true.
            return await _context.InscripcionesCarreras.Where(p => p.IdPersona == idPersona && p.Activo == true && p.IdMotivoBaja == 0).ToListAsync();
        }

        private async Task<bool> ExisteInscripcion(int idPersona, int idCarrera)
        {
            return await _context.InscripcionesCarreras
                .AnyAsync(i => i.IdPersona == idPersona && i.IdCarrera == idCarrera);
        }

        public async Task<bool> InscripcionesCarreras(InscripcionCarrera p)
        {
            try
            {
                // Returns true both when it inserts and when a row for this person and career
                // already exists, so true does not mean a new row was added.
                bool existe = await ExisteInscripcion(p.IdPersona, p.IdCarrera);

                if (!existe)
                {
                    _context.InscripcionesCarreras.Add(p);
                    await _context.SaveChangesAsync();
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public async Task<bool> BajasCarrerasDesdeFormularioInscripcion(int IdPer, List<int> idCarreras)
        {
            try
            {
                // Loads all of the person's enrollments, then in memory picks those whose
                // IdCarrera is absent from idCarreras and deletes them. With enrollments 1, 2 and
                // 3 and idCarreras [1, 3], only 2 is removed; an empty list removes all three.
                var allInscriptions = _context.InscripcionesCarreras
                    .Where(ic => ic.IdPersona == IdPer)
                    .ToList();

                var carrerasToDelete = allInscriptions
                    .Where(ic => !idCarreras.Contains(ic.IdCarrera))
                    .ToList();

                if (carrerasToDelete.Any())
                {
                    _context.InscripcionesCarreras.RemoveRange(carrerasToDelete);
                    _context.SaveChanges();
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public async Task<bool> BajasCarreras(InscripcionCarrera p)
        {
            try
            {
                // Saves only when a row for this person and career already exists; otherwise
                // nothing is written and true is still returned.
                bool existe = await ExisteInscripcion(p.IdPersona, p.IdCarrera);

                if (existe)
                {
                    // Update writes all of p's properties, so p must carry the existing row's key.
                    _context.InscripcionesCarreras.Update(p);
                    await _context.SaveChangesAsync();
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
