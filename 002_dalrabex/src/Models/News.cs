namespace dalrabex.Models
{
    public class News
    {
    }
}
