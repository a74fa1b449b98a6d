/*
 * Controls hibernation with the same shape as the hibernation members of IHealthHelper: query
 * support and state, switch it on or off, and size the file.
 */
using Wintoys.Core.Constants;

namespace Wintoys.Utils.Interfaces;

public interface IHibernationManager
{
    Task<bool> IsEnabled();
    Task<bool> IsSupported();
    Task Set(bool value);
    Task SetSize(int size);
    Task<int> GetFileSizePercent();
    Task<HibernationFileType> GetFileType();
}
