using System;
using System.Collections.Generic;

namespace BSPEngine
{
    /// <summary>
    /// Represents a control that can be used anywhere in the BSP Configurator where BSP settings are configured (reconfigurable configuration files, MCU Characteristics, custom settings in the BSP Pane, Custom Settings in the Advanced Mode BSP Configuration Pane, etc).
    /// </summary>
    public interface ICustomBSPConfigurator
    {
        /// <summary>
        /// Gets or sets the Configuration associated with the control.
        /// </summary>
        /// <remarks>
        /// This is a string-to-string dictionary used as the interface between the control and the underlying XML serializer used to save the settings between runs of the BSP Configurator.
        /// </remarks>
        Dictionary<string, string> Configuration { get; set; }
    }

    /// <summary>
    /// Represents a control that can be used anywhere in the BSP Configurator where BSP settings are configured (reconfigurable configuration files, MCU Characteristics, custom settings in the BSP Pane, Custom Settings in the Advanced Mode BSP Configuration Pane, etc).
    /// </summary>
    /// <remarks>
    /// <para>This interface extends <see cref="ICustomBSPConfigurator"/> by an event that is raised when the configuration changes.</para>
    /// </remarks>
    public interface ICustomBSPConfigurator2 : ICustomBSPConfigurator
    {
        /// <summary>
        /// Raised when the configuration is changed.
        /// </summary>
        event EventHandler SettingsChanged;
    }


    /// <summary>
    /// Represents a Custom Configurator for the settings of a debug method (see <see cref="IDebugMethodExtension"/>).
    /// </summary>
    public interface ICustomDebugMethodConfigurator
    {
        /// <summary>
        /// Gets an object that represents the settings editor.
        /// </summary>
        object Control { get; }
        /// <summary>
        /// Retrieves the configuration that the user has selected.
        /// </summary>
        object Configuration { get; }

        /// <summary>
        /// Initializes the settings editor with an existing or new configuration.
        /// </summary>
        /// <param name="configuration">The object returned by <see cref="Configuration"/>, or null if this is the first initialization (no previous state saved).</param>
        /// <param name="context">Specifies what debug interface this method will be used with.</param>
        void SetConfiguration(object configuration, KnownInterfaceInstance context);

        /// <summary>
        /// Indicates how to serialize the configuration object.
        /// </summary>
        ICustomSettingsTypeProvider TypeProvider { get; }

        /// <summary>
        /// Occurs when the user has modified one or more settings.
        /// </summary>
        event EventHandler SettingsChanged;

        /// <summary>
        /// Determines if the debug method supports live variables.
        /// </summary>
        bool SupportsLiveVariables { get; }

        /// <summary>
        /// Validates the current configuration.
        /// </summary>
        /// <returns>An empty string if everything is valid, error message otherwise.</returns>
        string ValidateSettings();

        /// <summary>
        /// Performs corrections to any error in the current configuration based on the given stub.
        /// </summary>
        /// <returns>A bool value that indicates if the fix has been applied.</returns>
        bool TryFixSettingsFromStubError(IGDBStubInstance stub);
    }
    /// <summary>
    /// Represents a Custom Configurator for the settings of a debug method that can report a tool location prompt and use a remote hosting context.
    /// </summary>
    public interface ICustomDebugMethodConfigurator2 : ICustomDebugMethodConfigurator
    {
        /// <summary>
        /// Gets the text to show when the tool location needs to be specified.
        /// </summary>
        string ToolLocationPrompt { get; }

        /// <summary>
        /// Set the context that the debug method will be used under.
        /// </summary>
        void SetRemoteHostingContext(IRemoteHostingContext ctx);
    }

    public interface ICustomSettingsTypeProvider
    {
        Type[] SettingsObjectTypes { get; }
    }

    public interface ICustomStartupSequenceBuilder
    {
        string ID { get; }
        CustomStartupSequence BuildSequence(string targetPath, Dictionary<string, string> bspDict, Dictionary<string, string> debugMethodConfig, BSPEngine.LiveMemoryLineHandler lineHandler);
        string Title { get; }
        string FirstStepName { get; }
        string SecondStepName { get; }
    }

    public interface ICustomStepOverInterruptsController
    {
        /// <summary>
        /// Disables interrupts and returns an IDisposable. Interrupts are re-enabled when the disposable is disposed.
        /// </summary>
        IDisposable DisableInterrupts();
    }

    public interface IDebugMethodController
    {
        ICustomDebugMethodConfigurator CreateConfigurator(LoadedBSP.LoadedDebugMethod method, IBSPConfiguratorHost host);
        ICustomSettingsTypeProvider TypeProvider { get; }
        IGDBStubInstance StartGDBStub(IDebugStartService startService, DebugStartContext context);
        /// <summary>
        /// Attempts to convert a legacy configuration (where all settings are strings) to an object that one of this controller's configurators can use.
        /// </summary>
        /// <param name="host">The BSP Configurator host to pass to CreateConfigurator</param>
        /// <param name="methodDirectory">The directory of the controller.</param>
        /// <param name="legacyConfiguration">The old configuration or null if none.</param>
        /// <returns>The converted configuration or null if it could not be converted.</returns>
        object TryConvertLegacyConfiguration(IBSPConfiguratorHost host, string methodDirectory, Dictionary<string, string> legacyConfiguration);

        bool SupportsConnectionTesting { get; }
    }

    public interface IDebugMethodController2 : IDebugMethodController
    {
        /// <summary>
        /// Gets the capabilities of this debug method.
        /// </summary>
        DebugMethodControllerCapabilities Capabilities { get; }
    }

    /// <summary>
    /// Allows BSPs to control some aspects of a debug method.
    /// </summary>
    public interface IDebugMethodExtension
    {
        /// <summary>
        /// Creates a configurator that is specific to the BSP.
        /// </summary>
        /// <returns>A control that allows BSP-specific settings for the given method.</returns>
        ICustomBSPConfigurator CreateConfigurator(LoadedBSP.ConfiguredMCU mcu, DebugMethod method);

        /// <summary>
        /// Adjusts the specified debug method for the given MCU.
        /// </summary>
        /// <param name="mcu">The MCU selection.</param>
        /// <param name="method">The given debug method.</param>
        void AdjustDebugMethod(LoadedBSP.ConfiguredMCU mcu, ConfiguredDebugMethod method);
    }

    public interface IDebugMethodExtension2 : IDebugMethodExtension
    {
        IEnumerable<ICustomStartupSequenceBuilder> StartupSequences { get; }
    }
}
