using System.Collections.Generic;

namespace Obtanix.Localize
{
    /// <summary>
    /// An object that implements this interface supports saving and loading
    /// localization data to and from the configuration.  Implementing this
    /// interface allows your object to be saved or loaded using the 
    /// ConfigurationWriter or ConfigurationReader.
    /// </summary>
    /// <remarks>This interface can be replaced by the ILocalizedText interface,
    /// which handles saving and loading of a single TextValue or TextValueRangeSet
    /// rather than all localizable parameters (LocalizedStrings) in an object.
    /// </remarks>
    public interface ILocalizable
    {

        /// <summary>
        /// Gets the collection of localization indexes for this object.  The method
        /// must add each index of any localized parameter in the object to the
        /// provided collection.
        /// </summary>
        /// <param name="indices">Collection to add to</param>
        void AddLocalizationIndicesTo(ICollection<string> indices);

        /// <summary>
        /// This method is used to assign a localization index to all parameters
        /// in this object.
        /// </summary>
        void AssignLocalizationIndices();

        /// <summary>
        /// This method is used to clear the localization indices for all parameters
        /// in this object.
        /// </summary>
        void ClearLocalizationIndices();

    }
}
