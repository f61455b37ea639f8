namespace dalrabex.Services.Sige.Moves
{
    public class MovesSigeService
    {
    }
}
