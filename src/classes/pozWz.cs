namespace servis.steps
{
    public class pozWz
    {
        /// <summary>
        /// Rodzaj pozycji w kodach kl_poz.typ (system.GetTypyKL: 0 Towar, 1 Transport);
        /// pozycje sn są pomijane przy WZ z kalkulacji (pozycja.FillFromTo).
        /// </summary>
        public enum Typ { towar = 0, sn = 1 }
    }
}
