using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;

using Obtanix.Sid;
using Obtanix.Sid.Descriptors;

namespace Obtanix.Localize
{

    /// <summary>
    /// This class defines a group of localizable strings for an Event
    /// Status ConstantString attribute.  There must be a LocalizedString
    /// object for each constant value.
    /// </summary>
    [TypeConverter(typeof(LocalizedEventStatusConstantStringConverter))]
    [Serializable]
    public class LocalizedEventStatusConstantString
    {

        #region Data

        /// <summary>
        /// This object contains a list of LocalizedStrings; the index
        /// is the Event ID.
        /// </summary>
        private Dictionary<int, LocalizedString> _constLocalizedStrings;

        /// <summary>
        /// This field is used to save the Descriptor object to which this
        /// localization object is bound.
        /// </summary>
        private EventStatusDescriptor _descriptor;

        #endregion

        #region Constructor (optional)

        /// <summary>
        /// Construct a new localization object based on the specified
        /// Event Status Descriptor and presentation attribute.
        /// </summary>
        /// <param name="descriptor">Sid descriptor object</param>
        /// <param name="attribute">The constant attribute to use</param>
        public LocalizedEventStatusConstantString(EventStatusDescriptor descriptor, EventStatusDescriptor.AttributeDescriptor attribute)
        {
            // Save my reference to the descriptor
            this._descriptor = descriptor;

            // Allocate the dictionary
            this._constLocalizedStrings = new Dictionary<int, LocalizedString>();

            // Go through and get the constant string for each Event ID
            foreach (EventStatusDescriptor.EventDescriptor e in descriptor.Events)
            {
                // Get the value of that constant
                TextValue txt = descriptor.ConstantAttributeValue(e.Identifier, attribute);

                // Add a localized string for it
                this._constLocalizedStrings.Add(e.Identifier, new LocalizedString(txt.AsString()));
            }
        }

        /// <summary>
        /// Each entry gets its own new LocalizedString built from the source entry, so replacing an
        /// entry in either object leaves the other unchanged. The descriptor reference is shared,
        /// and Changed subscribers are not carried over to the copy.
        /// </summary>
        private LocalizedEventStatusConstantString(LocalizedEventStatusConstantString copy)
        {
            this._constLocalizedStrings = new Dictionary<int,LocalizedString>();
            foreach (KeyValuePair<int, LocalizedString> kvp in copy._constLocalizedStrings)
            {
                this._constLocalizedStrings.Add(kvp.Key, new LocalizedString(kvp.Value));
            }
            this._descriptor = copy._descriptor;
        }

        /// <summary>
        /// The sid object to which this localization object is bound.
        /// </summary>
        public EventStatusDescriptor Descriptor
        {
            get
            {
                return this._descriptor;
            }
        }

        /// <summary>
        /// Fired when the object's data changes. Subscribers are not serialized with the object.
        /// </summary>
        [field: NonSerialized]
        public event Action<LocalizedEventStatusConstantString> Changed;
        #endregion

        #region Methods (optional)

        /// <summary>
        /// Returns the size of the longest string of the constants using
        /// the specified graphics object and font.
        /// </summary>
        /// <param name="g">Graphics object used to measure text</param>
        /// <param name="font">Font to use to measure</param>
        /// <returns>Size of the longest string</returns>
        public SizeF GetLongestConstantSize(Graphics g, Font font)
        {
            // Starting from SizeF.Empty means an object with no events returns a zero size. Only
            // Width is compared, so the height returned is that of the widest string. With the
            // strict comparison, ties keep the first string found in dictionary order.
            SizeF size = SizeF.Empty;
            foreach (LocalizedString str in this._constLocalizedStrings.Values)
            {
                // Measure this string
                SizeF newSize = g.MeasureString(str.ToString(), font);

                // See if we have a new longest one
                if (newSize.Width > size.Width)
                {
                    size = newSize;
                }
            }
            return size;
        }

        /// <summary>
        /// Returns the localized version of the constant value
        /// for the specified Event ID.  If the constant isn't found, 
        /// returns the default value passed in.
        /// </summary>
        /// <param name="eventId">Event ID to use as an index</param>
        /// <param name="defaultValue">Value to use if not found</param>
        public TextValue GetLocalizedText(int eventId, TextValue defaultValue)
        {
            // Is that value in the dictionary?
            if (!this._constLocalizedStrings.ContainsKey(eventId))
            {

                // No, so return the default.
                return defaultValue;
            }
            else
            {

                // Yes, so return the value in the dictionary.
                return new TextValue(this._constLocalizedStrings[eventId].ToString());
            }
        }

        /// <summary>
        /// Make a copy of this object.
        /// </summary>
        public LocalizedEventStatusConstantString DeepClone()
        {
            return new LocalizedEventStatusConstantString(this);
        }

        /// <summary>
        /// Adds the localization index of all the strings to the specified
        /// collection.
        /// </summary>
        /// <param name="indices">Collection to add to</param>
        public void AddLocalizationIndicesTo(ICollection<string> indices)
        {
            // Several events can hold strings with the same index. Whether that index ends up in
            // the collection once or several times depends on the collection passed in.
            foreach (LocalizedString str in this._constLocalizedStrings.Values)
            {
                AddLocalizationIndex(indices, str.LocalizationIndex);
            }
        }

        /// <summary>
        /// Adds the specified string to the collection if it is not null
        /// or empty.
        /// </summary>
        /// <param name="indices">Collection to add to</param>
        /// <param name="index">Index to add</param>
        static private void AddLocalizationIndex(ICollection<string> indices, string index)
        {
            // Strings with no index assigned contribute nothing.
            if (!String.IsNullOrEmpty(index))
            {
                indices.Add(index);
            }
        }

