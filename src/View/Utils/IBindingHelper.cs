/*
 * Stops and resumes change propagation for one or more names, and reports whether a given name is
 * changing.
 */
namespace Wintoys.View.Utils;

public interface IBindingHelper
{
    void ResumePropagation(params string[] name);
    void StopPropagation(params string[] name);
    bool IsChanging(string name);
}
