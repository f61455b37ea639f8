namespace dalrabex.Services.Sige.Access
{
    public class AccessService
    {
    }
}
