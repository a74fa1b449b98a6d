/*
 * Declares the FileExplorerViewModel class in the Wintoys.ViewModels namespace.
 */
namespace Wintoys.ViewModels;

public class FileExplorerViewModel
{
}
