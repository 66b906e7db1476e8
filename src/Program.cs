/*
 * Builds the web host. It registers MVC with views, the EF Core context on SQLite with the
 * MyEduSis connection string, and one scoped instance per request of each data service. Before
 * serving, it creates the database and its seed rows if missing and switches requests to es-AR
 * culture. It also routes the root URL to the student form.
 */
using Microsoft.EntityFrameworkCore;
using myEduSis.Data;
using myEduSis.Services;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddControllersWithViews();
builder.Services.AddDbContext<MyEduSisContext>(options =>
    options.UseSqlite(builder.Configuration.GetConnectionString("MyEduSis")));

builder.Services.AddScoped<AsignaturasCarrerasService>();
builder.Services.AddScoped<AuthService>();
builder.Services.AddScoped<CarrerasService>();
builder.Services.AddScoped<CategoriasService>();
builder.Services.AddScoped<EquivalenciasService>();
builder.Services.AddScoped<EstadosCivilesService>();
builder.Services.AddScoped<EstudianteInfoService>();
builder.Services.AddScoped<EtniasService>();
builder.Services.AddScoped<InscripcionesCarrerasService>();
builder.Services.AddScoped<MatriculacionesPeriodosService>();
builder.Services.AddScoped<MatriculacionesService>();
builder.Services.AddScoped<PagosService>();
builder.Services.AddScoped<PeriodosAcademicosService>();
builder.Services.AddScoped<PersonasService>();
builder.Services.AddScoped<ProfesorInfoService>();
builder.Services.AddScoped<ProvinciasService>();
builder.Services.AddScoped<RequisitosMatriculacionesService>();
builder.Services.AddScoped<TiposDocumentosService>();
builder.Services.AddScoped<UsersService>();

var app = builder.Build();

// The context is scoped, so resolving it outside a request needs a scope. EnsureCreated does
// nothing when the database already exists, so later model changes are not applied to an existing
// file.
using (var scope = app.Services.CreateScope())
{
    scope.ServiceProvider.GetRequiredService<MyEduSisContext>().Database.EnsureCreated();
}

// Las fechas del formulario se ingresan como dd/mm/yyyy.
app.UseRequestLocalization("es-AR");
app.UseStaticFiles();
app.UseRouting();

// With both defaults, "/" opens FormWizard with no id, which is a blank form, while
// "/Student/FormWizard/5" opens person 5.
app.MapControllerRoute(
    name: "default",
    pattern: "{controller=Student}/{action=FormWizard}/{id?}");

app.Run();
