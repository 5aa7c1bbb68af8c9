/*
 * Keeps process-wide localization state in static fields: the current culture, an optional add-in
 * loaded from a folder of assemblies, and a folder of compiled .resources files, one per culture.
 * Text lookups go through LocalizedText, which reads the ResourceSet that UpdateResourceSet loaded
 * for the current culture and otherwise returns the caller's default text. CreateLocalizations
 * asks the add-in for each index's translation in each locale, rewrites the resource files and
 * reloads the set. ResourcesFolder and LocalizationAddInFolderPath must be set before the members
 * that read them, and CurrentCultureChanged and LocalizationAddInChanged report changes to
 * listeners.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using Obtanix.LocalizationAddIn;

namespace Obtanix.Localize
{
    public static class LocalizationProvider
    {
        public static Boolean AddInAssigned
        {
            get { return (_localizationAddIn != null); }
        }

        public static Boolean ResourceLocalesAvailable
        {
            get { return (_resourcesFolder != null && _resourcesFolder.Exists); }
        }

        public static CultureInfo[] AddInLocales
        {
            get { return (_localizationAddIn == null) ? null : _localizationAddIn.Locales; }
        }

        public static CultureInfo[] ResourceLocales
        {
            get
            {
                // Reads _resourcesFolder without a null check, so ResourcesFolder must be set
                // first. Each file name without its extension must be a culture name, such as
                // fr-FR for fr-FR.resources; the CultureInfo constructor throws for a name it does
                // not know.
                String[] resourceFiles = Directory.GetFiles(_resourcesFolder.FullName, "*" + ResourceFileExtension);
                var locales = new List<CultureInfo>();
                // The default locale leads the list because it has no resource file of its own;
                // its text is the callers' default text.
                locales.Add(_defaultLocale);
                foreach (String resourceFile in resourceFiles)
                {
                    var locale = new CultureInfo(Path.GetFileNameWithoutExtension(resourceFile));
                    if (locale != null)
                    {
                        locales.Add(locale);
                    }
                }

                return locales.ToArray();
            }
        }

        /// <summary>
        /// Drops the add-in, forgets the resources folder and closes the loaded set, so lookups
        /// return default text until new state is set; the current culture and event handlers are
        /// kept.
        /// </summary>
        public static void Clear()
        {
            DisposeLocalizationAddIn();
            _resourcesFolder = null;
            if (_resourceSet != null)
            {
                _resourceSet.Close();
            }
            _resourceSet = null;
        }

        public static event Action<CultureInfo> CurrentCultureChanged;
        public static event Action<Boolean> LocalizationAddInChanged;

        public static CultureInfo CurrentCulture
        {
            get
            {
                return _currentCulture;
            }
            set
            {
                // Setting the culture already in use returns before reloading or raising
                // CurrentCultureChanged.
                if (_currentCulture != null && _currentCulture.Equals(value))
                {
                    return;
                }

                // null selects the default locale, en-US, and handlers receive the culture
                // actually stored rather than null.
                if (value == null)
                {
                    _currentCulture = _defaultLocale;
                }
                else
                {
                    _currentCulture = value;
                }
                // The set is reloaded before notifying, so handlers that call LocalizedText
                // already see the new culture's text.
                UpdateResourceSet();

                if (CurrentCultureChanged != null)
                {
                    CurrentCultureChanged(_currentCulture);
                }
            }
        }

        public static DirectoryInfo ResourcesFolder
        {
            get { return _resourcesFolder; }
            set { _resourcesFolder = value; }
        }

        public static String LocalizationAddInFolderPath
        {
            get { return _localizationAddInFolderPath; }
            set { _localizationAddInFolderPath = value; }
        }

        /// <summary>
        /// The default locale never uses a resource file, so its text is always the default text. A
        /// missing file also falls back to default text. The previous set is closed first.
        /// </summary>
        public static void UpdateResourceSet()
        {
            if (_resourceSet != null)
            {
                _resourceSet.Close();
                _resourceSet = null;
            }
            if (_currentCulture == null || _currentCulture.Equals(_defaultLocale))
            {
                return;
            }

            // ResourceFilePath yields null when no folder is set, and File.Exists returns false
            // for null, so that case also ends with no set loaded.
            String file = ResourceFilePath(_currentCulture);
            if (File.Exists(file) == false)
            {
                return;
            }
            _resourceSet = new ResourceSet(file);
        }

        public static String LocalizedText(String index, String defaultText)
        {
            // With no loaded set or no index, the default text comes back unchanged; this is the
            // path taken for the default locale.
            if (_resourceSet == null || index == null)
            {
                return defaultText;
            }
            var resource = _resourceSet.GetObject(index);
            // Resources are read as strings, which is how CreateLocalizations writes them; a key
            // absent for this culture yields the default text.
            return (resource != null) ? (String)resource : defaultText;
        }

        public static String GetLocalizationIndex(String[] parameterName, String defaultText)
        {
            // Requires an assigned add-in, since it is called without a null check.
            return _localizationAddIn.GetLocalizationIndex(parameterName, defaultText);
        }

        /// <summary>
        /// Requires ResourcesFolder set and an add-in assigned, since both are read without null
        /// checks.
        /// </summary>
        public static void CreateLocalizations(IEnumerable<String> localizationIndices)
        {
            // The loaded set is closed and dropped before the folder is deleted, and it is
            // reloaded from the new files at the end.
            if (_resourceSet != null)
            {
                _resourceSet.Close();
                _resourceSet = null;
            }
            if (_resourcesFolder.Exists)
            {
                // The recursive delete removes every existing file, so files for locales the
                // add-in no longer lists are gone after this call.
                _resourcesFolder.Delete(true);
            }
            _resourcesFolder.Create();

            foreach (CultureInfo locale in AddInLocales)
            {
                // No file is written for the default locale; UpdateResourceSet never loads one for
                // it.
                if (locale.Equals(_defaultLocale) == false)
                {
                    using (IResourceWriter writer = new ResourceWriter(ResourceFilePath(locale)))
                    {
                        foreach (String index in localizationIndices)
                        {
                            // null indices and null translations are skipped, so a missing
                            // translation falls back to default text at lookup time.
                            if (index == null)
                            {
                                continue;
                            }
                            String text = _localizationAddIn.LocalizedText(index, locale);
                            if (text != null)
                            {
                                writer.AddResource(index, text);
                            }
                        }
                    }
                }
            }
            // Refresh updates the cached state of the DirectoryInfo so ResourceLocalesAvailable
            // sees the re-created folder.
            _resourcesFolder.Refresh();
            UpdateResourceSet();
        }

        public static void CreateLocalizationAddIn(String localizationAddInName)
        {
            // Any earlier add-in is disposed first, so a null or empty name leaves no add-in
            // assigned.
            DisposeLocalizationAddIn();
            if (String.IsNullOrEmpty(localizationAddInName) == false)
            {
                _localizationAddIn = LoadLibrary(_localizationAddInFolderPath + Path.DirectorySeparatorChar +
                                                 localizationAddInName);
            }

            // The event is raised on every call with whether an add-in ended up assigned; a name
            // that fails to load gives false.
            if (LocalizationAddInChanged != null)
            {
                LocalizationAddInChanged(AddInAssigned);
            }
        }

        public static void DisposeLocalizationAddIn()
        {
            if (_localizationAddIn != null)
            {
                _localizationAddIn.Dispose();
                _localizationAddIn = null;
            }
        }

        public static String[] GetAvailableAddInNames()
        {
            var availableAddIns = new List<String>();
            // Each DLL in the folder is loaded to test it; only files yielding an add-in instance
            // are listed, by file name alone, and each instance is disposed straight away.
            foreach (String candidateFile in Directory.GetFiles(_localizationAddInFolderPath, "*.dll"))
            {
                ILocalizationAddInLibrary1 library = LoadLibrary(candidateFile);
                if (library != null)
                {
                    availableAddIns.Add(candidateFile.Substring(candidateFile.LastIndexOf(Path.DirectorySeparatorChar) + 1));
                    library.Dispose();
                }
            }

            return availableAddIns.ToArray();
        }

        private static String ResourceFilePath(CultureInfo culture)
        {
            // Example: culture fr-FR gives the folder's full name, the directory separator and
            // fr-FR.resources.
            return (_resourcesFolder == null) ? null : _resourcesFolder.FullName + Path.DirectorySeparatorChar + culture.Name + ResourceFileExtension;
        }

        private static ILocalizationAddInLibrary1 LoadLibrary(String localizationAddInFileName)
        {
            try
            {
                if (File.Exists(localizationAddInFileName) == false)
                {
                    return null;
                }

                // Any exception from loading or scanning the assembly is caught below, traced and
                // turned into a null result.
                Assembly externalFile = Assembly.LoadFile(localizationAddInFileName);
                foreach (Type type in externalFile.GetTypes())
                {
                    // Matches by the interface's simple name and instantiates the first matching
                    // type found; an instance that does not cast to the interface gives null.
                    if (type.GetInterface(typeof(ILocalizationAddInLibrary1).Name) != null)
                    {
                        return externalFile.CreateInstance(type.FullName) as ILocalizationAddInLibrary1;
                    }
                }
            }
            catch (Exception exception)
            {
                Trace.WriteLine(exception);
            }
            return null;
        }

        private const String ResourceFileExtension = ".resources";
        /// <summary>
        /// en-US is both the default locale and the starting culture, so no resource set is loaded
        /// until another culture is chosen.
        /// </summary>
        private static readonly CultureInfo _defaultLocale = CultureInfo.GetCultureInfo("en-US");
        private static CultureInfo _currentCulture = CultureInfo.GetCultureInfo("en-US");
        private static ILocalizationAddInLibrary1 _localizationAddIn;
        private static DirectoryInfo _resourcesFolder;
        private static String _localizationAddInFolderPath;
        private static ResourceSet _resourceSet;
    }
}
