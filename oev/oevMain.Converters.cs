/*
 * Each nested converter hands the option grid one static collection of oevMain as its drop-down
 * list. The base class marks that list exclusive and passes strings through unchanged. The four
 * subclasses differ only in which collection they return.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace openglex
{
    public partial class oevMain
    {
        /// <summary>
        /// Base of the option grid's converters: a closed list of the values UpdateCollections
        /// found for the current renderer. A chosen value goes back as its text, which is how
        /// Bag_SetValue2 reads it.
        /// </summary>
        public abstract class CollectionConverter : TypeConverter
        {
            /// <summary>
            /// Read on every GetStandardValues call, so replacing the collection field changes the
            /// next drop-down without rebuilding the converter.
            /// </summary>
            protected abstract StandardValuesCollection Values { get; }

            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            /// <summary>
            /// Exclusive makes the grid offer a pick list only, with no free typing.
            /// </summary>
            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return true;
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                return Values;
            }

            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
            }

            /// <summary>
            /// Strings are returned as they are, not parsed, so the property receives exactly the
            /// text picked; other source types go to the base converter.
            /// </summary>
            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                if (value is string)
                    return value;
                return base.ConvertFrom(context, culture, value);
            }
        }

        public class PixelFormat : CollectionConverter
        {
            protected override StandardValuesCollection Values { get { return m_PixelFormatCollection; } }
        }

        public class MultiSample : CollectionConverter
        {
            protected override StandardValuesCollection Values { get { return m_MultiSampleCollection; } }
        }

        public class Anisotropy : CollectionConverter
        {
            protected override StandardValuesCollection Values { get { return m_AnisotropyCollection; } }
        }

        public class TextureLOD : CollectionConverter
        {
            protected override StandardValuesCollection Values { get { return m_TextureLODCollection; } }
        }
    }
}
