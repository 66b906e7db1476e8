#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using global::Microsoft.AspNetCore.Html;
    using global::Microsoft.AspNetCore.Mvc.Razor;
    using global::Microsoft.AspNetCore.Razor.TagHelpers;
    using global::myEduSis.Models;

    internal sealed partial class Views_Student_FormWizard : RazorPage<EstudianteInfo>
    {
        private static readonly TagHelperAttribute __tagHelperAttribute_0 = new TagHelperAttribute("href", new HtmlString("~/assets/libs/select2/css/select2.min.css"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_1 = new TagHelperAttribute("rel", new HtmlString("stylesheet"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_2 = new TagHelperAttribute("type", new HtmlString("text/css"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_3 = new TagHelperAttribute("href", new HtmlString("~/assets/libs/bootstrap-datepicker/css/bootstrap-datepicker.min.css"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_4 = new TagHelperAttribute("href", new HtmlString("~/assets/libs/sweetalert2/sweetalert2.min.css"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_5 = new TagHelperAttribute("type", "text", HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_6 = new TagHelperAttribute("class", new HtmlString("form-control"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_7 = new TagHelperAttribute("id", new HtmlString("Nombre"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_8 = new TagHelperAttribute("placeholder", new HtmlString("Nombre del estudiante"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_9 = new TagHelperAttribute("id", new HtmlString("Apellido"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_10 = new TagHelperAttribute("placeholder", new HtmlString("Apellido del estudiante"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_11 = new TagHelperAttribute("value", "", HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_12 = new TagHelperAttribute("class", new HtmlString("form-select"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_13 = new TagHelperAttribute("id", new HtmlString("TiposDocumento"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_14 = new TagHelperAttribute("id", new HtmlString("documento"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_15 = new TagHelperAttribute("placeholder", new HtmlString("Documento del estudiante"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_16 = new TagHelperAttribute("id", new HtmlString("cuit"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_17 = new TagHelperAttribute("placeholder", new HtmlString("CUIT del estudiante"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_18 = new TagHelperAttribute("id", new HtmlString("fechaNacimiento"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_19 = new TagHelperAttribute("placeholder", new HtmlString("dd/mm/yyyy"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_20 = new TagHelperAttribute("id", new HtmlString("EstadoCivil"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_21 = new TagHelperAttribute("type", "email", HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_22 = new TagHelperAttribute("id", new HtmlString("Email"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_23 = new TagHelperAttribute("placeholder", new HtmlString("E-mail"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_24 = new TagHelperAttribute("id", new HtmlString("Provincia"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_25 = new TagHelperAttribute("id", new HtmlString("Localidad"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_26 = new TagHelperAttribute("placeholder", new HtmlString("Ingrese Localidad"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_27 = new TagHelperAttribute("id", new HtmlString("Departamento"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_28 = new TagHelperAttribute("placeholder", new HtmlString("Ingrese Departamento"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_29 = new TagHelperAttribute("id", new HtmlString("Domicilio"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_30 = new TagHelperAttribute("placeholder", new HtmlString("Ingrese Domicilio"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_31 = new TagHelperAttribute("id", new HtmlString("DomicilioActual"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_32 = new TagHelperAttribute("placeholder", new HtmlString("Ingrese Domicilio Actual del estudiante"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_33 = new TagHelperAttribute("id", new HtmlString("Telefono"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_34 = new TagHelperAttribute("placeholder", new HtmlString("Ingrese Teléfono del estudiante"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_35 = new TagHelperAttribute("id", new HtmlString("Celular"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_36 = new TagHelperAttribute("placeholder", new HtmlString("Ingrese Celular del estudiante"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_37 = new TagHelperAttribute("type", "number", HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_38 = new TagHelperAttribute("multiple", new HtmlString("multiple"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_39 = new TagHelperAttribute("class", new HtmlString("select2 form-control select2-multiple"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_40 = new TagHelperAttribute("id", new HtmlString("Carrera"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_41 = new TagHelperAttribute("id", new HtmlString("LibroMatriz"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_42 = new TagHelperAttribute("placeholder", new HtmlString("Ingrese Libro Matriz"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_43 = new TagHelperAttribute("id", new HtmlString("FechaIngreso"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_44 = new TagHelperAttribute("id", new HtmlString("FechaEgreso"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_45 = new TagHelperAttribute("class", new HtmlString("form-check-input"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_46 = new TagHelperAttribute("type", "checkbox", HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_47 = new TagHelperAttribute("id", new HtmlString("fotocopiaDni"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_48 = new TagHelperAttribute("id", new HtmlString("PartidaNacimiento"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_49 = new TagHelperAttribute("id", new HtmlString("AnaliticoSecundario"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_50 = new TagHelperAttribute("id", new HtmlString("CertificadoAntecedentes"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_51 = new TagHelperAttribute("id", new HtmlString("CertificadoSalud"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_52 = new TagHelperAttribute("id", new HtmlString("Becado"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_53 = new TagHelperAttribute("id", new HtmlString("PromedioSinAplazo"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_54 = new TagHelperAttribute("placeholder", new HtmlString(""), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_55 = new TagHelperAttribute("id", new HtmlString("PromedioConAplazo"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_56 = new TagHelperAttribute("id", new HtmlString("PromedioUltimoSecundario"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_57 = new TagHelperAttribute("id", new HtmlString("TituloSecundario"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_58 = new TagHelperAttribute("id", new HtmlString("ColegioSecundario"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_59 = new TagHelperAttribute("id", new HtmlString("Observaciones"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_60 = new TagHelperAttribute("rows", new HtmlString("2"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_61 = new TagHelperAttribute("placeholder", new HtmlString("Observaciones"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_62 = new TagHelperAttribute("id", new HtmlString("GrupoSanguineo"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_63 = new TagHelperAttribute("id", new HtmlString("Factor"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_64 = new TagHelperAttribute("id", new HtmlString("Alergias"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_65 = new TagHelperAttribute("placeholder", new HtmlString("Alergias"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_66 = new TagHelperAttribute("id", new HtmlString("OtrasEnfermedades"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_67 = new TagHelperAttribute("placeholder", new HtmlString("OtrasEnfermedades"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_68 = new TagHelperAttribute("id", new HtmlString("TelEmergencia"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_69 = new TagHelperAttribute("asp-action", "SaveStudent", HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_70 = new TagHelperAttribute("method", "post", HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_71 = new TagHelperAttribute("class", new HtmlString("needs-validation"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_72 = new TagHelperAttribute("id", new HtmlString("formWizard"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_73 = new TagHelperAttribute("src", new HtmlString("~/assets/libs/jquery-steps/build/jquery.steps.min.js"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_74 = new TagHelperAttribute("src", new HtmlString("~/assets/libs/select2/js/select2.min.js"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_75 = new TagHelperAttribute("src", new HtmlString("~/assets/libs/parsleyjs/parsley.min.js"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_76 = new TagHelperAttribute("src", new HtmlString("~/assets/libs/bootstrap-datepicker/js/bootstrap-datepicker.min.js"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_77 = new TagHelperAttribute("src", new HtmlString("~/assets/libs/sweetalert2/sweetalert2.min.js"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_78 = new TagHelperAttribute("src", new HtmlString("~/assets/js/pages/sweet-alerts.init.js"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_79 = new TagHelperAttribute("src", new HtmlString("~/assets/js/pages/form-advanced.init.js"), HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly TagHelperAttribute __tagHelperAttribute_80 = new TagHelperAttribute("src", new HtmlString("~/assets/js/app.js"), HtmlAttributeValueStyle.DoubleQuotes);
    }
}
