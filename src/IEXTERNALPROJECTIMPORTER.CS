namespace BSPEngine
{
    /// <summary>
    /// Allows importing projects from external formats.
    /// </summary>
    public interface IExternalProjectImporter
    {
        /// <summary>
        /// Returns a unique identifier string of the provider.
        /// </summary>
        string UniqueID { get; }
        
        /// <summary>
        /// Returns a user friendly name of the provider.
        /// </summary>
        string Name { get; }
        
        /// <summary>
        /// The command text that will trigger the import.
        /// </summary>
        string ImportCommandText { get; }
        
        /// <summary>
        /// e.g. Keil Projects (*.uvprojx)|*.uvprojx|Keil Project Options (*.uvoptx)|*.uoptx|Keil XML Project (*.xml)|*.xml
        /// </summary>
        string ProjectFileFilter { get; }
        
        /// <summary>
        /// Help text describing the import.
        /// </summary>
        string HelpText { get; }
        
        /// <summary>
        /// A link to a document describing the import.
        /// </summary>
        string HelpURL { get; }

        /// <summary>
        /// Performs the import.
        /// </summary>
        /// <param name="parameters">An object containing paths to various parts of the importing project and what actions are required</param>
        /// <param name="service">A service object used by the importer</param>
        /// <returns>An object that specifies what was imported</returns>
        ImportedExternalProject ImportProject(ProjectImportParameters parameters, IProjectImportService service);

        /// <summary>
        /// Gets an optional control for editing the importer's settings.
        /// </summary>
        object SettingsControl { get; }
        /// <summary>
        /// Sets or gets the settings object.
        /// </summary>
        object Settings { get; set; }
    }
}
