/*
 * Reads and writes payment coupons and per-student coupon payments through one injected EF Core
 * context. Coupons are listed newest Id first or fetched untracked by Id, and that untracked fetch
 * feeds the activate and inactivate methods, which flip Activo and write the row back. A roster
 * query matches active career enrolments against one active coupon and shows who already has a
 * payment row. Every write saves at once, and failures are rethrown as a plain Exception carrying
 * only the original message.
 */
using Microsoft.EntityFrameworkCore;
using myEduSis.Data;
using myEduSis.Models;

namespace myEduSis.Services
{
    public class PagosService
    {
        /// <summary>
        /// Every method reads and saves through this context, and any entity it already tracks
        /// stays tracked between calls on the same instance.
        /// </summary>
        private readonly MyEduSisContext _context;
        public PagosService (MyEduSisContext context)
        {
            _context = context;
        }

        public async Task<List<CuponPago>> GetCuponesPagos()
        {
            // Tracked query, unlike the single-coupon lookup, so the returned coupons stay
            // attached to the context.
            return await _context.CuponesPagos.OrderByDescending(p => p.Id).ToListAsync();
        }

        public async Task<CuponPago> GetCuponPagoPorId(int IdCuponPago)
        {
            // AsNoTracking returns a detached copy, or null when no coupon has that Id, so this
            // lookup leaves nothing tracked for a later Update to clash with.
            return await _context.CuponesPagos.AsNoTracking().Where(p => p.Id == IdCuponPago).FirstOrDefaultAsync();
        }

        /// <summary>
        /// Lists every person with an active career enrolment against one active coupon, one row
        /// per active enrolment with that career's name. With no payment row the LEFT JOIN leaves
        /// cp null, and IdCuponPagoAlumno and FechaPago are null. An inactive or unknown coupon
        /// yields an empty list.
        /// </summary>
        public async Task<List<AlumnosCuponesPagosViewModel>> GetAlumnosCuponesPagosByIdCuponPago(int IdCuponPago)
        {
            // Joining CuponesPagos on the IdCuponPago argument instead of a column of the earlier
            // rows acts as a filter to that one coupon; for example, a person with two active
            // enrolments yields two rows, both showing the same FechaPago.
            return await (from a in _context.Personas
                          join ic in _context.InscripcionesCarreras on a.Id equals ic.IdPersona
                          join car in _context.Carreras on ic.IdCarrera equals car.IdCarrera
                          join c in _context.CuponesPagos on IdCuponPago equals c.Id
                          join cp in _context.CuponesPagosAlumnos
                          on new { IdCuponPago = c.Id, IdAlumno = a.Id } equals new { cp.IdCuponPago, cp.IdAlumno } into cupalu
                          from cp in cupalu.DefaultIfEmpty() // LEFT JOIN
                          where ic.Activo == true && c.Activo == true
                          select new AlumnosCuponesPagosViewModel
                          {
                              IdCuponPago = c.Id,
                              IdCuponPagoAlumno = cp == null ? null : cp.Id,
                              IdPersona = a.Id,
                              Nombre = a.Nombre + " " + a.Apellido,
                              Carrera = car.Nombre,
                              FechaPago = cp == null ? null : cp.FechaPago,
                          }).ToListAsync();
        }
        public async Task<long> CrearCuponPagoAlumno(CuponPagoAlumno p)
        {
            try
            {
                _context.CuponesPagosAlumnos.Add(p);
                await _context.SaveChangesAsync();
                // Read after SaveChangesAsync so it holds the key set on the entity during the
                // save.
                return p.Id;
            }
            catch (Exception ex)
            {
                // Only the message survives; the original exception type, inner exception and
                // stack are not passed on to callers.
                throw new Exception(ex.Message);
            }
        }
        public async Task<int> CrearCuponPago(CuponPago p)
        {
            try
            {
                _context.CuponesPagos.Add(p);
                await _context.SaveChangesAsync();
                return p.Id;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        public async Task<bool> ActualizarCuponPago(CuponPago p)
        {
            try
            {
                // Update marks every property modified, so the whole coupon row is written from p,
                // and properties left at default values overwrite the stored ones.
                _context.CuponesPagos.Update(p);
                await _context.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public async Task<bool> InactivarCuponPago(int IdCuponPago)
        {
            try
            {
                var p = await GetCuponPagoPorId(IdCuponPago);
                // A missing coupon gives false rather than an exception.
                if (p != null)
                {
                    p.Activo = false;
                    // The copy from GetCuponPagoPorId is untracked, so Update attaches it and
                    // writes all its columns, not just Activo.
                    _context.CuponesPagos.Update(p);
                    await _context.SaveChangesAsync();
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        public async Task<bool> ActivarCuponPago(int IdCuponPago)
        {
            try
            {
                // Mirrors InactivarCuponPago with Activo set to true; an already active coupon is
                // still written and returns true.
                var p = await GetCuponPagoPorId(IdCuponPago);
                if (p != null)
                {
                    p.Activo = true;
                    _context.CuponesPagos.Update(p);
                    await _context.SaveChangesAsync();
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
