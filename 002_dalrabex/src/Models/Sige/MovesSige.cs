namespace dalrabex.Models.Sige
{
    public class MovesSige
    {
    }
}
