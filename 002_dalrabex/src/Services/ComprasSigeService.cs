namespace dalrabex.Services
{
    public class ComprasSigeService
    {
    }
}
