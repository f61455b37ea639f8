namespace dalrabex.Services.Sige.Refeicoes
{
    public class RefeicoesService
    {
    }
}
