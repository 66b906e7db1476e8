using myEduSis.Data;
using myEduSis.Models;
using myEduSis.Services;

namespace myEduSis.Tests
{
    public class ServiciosPersonasTests
    {
        private readonly MyEduSisContext _db = Db.Nueva();

        private async Task<int> Persona(string nombre, int rol)
        {
            var id = await new PersonasService(_db).PostPersona(new Persona { Nombre = nombre, Apellido = "Paz", Documento = "D" + nombre, Email = nombre + "@x.ar" });
            await new UsersService(_db).PostUsuario(new Usuario { IdPersona = id, IdRol = rol, Email = nombre + "@x.ar", Contrasena = "clave", Activo = true });
            return id;
        }

        [Fact]
        public async Task AuthenticateAsync_AceptaSoloLaClaveCorrectaDeUnUsuarioActivo()
        {
            var auth = new AuthService(_db);
            var id = await Persona("ana", 2);
            var usuario = await new UsersService(_db).GetUserByIdAsync(id);

            Assert.Equal("fbc71ce36cc20790f2eeed2197898e71", usuario.Contrasena);
            Assert.Equal(id, (await auth.AuthenticateAsync("ana@x.ar", "clave"))!.IdPersona);
            Assert.Null(await auth.AuthenticateAsync("ana@x.ar", "otra"));

            usuario.Activo = false;
            usuario.Contrasena = "clave";
            await new UsersService(_db).PutUsuario(usuario);
            Assert.Null(await auth.AuthenticateAsync("ana@x.ar", "clave"));
            Assert.Null(await new UsersService(_db).GetUserByIdAsync(id));
        }
    }
}
