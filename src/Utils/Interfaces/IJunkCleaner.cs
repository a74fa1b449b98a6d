/*
 * Scan returns what it finds as junk, and Delete takes the JunkType values to remove.
 */
using Wintoys.Core.Constants;
using Wintoys.Data.Models;

namespace Wintoys.Utils.Interfaces;

public interface IJunkCleaner
{
    Task<JunkModel[]> Scan();
    Task Delete(JunkType[] types);
}
