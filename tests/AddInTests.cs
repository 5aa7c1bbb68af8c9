/*
 * xunit tests of LocalizationProvider with an add-in loaded from AddIns beside the test binaries.
 * The constructor sets the add-in folder and a new random temporary resources folder. Dispose
 * resets the culture, clears the provider and deletes that folder, so each test starts from the
 * same static state. The tests cover listing, loading and replacing the add-in; assigning, saving
 * and clearing indices; writing resources; switching cultures; and converters expanding into rows.
 * Indices and Rows flatten localized objects into lists for the assertions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace Obtanix.Localize.Tests
{
    /// <summary>
    /// Loads the stand-in add-in from AddIns/ beside the tests, as the example does.
    /// </summary>
    public class AddInTests : IDisposable
    {
        public AddInTests()
        {
            LocalizationProvider.LocalizationAddInFolderPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AddIns");
            LocalizationProvider.ResourcesFolder = new DirectoryInfo(_temporary);
        }

        public void Dispose()
        {
            // The culture is reset before Clear, so the next test does not start in a translated
            // culture.
            LocalizationProvider.CurrentCulture = null;
            LocalizationProvider.Clear();
            // The folder exists only if a test copied files into it or wrote resources.
            if (Directory.Exists(_temporary))
            {
                Directory.Delete(_temporary, true);
            }
        }

        [Fact]
        public void AddInIsListedLoadedAndReplaced()
        {
            Directory.CreateDirectory(_temporary);
            // The xunit DLL is copied in with the add-in folder, so the single name asserted below
            // shows that a DLL without an add-in class is not listed.
            foreach (String file in Directory.GetFiles(LocalizationProvider.LocalizationAddInFolderPath).Concat(new[] { typeof(Assert).Assembly.Location }))
            {
                File.Copy(file, Path.Combine(_temporary, Path.GetFileName(file)));
            }
            LocalizationProvider.LocalizationAddInFolderPath = _temporary;
            var reported = new List<Boolean>();
            Action<Boolean> handler = reported.Add;
            // Collects the flag each change reports: true when the add-in is loaded, false when
            // Missing.dll replaces it.
            LocalizationProvider.LocalizationAddInChanged += handler;

            Assert.Equal(new[] { "LocalizationAddIn.dll" }, LocalizationProvider.GetAvailableAddInNames());
            LocalizationProvider.CreateLocalizationAddIn("LocalizationAddIn.dll");
            Assert.True(LocalizationProvider.AddInAssigned);
            Assert.Equal(new[] { "en-US", "de-DE", "fr-FR" }, LocalizationProvider.AddInLocales.Select(locale => locale.Name));
            // Missing.dll is not in the folder; the previous add-in is dropped and none is
            // assigned afterwards.
            LocalizationProvider.CreateLocalizationAddIn("Missing.dll");
            LocalizationProvider.LocalizationAddInChanged -= handler;

            Assert.False(LocalizationProvider.AddInAssigned);
            Assert.Null(LocalizationProvider.AddInLocales);
            Assert.Equal(new[] { true, false }, reported);
        }

        [Fact]
        public void IndicesAreAssignedCollectedSavedAndCleared()
        {
            LocalizationProvider.CreateLocalizationAddIn("LocalizationAddIn.dll");
            LocalizedEnumeration enumeration = LocalizedEnumeration.Get(Descriptors.Speed());
            LocalizedEventStatusConstantString states = Descriptors.States();
            var changes = 0;
            // Each of the two objects raises Changed once on assignment and once on clearing,
            // giving the 4 asserted below.
            enumeration.Changed += changed => changes++;
            states.Changed += changed => changes++;

            enumeration.AssignLocalizationIndices();
            states.AssignLocalizationIndices();
            // The clone is taken after assignment, so it keeps its indices when the original's are
            // cleared.
            LocalizedEventStatusConstantString clone = states.DeepClone();
            // The enumeration comes first: else T003, Low T001, High T002. The states follow in
            // event order: Off T004, Alarm none, On T005, Off T004 again, Overload T006. The list
            // keeps the repeat.
            Assert.Equal(new[] { "T003", "T001", "T002", "T004", "T005", "T004", "T006" }, Indices(enumeration, states));
            Assert.Equal(enumeration, Descriptors.RoundTrip(enumeration));
            enumeration.ClearLocalizationIndicies();
            states.ClearLocalizationIndicies();

            Assert.Empty(Indices(enumeration, states));
            Assert.Equal(new[] { "T004", "T005", "T004", "T006" }, Indices(clone));
            Assert.Equal(4, changes);
        }

        [Fact]
        public void ResourcesAreWrittenForEachLocaleButTheDefault()
        {
            CreateResources();

            Assert.True(LocalizationProvider.ResourceLocalesAvailable);
            // Only de-DE and fr-FR get files; en-US is the default, whose texts are the
            // descriptors' own.
            Assert.Equal(new[] { "de-DE.resources", "fr-FR.resources" }, Directory.GetFiles(_temporary).Select(Path.GetFileName).OrderBy(name => name));
            Assert.Equal("en-US", LocalizationProvider.ResourceLocales[0].Name);
            Assert.Equal(new[] { "de-DE", "fr-FR" }, LocalizationProvider.ResourceLocales.Skip(1).Select(locale => locale.Name).OrderBy(name => name));
        }

        [Fact]
        public void CurrentCultureShowsItsTextOrTheDefault()
        {
            CreateResources();
            var collection = new LocalizedStringCollection { new LocalizedString("Off", "T004"), new LocalizedString("Overload", "T006") };
            var cultures = new List<String>();
            Action<CultureInfo> handler = culture => cultures.Add(culture.Name + ":" + _enumeration);
            LocalizationProvider.CurrentCultureChanged += handler;

            LocalizationProvider.CurrentCulture = CultureInfo.GetCultureInfo("de-DE");
            // Setting the same culture again raises no event: the list below holds one de-DE
            // entry.
            LocalizationProvider.CurrentCulture = CultureInfo.GetCultureInfo("de-DE");
            Assert.Equal("Alarm, Aus, Ein, Überlast", _states.ToString());
            Assert.Equal("Aus, Überlast", collection.ToString());
            Assert.Equal("Hoch", _enumeration.GetDisplayString("High"));
            Assert.Equal("Andere", _enumeration.GetDisplayString("Other"));
            // The translated else text maps back to the untranslated "Other".
            Assert.Equal("Other", _enumeration.GetWritableValue("Andere").AsString());
            LocalizationProvider.CurrentCulture = CultureInfo.GetCultureInfo("fr-FR");
            // Overload has no fr-FR text, so its default stays.
            Assert.Equal("Arrêt, Overload", collection.ToString());
            // Opening with FileShare.None throws if any handle to the file is still open, so this
            // checks that the de-DE resources are not held after switching to fr-FR.
            File.Open(Path.Combine(_temporary, "de-DE.resources"), FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
            // Null returns to the default, reported as en-US in the last entry below.
            LocalizationProvider.CurrentCulture = null;
            LocalizationProvider.CurrentCultureChanged -= handler;

            Assert.Equal("Alarm, Off, On, Overload", _states.ToString());
            Assert.Equal(new[] { "de-DE:Niedrig, Hoch : Andere", "fr-FR:Bas, Haut : Autre", "en-US:Low, High : Other" }, cultures);
        }

        [Fact]
        public void ConvertersExpandIntoIndexRows()
        {
            LocalizationProvider.CreateLocalizationAddIn("LocalizationAddIn.dll");
            LocalizedEnumeration enumeration = LocalizedEnumeration.Get(Descriptors.Speed());
            LocalizedEventStatusConstantString states = Descriptors.States();
            enumeration.AssignLocalizationIndices();
            states.AssignLocalizationIndices();
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(LocalizedString));
            // Builds a LocalizedString from a dictionary of property values, keyed by property
            // name.
            var created = (LocalizedString)converter.CreateInstance(new Hashtable { { "DefaultText", "Fast" }, { "LocalizationIndex", "T002" } });

            Assert.Equal(new[] { "<Else>=T003", "Low=T001", "High=T002" }, Rows(enumeration));
            // Each distinct text is one row, in first appearance: the second Off is not repeated,
            // and Alarm's index is empty because the table has no row for it.
            Assert.Equal(new[] { "Off=T004", "Alarm=", "On=T005", "Overload=T006" }, Rows(states));
            Assert.Equal(new[] { "Off=T004" }, Rows(new LocalizedStringCollection { new LocalizedString("Off", "T004") }));
            // The index T002 handed to CreateInstance does not show in the created instance's row.
            Assert.Equal(new[] { "Default Text=Fast", "Localization Index=" }, Rows(created));
            // With an add-in assigned a LocalizedString cannot be typed in as text; ConverterTests
            // shows that it can when none is assigned.
            Assert.False(converter.CanConvertFrom(typeof(String)));
        }

        private void CreateResources()
        {
            LocalizationProvider.CreateLocalizationAddIn("LocalizationAddIn.dll");
            _enumeration = LocalizedEnumeration.Get(Descriptors.Speed());
            _states = Descriptors.States();
            _enumeration.AssignLocalizationIndices();
            _states.AssignLocalizationIndices();
            // The HashSet drops the repeated T004 before the resources are written.
            LocalizationProvider.CreateLocalizations(new HashSet<String>(Indices(_enumeration, _states)));
        }

        /// <summary>
        /// Anything that is not a LocalizedEnumeration is cast to
        /// LocalizedEventStatusConstantString, so any other type throws InvalidCastException.
        /// </summary>
        private static List<String> Indices(params Object[] localized)
        {
            var indices = new List<String>();
            foreach (Object value in localized)
            {
                var enumeration = value as LocalizedEnumeration;
                if (enumeration != null)
                {
                    enumeration.AddLocalizationIndicesTo(indices);
                }
                else
                {
                    ((LocalizedEventStatusConstantString)value).AddLocalizationIndicesTo(indices);
                }
            }
            return indices;
        }

        private static String[] Rows(Object value)
        {
            TypeConverter converter = TypeDescriptor.GetConverter(value);
            Assert.True(converter.GetPropertiesSupported());
            // Each property becomes a "DisplayName=value" string, in the converter's order.
            return converter.GetProperties(value).Cast<PropertyDescriptor>().Select(row => row.DisplayName + "=" + row.GetValue(value)).ToArray();
        }

        /// <summary>
        /// xunit builds a new instance for each test, so each test gets its own random folder name.
        /// </summary>
        private readonly String _temporary = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private LocalizedEnumeration _enumeration;
        private LocalizedEventStatusConstantString _states;
    }
}
