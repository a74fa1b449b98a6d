/*
 * Declares the License entity class, with a parameterless primary constructor.
 */
namespace Wintoys.Data.Entities
{
    public class License()
    {
    }
}
