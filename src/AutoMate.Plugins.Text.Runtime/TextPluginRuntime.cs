/*
 * Registers the text plugin's runtime against its TextPlugin definition and exposes it to COM with
 * a fixed GUID and an auto-dual class interface.
 */
using System;
using AutoMate.Plugins.Runtime;
using AutoMate.Plugins.Text;

namespace AutoMate.Plugins.Text.Runtime
{
    [PluginAttribute(DefinedBy = typeof(TextPlugin))]
    [System.Runtime.InteropServices.Guid("A3478837-C440-4856-92F8-81F1F0A278B4")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class TextPluginRuntime : AmRuntime
    {

    }
}
