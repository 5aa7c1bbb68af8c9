/*
 * Wraps default text with localization indices so that display code shows translated text through
 * LocalizationProvider while the stored value stays the untranslated default. LocalizedString and
 * its confirmation-message subclass hold one text and one index; LocalizedEnumeration holds one
 * index per element of an EnumerationDescriptor plus one for its else text, and maps parameter
 * values to display objects and back. LocalizedEnumeration instances are cached on the
 * descriptor's Translations property so repeated lookups for a descriptor reuse one instance. The
 * TypeConverter classes shape how a property grid shows and edits these values, mostly depending
 * on whether a localization add-in is assigned, and custom serialization keeps the shared null
 * enumeration a single instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using Obtanix.Sid;
using Obtanix.Sid.Descriptors;
using Obtanix.Utility;

namespace Obtanix.Localize
{
    /// <summary>
    /// With an add-in assigned, values appear as expandable objects whose properties show their
    /// texts and can be rebuilt from edited properties; without one, they are edited as plain
    /// strings.
    /// </summary>
    internal class LocalizedStringConverter : ExpandableObjectConverter
    {
        public override Boolean GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return LocalizationProvider.AddInAssigned;
        }

        public override Object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            // Only DefaultText is taken from the edited properties, so the rebuilt value carries
            // no localization index.
            return new LocalizedString((String)propertyValues["DefaultText"]);
        }

        public override Boolean GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return LocalizationProvider.AddInAssigned;
        }

        public override Boolean CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return (sourceType == typeof(String) && !LocalizationProvider.AddInAssigned) || base.CanConvertFrom(context, sourceType);
        }

        public override Object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, Object value)
        {
            if (value == null || value is String)
            {
                // A null value converts to a LocalizedString with empty default text and no index.
                return new LocalizedString(value as String);
            }
            return base.ConvertFrom(context, culture, value);
        }
    }

    /// <summary>
    /// Turns off instance creation and string conversion, so a confirmation message's text cannot
    /// be replaced through the property grid, while the inherited property display remains.
    /// </summary>
    internal class LocalizedFunctionConfirmationMessageConverter : LocalizedStringConverter
    {
        public override Boolean GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        public override Boolean CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return false;
        }
    }

    /// <summary>
    /// Immutable pair of default text and localization index; ToString gives the text for the
    /// current culture.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(LocalizedStringConverter))]
    public class LocalizedString
    {
        public LocalizedString(String defaultText)
        {
            _defaultText = defaultText;
            // DefaultText is never null, which GetHashCode relies on.
            if (_defaultText == null)
            {
                _defaultText = String.Empty;
            }
        }

        public LocalizedString(String defaultText, String localizationIndex) : this(defaultText)
        {
            _localizationIndex = localizationIndex;
        }

        /// <summary>
        /// Copies both the default text and the index.
        /// </summary>
        public LocalizedString(LocalizedString localizedString) : this(localizedString.DefaultText, localizedString.LocalizationIndex)
        { }

        [Description("The text used when localized text for the current locale isn't available.  This value is looked up using the Localization Index.")]
        [DisplayName("Default Text")]
        public String DefaultText
        {
            get { return _defaultText; }
        }

        [Description("The value used to identify and look up localized text.")]
        [DisplayName("Localization Index")]
        [ReadOnly(true)]
        public String LocalizationIndex
        {
            get { return _localizationIndex; }
        }

        public override String ToString()
        {
            return LocalizationProvider.LocalizedText(_localizationIndex, _defaultText);
        }

        public override Boolean Equals(Object obj)
        {
            if (obj == this)
            {
                return true;
            }

            var other = obj as LocalizedString;
            return other != null && String.Equals(_defaultText, other._defaultText) && String.Equals(_localizationIndex, other._localizationIndex);
        }

        /// <summary>
        /// Uses only the default text, which Equals also compares, so equal values hash alike.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return _defaultText.GetHashCode();
        }

        public static bool IsNullOrEmpty(LocalizedString locString)
        {
            // Tests the localized text, not the default: a value whose translation for the current
            // culture is empty counts as empty.
            return locString == null || String.IsNullOrEmpty(locString.ToString());
        }

        private readonly String _defaultText;
        private readonly String _localizationIndex;
    }

    [Serializable]
    [TypeConverter(typeof(LocalizedFunctionConfirmationMessageConverter))]
    public class LocalizedFunctionConfirmationMessage : LocalizedString
    {
        /// <summary>
        /// The default text comes from the descriptor's ConfirmationMessage, with no localization
        /// index.
        /// </summary>
        public LocalizedFunctionConfirmationMessage(FunctionDescriptor functionDescriptor) :
            base(functionDescriptor.ConfirmationMessage)
        {
            _descriptor = functionDescriptor;
        }

        /// <summary>
        /// Rebuilds from the stored descriptor, so the copy takes the descriptor's current
        /// ConfirmationMessage and does not carry the copied index.
        /// </summary>
        public LocalizedFunctionConfirmationMessage(LocalizedFunctionConfirmationMessage confirmationMessage) :
            this(confirmationMessage._descriptor)
        { }

        /// <summary>
        /// Keeps the copied default text and descriptor but replaces the index.
        /// </summary>
        public LocalizedFunctionConfirmationMessage(LocalizedFunctionConfirmationMessage confirmationMessage, String localizationIndex) :
            base(confirmationMessage.DefaultText, localizationIndex)
        {
            _descriptor = confirmationMessage._descriptor;
        }

        /// <summary>
        /// Reuses existing while its descriptor equals the given one; otherwise, or with no
        /// existing message, a new unindexed message is built from the descriptor.
        /// </summary>
        public static LocalizedFunctionConfirmationMessage Get(LocalizedFunctionConfirmationMessage existing, FunctionDescriptor functionDescriptor)
        {
            if (existing == null)
            {
                return new LocalizedFunctionConfirmationMessage(functionDescriptor);
            }
            return existing.GetLocalized(functionDescriptor);
        }

        private LocalizedFunctionConfirmationMessage GetLocalized(FunctionDescriptor functionDescriptor)
        {
            if (_descriptor.Equals(functionDescriptor) == false)
            {
                return new LocalizedFunctionConfirmationMessage(functionDescriptor);
            }
            return this;
        }

        [Browsable(false)]
        public ParameterName Name
        {
            get { return _descriptor.Name; }
        }

        private readonly FunctionDescriptor _descriptor;
    }

    /// <summary>
    /// Always offers properties, taking them from the value itself.
    /// </summary>
    internal class LocalizedEventStatusConstantStringConverter : TypeConverter
    {
        public override Boolean GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// value must be a LocalizedEventStatusConstantString; any other type fails the cast.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context,
                                                                   Object value,
                                                                   Attribute[] attributes)
        {
            return ((LocalizedEventStatusConstantString) value).GetProperties(attributes);
        }
    }

    /// <summary>
    /// Property expansion is offered only while an add-in is assigned; the properties come from
    /// LocalizedEnumeration.GetProperties.
    /// </summary>
    internal class LocalizedEnumerationConverter : TypeConverter
    {
        public override Boolean GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return LocalizationProvider.AddInAssigned;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context,
                                                                   Object value,
                                                                   Attribute[] attributes)
        {
            return ((LocalizedEnumeration) value).GetProperties(attributes);
        }
    }

    [Serializable]
    [TypeConverter(typeof(LocalizedEnumerationConverter))]
    public class LocalizedEnumeration : ISerializable
    {
        /// <summary>
        /// Shared instance for parameters that are not enumerated; CanLocalize is false for it and
        /// it serializes as a reference back to this field.
        /// </summary>
        public static readonly LocalizedEnumeration NullLocalizedEnumeration =
            new LocalizedEnumeration(EnumerationDescriptor.NullEnumerationDescriptor);

        private readonly EnumerationDescriptor _descriptor;
        /// <summary>
        /// Parallel to _descriptor.Elements: entry i wraps element i and carries that element's
        /// index.
        /// </summary>
        private readonly Element[] _localizedElements;
        /// <summary>
        /// Index for the descriptor's else text; empty input is stored as null.
        /// </summary>
        private String _elseLocIndex;
        /// <summary>
        /// Built once by BooleanEnumeration; the LocalizedEnumeration for it is cached on its
        /// Translations.
        /// </summary>
        private static EnumerationDescriptor _booleanEnumerationDescriptor;

        private LocalizedEnumeration(EnumerationDescriptor enumDescriptor)
        {
            _descriptor = enumDescriptor;
            // Each element starts with no index; AssignLocalizationIndices or deserialization
            // fills them in.
            _localizedElements = new Element[_descriptor.Elements.Length];
            for (var i = 0; i < _descriptor.Elements.Length; i++)
            {
                _localizedElements[i] = new Element(_descriptor.Elements[i]);
            }
        }

        /// <summary>
        /// The descriptor is built on first access and then kept, so the indices assigned to it stay.
        /// Its element names are Boolean.TrueString and Boolean.FalseString ("True" = 1, "False" = 0),
        /// so display lookups match the parameter's text values.
        /// </summary>
        private static LocalizedEnumeration BooleanEnumeration
        {
            get
            {
                if (_booleanEnumerationDescriptor != null)
                {
                    return Get(_booleanEnumerationDescriptor);
                }
                EnumerationDescriptor.EnumerationElement[] elements = {
                                                                          new EnumerationDescriptor.
                                                                              EnumerationElement(
                                                                              Boolean.TrueString, 1),
                                                                          new EnumerationDescriptor.
                                                                              EnumerationElement(
                                                                              Boolean.FalseString, 0)
                                                                      };
                _booleanEnumerationDescriptor =
                    new EnumerationDescriptor("DummyToolKitBooleanEnumeration", elements);
                return Get(_booleanEnumerationDescriptor);
            }
        }

        /// <summary>
        /// Returns the instance cached on the descriptor's Translations, creating and caching one
        /// on the first call, so later calls with the same descriptor share index assignments.
        /// </summary>
        public static LocalizedEnumeration Get(EnumerationDescriptor enumDescriptor)
        {
            var translations = enumDescriptor.Translations as LocalizedEnumeration;
            if (translations != null)
            {
                return translations;
            }

            var localizedEnumeration = new LocalizedEnumeration(enumDescriptor);
            enumDescriptor.Translations = localizedEnumeration;
            return localizedEnumeration;
        }

        /// <summary>
        /// An existing instance is kept when its descriptor equals the given one; otherwise the
        /// given descriptor's cached instance is returned.
        /// </summary>
        public static LocalizedEnumeration Get(LocalizedEnumeration existing,
                                               EnumerationDescriptor enumerationDescriptor)
        {
            if (existing == null)
            {
                return Get(enumerationDescriptor);
            }
            return existing.GetLocalized(enumerationDescriptor);
        }

        public static LocalizedEnumeration Get(ParameterDescriptor parameterDescriptor)
        {
            // Boolean parameters share one enumeration with elements True and False; other
            // non-enumerated types get NullLocalizedEnumeration.
            if (parameterDescriptor.DataTypeDescriptor is BooleanDescriptor)
            {
                return BooleanEnumeration;
            }

            var ed = parameterDescriptor.DataTypeDescriptor as EnumeratedIntegerDescriptor;
            if (ed == null)
            {
                return NullLocalizedEnumeration;
            }
            return Get(ed.Enumeration);
        }

        public static LocalizedEnumeration Get(LocalizedEnumeration existing, ParameterDescriptor parameterDescriptor)
        {
            if (parameterDescriptor.DataTypeDescriptor is BooleanDescriptor)
            {
                return BooleanEnumeration;
            }

            var ed = parameterDescriptor.DataTypeDescriptor as EnumeratedIntegerDescriptor;
            if (ed == null)
            {
                // Unlike the one-argument Get, a non-enumerated type keeps existing as it is,
                // including null.
                return existing;
            }

            return Get(existing, ed.Enumeration);
        }

        private LocalizedEnumeration GetLocalized(EnumerationDescriptor enumerationDescriptor)
        {
            if (_descriptor.Equals(enumerationDescriptor) == false)
            {
                return Get(enumerationDescriptor);
            }
            return this;
        }

        private LocalizedEnumeration(SerializationInfo info, StreamingContext context)
        {
            _descriptor = (EnumerationDescriptor)info.GetValue("_descriptor", typeof(EnumerationDescriptor));
            _elseLocIndex = info.GetString("_elseLocIndex");

            // Two stream layouts are read: one with the Element array written by GetObjectData,
            // returned as is, and one without it, handled below.
            if (info.Exists("_localizedElements"))
            {
                _localizedElements = (Element[]) info.GetValue("_localizedElements", typeof (Object));
                return;
            }

            // That layout holds a _elementLocIndices string array with one index per descriptor
            // element in order; entry i goes to element i, so it needs at least as many entries as
            // the descriptor has elements.
            _localizedElements = new Element[_descriptor.Elements.Length];
            var indices = (String[]) info.GetValue("_elementLocIndices", typeof (String[]));
            for (var i = 0; i < _localizedElements.Length; i++)
            {
                _localizedElements[i] = new Element(_descriptor.Elements[i]);
                _localizedElements[i].LocalizationIndex = indices[i];
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Any instance equal to the null enumeration writes only a type,
            // NullLocalizedEnumerationDeserializer, whose GetRealObject returns the shared field,
            // so deserializing gives back that same instance rather than a copy.
            if (Equals(NullLocalizedEnumeration))
            {
                info.SetType(typeof (NullLocalizedEnumerationDeserializer));
                return;
            }

            info.AddValue("_descriptor", _descriptor);
            info.AddValue("_elseLocIndex", _elseLocIndex);
            info.AddValue("_localizedElements", _localizedElements);
        }

        /// <summary>
        /// Raised after ElseLocalizationIndex is set and after indices are assigned or cleared as a
        /// whole; setting an Element's index directly does not raise it.
        /// </summary>
        public event Action<LocalizedEnumeration> Changed;

        public ParameterName Name
        {
            get { return _descriptor.Name; }
        }

        [Browsable(false)]
        public Element[] Elements
        {
            get { return _localizedElements; }
        }

        /// <summary>
        /// Returns an object rather than a string: the localized else text for the else value, the
        /// matching Element (whose ToString translates it), or the value itself when no element
        /// matches. Example: with elements Low and High and else text Other, Low returns the Low
        /// Element and Medium returns the string Medium.
        /// </summary>
        public Object GetDisplayValue(String parameterValue)
        {
            if (String.Equals(parameterValue, _descriptor.ElseText))
            {
                return LocalizationProvider.LocalizedText(_elseLocIndex, parameterValue);
            }

            Element element = FindElement(parameterValue);
            if (element == null)
            {
                return parameterValue;
            }
            return element;
        }

        public String GetDisplayString(String parameterValue)
        {
            return GetDisplayValue(parameterValue).ToString();
        }

        /// <summary>
        /// Reverses GetDisplayValue: an Element gives its default name and a string equal to the
        /// translated else text gives the descriptor's ElseText; anything else gives null.
        /// </summary>
        public TextValue GetWritableValue(Object displayValue)
        {
            // The else text is matched against a translation looked up with null as its default:
            // with no loaded set or no else index that lookup yields null, which no string equals,
            // so the else value is then not recognised.
            String str = null;
            var element = displayValue as Element;
            if (element != null)
            {
                str = element.DefaultText;
            }
            else if (displayValue is String && ((String)displayValue).Equals(
                LocalizationProvider.LocalizedText(_elseLocIndex, null)))
            {
                str = _descriptor.ElseText;
            }
            if (str == null)
            {
                return null;
            }
            return new TextValue(str);
        }

        /// <summary>
        /// Gives the descriptor element behind a display value, or null for anything that is not an
        /// Element, such as else text or an unmatched value.
        /// </summary>
        public EnumerationDescriptor.EnumerationElement NonLocalizedElement(Object displayValue)
        {
            var element = displayValue as Element;
            return element != null ? element.NonLocalizedElement : null;
        }

        private String GetLocalizationIndex(String defaultName)
        {
            var element = FindElement(defaultName);
            return element == null ? null : element.LocalizationIndex;
        }

        /// <summary>
        /// Exact, case-sensitive match on default names; the first match wins.
        /// </summary>
        private Element FindElement(String text)
        {
            return Array.Find(_localizedElements, element => String.Equals(element.DefaultText, text));
        }

        [ReadOnly(true)]
        [Category("Appearance")]
        [Description("The text displayed for values that are not in the enumeration")]
        [DisplayName("<Else>")]
        public String ElseLocalizationIndex
        {
            get { return _elseLocIndex; }
            set
            {
                // Empty is stored as null so an empty and an unset index compare equal in Equals
                // and are both skipped by AddLocalizationIndicesTo.
                _elseLocIndex = String.IsNullOrEmpty(value) ? null : value;
                NotifyChanged();
            }
        }

        public override Boolean Equals(Object obj)
        {
            if (obj == this)
            {
                return true;
            }

            var other = obj as LocalizedEnumeration;
            // Compares descriptor, else index and each element's descriptor element and index in
            // order; GetHashCode uses only the descriptor, which equal instances share.
            return other != null && _descriptor.Equals(other._descriptor) && String.Equals(_elseLocIndex, other._elseLocIndex) && Element.ArrayEquals(_localizedElements, other._localizedElements);
        }

        public override Int32 GetHashCode()
        {
            return _descriptor.GetHashCode();
        }

        public override String ToString()
        {
            // Example: elements Low and High with else text Other give Low, High : Other, each
            // part translated when the current resource set has its index. With no else text and
            // no translation the suffix is left off.
            String[] strings = Array.ConvertAll(_localizedElements, element => element.ToString());
            var builder = new System.Text.StringBuilder(String.Join(", ", strings));
            String elseText = LocalizationProvider.LocalizedText(_elseLocIndex, _descriptor.ElseText);
            if (elseText != null)
            {
                builder.Append(" : ");
                builder.Append(elseText);
            }
            return builder.ToString();
        }

        public Boolean CanLocalize
        {
            // Compares by value, so any instance equal to the null enumeration also cannot
            // localize.
            get { return !Equals(NullLocalizedEnumeration); }
        }

        public void AddLocalizationIndicesTo(ICollection<String> indices)
        {
            if (CanLocalize == false)
            {
                return;
            }

            // Null or empty indices are skipped; duplicates are passed on, and whether they are
            // kept depends on the collection.
            AddLocalizationIndex(indices, _elseLocIndex);
	        foreach (Element element in _localizedElements)
	        {
                AddLocalizationIndex(indices, element.LocalizationIndex);
            }
        }

        private static void AddLocalizationIndex(ICollection<String> indices, String index)
        {
            if (String.IsNullOrEmpty(index) == false)
            {
                indices.Add(index);
            }
        }

        public void AssignLocalizationIndices()
        {
            if (CanLocalize == false)
            {
                return;
            }

            // Requires an add-in assigned, since LocalizationProvider.GetLocalizationIndex calls
            // it without a check. Every index is requested under the enumeration's name, keyed by
            // the default text of the else value or element.
            String[] name = _descriptor.Name.AsArray;
            _elseLocIndex = LocalizationProvider.GetLocalizationIndex(name, _descriptor.ElseText);
            foreach (Element element in _localizedElements)
            {
                element.LocalizationIndex = LocalizationProvider.GetLocalizationIndex(name, element.DefaultText);
            }

            NotifyChanged();
        }

        /// <summary>
        /// Runs even for the null enumeration, unlike the two methods above, and always raises
        /// Changed.
        /// </summary>
        public void ClearLocalizationIndicies()
        {
            _elseLocIndex = null;

            foreach (Element element in _localizedElements)
            {
                element.LocalizationIndex = null;
            }
            NotifyChanged();
        }

        private void NotifyChanged()
        {
            if (Changed != null)
            {
                Changed(this);
            }
        }

        /// <summary>
        /// Builds the property grid view: the else index appears only when the descriptor has else
        /// text, followed by one read-only entry per element, named by its default text, whose
        /// value is that element's index.
        /// </summary>
        internal PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            var properties = new PropertyDescriptorCollection(null);
            if (_descriptor.ElseText != null)
            {
                PropertyDescriptorCollection collection = TypeDescriptor.GetProperties(this, attributes);
                var elsepd = collection.Find("ElseLocalizationIndex", false);
                properties.Add(elsepd);
            }
            foreach (EnumerationDescriptor.EnumerationElement element in _descriptor.Elements)
            {
                properties.Add(new ElementPropertyDescriptor(element.Name));
            }
            return properties;
        }

        /// <summary>
        /// Wraps one descriptor element with a mutable localization index; DefaultText is the
        /// element's name.
        /// </summary>
        [Serializable] public class Element
        {
            private EnumerationDescriptor.EnumerationElement _nonLocalizedElement;

            public Element(EnumerationDescriptor.EnumerationElement nonLocalizedElement)
            {
                _nonLocalizedElement = nonLocalizedElement;
            }

            public String DefaultText
            {
                get { return _nonLocalizedElement.Name; }
            }

            internal String LocalizationIndex { get; set; }

            public EnumerationDescriptor.EnumerationElement NonLocalizedElement
            {
                get { return _nonLocalizedElement; }
            }

            public override String ToString()
            {
                // The translated name when the current set has the index, otherwise the plain
                // name.
                return LocalizationProvider.LocalizedText(LocalizationIndex, _nonLocalizedElement.Name);
            }

            public override Boolean Equals(Object obj)
            {
                var other = obj as Element;
                return other != null && _nonLocalizedElement.Equals(other._nonLocalizedElement) && String.Equals(LocalizationIndex, other.LocalizationIndex);
            }

            public override Int32 GetHashCode()
            {
                // Without an index only the element's hash is used; with one the two hashes are
                // combined by XOR, matching Equals comparing both.
                if (LocalizationIndex == null)
                {
                    return _nonLocalizedElement.GetHashCode();
                }
                return _nonLocalizedElement.GetHashCode() ^ LocalizationIndex.GetHashCode();
            }

            internal static Boolean ArrayEquals(Element[] a, Element[] b)
            {
                // The same reference, including both null, is equal; otherwise lengths must match
                // and elements must be equal position by position.
                if (a == b)
                {
                    return true;
                }

                if (a == null || b == null || a.Length != b.Length)
                {
                    return false;
                }

                for (var i = 0; i < a.Length; i += 1)
                {
                    if (a[i].Equals(b[i]) == false)
                    {
                        return false;
                    }
                }

                return true;
            }
        }
        /// <summary>
        /// Type recorded by GetObjectData for the null enumeration; the formatter calls
        /// GetRealObject and uses the shared instance it returns.
        /// </summary>
        [Serializable]
        private sealed class NullLocalizedEnumerationDeserializer : IObjectReference
        {
            public Object GetRealObject(StreamingContext context)
            {
                return NullLocalizedEnumeration;
            }
        }

        /// <summary>
        /// Read-only, non-serialized property for one element, keyed by the element name it was
        /// built with; each read looks the index up through FindElement, giving null when no
        /// element has that name or no index is set.
        /// </summary>
        private class ElementPropertyDescriptor : PropertyDescriptor
        {
            public ElementPropertyDescriptor(String name) :
                base(name, new Attribute[0])
            { }

            public override Type ComponentType
            {
                get { return typeof(LocalizedEnumeration); }
            }

            public override Type PropertyType
            {
                get { return typeof(String); }
            }

            public override Object GetValue(Object component)
            {
                var le = (LocalizedEnumeration)component;
                return le.GetLocalizationIndex(Name);
            }

            public override void SetValue(Object component, Object value)
            {
                // Setting and resetting throw, so indices are not edited through this descriptor.
                throw new NotSupportedException();
            }

            public override String Category
            {
                get { return "Appearance"; }
            }

            public override String Description
            {
                get { return "Localization index for " + Name + " enumeration element"; }
            }

            public override Boolean IsReadOnly
            {
                get { return true; }
            }

            public override Boolean ShouldSerializeValue(Object component)
            {
                return false;
            }

            public override Boolean CanResetValue(Object component)
            {
                return false;
            }

            public override void ResetValue(Object component)
            {
                throw new NotSupportedException();
            }
        }
    }
}
