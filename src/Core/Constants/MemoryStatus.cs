/*
 * Three-way result of a memory check, with Undefined first and so the default value.
 */
namespace Wintoys.Core.Constants;

public enum MemoryStatus
{
    Undefined,
    Faultless,
    Faulty
}
