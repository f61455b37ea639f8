namespace dalrabex.Models.Sige
{
    public class SaldoMio
    {
    }
}
