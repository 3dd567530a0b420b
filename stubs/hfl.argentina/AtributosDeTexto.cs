// Stand-in for the Hasar 2G fiscal printer library (hfl.argentina): text attributes of a printed line.
namespace hfl.argentina.Hasar_Funcs
{
    public class AtributosDeTexto
    {
        private bool centrado, negrita, dobleAncho;
        public void setCentrado(bool valor) { centrado = valor; }
        public void setNegrita(bool valor) { negrita = valor; }
        public void setDobleAncho(bool valor) { dobleAncho = valor; }
        public bool getCentrado() { return centrado; }
        public bool getDobleAncho() { return dobleAncho; }
    }
}
