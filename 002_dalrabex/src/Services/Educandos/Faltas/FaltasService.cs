namespace dalrabex.Services.Educandos.Faltas
{
    public class FaltasService
    {
    }
}
