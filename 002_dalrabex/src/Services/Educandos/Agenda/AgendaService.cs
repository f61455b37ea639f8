namespace dalrabex.Services.Educandos.Agenda
{
    public class AgendaService
    {
    }
}
