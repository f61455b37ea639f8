namespace dalrabex.Services
{
    public class MessagesService
    {
    }
}
