using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing.Design;

namespace Obtanix.Localize
{
    /// <summary>
    /// This class allows a list of Localizable strings to be used for things
    /// like the State list of event status attributes.
    /// </summary>
    [TypeConverter(typeof(LocalizedStringCollectionConverter))]
    [Editor(typeof(UITypeEditor), typeof(UITypeEditor))]
    public class LocalizedStringCollection : List<LocalizedString>
    {

        #region Data

        const string CommaSeperator = ", ";

        #endregion

        #region Methods

        /// <summary>
        /// For items "A" and "B" the loop builds "A, B, ", and the trailing two characters are then
        /// removed to give "A, B". The Count check matters: on an empty list, Remove would get a
        /// negative start index and throw.
        /// </summary>
        public override string ToString()
        {
            string localizationString = String.Empty;
            if (this.Count > 0)
            {
                foreach (LocalizedString eString in this)
                {
                    localizationString += eString.ToString() + CommaSeperator;
                }

                // remove the last comma
                localizationString = localizationString.Remove(localizationString.Length - CommaSeperator.Length);
            }
            return localizationString;
        }

        #endregion

    }

    #region Class LocalizedStringCollectionConverter

    /// <summary>
    /// This class handles the conversion of LocalizedStringCollections
    /// to strings and back again.  It also handles expanding the collection
    /// to see the index values of individual strings.
    /// </summary>
    public class LocalizedStringCollectionConverter : ExpandableObjectConverter
    {

        #region Methods

        /// <summary>
        /// Is this object expandable?
        /// </summary>
        /// <param name="context">Contextual information</param>
        /// <returns>Boolean indicating expandable status</returns>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Expansion is offered only once a localization add-in is assigned. Until then the
            // collection shows only as its joined text.
            return LocalizationProvider.AddInAssigned;
        }

        /// <summary>
        /// This method is used by the PropertyGrid to get the properties 
        /// (collections/elements in this case) to support expanding the
        /// object.
        /// </summary>
        /// <param name="context">caller context</param>
        /// <param name="value">the value of the property in its native type</param>
        /// <param name="attributes">attributes</param>
        /// <returns>the property descriptors for the sub elements</returns>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // The value param is the input object - i.e. the LocalizedStringCollection 
            // that has just been selected in the PropertyGrid.
            LocalizedStringCollection col = (LocalizedStringCollection)value;
            // A null value produces an empty set of properties rather than an exception.
            PropertyDescriptorCollection pdc = new PropertyDescriptorCollection(null);
            if (col != null)
            {

                // Construct a new element property descriptor for each object in the 
                // collection, pointing to the element within the collection so we can
                // read its value in the PropertyGrid control
                foreach (LocalizedString ls in col)
                {
                    // Only the DefaultText is captured, not the LocalizedString itself. The value
                    // is looked up again on every read, so the grid reflects entries that were
                    // replaced since.
                    pdc.Add(new LocalizedStringPropertyDescriptor(ls.DefaultText));
                }
            }
            return pdc;
        }
        #endregion

        #region Class LocalizedStringPropertyDescriptor

        /// <summary>
        /// Support class for showing collection elements in property grids
        /// </summary>
        private class LocalizedStringPropertyDescriptor : SimplePropertyDescriptor
        {
            public LocalizedStringPropertyDescriptor(string name)
                : base(typeof(LocalizedStringCollection), name, 
                typeof(string))
            {
            }

            public override object GetValue(object component)
            {
                // Get the actual Localized String Collection from the Component.
                // Since we have the name of the string (DefaultText), we can pull out the
                // localization index here.
                LocalizedStringCollection lsc = (LocalizedStringCollection)component;

                //Find one that matches the default text

                foreach (LocalizedString ls in lsc)
                {
                    // The first entry whose DefaultText matches wins. Entries sharing a
                    // DefaultText therefore all display the first one's index. If nothing matches,
                    // null is shown.
                    if (ls.DefaultText.Equals(this.Name))
                    {
                        return ls.LocalizationIndex;
                    }
                }

                //Did not find one, this should not happen.
                return null;
            }

            /// <summary>
            /// Values are read-only in the grid, matching IsReadOnly below.
            /// </summary>
            public override void SetValue(object component, object value)
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// This is the category to which our localized string element belongs
            /// </summary>
            public override string Category
            {
                get
                {
                    return "Appearance";
                }
            }

            /// <summary>
            /// No one's touchin this.
            /// </summary>
            public override bool IsReadOnly
            {
                get
                {
                    return true;
                }
            }
        }
        #endregion
        
    }

    #endregion

}
