/*
 * Reads and writes persons through the injected EF Core context. Two list queries join Personas to
 * Usuarios by role id and project into EstudianteViewModel; the role-2 list also joins student
 * info, enrolments, careers and withdrawal reasons. Single lookups go by id or by documento/email,
 * and the insert and update methods save immediately.
 */
using Microsoft.EntityFrameworkCore;
using myEduSis.Data;
using myEduSis.Models;
using Skote.Models;

namespace myEduSis.Services
{
	public class PersonasService
	{
		private readonly MyEduSisContext _context;

		public PersonasService(MyEduSisContext context)
		{
			_context = context;
		}
		/// <summary>
		/// The inner joins drop any persona lacking a role-2 usuario, an EstudiantesInfo row, an
		/// enrolment or a matching career. The GroupJoin keeps enrolments with no matching motivo
		/// and takes the first Detalle. A persona with two careers yields two rows, and Distinct
		/// only merges rows equal in every projected field.
		/// </summary>
		public async Task<List<EstudianteViewModel>> GetEstudiantesListaActivosAsync()
		{
			try
			{
				// Query SQL primera lista de Alumnos
				return await _context.Personas
					.Join(
						_context.Usuarios,
						persona => persona.Id,
						usuario => usuario.IdPersona,
						(persona, usuario) => new { persona, usuario }
					)
					.Where(pu => pu.usuario.IdRol == 2)
					.Join(
						_context.EstudiantesInfo,
						pu => pu.persona.Id,
						estudianteInfo => estudianteInfo.PersonaId,
						(pu, estudianteInfo) => new { pu.persona, pu.usuario, estudianteInfo }
					)
					.Join(
						_context.InscripcionesCarreras,
						pe => pe.estudianteInfo.EstudianteInfoId,
						inscripcion => inscripcion.EstudianteInfoId,
						(pe, inscripcion) => new { pe.persona, pe.usuario, pe.estudianteInfo, inscripcion }
					)
					.Join(
						_context.Carreras,
						peic => peic.inscripcion.IdCarrera,
						carrera => carrera.IdCarrera,
						(peic, carrera) => new { peic.persona, peic.inscripcion, carreraNombre = carrera.Nombre }
					)
					.GroupJoin(
						_context.MotivosBajas,
						peic => peic.inscripcion.IdMotivoBaja,
						motivo => motivo.Id,
						(peic, motivos) => new
						{
							peic.persona,
							peic.carreraNombre,
							MotivoBaja = motivos.FirstOrDefault().Detalle
						}
					)
					.Select(peic => new EstudianteViewModel
					{
						Email = peic.persona.Email,
						Nombre = peic.persona.Nombre,
						Apellido = peic.persona.Apellido,
						Carrera = peic.carreraNombre,
						MotivoBaja = peic.MotivoBaja,
						Id = peic.persona.Id,
						Documento = peic.persona.Documento
					})
					.Distinct()
					.ToListAsync();
			}
			catch (Exception ex)
			{
				// Excepción SQL o General controlada
				throw new Exception(ex.Message);
				
			}

		}

        /// <summary>
        /// There is a single join and IdRol 3 is the only filter, so Carrera and MotivoBaja stay
        /// unset. Distinct merges duplicates when a persona has several role-3 usuario rows.
        /// </summary>
        public async Task<List<EstudianteViewModel>> GetProfesoresListaActivosAsync()
        {
	        try
	        {
		        // Query SQL lista de Profesores
		        return await _context.Personas
			        .Join(
				        _context.Usuarios,
				        persona => persona.Id,
				        usuario => usuario.IdPersona,
				        (persona, usuario) => new { persona, usuario }
			        )
			        .Where(pu => pu.usuario.IdRol == 3)
			        .Select(peic => new EstudianteViewModel
			        {
				        Email = peic.persona.Email,
				        Nombre = peic.persona.Nombre,
				        Apellido = peic.persona.Apellido,
				        Id = peic.persona.Id,
				        Documento = peic.persona.Documento
			        })
			        .Distinct()
			        .ToListAsync();
	        }
	        catch (Exception ex)
	        {
		        // Excepción SQL o General controlada
		        throw new Exception(ex.Message);
			}

        }

        public async Task<Persona> GetPersonaByIdAsync (int IdPersona)
        {
            // Returns null when no persona has that id.
            return await _context.Personas.FirstOrDefaultAsync( u => u.Id == IdPersona);
        }

		public async Task<Persona> GetPersonaByDocumentoOrEmailAsync(string Documento,string Email)
		{
			// Matches on either field. If documento matches one persona and email another, the
			// query sets no ordering to decide which is returned.
			return await _context.Personas.FirstOrDefaultAsync(u => u.Documento == Documento || u.Email == Email);
		}

		public async Task<int> PostPersona(Persona p)
		{
			try
			{
				_context.Personas.Add(p);
				await _context.SaveChangesAsync();
				// Id is read after saving, so a key the database assigns on insert is the value
				// returned.
				return p.Id;
			}
			catch(Exception ex)
			{
				// Callers get a plain Exception carrying only the original message; the original
				// exception type is not kept.
				throw new Exception(ex.Message);
			}
		}

		public async Task<bool> PutPersona(Persona p)
		{
			try
			{
				// Update marks the entity as modified, so its columns are written on save. The
				// method returns true only when saving succeeds and throws otherwise.
				_context.Personas.Update(p);
				await _context.SaveChangesAsync();
				return true;
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

	}
}
