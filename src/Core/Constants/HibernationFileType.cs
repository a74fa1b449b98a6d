/*
 * Declares the HibernationFileType enum type in the Wintoys.Core.Constants namespace.
 */
namespace Wintoys.Core.Constants;

public enum HibernationFileType
{
}
