/*
 * Declares the Benchmark entity class, with a parameterless primary constructor.
 */
namespace Wintoys.Data.Entities
{
    public class Benchmark()
    {
    }
}
