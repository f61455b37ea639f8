namespace dalrabex.Services.Educandos.Carregamentos
{
    public class CarregamentosService
    {
    }
}
