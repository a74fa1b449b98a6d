/*
 * Declares the Memory entity class, with a parameterless primary constructor.
 */
namespace Wintoys.Data.Entities
{
    public class Memory()
    {
    }
}
