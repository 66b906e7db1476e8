/*
 * Reads and stores Usuario rows through an injected context. The password is hashed to lowercase
 * MD5 hex before both insert and update. The lookup matches IdPersona rather than the key, and it
 * only returns active users.
 */
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.EntityFrameworkCore;
using myEduSis.Data;
using myEduSis.Models;

namespace myEduSis.Services
{
    public class UsersService
    {
        private readonly MyEduSisContext _context;

        public UsersService(MyEduSisContext context)
        {
            _context = context;
        }

       


        public async Task<Usuario> GetUserByIdAsync(int userId)
        {
            // Returns null when no active user has this IdPersona; the result is tracked, so later
            // edits to it are saved by this context's next SaveChangesAsync.
            return await _context.Usuarios
                                     .FirstOrDefaultAsync(u => u.IdPersona == userId && u.Activo);
        }

		public async Task<bool> PostUsuario(Usuario u)
        {
			try
			{
                u.Contrasena = GetMd5Hash(u.Contrasena); 
                _context.Usuarios.Add(u);

                await this._context.SaveChangesAsync();



             
               

                return true;
            }
			catch (Exception e)
			{
				// Rewraps the failure as a plain Exception that keeps only the message.
				throw new Exception(e.Message);
			}
		}

        private string GetMd5Hash(string input)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(input);
                byte[] hashBytes = md5.ComputeHash(inputBytes);

                // Convertir los bytes del hash en hexadecimal
                var sb = new System.Text.StringBuilder();
                for (int i = 0; i < hashBytes.Length; i++)
                {
                    // x2 gives two lowercase hex digits per byte, so the 16-byte MD5 digest
                    // becomes a 32-character string.
                    sb.Append(hashBytes[i].ToString("x2"));
                }
                return sb.ToString();
            }
        }

		public async Task<bool> PutUsuario(Usuario u)
		{
			try
			{
                // Hashes whatever Contrasena holds, so a user passed in with its stored hash gets
                // that hash hashed again.
                u.Contrasena = GetMd5Hash(u.Contrasena);
                _context.Usuarios.Update(u);

				await this._context.SaveChangesAsync();



				

				return true;
			}
			catch (Exception e)
			{
				throw new Exception(e.Message);
			}
		}
	}


    
		
	
}
