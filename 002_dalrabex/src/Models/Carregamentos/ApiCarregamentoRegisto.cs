namespace dalrabex.Models.Carregamentos
{
    public class ApiCarregamentoRegisto
    {
    }
}
