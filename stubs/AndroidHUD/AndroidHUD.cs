// Stand-in for AndroidHUD: the head only imports its namespace.
namespace AndroidHUD
{
    public class AndHUD { }
}
