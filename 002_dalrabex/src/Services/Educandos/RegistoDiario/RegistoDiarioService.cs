namespace dalrabex.Services.Educandos.RegistoDiario
{
    public class RegistoDiarioService
    {
    }
}
