namespace dalrabex.Services.Educandos.Comportamentos
{
    public class ComportamentoService
    {
    }
}
