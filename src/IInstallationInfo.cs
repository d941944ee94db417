/*
 * Enumerates installations by index through an open/close session, each exposed as a property map.
 */
namespace LansaLio
{
    interface IInstallationInfo
    {
        bool open();
        void close();
        int getNumberOfInstallations();
        IPropertyMap getPropertyMap(int index);
    }

}
