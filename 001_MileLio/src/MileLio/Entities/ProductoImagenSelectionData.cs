/*
 * Links a product, optionally for one category variant, to a stored image and its thumbnail.
 */
namespace MileLio.Entities
{
    public class ProductoImagenSelectionData : EntitySelectionData<ProductoImagen>
    {
        public long IDProducto { get; set; }
        public long? IDCategoriaVariante { get; set; }
        public byte[] Thumbnail { get; set; }
        public long IDImagen { get; set; }
    }
}
