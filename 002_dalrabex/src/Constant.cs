/*
 * Declares an empty static class named Constant in the root namespace.
 */
namespace dalrabex
{
    public static class Constant
    {
    }
}
