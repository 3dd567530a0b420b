/*
 * Provides list rows for the kinds of client: wholesale customers, retail end customers and
 * employees. All three share a common base with email, deleted flag, creating branch, shipping
 * data and creation date. The file also provides the address row these screens display. Several
 * members are derived on read rather than stored: full name, a combined phone string, age from the
 * birth date, a thumbnail that hides placeholder images, and the formatted address.
 * DireccionSelectionData also builds itself from a Direccion entity through
 * CreateSelectionDataFromEntity.
 */
using MileLio.Commons.Utils;
using System;

namespace MileLio.Entities
{
    /// <summary>
    /// Every subclass ends up as EntitySelectionData&lt;Cliente&gt;, whatever its type argument.
    /// </summary>
    public class ClienteSelectionData<T> : EntitySelectionData<Cliente>
    {
        public string Email { get; set; }

        public bool Borrado { get; set; }
        
        public string SucursalCreacion { get; set; }
        
        public string DatosEnvio { get; set; }

        public DateTime FechaCreacion { get; set; }
    }

    public class ClienteMayoristaSelectionData : ClienteSelectionData<ClienteMayorista>
    {

        public string Codigo { get; set; }

        public string Nombre { get; set; }

        /// <summary>
        /// For wholesale clients the full-name column just repeats Nombre, as there is no surname
        /// field.
        /// </summary>
        public string NombreApellido { get { return this.Nombre; } }

        public string Telefono2 { get; set; }

        public string Telefono1 { get; set; }

        /// <summary>
        /// Builds "Telefono1 - Telefono2", skipping blank numbers. When only the first is present,
        /// the trailing " - " is trimmed, e.g. "099123" alone gives "099123". Both blank gives "".
        /// </summary>
        public string Telefonos 
        { 
            get 
            {
                string t = "";
                if(!Commons.Utils.StringUtils.IsNullOrWhiteSpace(Telefono1))
                    t = t +  this.Telefono1 + " - ";

                if (!Commons.Utils.StringUtils.IsNullOrWhiteSpace(Telefono2))
                    t +=  this.Telefono2;

                if (t.EndsWith(" - "))
                    t = t.Substring(0, t.Length - 3);

                return t;
            } 
        }

        public string ClasificacionClienteRetail { get; set; }

        public string RazonSocial { get; set; }

        public string NumeroRegistroImpositivo { get; set; }

        public string NumeroClienteContabilidad { get; set; }

        public DireccionSelectionData Direccion { get; set; }

        public string CondicionesFacturacion { get; set; }
        
        public string TerminoPagoDefault { get; set; }

        /// <summary>
        /// Shows the name with the company name in parentheses, e.g. "Tienda (Tienda SA)". A null
        /// RazonSocial leaves empty parentheses.
        /// </summary>
        public override string ToString()
        {
            return Nombre + " (" + RazonSocial + ")";
        }
    }
    
    public class ClienteFinalRetailSelectionData : ClienteSelectionData<ClienteFinalRetail>
    {
        public string Nombre { get; set; }
        
        public string Apellido { get; set; }

        public string DocumentoIdentidad { get; set; }
        public long IDTipoDocumentoIdentidad { get; set; }
        public string TipoDocumentoIdentidad { get; set; }

        public string ClasificacionClienteRetail { get; set; }

        public string EmpresaCliente { get; set; }

        public string NumeroRegistroImpositivo { get; set; }

        public string Telefono1 { get; set; }

        public string Telefono2 { get; set; }

        /// <summary>
        /// Concatenates with a single space, so a missing surname leaves a trailing space.
        /// </summary>
        public string NombreApellido { get { return Nombre + " " + Apellido; } }

        /// <summary>
        /// Same assembly as the wholesale version: blank numbers are skipped and a dangling " - "
        /// separator is removed.
        /// </summary>
        public string Telefonos 
        { 
            get 
            {
                string t = "";
                if(!Commons.Utils.StringUtils.IsNullOrWhiteSpace(Telefono1))
                    t = t +  this.Telefono1 + " - ";

                if (!Commons.Utils.StringUtils.IsNullOrWhiteSpace(Telefono2))
                    t +=  this.Telefono2;

                if (t.EndsWith(" - "))
                    t = t.Substring(0, t.Length - 3);

                return t;
            } 
        }
        public string Celular { get; set; }

        public DateTime? FechaNacimiento { get; set; }

        public Commons.Utils.Sexo Sexo { get; set; }

        /// <summary>
        /// Age in whole years: the day count since birth is cast to int and divided by 365,
        /// ignoring leap days. For example, 10,000 days gives 27. Null when there is no birth date.
        /// </summary>
        public int? Edad { get { return FechaNacimiento == null ? (int?)null : (int)(DateTime.Today - FechaNacimiento.Value).TotalDays / 365; } }

