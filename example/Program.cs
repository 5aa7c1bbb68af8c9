/*
 * Points the static LocalizationProvider at an AddIns folder and a Resources folder beside the
 * program, lists the add-ins and loads one. It then builds a localized enumeration and a localized
 * event-status string from descriptors. Their indices are assigned, gathered into one set and
 * turned into resources. Each resource locale is then made current in turn and both objects are
 * printed. The order is needed: folders before loading, loading before assigning, assigning before
 * collecting, and resources before ResourceLocales is read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Obtanix.Localize;
using Obtanix.Sid.Descriptors;

namespace Example
{
    /// <summary>
    /// Loads the stand-in add-in from AddIns/ beside the program, creates the resources in
    /// Resources/ and prints the texts in each locale.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            String folder = AppDomain.CurrentDomain.BaseDirectory;
            LocalizationProvider.LocalizationAddInFolderPath = Path.Combine(folder, "AddIns");
            LocalizationProvider.ResourcesFolder = new DirectoryInfo(Path.Combine(folder, "Resources"));
            Console.WriteLine("Add-ins: " + String.Join(", ", LocalizationProvider.GetAvailableAddInNames()));
            // The add-in is loaded before any index is assigned, as in the tests, where assignment
            // after loading yields indices such as T001.
            LocalizationProvider.CreateLocalizationAddIn("LocalizationAddIn.dll");

            var speed = new EnumerationDescriptor("Drive.Speed", new[]
                                                                 {
                                                                     new EnumerationDescriptor.EnumerationElement("Low", 0),
                                                                     new EnumerationDescriptor.EnumerationElement("High", 1)
                                                                 });
            // With an else text the enumeration prints as "Low, High : Other"; without one, as
            // "Low, High".
            speed.ElseText = "Other";
            // Get by parameter unwraps the EnumeratedIntegerDescriptor and returns the same
            // instance that Get(speed) would.
            LocalizedEnumeration enumeration = LocalizedEnumeration.Get(new ParameterDescriptor(new EnumeratedIntegerDescriptor(speed)));
            var alarm = new EventStatusDescriptor("Drive.Alarm", new[]
                                                                 {
                                                                     new EventStatusDescriptor.EventDescriptor(1, "Off"),
                                                                     new EventStatusDescriptor.EventDescriptor(2, "On"),
                                                                     new EventStatusDescriptor.EventDescriptor(3, "Overload")
                                                                 });
            // Attribute index 0 picks each event's first constant value, here its only one.
            var states = new LocalizedEventStatusConstantString(alarm, new EventStatusDescriptor.AttributeDescriptor(0));

            enumeration.AssignLocalizationIndices();
            states.AssignLocalizationIndices();
            var indices = new HashSet<String>();
            enumeration.AddLocalizationIndicesTo(indices);
            states.AddLocalizationIndicesTo(indices);
            // A set is used so that an index shared by several texts is passed once.
            LocalizationProvider.CreateLocalizations(indices);

            // In the tests ResourceLocales starts with en-US, whose texts are the descriptors'
            // own, followed by the locales that resource files were written for.
            foreach (CultureInfo locale in LocalizationProvider.ResourceLocales)
            {
                // Changing the culture changes what both objects' ToString return on the next
                // line.
                LocalizationProvider.CurrentCulture = locale;
                Console.WriteLine(locale.Name + ": " + enumeration + " | " + states);
            }
            LocalizationProvider.Clear();
        }
    }
}
