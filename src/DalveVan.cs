using System.Windows.Forms;

namespace MyNamespace
{
    public class DalveVan
    {
        public DalveVan
        (
            int maxN,    // вместимость массива данных a
            int numberN, // число стульев n в круге
            int firstF,  // номер стула f для начала отсчета
            int skipM,   // число стульев m для пропуска
            int maxP     // число выводимых значений для p
        )
        {
            // All state goes into static PlotForm fields, so each new instance overwrites the
            // previous one's values.
            PlotForm.maxN = maxN;
            // Sized maxN + 1 so indices 1 through maxN are valid.
            PlotForm.a = new int[maxN + 1];
            PlotForm.b = new int[maxN + 1];
            PlotForm.n = numberN;
            PlotForm.f = firstF;
            PlotForm.m = skipM;

            PlotForm.maxP = maxP;
            // Displayed values start at zero.
            PlotForm.nP = 0;
            PlotForm.fP = 0;
            PlotForm.mP = 0;

            int maxS = 10; // размерность массива
            PlotForm.maxS = maxS;
            PlotForm.x = new int[maxS + 1];
        }
    }
}
