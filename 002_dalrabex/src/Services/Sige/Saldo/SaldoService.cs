namespace dalrabex.Services.Sige.Saldo
{
    public class SaldoService
    {
    }
}
