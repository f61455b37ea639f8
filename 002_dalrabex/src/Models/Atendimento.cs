namespace dalrabex.Models
{
    public class Atendimento
    {
    }
}
