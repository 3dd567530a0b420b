/*
 * Image record for selection, holding format, category text, full image bytes, thumbnail bytes and
 * URL.
 */
using System;

namespace MileLio.Entities
{
    public class ImagenSelectionData : EntitySelectionData<Imagen>
    {
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public Commons.Utils.FormatoImagen Formato { get; set; }
        public string CategoriaStr { get; set; }
        public Commons.Utils.CategoriaImagen Categoria
        {
            get
            {
                Commons.Utils.CategoriaImagen result;
                // When parsing fails, or when CategoriaStr is null, TryParse leaves result at the
                // enum's default (zero) value, so no exception is thrown.
                Enum.TryParse<Commons.Utils.CategoriaImagen>(CategoriaStr, out result);
                return result;
            }
        }
        
        public byte[] Img { get; set; }
        public byte[] Thumbnail { get; set; }
        public string ImageURL { get; set; }
    }
}
