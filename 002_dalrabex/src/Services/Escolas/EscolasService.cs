namespace dalrabex.Services.Escolas
{
    public class EscolasService
    {
    }
}