        public string Notas { get; set; }
        
        public override string ToString()
        {
            return this.NombreApellido;
        }

        public Commons.Utils.ClienteEstadoAvisos EstadoAvisos { get; set; }
    }
    
    public class EmpleadoSelectionData : ClienteSelectionData<Empleado>
    {
        public long NumeroEmpleado { get; set; }
        public string Nombre { get; set; }

        public string Apellido { get; set; }

        public string NombreApellido { get { return this.Nombre + " " + this.Apellido; } }

        /// <summary>
        /// An employee counts as a wholesale seller exactly when a Vendedor object is attached.
        /// </summary>
        public bool EsVendedorMayorista { get { return this.Vendedor != null; } }

        public VendedorMayorista Vendedor { get; set; }

        public string NombreZona { get; set; }

        public Usuario User { get; set; }
        /// <summary>
        /// Returns an empty string rather than null when no user is linked, so bindings always get
        /// text.
        /// </summary>
        public string UserId { get { return User != null ? User.NombreUsuario : ""; } }
        
        public string TipoEmpleado { get; set; }

        public string ClasificacionClienteRetail { get; set; }

        public bool EmpleadoHabilitado { get; set; }

        byte[] _thumbnail { get; set; }
        /// <summary>
        /// The getter treats a null array and a one-byte array the same way and returns null for
        /// both. Only images longer than one byte reach the caller; the setter stores any value
        /// unchanged.
        /// </summary>
        public byte[] Thumbnail 
        { 
            get 
            {
                if (_thumbnail == null)
                {
                    return null; 
                }
                else if (_thumbnail.Length == 1)
                {
                    return null; 
                }
                else
                {
                    return _thumbnail;
                }
            }
            set
            {
                _thumbnail = value;
            }
        }

        public long? IDFoto { get; set; }

        public string DocumentoIdentidad { get; set; }
        public long IDTipoDocumentoIdentidad { get; set; }
        public string TipoDocumentoIdentidad { get; set; }
    }

    public class DireccionSelectionData : EntitySelectionData<Direccion>
    {
        public string Apartamento { get; set; }

        public string Calle { get; set; }

        public string Ciudad { get; set; }

        public string CodigoPostal { get; set; }

        public string Localidad { get; set; }

        public string Numero { get; set; }

        public string Pais { get; set; }

        public string Estado { get; set; }

        public override string ToString()
        {
            return DireccionCompleta;
        }

        /// <summary>
        /// Starts with street and number, then appends each optional part only when it is not null
        /// or whitespace: apartment after " / ", postal code after ", CP:", then city, locality,
        /// state and country, each after ", ".
        /// </summary>
        public string DireccionCompleta
        {
            get
            {
                return String.Format("{0} {1} {2}{3}{4}{5}{6}{7}", this.Calle, this.Numero,
                    StringUtils.IsNullOrWhiteSpace(this.Apartamento) ? "" : " / " + this.Apartamento,
                    StringUtils.IsNullOrWhiteSpace(this.CodigoPostal) ? "" : ", CP:" + this.CodigoPostal,
                    StringUtils.IsNullOrWhiteSpace(this.Ciudad) ? "" : ", " + this.Ciudad,
                    StringUtils.IsNullOrWhiteSpace(this.Localidad) ? "" : ", " + this.Localidad,
                    StringUtils.IsNullOrWhiteSpace(this.Estado) ? "" : ", " + this.Estado,
                    StringUtils.IsNullOrWhiteSpace(this.Pais) ? "" : ", " + this.Pais);
            }        
        }
        /// <summary>
        /// Short form: street, number, optional apartment and optional city, using the same
        /// prefixes as DireccionCompleta.
        /// </summary>
        public string DireccionCorta
        {
            get
            {
                return String.Format("{0} {1} {2}{3}", this.Calle, this.Numero,
                    StringUtils.IsNullOrWhiteSpace(this.Apartamento) ? "" : " / " + this.Apartamento,
                    StringUtils.IsNullOrWhiteSpace(this.Ciudad) ? "" : ", " + this.Ciudad);
            }
        }

        /// <summary>
        /// Returns null for a null entity instead of failing. The row's ID comes from IDDireccion.
        /// </summary>
        public override EntitySelectionData<Direccion> CreateSelectionDataFromEntity(Direccion entity)
        {
            if (entity == null)
                return null;

            return new DireccionSelectionData()
            {
                Apartamento = entity.Apartamento,
                Calle = entity.Calle,
                Ciudad = entity.Ciudad,
                CodigoPostal = entity.CodigoPostal,
                ID = entity.IDDireccion,
                Localidad = entity.Localidad,
                Numero = entity.Numero,
                Pais = entity.Pais,
                Estado = entity.Estado
            };
        }
    }
}
