/*
 * A project file opened by name, read through inherited key lookups, then closed.
 */
namespace LansaLio
{
    interface IProjectInfo : IPropertyMap
    {
        bool open(string projectName);
        void close();
    }
}
