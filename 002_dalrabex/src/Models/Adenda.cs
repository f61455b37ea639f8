namespace dalrabex.Models
{
    public class Adenda
    {
    }
}
