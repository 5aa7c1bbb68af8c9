using System;
using System.Globalization;

namespace Obtanix.LocalizationAddIn
{
    /// <summary>
    /// The contract of a localization add-in: a DLL in LocalizationProvider's add-in folder holds
    /// a public class with a parameterless constructor that implements it.
    /// </summary>
    public interface ILocalizationAddInLibrary1 : IDisposable
    {
        /// <summary>
        /// The locales the add-in translates into.
        /// </summary>
        CultureInfo[] Locales { get; }

        /// <summary>
        /// The index of defaultText, with the parts of the parameter's name as its context; null
        /// where the add-in has none, so the text keeps its default.
        /// </summary>
        String GetLocalizationIndex(String[] parameterName, String defaultText);

        /// <summary>
        /// The text of index in locale, or null where it has no translation.
        /// </summary>
        String LocalizedText(String index, CultureInfo locale);
    }
}
