namespace dalrabex.Services.Educandos.horario
{
    public class HorarioService
    {
    }
}
