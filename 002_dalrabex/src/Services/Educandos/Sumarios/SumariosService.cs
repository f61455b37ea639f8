namespace dalrabex.Services.Educandos.Sumarios
{
    public class SumariosService
    {
    }
}
