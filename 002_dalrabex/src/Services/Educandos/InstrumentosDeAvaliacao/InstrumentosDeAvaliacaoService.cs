namespace dalrabex.Services.Educandos.InstrumentosDeAvaliacao
{
    public class InstrumentosDeAvaliacaoService
    {
    }
}
