/*
 * Declares registering or unregistering a DLL and registering a type library.
 */
namespace LansaLio
{
    interface ICOMRegistration
    {
        bool registerDll(string dllPath);
        bool unRegisterDll(string dllPath);
        bool registerTypeLib(string typeLibPath);
    }
}