        /// <summary>
        /// Assigns localization indices for each of the constant strings.
        /// </summary>
        public void AssignLocalizationIndices()
        {
            // Store intermediates
            string[] context = this._descriptor.Name.AsArray;

            // Go through and set the indices
            foreach (int eventId in this.EventIds)
            {
                // EventIds is a snapshot array. Assigning to the dictionary while enumerating its
                // Keys directly would throw InvalidOperationException. Each entry is replaced
                // rather than modified, so property descriptors and clones made earlier keep the
                // old LocalizedString.
                this._constLocalizedStrings[eventId] = new LocalizedString(
                    this._constLocalizedStrings[eventId].DefaultText,
                    LocalizationProvider.GetLocalizationIndex(
                    context,
                    this._constLocalizedStrings[eventId].DefaultText));
            }

            // Signal the change
            this.NotifyChanged();
        }

        /// <summary>
        /// Clears the localization indices for each of the constant strings.
        /// </summary>
        public void ClearLocalizationIndicies()
        {
            // Go through and clear the indices
            foreach (int eventId in this.EventIds)
            {
                // This keeps only DefaultText, so the rebuilt entry has no localization index.
                this._constLocalizedStrings[eventId] = new LocalizedString(
                    this._constLocalizedStrings[eventId].DefaultText);
            }

            // Signal the change
            this.NotifyChanged();
        }

        /// <summary>
        /// Notify others that we have changed
        /// </summary>
        private void NotifyChanged()
        {
            // With no subscribers, a change is silently ignored. Changed is raised once per bulk
            // operation, not once per entry.
            if (this.Changed != null)
            {
                this.Changed(this);
            }
        }

        /// <summary>
        /// Gets an array of the unique constant strings
        /// </summary>
        private LocalizedString[] ConstantStrings
        {
            get
            {
                // Duplicates are detected with List.Contains, which uses LocalizedString equality.
                // Events that share an equal string therefore show up once in the property grid
                // and in ToString. The search is quadratic in the number of events.
                List<LocalizedString> uniqueStrings = new List<LocalizedString>();
                foreach (LocalizedString str in this._constLocalizedStrings.Values)
                {
                    if (!uniqueStrings.Contains(str))
                    {
                        uniqueStrings.Add(str);
                    }
                }
                return uniqueStrings.ToArray();
            }
        }

        /// <summary>
        /// Gets the Event Ids in this object.
        /// </summary>
        private int[] EventIds
        {
            get
            {
                // This copies the keys so that callers can write to the dictionary while
                // iterating.
                List<int> ids = new List<int>();
                foreach (int id in this._constLocalizedStrings.Keys)
                {
                    ids.Add(id);
                }
                return ids.ToArray();
            }
        }

        /// <summary>
        /// Collection expandable support
        /// </summary>
        internal PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // Each property is named after a string's DefaultText and reads the index captured
            // here. After AssignLocalizationIndices or ClearLocalizationIndicies, the properties
            // must be requested again to show the new indices.
            PropertyDescriptorCollection pdc = new PropertyDescriptorCollection(null);
            foreach (LocalizedString str in this.ConstantStrings)
            {
                pdc.Add(new ElementPropertyDescriptor(str));
            }
            return pdc;
        }

        public override string ToString()
        {
            string[] stringList = Array.ConvertAll<LocalizedString, string>(
                this.ConstantStrings, 
                // Convert LocalizedString to string symbol 
                delegate (LocalizedString value) { return value.ToString(); } );

            // Sorting makes the text independent of dictionary order. For example, constants
            // "Off", "Alarm" and "On" display as "Alarm, Off, On". With no events the result is an
            // empty string.
            Array.Sort(stringList);

            return String.Join(", ", stringList);
        }

        #region Class ElementPropertyDescriptor

        /// <summary>
        /// Support class for showing collection elements in property grids
        /// </summary>
        private class ElementPropertyDescriptor : PropertyDescriptor
        {

            LocalizedString _constString;

            public ElementPropertyDescriptor(LocalizedString constString)
                : base(constString.DefaultText, new Attribute[0])
            {
                this._constString = constString;
            }

            public override Type PropertyType
            {
                get { return typeof(string); }
            }

            public override bool CanResetValue(object component)
            {
                return false;
            }

            public override Type ComponentType
            {
                get { return typeof(LocalizedEventStatusConstantString); }
            }

            /// <summary>
            /// The component argument is ignored. The value always comes from the LocalizedString
            /// captured at construction.
            /// </summary>
            public override object GetValue(object component)
            {
                return this._constString.LocalizationIndex;
            }

            /// <summary>
            /// The grid only displays indices here. Editing goes through assigning or clearing
            /// indices on the owner, which is why reset and set throw.
            /// </summary>
            public override bool IsReadOnly
            {
                get { return true; }
            }

            public override void ResetValue(object component)
            {
                throw new NotSupportedException();
            }

            public override void SetValue(object component, object value)
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Returning false keeps these generated entries out of designer serialization.
            /// </summary>
            public override bool ShouldSerializeValue(object component)
            {
                return false;
            }

            public override string Category
            {
                get
                {
                    return "Appearance";
                }
            }

            public override string Description
            {
                get
                {
                    return "Localization index for " + this.Name + " value";
                }
            }

        #endregion
        }
        #endregion

    }
}
