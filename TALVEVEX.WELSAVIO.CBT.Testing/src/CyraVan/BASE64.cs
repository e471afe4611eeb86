/*
 * Declares an empty public class with no members or behavior.
 */
namespace TALVEVEX.WELSAVIO.CBT.Testing.CyraVan
{
    public class BASE64
    {
    }
}
