using System;

namespace SelveVia.Info
{
    // The following cryptic error message means that a PluginLogBase-derived class
    // could not be obtained
    // System.TypeInitializationException: The type initializer for 'SelveVia.ScavAPI.Log.Log`1' 
    //  threw an exception. ---> System.InvalidOperationException: Log Creation Exception:
    //  No `SelveVia.ScavAPI.Log.PluginLogBase`-derived classes found in assembly.
    /// <summary>
    /// Creates an instance of a PluginLog class for the ScavPI.ImageDetails plugin-in.
    /// </summary>
    public class PluginLog : SelveVia.ScavAPI.Log.PluginLogBase
    {
    }
}
